/*
 * Declares a three-argument action delegate and small enums naming device address kinds,
 * temperature and on/off settings, Z-Wave functions and connection states.
 */
using System;

namespace Dorrevia.HRV.Driver
{
    #region Delegates

    /// <summary>
    /// Takes three typed arguments and returns nothing; being internal, only this assembly can use
    /// it.
    /// </summary>
    internal delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

    #endregion

    #region DeviceAddressType enum

    public enum DeviceAddressType
    {
        USB,
        IPAddress,        
        FilePath,
    }

    #endregion

    #region TemperatureSetting enum

    public enum TemperatureSetting
    {
        Room,
        Supply,
    }

    #endregion

    #region BooleanSetting enum

    public enum BooleanSetting
    {
        Boost,
        Bypass,
        NightCooling,
    }

    #endregion

    #region ZWaveFunctions enum

    public enum ZWaveFunctions
    {
        Connect3PartyDevice,
        Disconnect3PartyDevice,
        ConnectCCMTo3PartyController,
        DisconnectCCMFrom3PartyController,
        BroadcastNodeInformation,
        ReceiveControllerShift,
    }

    #endregion

    #region Remote state enum

    /// <summary>
    /// Members have no explicit values, so each is numbered by position from 0; inserting or
    /// reordering members renumbers the later ones.
    /// </summary>
    public enum DeviceState
    {
        Closed,
        Opening,
        InitialParameters,
        Opened,
        Closing,
    }
    #endregion
}
