/*
 * Adds a third-party Z-Wave device to the unit's wireless network: runs the Z-Wave function
 * Connect3PartyDevice through ZWaveFunctionControl.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveConnectThirdParty : ZWaveFunctionControl
    {
        public ZWaveConnectThirdParty()
            : base(Driver.ZWaveFunctions.Connect3PartyDevice, strings.AdvancedSettings.ZWaveConnectThirdParty_Caption, strings.AdvancedSettings.ZWaveConnectThirdParty_Guide)
        {
        }
    }
}
