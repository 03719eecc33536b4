/*
 * Disconnects the unit from a third-party Z-Wave controller: runs the Z-Wave function
 * DisconnectCCMFrom3PartyController through ZWaveFunctionControl.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveDisconnectDorrevia : ZWaveFunctionControl
    {
        public ZWaveDisconnectDorrevia()
            : base(Driver.ZWaveFunctions.DisconnectCCMFrom3PartyController, strings.AdvancedSettings.ZWaveDisconnectDorrevia_Caption, strings.AdvancedSettings.ZWaveDisconnectDorrevia_Guide)
        {
        }
    }
}
