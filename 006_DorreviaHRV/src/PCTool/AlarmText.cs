/*
 * Turns an alarm code and its context value into display strings from the localized Common
 * resources. The constructor stores both numbers and then resolves the texts once: a name from the
 * code and, for most codes, a description from the context. The results are read back through
 * read-only properties. An alarm log entry can be passed in directly and is reduced to the same
 * two numbers. Codes not listed leave both strings empty, which IsKnown reports as false.
 */
using Dorrevia.HRV.Resources.strings;
using Dorrevia.HRV.Driver.Data;

namespace Dorrevia.HRV.PCTool
{
    /// <summary>
    /// This class designates the alarms of the unit
    /// </summary>
    public class AlarmText
    {
        #region Member definitions
        /// <summary>
        /// Stays empty unless SetStrings matches the code, and IsKnown depends on that.
        /// </summary>
        private string m_name = string.Empty;
        /// <summary>
        /// Stays empty when the code has no description or the context is not listed for that code.
        /// </summary>
        private string m_description = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Code and Context must be assigned before SetStrings, which reads both. Their setters are
        /// private, so the strings always match the numbers given here.
        /// </summary>
        public AlarmText(int code, int context)
        {
            Code = code;
            Context = context;
            SetStrings();
        }

        /// <summary>
        /// Reads entry.Code and entry.Context, so a null entry throws NullReferenceException before
        /// the other constructor runs.
        /// </summary>
        public AlarmText(AlarmLogEntry entry) : this(entry.Code, entry.Context)
        {
        }

        #endregion

        #region Public Properties

        public int Code { get; private set; }

        public int Context { get; private set; }

        /// <summary>
        /// True only when SetStrings matched the code. A known code with an unlisted context still
        /// counts as known, but its Description is empty.
        /// </summary>
        public bool IsKnown { get { return !string.IsNullOrEmpty(m_name); } }

        public string Name { get { return m_name; } }

        public string Description { get { return m_description; } }
        #endregion

        /// <summary>
        /// Matches the code first and, for codes 0x01, 0x05, 0x40, 0x80 and 0x82, the context
        /// second. Resource names carry the decimal value: Code 0x40 with Context 0x11 gives
        /// AlarmCode64 and AlarmCode64_17.
        /// </summary>
        private void SetStrings()
        {
            switch (Code)
            {
                case 0x01:
                    m_name = Common.AlarmCode1;
                    switch (Context)
                    {
                        case 0x01: m_description = Common.AlarmCode1_1; break;
                        case 0x05: m_description = Common.AlarmCode1_5; break;
                        case 0x10: m_description = Common.AlarmCode1_16; break;
                    }
                    break;

                case 0x02:
                    m_name = Common.AlarmCode2;
                    m_description = Common.AlarmCode2_Desc;
                    break;

                case 0x03:
                    m_name = Common.AlarmCode3;
                    m_description = Common.AlarmCode3_Desc;
                    break;

                // This code gets a name but never a description, whatever the context.
                case 0x04:
                    m_name = Common.AlarmCode4;
                    break;

                case 0x05:
                    m_name = Common.AlarmCode5;
                    switch (Context)
                    {
                        case 0x01: m_description = Common.AlarmCode5_1; break;
                        case 0x02: m_description = Common.AlarmCode5_2; break;
                        case 0x08: m_description = Common.AlarmCode5_8; break;
                        case 0x09: m_description = Common.AlarmCode5_9; break;
                    }
                    break;
                case 0x20:
                    m_name = Common.AlarmCode32;
                    m_description = Common.AlarmCode32_Desc;
                    break;

                case 0x40:
                    m_name = Common.AlarmCode64;
                    switch (Context)
                    {
                        case 0x01: m_description = Common.AlarmCode64_1; break;
                        case 0x08: m_description = Common.AlarmCode64_8; break;
                        case 0x10: m_description = Common.AlarmCode64_16; break;
                        case 0x11: m_description = Common.AlarmCode64_17; break;
                        case 0x20: m_description = Common.AlarmCode64_32; break;
                        case 0x21: m_description = Common.AlarmCode64_33; break;
                        case 0x22: m_description = Common.AlarmCode64_34; break;
                    }
                    break;

                case 0x80:
                    m_name = Common.AlarmCode128;
                    switch (Context)
                    {
                        case 0x01: m_description = Common.AlarmCode128_1; break;
                        case 0x02: m_description = Common.AlarmCode128_2; break;
                        case 0x03: m_description = Common.AlarmCode128_3; break;
                        case 0x04: m_description = Common.AlarmCode128_4; break;
                        case 0x05: m_description = Common.AlarmCode128_5; break;
                        case 0x06: m_description = Common.AlarmCode128_6; break;
                        case 0x07: m_description = Common.AlarmCode128_7; break;
                        case 0x08: m_description = Common.AlarmCode128_8; break;
                        case 0x14: m_description = Common.AlarmCode128_20; break;
                    }
                    break;

                case 0x81:
                    m_name = Common.AlarmCode129;
                    m_description = Common.AlarmCode129_Desc;
                    break;

                // Context 0x10 maps to the _16 resource. Contexts 0x06 to 0x0F, and any others not
                // listed, leave Description empty.
                case 0x82:
                    m_name = Common.AlarmCode130;
                    switch (Context)
                    {
                        case 0x01: m_description = Common.AlarmCode130_1; break;
                        case 0x02: m_description = Common.AlarmCode130_2; break;
                        case 0x03: m_description = Common.AlarmCode130_3; break;
                        case 0x04: m_description = Common.AlarmCode130_4; break;
                        case 0x05: m_description = Common.AlarmCode130_5; break;
                        case 0x10: m_description = Common.AlarmCode130_16; break;
                    }
                    break;
            }
        }
    }
}
