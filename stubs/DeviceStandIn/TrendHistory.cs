// Device stand-in (a pretend ventilation unit for trying and testing the HRV PC Tool without hardware): its hourly trend history.
using System;
using System.Collections.Generic;

namespace DeviceStandIn
{
    /// <summary>
    /// 336 hourly samples; entry i is the sample taken i hours before the unit's current clock hour.
    /// It starts filled with the current readings; when the clock reaches a new hour the current readings
    /// are added as entry 0 and the revision byte changes, which tells the program to read the curve again.
    /// </summary>
    public sealed class TrendHistory
    {
        /// <summary>Number of entries the unit keeps (indexes 0..335).</summary>
        public const int EntryCount = 336;

        readonly object m_lock = new object();
        readonly List<byte[]> m_samples = new List<byte[]>(); // newest first, 11 bytes each (reply bytes 1..11)
        readonly Func<byte[]> m_sampler;
        readonly Func<DateTime> m_clock;
        DateTime m_newestHour;
        byte m_revision = 1;

        /// <param name="sampler">Gives the current readings: outdoor, supply, extract, exhaust, room (i16 each) and humidity (u8).</param>
        /// <param name="clock">The unit's clock.</param>
        public TrendHistory(Func<byte[]> sampler, Func<DateTime> clock)
        {
            m_sampler = sampler;
            m_clock = clock;
            m_newestHour = Hour(clock());
            byte[] sample = sampler();
            for (int i = 0; i < EntryCount; i++) m_samples.Add(sample);
        }

        static DateTime Hour(DateTime t) { return new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0, t.Kind); }

        /// <summary>The revision byte sent with every entry; it changes only when a sample is added.</summary>
        public byte Revision { get { lock (m_lock) { CatchUp(); return m_revision; } } }

        /// <summary>Adds the current readings as entry 0 now, as if an hour had passed (for tests).</summary>
        public void AddSample()
        {
            lock (m_lock) { Push(m_sampler(), 1); }
        }

        /// <summary>The 63-byte reply to trend request <paramref name="index"/>: rev, 5 temperatures, humidity. Zeros beyond 335.</summary>
        public byte[] GetReply(int index)
        {
            var reply = new byte[ParameterStore.FrameSize];
            lock (m_lock)
            {
                CatchUp();
                if (index < 0 || index >= EntryCount) return reply;
                reply[0] = m_revision;
                Array.Copy(m_samples[index], 0, reply, 1, m_samples[index].Length);
            }
            return reply;
        }

        void CatchUp()
        {
            DateTime hour = Hour(m_clock());
            if (hour < m_newestHour) m_newestHour = hour; // clock set back: keep the curve as it is
            if (hour == m_newestHour) return;
            Push(m_sampler(), (int)Math.Min(EntryCount, (hour - m_newestHour).TotalHours));
            m_newestHour = hour;
        }

        void Push(byte[] sample, int hours)
        {
            for (int i = 0; i < hours; i++) m_samples.Insert(0, sample);
            m_samples.RemoveRange(EntryCount, m_samples.Count - EntryCount);
            m_revision++;
        }
    }
}
