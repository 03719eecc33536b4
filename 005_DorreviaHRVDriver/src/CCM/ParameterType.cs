namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary> Device parameter types</summary>
    public enum ParameterType
    {
        /// <summary>1-byte boolean type</summary>
        BOOL = 1,

        /// <summary>1-byte unsigned</summary>
        BYTE = 2,

        /// <summary>2-byte unsigned</summary>
        WORD = 4,

        /// <summary>4-byte signed</summary>
        LONG = 5,

        /// <summary>2-byte signed</summary>
        INT16 = 6,

        /// <summary>4-byte unsigned</summary>
        DWORD = 7,

        /// <summary>2 bytes bit-field</summary>
        BITFIELD = 10,

        /// <summary>32 byte bit-field</summary>
        BITFIELD256 = 15,

        /// <summary>Byte array (2 to 31 bytes)</summary>
        BYTEFIELD = 11,

        /// <summary>ASCII value</summary>
        STRING = 12,

        /// <summary>UTF8 value</summary>
        UTF8STRING = 100,

        /// <summary>Device address (2 bytes)</summary>
        DEVICEADDRESS = 13,

        /// <summary>Binding entry (3 bytes)</summary>
        BINDINGENTRY = 14,

        /// <summary>Temperature value</summary>
        TEMPERATURE = 33,    // Actually INT16

        /// <summary>Datetime value</summary>
        DATETIME = 35,

        /// <summary>"Time of day" = hours:minutes (2 bytes)</summary>
        TIME_HOURS = 38,

        /// <summary>Month (1 byte).</summary>
        TIME_MONTH = 40,

        /// <summary>Scales 0-10000 into 0-100 with one decimal</summary>
        PERCENT = 41,
    }
}
