using System;
using SELTEVIA.Util.Configuration;
using Dorrevia.HRV.Driver;

namespace Dorrevia.HRV.PCTool
{
    /// <summary>
    /// The names the user gave the units, one setting per CCM serial number.
    /// </summary>
    public sealed class DeviceSettingsMgr : PersistentSettings
    {
        private static readonly DeviceSettingsMgr m_instance;

        static DeviceSettingsMgr()
        {
            m_instance = new DeviceSettingsMgr();
        }

        private DeviceSettingsMgr() : base(Environment.SpecialFolder.LocalApplicationData)
        {
        }

        public static DeviceSettingsMgr Instance
        {
            get { return m_instance; }
        }

        public string GetName(DeviceInfo deviceInfo)
        {
            return Get(deviceInfo.CCMSerialNumber, string.Empty);
        }

        /// <summary>
        /// Stores and saves the name; null (a label edit left unchanged) keeps the name there is.
        /// </summary>
        public void SetName(DeviceInfo deviceInfo, string name)
        {
            if (name == null)
            {
                return;
            }
            Set(deviceInfo.CCMSerialNumber, name);
            Save();
        }
    }
}
