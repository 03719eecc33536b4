// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class WizardMainControl : UserControl
    {
        public delegate void WizardDoneEventHandler();
        public event WizardDoneEventHandler WizardDone;
        public void Start() { }
        public void Stop() { }
    }
}
