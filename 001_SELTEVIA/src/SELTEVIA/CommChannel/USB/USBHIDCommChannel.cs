/*
 * Opens the HID device that USBHIDDeviceMgr finds for DeviceDescriptor, then starts a background
 * thread that reads input reports, drops each report's first byte and hands on at most 63 bytes.
 * Outgoing bytes are cut into 63-byte frames, each sent as a 64-byte report whose byte 0 is report
 * id 0. OnClose clears m_stream before closing, so the receive loop reports an end or a failure
 * only for a stream that is still current.
 */
using System;
using System.Threading;
using HidSharp;

namespace SELTEVIA.CommChannel.USB
{
    /// <summary>
    /// Communication channel to a USB HID device. Each frame of up to <see cref="FrameSize"/> bytes
    /// travels as one report: report id 0 first, then the frame, zero padded.
    /// </summary>
    public class USBHIDCommChannel : CommChannelBase
    {
        public const int FrameSize = 63;

        private HidStream m_stream;
        private Thread m_receiveThread;

        public USBHIDCommChannel()
            : base(4096)
        {
        }

        public USBHIDDeviceDescriptor DeviceDescriptor { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", GetType().Name, DeviceDescriptor);
        }

        protected override void OnOpen()
        {
            // A null descriptor and a device no longer listed both end in the exception below.
            HidDevice device = DeviceDescriptor == null ? null : USBHIDDeviceMgr.Instance.Find(DeviceDescriptor);
            HidStream stream;
            if (device == null || !device.TryOpen(out stream))
            {
                throw new InvalidOperationException(string.Format("USB HID device {0} cannot be opened.", DeviceDescriptor));
            }
            // An infinite read timeout keeps the receive thread blocked until a report arrives or
            // the stream is closed.
            stream.ReadTimeout = Timeout.Infinite;
            stream.WriteTimeout = WriteTimeout;
            m_stream = stream;
            m_receiveThread = new Thread(ReceiveLoop);
            m_receiveThread.IsBackground = true;
            m_receiveThread.Start(stream);
        }

        protected override void OnWrite(byte[] buffer, int offset, int count)
        {
            // For count 130 the loop sends frames at 0, 63 and 126, the last holding 4 bytes;
            // count 0 sends nothing.
            for (int sent = 0; sent < count; sent += FrameSize)
            {
                // A new array is all zeros, which gives report id 0 in byte 0 and the zero padding
                // after a short frame.
                byte[] report = new byte[FrameSize + 1];
                Array.Copy(buffer, offset + sent, report, 1, Math.Min(FrameSize, count - sent));
                WriteReport(report);
            }
        }

        /// <summary>
        /// Sends one output report to the device.
        /// </summary>
        protected virtual void WriteReport(byte[] report)
        {
            m_stream.Write(report);
        }

        protected override void OnClose()
        {
            HidStream stream = m_stream;
            m_stream = null;
            if (stream != null)
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Hands the frame of a received input report (report id first) to the read buffer.
        /// </summary>
        protected void NotifyReportRead(byte[] report, int length)
        {
            if (length > 1)
            {
                NotifyDataRead(report, 1, Math.Min(FrameSize, length - 1));
            }
        }

        private void ReceiveLoop(object state)
        {
            HidStream stream = (HidStream)state;
            // At least 64 bytes, and more when the device declares longer input reports.
            byte[] report = new byte[Math.Max(FrameSize + 1, stream.Device.GetMaxInputReportLength())];
            try
            {
                while (true)
                {
                    int read = stream.Read(report, 0, report.Length);
                    if (read == 0)
                    {
                        if (m_stream == stream) NotifyReadClosed();
                        return;
                    }
                    NotifyReportRead(report, read);
                }
            }
            catch (Exception ex)
            {
                if (m_stream == stream) NotifyReadException(ex);
            }
        }
    }
}
