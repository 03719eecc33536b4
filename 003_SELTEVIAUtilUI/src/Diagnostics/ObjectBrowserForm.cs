// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace SELTEVIA.UtilUI.Diagnostics
{
    public class ObjectBrowserForm : Form
    {
        public ObjectBrowserForm(params object[] objects) { }
    }
}
