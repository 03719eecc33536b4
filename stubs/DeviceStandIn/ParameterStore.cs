// Device stand-in (a pretend ventilation unit for trying and testing the HRV PC Tool without hardware): its parameter store and the seed-file format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DeviceStandIn
{
    /// <summary>
    /// The unit's parameters, keyed by (endpoint, number). Each value is kept as the bytes the unit
    /// puts at the start of its 63-byte get reply (little-endian, encoded by the parameter's type).
    /// A parameter that was neither seeded nor set answers 63 zero bytes.
    /// </summary>
    public sealed class ParameterStore
    {
        /// <summary>Size of every TCP request and reply.</summary>
        public const int FrameSize = 63;

        /// <summary>The clock parameter, answered with the current local time.</summary>
        public const int ClockEndpoint = 1, ClockNumber = 5600;

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // BYTEFIELD parameters of the program's ParameterList and the length each needs when the seed leaves it out:
        // a BYTEFIELD of length 0 makes the program's reader throw and close the device.
        static readonly int[][] RequiredByteFields =
        {
            new[] { 0, 6000, 6 }, new[] { 6, 5888, 24 }, new[] { 6, 5889, 24 }, new[] { 6, 5953, 16 },
            new[] { 6, 5984, 8 }, new[] { 6, 5985, 8 }, new[] { 6, 5986, 8 }, new[] { 6, 5987, 8 }, new[] { 6, 5988, 8 },
            new[] { 6, 5989, 8 }, new[] { 6, 5990, 8 }, new[] { 6, 5991, 8 }, new[] { 6, 5992, 8 }, new[] { 6, 5993, 8 },
        };

        sealed class Entry
        {
            public string Type;          // ParameterType name, or null if only ever set (then its size is unknown)
            public byte[] Value;         // bytes at the start of the get reply
            public bool LiveClock;       // DATETIME seeded "now": answers local time plus ClockOffset
            public TimeSpan ClockOffset; // moved by a set, so that a set time is the time got afterwards
        }

        readonly object m_lock = new object();
        readonly Dictionary<int, Entry> m_entries = new Dictionary<int, Entry>();

        /// <summary>Notes made while loading (for example BYTEFIELDs the seed left out). </summary>
        public List<string> Warnings { get; } = new List<string>();

        static int Key(int endpoint, int number) { return (endpoint << 16) | number; }

        /// <summary>Number of parameters held.</summary>
        public int Count { get { lock (m_lock) { return m_entries.Count; } } }

        /// <summary>Reads a seed file: one parameter a line, <c>ep,num TYPE value</c>; <c>#</c> starts a comment.</summary>
        public static ParameterStore Load(string seedFile)
        {
            var store = new ParameterStore();
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(seedFile))
            {
                lineNo++;
                string line = StripComment(raw).Trim();
                if (line.Length == 0) continue;
                try
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 3) throw new FormatException("expected 'endpoint,number TYPE value'");
                    string[] id = parts[0].Split(',');
                    if (id.Length != 2) throw new FormatException("expected 'endpoint,number' first, e.g. 1,820");
                    store.Define((int)Ranged(id[0], 0, 255), (int)Ranged(id[1], 0, 65535), parts[1], parts[2]);
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
                {
                    throw new FormatException(string.Format("{0}, line {1}: {2} ({3})", seedFile, lineNo, e.Message, raw.Trim()));
                }
            }
            foreach (int[] bf in RequiredByteFields)
            {
                if (store.TypeOf(bf[0], bf[1]) == null)
                {
                    store.Define(bf[0], bf[1], "BYTEFIELD", string.Join(" ", Enumerable.Repeat("0", bf[2])));
                    store.Warnings.Add(string.Format("seed has no {0},{1}: answering BYTEFIELD of {2} zero bytes", bf[0], bf[1], bf[2]));
                }
            }
            return store;
        }

        static string StripComment(string line)
        {
            for (int i = 0; i < line.Length; i++)
                if (line[i] == '#' && (i == 0 || char.IsWhiteSpace(line[i - 1]))) return line.Substring(0, i);
            return line;
        }

        /// <summary>Stores a typed value written as in the seed file, e.g. <c>Define(1, 820, "TEMPERATURE", "8.5")</c>.</summary>
        public void Define(int endpoint, int number, string type, string text)
        {
            type = type.ToUpperInvariant();
            text = text.Trim();
            var entry = new Entry { Type = type };
            if (type == "DATETIME" && text.Equals("now", StringComparison.OrdinalIgnoreCase))
                entry.LiveClock = true;
            else
                entry.Value = Encode(type, text);
            lock (m_lock) { m_entries[Key(endpoint, number)] = entry; }
        }

        /// <summary>Stores value bytes as a set request carries them (request bytes 4..62); the type stays as seeded.</summary>
        public void SetRaw(int endpoint, int number, byte[] value)
        {
            byte[] copy = value.Take(FrameSize).ToArray();
            lock (m_lock)
            {
                Entry e;
                if (!m_entries.TryGetValue(Key(endpoint, number), out e))
                    m_entries[Key(endpoint, number)] = e = new Entry();
                DateTime? time;
                if (e.LiveClock && (time = DecodeDateTime(copy)).HasValue)
                    e.ClockOffset = time.Value - DateTime.Now;
                else
                {
                    e.LiveClock = false;
                    e.Value = copy;
                }
            }
        }

        /// <summary>The type the parameter was seeded with, or null.</summary>
        public string TypeOf(int endpoint, int number)
        {
            lock (m_lock)
            {
                Entry e;
                return m_entries.TryGetValue(Key(endpoint, number), out e) ? e.Type : null;
            }
        }

        /// <summary>The unit's clock: local time, moved by any set of the clock parameter.</summary>
        public DateTime Clock
        {
            get
            {
                lock (m_lock)
                {
                    Entry e;
                    bool live = m_entries.TryGetValue(Key(ClockEndpoint, ClockNumber), out e) && e.LiveClock;
                    return live ? DateTime.Now + e.ClockOffset : DateTime.Now;
                }
            }
        }

        /// <summary>The 63-byte reply to a get of this parameter.</summary>
        public byte[] GetReply(int endpoint, int number)
        {
            var reply = new byte[FrameSize];
            byte[] value = GetValue(endpoint, number, false);
            if (value != null) Array.Copy(value, reply, Math.Min(value.Length, FrameSize));
            return reply;
        }

        /// <summary>
        /// The value bytes, cut to the size of the parameter's type (for a SetGet reply). Null if the parameter is unknown,
        /// or if <paramref name="typedOnly"/> and its type (hence its size) is unknown.
        /// </summary>
        public byte[] GetValue(int endpoint, int number, bool typedOnly = true)
        {
            lock (m_lock)
            {
                Entry e;
                if (!m_entries.TryGetValue(Key(endpoint, number), out e) || (typedOnly && e.Type == null)) return null;
                byte[] v = e.LiveClock ? EncodeDateTime(DateTime.Now + e.ClockOffset) : e.Value;
                int size = WireSize(e.Type, v);
                byte[] result = new byte[size];
                Array.Copy(v, result, Math.Min(size, v.Length));
                return result;
            }
        }

        /// <summary>A 16-bit value (temperature), or 0x8000 ("not available") if the parameter is unknown.</summary>
        public short ReadInt16(int endpoint, int number)
        {
            byte[] v = GetValue(endpoint, number, false);
            return v == null || v.Length < 2 ? short.MinValue : BitConverter.ToInt16(v, 0);
        }

        /// <summary>A 16-bit unsigned value, 0 if unknown.</summary>
        public ushort ReadUInt16(int endpoint, int number)
        {
            byte[] v = GetValue(endpoint, number, false);
            return v == null || v.Length < 2 ? (ushort)0 : BitConverter.ToUInt16(v, 0);
        }

        /// <summary>An 8-bit value, 0 if unknown.</summary>
        public byte ReadByte(int endpoint, int number)
        {
            byte[] v = GetValue(endpoint, number, false);
            return v == null || v.Length < 1 ? (byte)0 : v[0];
        }

        /// <summary>Short text for the log, e.g. "TEMPERATURE 8.50" or "BYTEFIELD 06 00 11 22 33 44 55".</summary>
        public string Describe(int endpoint, int number)
        {
            string type = TypeOf(endpoint, number);
            byte[] v = GetValue(endpoint, number, false);
            if (v == null) return "(not seeded: zeros)";
            switch (type)
            {
                case "BOOL": case "BYTE": case "PERCENT": case "TIME_HOURS": case "TIME_MONTH": return type + " " + v[0];
                case "WORD": return string.Format(Inv, "WORD {0} (0x{0:X4})", BitConverter.ToUInt16(v, 0));
                case "DWORD": return string.Format(Inv, "DWORD {0} (0x{0:X8})", BitConverter.ToUInt32(v, 0));
                case "INT16": return "INT16 " + BitConverter.ToInt16(v, 0);
                case "TEMPERATURE":
                    short t = BitConverter.ToInt16(v, 0);
                    return t == short.MinValue ? "TEMPERATURE n/a" : string.Format(Inv, "TEMPERATURE {0:0.00}", t / 100.0);
                case "DATETIME":
                    DateTime? d = DecodeDateTime(v);
                    return "DATETIME " + (d.HasValue ? d.Value.ToString("yyyy-MM-dd HH:mm:ss", Inv) : Hex(v));
                case "STRING": return "STRING \"" + Encoding.ASCII.GetString(v, 1, v.Length - 1) + "\"";
                case "BYTEFIELD": return "BYTEFIELD [" + v[0] + "] " + Hex(v.Skip(1).ToArray());
                case null:
                    int n = v.Length;
                    while (n > 1 && v[n - 1] == 0) n--;
                    return "(set, untyped) " + Hex(v.Take(n).ToArray());
                default: return type + " " + Hex(v);
            }
        }

        // ---- encodings (Protocol.ReadParameterImpl) ----

        /// <summary>Bytes of a type's value: fixed sizes, or length byte + data for STRING and BYTEFIELD.</summary>
        static int WireSize(string type, byte[] v)
        {
            switch (type)
            {
                case "BOOL": case "BYTE": case "PERCENT": case "TIME_HOURS": case "TIME_MONTH": case "BITFIELD": return 1;
                case "WORD": case "INT16": case "TEMPERATURE": return 2;
                case "DWORD": case "LONG": return 4;
                case "DATETIME": return 6;
                case "BINDINGENTRY": return 7;
                case "BITFIELD256": return 32;
                case "STRING": case "BYTEFIELD": return v.Length == 0 ? 1 : Math.Min(1 + v[0], FrameSize);
                default: return v.Length; // RAW, or set without a seeded type
            }
        }

        /// <summary>Encodes a seed-file value of the given type.</summary>
        public static byte[] Encode(string type, string text)
        {
            switch (type)
            {
                case "BOOL":
                    string b = text.ToLowerInvariant();
                    if (b == "true" || b == "on") return new byte[] { 1 };
                    if (b == "false" || b == "off") return new byte[] { 0 };
                    return new[] { (byte)Ranged(text, 0, 255) };
                case "BYTE": case "TIME_HOURS": case "TIME_MONTH": case "BITFIELD":
                    return new[] { (byte)Ranged(text, 0, 255) };
                case "PERCENT": // raw 0..255 (shown as v*100/255 %), or "45%"
                    if (text.EndsWith("%"))
                    {
                        double p = double.Parse(text.TrimEnd('%'), NumberStyles.Float, Inv);
                        if (p < 0 || p > 100) throw new FormatException("percentage must be 0..100%");
                        return new[] { (byte)Math.Round(p * 255 / 100, MidpointRounding.AwayFromZero) };
                    }
                    return new[] { (byte)Ranged(text, 0, 255) };
                case "WORD": return BitConverter.GetBytes((ushort)Ranged(text, 0, ushort.MaxValue));
                case "INT16": return BitConverter.GetBytes((short)Ranged(text, short.MinValue, short.MaxValue));
                case "DWORD": return BitConverter.GetBytes((uint)Ranged(text, 0, uint.MaxValue));
                case "LONG": return BitConverter.GetBytes((int)Ranged(text, int.MinValue, int.MaxValue));
                case "TEMPERATURE": // degrees C, "n/a" for 0x8000, or raw 0x....
                    if (text.Equals("n/a", StringComparison.OrdinalIgnoreCase) || text.Equals("na", StringComparison.OrdinalIgnoreCase))
                        return BitConverter.GetBytes(short.MinValue);
                    if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                        return BitConverter.GetBytes((ushort)Ranged(text, 0, ushort.MaxValue));
                    double c = double.Parse(text, NumberStyles.Float, Inv);
                    if (c < -327.67 || c > 327.67) throw new FormatException("temperature is in degrees C, -327.67..327.67");
                    return BitConverter.GetBytes((short)Math.Round(c * 100, MidpointRounding.AwayFromZero));
                case "STRING":
                    string s = text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
                    if (s.Length > 62 || s.Any(ch => ch > 127)) throw new FormatException("STRING is at most 62 ASCII characters");
                    return new[] { (byte)s.Length }.Concat(Encoding.ASCII.GetBytes(s)).ToArray();
                case "BYTEFIELD":
                    byte[] field = Bytes(text);
                    if (field.Length < 1 || field.Length > 62) throw new FormatException("BYTEFIELD needs 1..62 bytes (length 0 breaks the program)");
                    return new[] { (byte)field.Length }.Concat(field).ToArray();
                case "BITFIELD256":
                    byte[] bits = Bytes(text);
                    if (bits.Length > 32) throw new FormatException("BITFIELD256 is at most 32 bytes");
                    return bits.Concat(new byte[32 - bits.Length]).ToArray();
                case "BINDINGENTRY": // devAddr division brand product context
                    string[] f = Split(text);
                    if (f.Length != 5) throw new FormatException("BINDINGENTRY is 'deviceAddress division brand product context'");
                    return BitConverter.GetBytes((ushort)Ranged(f[0], 0, 65535))
                        .Concat(new[] { (byte)Ranged(f[1], 0, 255), (byte)Ranged(f[2], 0, 255) })
                        .Concat(BitConverter.GetBytes((ushort)Ranged(f[3], 0, 65535)))
                        .Concat(new[] { (byte)Ranged(f[4], 0, 255) }).ToArray();
                case "DATETIME": // "zero", "yyyy-MM-dd HH:mm:ss", or 6 raw bytes ("now" is handled by Define)
                    if (text.Equals("zero", StringComparison.OrdinalIgnoreCase) || text == "0") return new byte[6];
                    DateTime t;
                    if (DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None, out t)) return EncodeDateTime(t);
                    byte[] raw6 = Bytes(text);
                    if (raw6.Length != 6) throw new FormatException("DATETIME is now, zero, 'yyyy-MM-dd HH:mm:ss' or 6 bytes");
                    return raw6;
                case "RAW": // bytes placed verbatim at the start of the reply
                    byte[] raw = Bytes(text);
                    if (raw.Length > FrameSize) throw new FormatException("RAW is at most 63 bytes");
                    return raw;
                default:
                    throw new FormatException("unknown type " + type);
            }
        }

        /// <summary>sec, min, hour (bit 7 = DST), (dow 1=Mon..7=Sun)&lt;&lt;5 | day, month, year-2000.</summary>
        public static byte[] EncodeDateTime(DateTime t)
        {
            int dow = ((int)t.DayOfWeek + 6) % 7 + 1;
            return new[]
            {
                (byte)t.Second, (byte)t.Minute, (byte)(t.Hour | (t.IsDaylightSavingTime() ? 0x80 : 0)),
                (byte)((dow << 5) | t.Day), (byte)t.Month, (byte)(t.Year - 2000),
            };
        }

        /// <summary>Decodes as the program does; null where the program would give DateTime.MinValue.</summary>
        public static DateTime? DecodeDateTime(byte[] v)
        {
            if (v.Length < 6) return null;
            int hour = v[2] & 63, day = v[3] & 31, month = v[4];
            if (hour > 23 || day < 1 || month < 1 || month > 12 || v[1] > 59 || v[0] > 59 || day > DateTime.DaysInMonth(2000 + v[5], month)) return null;
            return new DateTime(2000 + v[5], month, day, hour, v[1], v[0], DateTimeKind.Local);
        }

        static string[] Split(string text) { return text.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries); }

        static byte[] Bytes(string text) { return Split(text).Select(x => (byte)Ranged(x, 0, 255)).ToArray(); }

        static long Ranged(string text, long min, long max)
        {
            string s = text.Trim();
            bool negative = s.StartsWith("-");
            if (negative) s = s.Substring(1);
            long v = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? Convert.ToInt64(s.Substring(2), 16)
                : long.Parse(s, NumberStyles.None, Inv);
            if (negative) v = -v;
            if (v < min || v > max) throw new FormatException(string.Format(Inv, "{0} is outside {1}..{2}", text, min, max));
            return v;
        }

        /// <summary>Hex text, "0D 00 07".</summary>
        public static string Hex(byte[] bytes) { return string.Join(" ", bytes.Select(x => x.ToString("X2"))); }
    }
}
