// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
namespace Dorrevia.HRV.PCToolUI.Service
{
    public class ParameterListTable : UserControl
    {
        public void SetDevice(Device device) { }
    }
}
