using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using SELTEVIA.CommChannel;

namespace Dorrevia.HECTArch.AppLayer.SetGet
{
    #region ParameterDataType
    /// <summary>
    /// Parameter data types (GetData and SetData).
    /// </summary>
    public enum ParameterDataType : int
    {
        ///<summary>Boolean value.</summary>
        BOOL = 0x01,
        ///<summary>8-bit unsigned value.</summary>
        BYTE = 0x02,
        ///<summary>16-bit unsigned value.</summary>
        WORD = 0x04,
        ///<summary>32-bit signed value.</summary>
        LONG = 0x05,
        ///<summary>16 bit signed value.</summary>
        INT16 = 0x06,
        ///<summary>32-bit unsigned value.</summary>
        DWORD = 0x07,
        ///<summary>8-bit bit-field.</summary>
        BITFIELD = 0x0A,
        ///<summary>256-bit bit-field.</summary>
        BITFIELD256 = 0x0F,
        ///<summary>Length-prefixed byte array.</summary>
        BYTEFIELD = 0x0B,
        ///<summary>Ascii-coded string.</summary>
        STRING = 0x0C,
        ///<summary>UTF8 coded string.</summary>
        UTF8STRING = 100,
        /// <summary>Device address.</summary>
        DEVICEADDRESS = 0x0D,
        /// <summary>Binding Entry.</summary>
        BINDINGENTRY = 0x0E,
        /// <summary>Temperature as a 16-bit signed value.</summary>
        TEMPERATURE = 0x21,
    }
    #endregion
}
