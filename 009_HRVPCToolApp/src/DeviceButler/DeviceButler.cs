/*
 * Keeps a persisted list of every unit ever discovered, matched by CCM serial number, and works
 * out which of them are missing from the latest scan. One shared instance, built by the static
 * constructor, loads the list through PersistentSettings rooted at the local application data
 * folder. UpdateDeviceList rebuilds the offline list and appends newly seen units.
 * RemoveOfflineDevice drops one entry, and SetDeviceName re-saves when the given object is one of
 * the stored entries. Each change writes the whole list back with Set followed by Save, and
 * DeviceInfoPersist is the serializable record kept for each unit.
 */
using System;
using System.Collections.Generic;
using SELTEVIA.Util.Configuration;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources.strings;

namespace HRVPCToolApp.DeviceButler
{
    /// <summary>
    /// Representing all the devices the user has ever browsed on his machine.
    /// </summary>
    public sealed class DeviceButler : PersistentSettings
    {
        #region Fields (3)
        
        /// <summary>
        /// The full remembered list is loaded once and then changed in place. GetDevice and
        /// OfflineDevices hand out these same stored objects, so edits made to them by callers are
        /// what SetDeviceName later saves.
        /// </summary>
        readonly List<DeviceInfoPersist> m_devices;

        /// <summary>
        /// This list is rebuilt as a new object on every UpdateDeviceList call and is empty until
        /// the first call. A reference taken earlier from OfflineDevices no longer tracks later
        /// scans.
        /// </summary>
        private List<DeviceInfoPersist> m_offlineDevices;

        private static readonly DeviceButler m_instance;

        #endregion

        #region Constructors (2)

        /// <summary>
        /// The runtime runs this once, before the type is first used, so Instance is created
        /// exactly once without any locking.
        /// </summary>
        static DeviceButler()
        {
            m_instance = new DeviceButler();
        }

        private DeviceButler()
            : base(Environment.SpecialFolder.LocalApplicationData)
        {
            // An empty list is passed as the default value for the "Devices" setting.
            m_devices = Get("Devices", new List<DeviceInfoPersist>());
            m_offlineDevices = new List<DeviceInfoPersist>();
        }
        #endregion

        #region Properties (2)
        
        public static DeviceButler Instance
        {
            get { return DeviceButler.m_instance; }
        }

        /// <summary>
        /// Gets the offline devices.
        /// </summary>
        /// <value>The offline devices.</value>
        public List<DeviceInfoPersist> OfflineDevices
        {
            get { return m_offlineDevices; }
        }
        #endregion Properties 

        #region Methods (4) 

        // Public Methods (4) 

        /// <summary>
        ///  Updates the device list with newly discovered devices.
        /// </summary>
        /// <param name="devices">A list of devices.</param>
        public void UpdateDeviceList(IList<DeviceInfo> devices)
        {

            //Offline devices
            m_offlineDevices = new List<DeviceInfoPersist>();

            // First pass: a remembered unit whose serial is absent from the scan goes into the
            // offline list. For example, if A and B are remembered and the scan finds B and C, A
            // becomes offline.
            foreach (DeviceInfoPersist d in m_devices)
            {
                bool deviceFound = false;
                foreach (DeviceInfo device in devices)
                {
                    // String == compares the serial text ordinally and is case-sensitive, so
                    // serials differing only in letter case count as different units.
                    if (device.CCMSerialNumber == d.CCMSerialNumber)
                    {
                        deviceFound = true;
                        break;
                    }
                }
                if (!deviceFound)
                {
                    m_offlineDevices.Add(d);
                }            
            }

            //Online devices

            List<DeviceInfoPersist> onlineDevices = new List<DeviceInfoPersist>();

            // Second pass: a scanned unit whose serial is not yet remembered is new. In the
            // example above this is C, so after the append the list holds A, B and C.
            foreach (DeviceInfo device in devices)
            {
                bool deviceFound = false;
                foreach (DeviceInfoPersist d in m_devices)
                {
                    if (device.CCMSerialNumber == d.CCMSerialNumber)
                    {
                        deviceFound = true;
                        break;
                    }
                }
                
                if (!deviceFound)
                {
                    // New records get the current time as LastLocated and an empty DeviceName.
                    // Remembered units found again are left unchanged. A serial that appears twice
                    // in one scan is added twice, because the check looks only at m_devices and
                    // not at onlineDevices.
                    onlineDevices.Add(new DeviceInfoPersist(device.CCMSerialNumber, device.CCMHardwareRevision,
                                                            device.CCMSoftwareRevision,
                                                            DeviceSettingsMgr.Instance.GetName(device)));
                }
            }

            // The append comes after both passes, so the offline pass only ever compared entries
            // that existed before this scan.
            m_devices.AddRange(onlineDevices);

            // The list is saved on every call, even when nothing changed.
            Set("Devices", m_devices);
            Save();
        }

        public void RemoveOfflineDevice(DeviceInfoPersist device)
        {
            // The stored entry is found by serial number, so the argument does not need to be the
            // stored object itself.
            DeviceInfoPersist deviceToRemove = null;
            foreach (DeviceInfoPersist d in m_devices)
            {
                if (device.CCMSerialNumber == d.CCMSerialNumber)
                {
                    deviceToRemove = d;
                    break;
                }
            }

            if (deviceToRemove != null)
            {
                // Both lists remove the matched stored entry, by reference, because
                // DeviceInfoPersist does not override Equals. An unknown serial leaves both lists
                // and the saved file unchanged.
                m_offlineDevices.Remove(deviceToRemove);
                m_devices.Remove(deviceToRemove);

                Set("Devices", m_devices);
                Save();
            }
        }
        /// <summary>
        /// Saves the device list if it contains the given device.
        /// </summary>
        /// <param name="device">The device.</param>
        public void SetDeviceName(DeviceInfoPersist device)
        {
            // Contains compares references here, so only the stored object itself, for example one
            // returned by GetDevice, triggers a save. An equal-looking copy does not.
            if (m_devices.Contains(device))
            {
                Set("Devices", m_devices);
                Save();
            }
        }

        /// <summary>
        /// A linear search returns the first entry whose serial matches, or null when none does.
        /// </summary>
        public DeviceInfoPersist GetDevice(string serialNumber)
        {
            foreach (DeviceInfoPersist d in m_devices)
            {
                if (d.CCMSerialNumber == serialNumber)
                    return d;
            }

            return null;
        }

        #endregion

    }
    /// <summary>
    /// DeviceInfoPersist is representing all persistent information about a device already discovered by the User.
    /// </summary>
    [Serializable]
    public class DeviceInfoPersist
    {
        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfoPersist"/> class.
        /// </summary>
        /// <remarks>Needed to be compliant with Asserts in PersistentSettings.</remarks>
        public DeviceInfoPersist()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfoPersist"/> class.
        /// </summary>
        /// <param name="ccmSerialNumber">The CCM serial number.</param>
        /// <param name="ccmHardwareRevision">The CCM hardware revision.</param>
        /// <param name="ccmSoftwareRevision">The CCM software revision.</param>
        /// <param name="name">The name.</param>
        public DeviceInfoPersist(string ccmSerialNumber, string ccmHardwareRevision, string ccmSoftwareRevision, string name)
        {
            CCMSerialNumber = ccmSerialNumber;
            CCMHardwareRevision = ccmHardwareRevision;
            CCMSoftwareRevision = ccmSoftwareRevision;
            Name = name;
            // The time is local, taken from DateTime.Now, and this constructor is the only code
            // shown that sets it.
            LastLocated = DateTime.Now;
            // DeviceName starts empty and is kept apart from Name, which the caller passes in.
            DeviceName = string.Empty;
        }

        #endregion Constructors 

        #region Properties (6) 

        /// <summary>
        /// Gets or sets the CCM hardware revision.
        /// </summary>
        /// <value>The CCM hardware revision.</value>
        public string CCMHardwareRevision { get; set; }

        /// <summary>
        /// Gets or sets the CCM serial number.
        /// </summary>
        /// <value>The CCM serial number.</value>
        public string CCMSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the CCM software revision.
        /// </summary>
        /// <value>The CCM software revision.</value>
        public string CCMSoftwareRevision { get; set; }

        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        /// <value>The device name.</value>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets when the device was last located.
        /// </summary>
        /// <value>The last located.</value>
        public DateTime LastLocated { get; set; }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>The name of the device.</value>
        public string Name { get; set; }

        #endregion Properties 

        #region Methods (1) 

        // Public Methods (1) 

        /// <summary>
        /// To the string.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // The label for the time field comes from the localized string resources.
            string offlineLocated = Common.OfflineLocated;

            // With an empty DeviceName, Name "U1" and serial "42", the text reads ", Unit=U1, CCM
            // S/N=42, <label>=<time>", followed by the time in yyyy-MM-dd HH:mm:ss form.
            return string.Format("{0}, Unit={1}, CCM S/N={2}, {3}={4}", DeviceName, Name, CCMSerialNumber, offlineLocated, LastLocated.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        #endregion
    }
}
