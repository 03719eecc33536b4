// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Guides
{
    public class GuideForm : Form
    {
        public GuideForm(GuideMainControl.WizardType type) { }
    }
}
