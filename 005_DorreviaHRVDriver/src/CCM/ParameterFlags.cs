using System;

namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary> Parameter flags bitfield</summary>
    [Flags]
    public enum ParameterFlags
    {
        /// <summary>Read-only permission</summary>
        ReadOnly = 1,

        /// <summary>Read and write permission</summary>
        Writeable = 2,

        /// <summary>A setting the program writes within its limits; includes write permission</summary>
        Threshold = 4 | Writeable,
    }
}
