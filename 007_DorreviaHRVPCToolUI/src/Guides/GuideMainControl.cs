// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Guides
{
    public class GuideMainControl : UserControl
    {
        public enum WizardType { GetAirDialCableGuide, GetCCCableGuide }
    }
}
