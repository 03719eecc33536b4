/*
 * Decodes the raw identity values the device reports into display strings and a UnitID model
 * value. Update splits packed revision integers into "NN.NN" text and maps the numeric unit code
 * to UnitID. For codes 1 and 2 it looks up HrvUnitSettings entries by CCM serial number to choose
 * between similar models. All setters are private, so only Reset, Update and ManualSetUnitID
 * change the state. Each Update overwrites every value except IsProductVersion514's history, which
 * is recomputed each time.
 */
using Dorrevia.HRV.Driver.Data;

namespace Dorrevia.HRV.Driver
{
    /// <summary>
    /// Stores revisions and serial numbers for CCM- and Unit hardware.
    /// </summary>
    public sealed class DeviceInfo
    {
        #region Constructors
        /// <summary>
        /// Calls Reset so the string properties hold placeholder text instead of null before the
        /// first Update.
        /// </summary>
        internal DeviceInfo()
        {
            Reset();
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// True only when the most recent Update received product ID 514, and Reset clears it.
        /// </summary>
        public bool IsProductVersion514 { get; private set; }

        /// <summary>
        /// CCM address
        /// </summary>
        public DeviceAddress DeviceAddress { get; private set; }

        /// <summary> CCM serial number </summary>
        public string CCMSerialNumber { get; private set; }

        /// <summary> CCM hardware revision </summary>
        public string CCMHardwareRevision { get; private set; }

        /// <summary> CCM software revision </summary>
        public string CCMSoftwareRevision { get; private set; }

        /// <summary> Unit ID </summary>
        public UnitID UnitID { get; private set; }

        /// <summary> Product hardware revision </summary>
        public string UnitHardwareRevision { get; private set; }

        /// <summary> Product software revision </summary>
        public string UnitSoftwareRevision { get; private set; }

        /// <summary> Product serial number </summary>
        public string UnitSerialNumber { get; private set; }

        /// <summary> Flag if Unit is in Alarm </summary>
        public bool HasAlarm { get; private set; }

        /// <summary> ProductID from Unit </summary>
        public ushort ProductID { get; private set; }

        public int RelativeHumidity { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Restores the "--.--" revisions, empty serial numbers, UnitID.Unknown and zero numeric
        /// values, but leaves DeviceAddress as it was.
        /// </summary>
        internal void Reset()
        {
            IsProductVersion514 = false;
            CCMSerialNumber = string.Empty;
            CCMHardwareRevision = "--.--";
            CCMSoftwareRevision = "--.--";
            UnitID = UnitID.Unknown;
            UnitHardwareRevision = "--.--";
            UnitSoftwareRevision = "--.--";
            UnitSerialNumber = string.Empty;
            HasAlarm = false;
            ProductID = 0;
            RelativeHumidity = 0;
        }

        /// <summary>
        /// Overwrites every property from one reported data set, so a value from an earlier call
        /// never survives except through the settings lookup.
        /// </summary>
        internal void Update(DeviceAddress deviceAddress, uint ccmRevision, uint ccmSerialNumber,
            ushort unitID, ushort unitHardwareRevision, ushort unitSoftwareRevision,
            uint unitSerialNumber, bool hasAlarm, ushort productId, int relativeHumidity)
        {
            ProductID = productId;
            DeviceAddress = deviceAddress;
            // ccmRevision packs four bytes. Hardware uses byte 2 as major and the top byte as
            // minor, and software uses byte 1 and byte 0. For example, 0x04030201 gives hardware
            // "03.04" and software "02.01".
            CCMHardwareRevision = string.Format("{0:00}.{1:00}", (ccmRevision >> 16) & 0xFF, (ccmRevision >> 24) & 0xFF);
            CCMSoftwareRevision = string.Format("{0:00}.{1:00}", (ccmRevision >> 8) & 0xFF, ccmRevision & 0xFF);
            // This must be set before the switch, because cases 1 and 2 search the stored settings
            // by this string.
            CCMSerialNumber = ccmSerialNumber.ToString();

            if (productId == 514)
            {
                IsProductVersion514 = true;
            }
            else
            {
                IsProductVersion514 = false;
            }

            switch (unitID)
            {
                case 0:
                    UnitID = UnitID.None;
                    break;

                // Code 1 becomes w1New only when a stored entry for this CCM serial says w1New. A
                // missing entry or any other stored type yields w1Old.
                case 1:
                    if (HrvUnitSettings.Instance.HrvUnitType.Find(t => t.CCMSerialNumber == CCMSerialNumber) != null)
                    {
                        if (HrvUnitSettings.Instance.HrvUnitType.Find(t => t.CCMSerialNumber == CCMSerialNumber).UnitId == UnitID.w1New)
                        {
                            UnitID = UnitID.w1New;
                        }
                        else
                        {
                            UnitID = UnitID.w1Old;
                        }
                    }
                    else
                    {
                        UnitID = UnitID.w1Old;
                    }

                    break;

                // Code 2 takes a2 or w2 from a matching stored entry. With no entry, or with
                // another stored type, it becomes w2a2Unspecified.
                case 2:
                    if (HrvUnitSettings.Instance.HrvUnitType.Find(t => t.CCMSerialNumber == CCMSerialNumber) != null)
                    {
                        if (HrvUnitSettings.Instance.HrvUnitType.Find(t => t.CCMSerialNumber == CCMSerialNumber).UnitId == UnitID.a2)
                        {
                            UnitID = UnitID.a2;
                        }
                        else if (HrvUnitSettings.Instance.HrvUnitType.Find(t => t.CCMSerialNumber == CCMSerialNumber).UnitId == UnitID.w2)
                        {
                            UnitID = UnitID.w2;
                        }
                        else
                        {
                            UnitID = UnitID.w2a2Unspecified;
                        }
                    }
                    else
                    {
                        UnitID = UnitID.w2a2Unspecified;
                    }
                    break;

                case 3:
                    UnitID = UnitID.a3;
                    break;

                case 4:
                    UnitID = UnitID.n1;
                    break;

                // Codes above 4 fall here and become Unknown.
                default:
                    UnitID = UnitID.Unknown;
                    break;
            }

            // With no unit attached, the unit revision and serial arguments are ignored and
            // placeholders are shown. Here the serial becomes "--", unlike the empty string Reset
            // sets.
            if (UnitID == UnitID.None)
            {
                UnitHardwareRevision = "--.--";
                UnitSoftwareRevision = "--.--";
                UnitSerialNumber = "--";
            }
            else
            {
                // Each ushort is split into a high-byte major and a low-byte minor, so 0x0A05
                // gives "10.05".
                UnitHardwareRevision =
                    string.Format("{0:00}.{1:00}", (unitHardwareRevision >> 8) & 0xFF, unitHardwareRevision & 0xFF);
                UnitSoftwareRevision =
                    string.Format("{0:00}.{1:00}", (unitSoftwareRevision >> 8) & 0xFF, unitSoftwareRevision & 0xFF);
                UnitSerialNumber = unitSerialNumber.ToString();
            }

            HasAlarm = hasAlarm;
            RelativeHumidity = relativeHumidity;
        }

        /// <summary>
        /// Alarm state, humidity and address are not part of this text.
        /// </summary>
        public override string ToString()
        {
            return
                string.Format(
                    "[CCM HW={0}, CCM SW={1}, CCM S/N={2}, Unit ID={3}, Unit HW={4}, Unit SW={5}, Unit S/N={6}, ProductID={7}]",
                    CCMHardwareRevision, CCMSoftwareRevision, CCMSerialNumber, UnitID, UnitHardwareRevision,
                    UnitSoftwareRevision, UnitSerialNumber, ProductID);
        }

        /// <summary>
        /// Manually setting the unitId is used when the service manually sets the unit ID
        /// </summary>
        public void ManualSetUnitID(UnitID unitId)
        {
            // Only UnitID changes. The next Update reassigns it from the reported code, so a
            // manual choice lasts only until then.
            UnitID = unitId;
        }
        #endregion Methods
    }
}
