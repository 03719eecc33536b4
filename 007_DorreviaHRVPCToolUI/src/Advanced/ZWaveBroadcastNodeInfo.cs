// SKELETON: compile-only placeholder, to be replaced by the real implementation.
namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveBroadcastNodeInfo : DialogControl
    {
    }
}
