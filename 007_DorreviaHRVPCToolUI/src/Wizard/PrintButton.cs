// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class PrintButton : UserControl
    {
        public delegate void SelectionMadeEventHandler();
        public event SelectionMadeEventHandler selectionMade;
    }
}
