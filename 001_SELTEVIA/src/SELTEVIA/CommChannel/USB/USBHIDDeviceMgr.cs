using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HidSharp;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.CommChannel.USB
{
    /// <summary>
    /// Lists the connected USB HID devices.
    /// </summary>
    public sealed class USBHIDDeviceMgr
    {
        private static readonly USBHIDDeviceMgr s_instance = new USBHIDDeviceMgr();

        private readonly ILog m_log;

        private USBHIDDeviceMgr()
        {
            m_log = LogManager.GetLogger(this);
        }

        public static USBHIDDeviceMgr Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Returns the connected HID devices that have a top-level collection of the given HID usage page and usage.
        /// </summary>
        public IEnumerable<USBHIDDeviceDescriptor> GetDeviceDescriptors(int usagePage, int usage)
        {
            uint wanted = ((uint)usagePage << 16) | (uint)usage;
            List<USBHIDDeviceDescriptor> result = new List<USBHIDDeviceDescriptor>();

            foreach (HidDevice device in DeviceList.Local.GetHidDevices())
            {
                try
                {
                    if (device.GetReportDescriptor().DeviceItems.Any(item => item.Usages.GetAllValues().Contains(wanted)))
                    {
                        result.Add(new USBHIDDeviceDescriptor(device.DevicePath, device.VendorID, device.ProductID, GetSerialNumber(device)));
                    }
                }
                catch (Exception ex)
                {
                    m_log.Debug(string.Format("Skipping HID device {0}: {1}", device.DevicePath, ex.Message));
                }
            }

            return result;
        }

        private static string GetSerialNumber(HidDevice device)
        {
            // HidSharp throws when the device has no serial number string; such a unit is still listed.
            try
            {
                return device.GetSerialNumber();
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        internal HidDevice Find(USBHIDDeviceDescriptor descriptor)
        {
            return DeviceList.Local.GetHidDevices().FirstOrDefault(device => device.DevicePath == descriptor.DevicePath);
        }
    }
}
