// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class GuideControl : UserControl
    {
        public void AddText(string text) { }
        public void AddLine() { }
        public void Clear() { }
    }
}
