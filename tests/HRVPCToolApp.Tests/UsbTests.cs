/*
 * Checks how a USB HID channel carries one protocol read. A channel subclass records each written
 * report and answers it synchronously from the fixture's unit, so the test can inspect the
 * outgoing bytes and the value the protocol decodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.CCM;
using SELTEVIA.CommChannel.USB;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>The USB HID channel; no USB unit exists here.</summary>
    [Collection("App")]
    public class UsbTests
    {
        private readonly AppFixture m_fixture;

        public UsbTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void FramesTravelAsReportsWithReportIdFirst()
        {
            using (var channel = new StandInReportChannel(m_fixture))
            {
                channel.ReadTimeout = 1000;
                channel.Open();
                var serialNumber = (Parameter<uint>)new Device().ParameterList.First(p => p.Endpoint == 0 && p.Number == 22);

                new Protocol(channel, 1).ReadParameter(serialNumber);

                // One parameter read must produce exactly one 64-byte report. Byte 0 is 0, and the
                // parameter number 22 sits little-endian at bytes 3–4, where WriteReport also
                // reads it.
                byte[] report = channel.Reports.Single();
                Assert.Equal(64, report.Length);
                Assert.Equal(new byte[] { 0, 0, 4, 22, 0 }, report.Take(5).ToArray());
                Assert.Equal(BitConverter.ToUInt32(m_fixture.Unit.Get(0, 22), 0), serialNumber.Value);
            }
        }

        /// <summary>Hands each written report to the device stand-in and its reply back as an input report.</summary>
        private sealed class StandInReportChannel : USBHIDCommChannel
        {
            private readonly AppFixture m_fixture;

            public StandInReportChannel(AppFixture fixture)
            {
                m_fixture = fixture;
            }

            public List<byte[]> Reports { get; } = new List<byte[]>();

            /// <summary>
            /// Opens nothing, since every reply comes from the fixture's unit.
            /// </summary>
            protected override void OnOpen()
            {
            }

            protected override void WriteReport(byte[] report)
            {
                Reports.Add(report);
                // Byte 0 of the reply stays 0 and the unit's frame is copied from index 1, so the
                // reply is FrameSize + 1 bytes long. NotifyReportRead hands it back within the
                // write call.
                byte[] reply = new byte[FrameSize + 1];
                Array.Copy(m_fixture.Unit.Get(report[1], BitConverter.ToUInt16(report, 3)), 0, reply, 1, FrameSize);
                NotifyReportRead(reply, reply.Length);
            }
        }
    }
}
