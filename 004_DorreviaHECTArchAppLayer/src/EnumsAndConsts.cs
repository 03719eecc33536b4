using System;

namespace Dorrevia.HECTArch.AppLayer
{
    #region AppLayerCommand
    /// <summary>
    /// Application layer commands.
    /// </summary>
    public enum AppLayerCommand : byte
    {
        /// <summary>Ping command for verifying response time to peer.</summary>
        Ping = 1,
        /// <summary>Bind command for binding to a peer application.</summary>
        Bind = 3,
        /// <summary>Un-bind command for un-binding from a bound peer application.</summary>
        UnBind = 4,
        /// <summary>Re-bind command for re-binding to peer application.</summary>
        ReBind = 5,
        /// <summary>SetGet command for reading/writing parameters from/to a bound peer application.</summary>
        SetGet = 6,
        /// <summary>Allocate Endpoint command for allocating a endpoint.</summary>
        AllocateEndpoint = 7,
        /// <summary>Free allocated endpoint command for free a endpoint.</summary>
        FreeAllocatedEndpoint = 8,
    }
    #endregion

    /// <summary>
    /// Application layer version.
    /// </summary>
    public enum AppLayerVersion : byte
    {
        /// <summary>Version 1.2.</summary>
        Version1_2 = 0,
    }
}
