/*
 * Shows a DialogControl modally inside a new DialogForm placed relative to the main window stored
 * by SetMainForm. SetMainForm must run before any Show method, because every placement reads that
 * form's location.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI
{
    public static class Dialog
    {
        #region private members

        private static Form m_mainForm = null;

        #endregion

        #region public methods

        public static void SetMainForm(Form form)
        {
            m_mainForm = form;
        }

        public static DialogResult ShowSettings(DialogControl control)
        {
            return ShowSettings(control, 0, 0);
        }

        public static DialogResult ShowSettings(DialogControl control, int offsetX, int offsetY)
        {
            DialogForm form = new DialogForm();
            form.Font = GDI.FONT_LABEL_TEXT;
            form.AutoScaleMode = AutoScaleMode.None;
            form.StartPosition = FormStartPosition.Manual;
            // Gives a fixed 440 by 320 window at 280 by 190 pixels from the main window's top-left
            // corner, moved further by the offsets.
            form.Location = new Point(m_mainForm.Location.X + 280 + offsetX, m_mainForm.Location.Y + 190 + offsetY);
            form.Size = new Size(440, 320);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            DialogResult result = form.ShowDialog(m_mainForm);
            form.Controls.Remove(control);
            form.Dispose();
            return result;
        }

        public static DialogResult ShowCentered(IWin32Window owner, DialogControl control)
        {
            DialogForm form = new DialogForm();
            form.StartPosition = FormStartPosition.Manual;
            form.Size = control.Size;
            // Centres on the main window, then moves 30 pixels lower. With the main window at
            // (100, 50) and 800 by 600, and a 400 by 300 control: x = 100 + 400 - 200 = 300 and y
            // = 50 + 300 - 150 + 30 = 230.
            form.Location = new Point(m_mainForm.Location.X + m_mainForm.Width / 2 - control.Width / 2, m_mainForm.Location.Y + m_mainForm.Height / 2 - control.Height / 2 + 30);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            DialogResult result = form.ShowDialog(owner);
            form.Controls.Remove(control);
            form.Dispose();
            return result;
        }

        public static DialogResult ShowCentered(DialogControl control)
        {
            return ShowCentered(m_mainForm, control);
        }
        #endregion
    }
}
