// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using Dorrevia.HRV.Driver;
namespace Dorrevia.HRV.PCTool
{
    public class DeviceSettingsMgr
    {
        public static readonly DeviceSettingsMgr Instance = new DeviceSettingsMgr();
        public string GetName(DeviceInfo info) { return ""; }
        public void SetName(DeviceInfo info, string name) { }
    }
}
