// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class SetStepControl : UserControl
    {
        public delegate void ValueChangedEventHandler(int step);
        public event ValueChangedEventHandler valueChanged;
        public int Value { get; set; }
    }
}
