/*
 * Checks how Protocol reads single parameters and how ParameterStatistics averages response times.
 * The decoding theory writes raw reply bytes into the fixture's unit, reads them back over TCP
 * port 30046, and compares GetFormattedValue under the invariant culture. The other tests use
 * ScriptedChannel, which answers each write with the next queued reply, so frame length, retry and
 * change counting run without a network. Parameters come from a fresh Device's ParameterList,
 * found by endpoint and number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.CCM;
using SELTEVIA.CommChannel;
using SELTEVIA.CommChannel.Sockets;
using SELTEVIA.Util.Encoding;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// The 63-byte frame rules of the CCM protocol: how each parameter type is decoded from a reply
    /// (the stand-in answers the bytes), and what a reply of the wrong length does, with and without retry.
    /// </summary>
    [Collection("App")]
    public class ProtocolTests
    {
        private readonly AppFixture m_fixture;

        public ProtocolTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        private static IParameter Find(byte endpoint, ushort number)
        {
            // First throws if no parameter has the pair; a new Device each time keeps values from
            // carrying over between tests.
            return new Device().ParameterList.First(p => p.Endpoint == endpoint && p.Number == number);
        }

        /// <summary>
        /// Worked rows: PERCENT 0x73 = 115 gives 115*100/255 ≈ 45.1; WORD AA05 read little-endian
        /// is 0x05AA = 1450; TEMPERATURE 0CFE is 0xFE0C = -500 hundredths, shown as -5.00 °C.
        /// </summary>
        [Theory]
        [InlineData(1, 5160, "14", "20 / 14")]                                  // BYTE
        [InlineData(1, 5232, "73", "45.1 %")]                                   // PERCENT, v*100/255
        [InlineData(4, 5200, "AA05", "1450 / 05AA")]                            // WORD, little-endian
        [InlineData(0, 22, "4E61BC00", "12345678 / 00BC614E")]                  // DWORD
        [InlineData(1, 820, "0CFE", "-5.00 °C")]                                // TEMPERATURE, signed hundredths
        [InlineData(1, 5584, "02656E", "en")]                                   // STRING, length + ASCII
        [InlineData(1, 5217, "02", "True")]                                     // BOOL, any non-zero
        [InlineData(0, 6000, "03010203", "[1, 2, 3] / [01, 02, 03]")]           // BYTEFIELD, length + bytes
        [InlineData(1, 5218, "04", "4")]                                        // TIME_HOURS
        [InlineData(1, 5409, "0F1E8A610518", "05/01/2024 10:30:15")]            // DATETIME, DST bit and weekday masked off
        [InlineData(1, 5409, "0F1E8A610D18", "N/A")]                            // DATETIME, month 13
        [InlineData(6, 128, "01000700000101", "[DeviceAddress=1, DivisionID=0x07, BrandID=0x00, ProductID=0x0100, BindingContext=1]")]
        public void ReplyIsDecodedByParameterType(byte endpoint, ushort number, string reply, string expected)
        {
            // The current raw bytes are restored in finally, because the fixture is shared.
            byte[] original = m_fixture.Unit.Get(endpoint, number);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            TcpClientCommChannel channel = new TcpClientCommChannel { RemoteHost = AppFixture.Address.ToString(), RemotePort = 30046, ReadTimeout = 1000, WriteTimeout = 1000 };
            try
            {
                // The invariant culture fixes the decimal point and the date order in the expected
                // texts.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                m_fixture.Unit.Set(endpoint, number, HexEncoding.GetBytes(reply));
                IParameter parameter = Find(endpoint, number);
                channel.Open();
                // The second argument is the attempt count, 1 here, so a failed read is not
                // repeated.
                new Protocol(channel, 1).ReadParameter(parameter);
                Assert.Equal(expected, parameter.GetFormattedValue());
            }
            finally
            {
                channel.Close();
                Thread.CurrentThread.CurrentCulture = culture;
                m_fixture.Unit.Set(endpoint, number, original);
            }
        }

        [Theory]
        [InlineData(64, 1, false)]   // too long: error, no second try
        [InlineData(62, 1, false)]   // too short: times out
        [InlineData(64, 2, true)]    // too long, then the channel is re-opened and the read repeated
        public void ReplyOfWrongLengthFailsOrIsRetried(int firstReplyLength, int maxAttempts, bool read)
        {
            // A short read timeout makes the too-short case fail after 200 ms.
            ScriptedChannel channel = new ScriptedChannel { ReadTimeout = 200 };
            channel.Replies.Enqueue(new byte[firstReplyLength]);
            byte[] good = new byte[63];
            // 20 decimal is 0x14, hence the expected "20 / 14".
            good[0] = 20;
            channel.Replies.Enqueue(good);
            IParameter parameter = Find(1, 5160);
            channel.Open();

            Action readParameter = () => new Protocol(channel, maxAttempts).ReadParameter(parameter);
            if (read)
            {
                readParameter();
                Assert.Equal("20 / 14", parameter.GetFormattedValue());
            }
            else
            {
                Assert.Throws<IOException>(readParameter);
            }
            // The test opens the channel once, and each retry reopens it, so Opens equals the
            // number of attempts: 1, or 2 when the second try succeeds.
            Assert.Equal(maxAttempts, channel.Opens);
            // Each request is a full 63-byte frame beginning with the same five bytes for
            // parameter 1/5160.
            Assert.Equal("0104281400", HexEncoding.ToString(channel.LastRequest, 0, 5));
            Assert.Equal(63, channel.LastRequest.Length);
        }

        [Fact]
        public void ByteFieldWithNewContentsIsAChange()
        {
            ScriptedChannel channel = new ScriptedChannel { ReadTimeout = 200 };
            foreach (byte last in new byte[] { 3, 4 })
            {
                byte[] reply = new byte[63];
                // Two replies with a length byte of 3: contents 1, 2, 3 and then 1, 2, 4.
                reply[0] = 3; reply[1] = 1; reply[2] = 2; reply[3] = last;
                channel.Replies.Enqueue(reply);
            }
            IParameter parameter = Find(0, 6000);
            int changes = 0;
            parameter.ValueChanged += (p, validChanged) => changes++;
            channel.Open();

            new Protocol(channel, 1).ReadParameter(parameter);
            new Protocol(channel, 1).ReadParameter(parameter);

            Assert.Equal("[1, 2, 4] / [01, 02, 04]", parameter.GetFormattedValue());
            // The first read changes the value from unread, and the second changes only the last
            // byte, yet it also counts, so there are 2 changes.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void AverageResponseTimeIsTheMeanOfAllReads()
        {
            ParameterStatistics statistics = Find(1, 5160).Statistics;
            // ReadOk is non-public, so it is called by reflection to feed response times directly.
            MethodInfo readOk = typeof(ParameterStatistics).GetMethod("ReadOk", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (int milliseconds in new[] { 10, 20, 60 })
            {
                readOk.Invoke(statistics, new object[] { TimeSpan.FromMilliseconds(milliseconds) });
            }

            // The mean of 10, 20 and 60 ms is 90 / 3 = 30.
            Assert.Equal(30, statistics.ReadResponseTimeAvg);
        }

        /// <summary>A channel that answers each written frame with the next scripted reply.</summary>
        private sealed class ScriptedChannel : CommChannelBase
        {
            /// <summary>
            /// Dequeued one per write; a write with no reply left makes Dequeue throw.
            /// </summary>
            public readonly Queue<byte[]> Replies = new Queue<byte[]>();
            public int Opens;
            public byte[] LastRequest;

            /// <summary>
            /// MinBufferSize is the smallest buffer the base class takes.
            /// </summary>
            public ScriptedChannel() : base(MinBufferSize) { }

            /// <summary>
            /// Counts opens, which is how the retry test sees that the channel was reopened.
            /// </summary>
            protected override void OnOpen() { Opens++; }

            protected override void OnWrite(byte[] buffer, int offset, int count)
            {
                // Copies only the written range, so the assertions see just the frame.
                LastRequest = buffer.Skip(offset).Take(count).ToArray();
                byte[] reply = Replies.Dequeue();
                // The reply is delivered at once on the writing thread, before OnWrite returns.
                NotifyDataRead(reply, 0, reply.Length);
            }

            protected override void OnClose() { }
        }
    }
}
