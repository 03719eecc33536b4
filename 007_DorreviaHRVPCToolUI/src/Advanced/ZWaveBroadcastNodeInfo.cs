/*
 * Sends the unit's node information to the wireless network: runs the Z-Wave function
 * BroadcastNodeInformation through ZWaveFunctionControl.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveBroadcastNodeInfo : ZWaveFunctionControl
    {
        public ZWaveBroadcastNodeInfo()
            : base(Driver.ZWaveFunctions.BroadcastNodeInformation, strings.AdvancedSettings.ZWaveBroadcastNodeInfo_Caption, strings.AdvancedSettings.ZWaveBroadcastNodeInfo_Guide)
        {
        }
    }
}
