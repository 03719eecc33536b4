/*
 * Connects the unit to a third-party Z-Wave controller: runs the Z-Wave function
 * ConnectCCMTo3PartyController through ZWaveFunctionControl.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveConnectDorrevia : ZWaveFunctionControl
    {
        public ZWaveConnectDorrevia()
            : base(Driver.ZWaveFunctions.ConnectCCMTo3PartyController, strings.AdvancedSettings.ZWaveConnectDorrevia_Caption, strings.AdvancedSettings.ZWaveConnectDorrevia_Guide)
        {
        }
    }
}
