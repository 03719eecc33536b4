/*
 * Dialog window holding one cable guide.
 */
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.Guides
{
    /// <summary>
    /// Shows the AirDial or CC cable guide.
    /// </summary>
    public class GuideForm : DialogForm
    {
        public GuideForm(GuideMainControl.WizardType type)
        {
            GuideMainControl control = new GuideMainControl(type);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Text = control.Text;
        }
    }
}
