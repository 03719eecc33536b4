/*
 * Creates one shared Device when the class is first used and exposes it to the whole tool.
 */
using Dorrevia.HRV.Driver;

namespace Dorrevia.HRV.PCTool
{
    public static class DeviceMgr
    {
        static DeviceMgr()
        {
            Current = new Device();
        }

        public static Device Current { get; private set; }
    }
}
