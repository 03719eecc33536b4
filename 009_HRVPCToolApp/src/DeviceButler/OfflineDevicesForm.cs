// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace HRVPCToolApp.DeviceButler
{
    public class OfflineDevicesForm : Form
    {
    }
}
