/*
 * Removes a third-party Z-Wave device from the unit's wireless network: runs the Z-Wave function
 * Disconnect3PartyDevice through ZWaveFunctionControl.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveDisconnectThirdParty : ZWaveFunctionControl
    {
        public ZWaveDisconnectThirdParty()
            : base(Driver.ZWaveFunctions.Disconnect3PartyDevice, strings.AdvancedSettings.ZWaveDisconnectThirdParty_Caption, strings.AdvancedSettings.ZWaveDisconnectThirdParty_Guide)
        {
        }
    }
}
