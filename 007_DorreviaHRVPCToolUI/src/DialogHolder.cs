/*
 * Shows a given control modally and returns the dialog result, choosing the host window by the
 * control's type. A DialogControl is docked into a fresh DialogForm, and anything else is added
 * with its caption to a newly built SettingsDialog. The settings window is held in a field only
 * while it is open. Callers normally reach the helper through the lazily created shared Instance.
 */
using System.Drawing;
using System.Windows.Forms;

using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI
{
    /// <summary>
    /// Singleton class used to show dialogs.
    /// </summary>
    public class DialogHolder
    {
        /// <summary>
        /// Static instance of the class.
        /// </summary>
        private static volatile DialogHolder m_instance = null;

        /// <summary>
        /// Guards the lazy creation in Instance so that concurrent first calls build only one
        /// object.
        /// </summary>
        private static readonly object m_syncObj = new object();

        /// <summary>
        /// Instance of the settings dialog.
        /// </summary>
        private SettingsDialog m_dlgSettings;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DialogHolder()
        {
        }

        /// <summary>
        /// Gets the instance of the DialogHolder.
        /// </summary>
        public static DialogHolder Instance
        {
            get
            {
                // The null check and the creation both run under the lock, so two threads making
                // the first call cannot each create an instance; every call takes the lock, even
                // after creation.
                lock( m_syncObj )
                {
                    if( m_instance == null )
                    {
                        m_instance = new DialogHolder();
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Shows the control in a DialogControl or Dialog object.
        /// </summary>
        /// <param name="control">Control to show.</param>
        /// <param name="caption">Control caption.</param>
        /// <param name="location">Location of the control.</param>
        /// <param name="useDefaultPosition">Use the default position of the Dialog.</param>
        /// <param name="topMost">Set the dialog to be topmost</param>
        public DialogResult Show( Control control, string caption, Point location, bool useDefaultPosition, bool topMost )
        {
            // There is nothing to show, so no window is created and None reports that no dialog
            // ran.
            if( control == null ) return DialogResult.None;

            DialogForm m_dlgForm;
            // Show a DialogControl i a DialogForm
            if( control is DialogControl )
            {
                // Builds a new form on every call; caption and useDefaultPosition are not applied
                // in this branch.
                m_dlgForm = new DialogForm();
                m_dlgForm.AutoScaleMode = AutoScaleMode.None;
                m_dlgForm.Font = GDI.FONT_LABEL_TEXT;

                // A location is given, set the form on desired location.
                if( location.Y != -1 && location.X != -1 )
                {
                    // A location counts only if neither coordinate is -1, so (-1, 200) is ignored
                    // and the form keeps its own position, while (0, 200) is applied.
                    m_dlgForm.Location = location;
                }
                m_dlgForm.TopMost = topMost;

                // Filling makes the control resize along with the form.
                control.Dock = DockStyle.Fill;
                m_dlgForm.Controls.Add( control );

                // Blocks until the form closes, then hands its result to the caller.
                DialogResult formResult = m_dlgForm.ShowDialog();
                m_dlgForm.Controls.Remove( control );
                m_dlgForm.Dispose();
                return formResult;
            }
            else
            {
                // Any settings window still referenced from an earlier call is cleared before it
                // is replaced.
                if( m_dlgSettings != null )
                {
                    m_dlgSettings.Clear();
                }
                m_dlgSettings = null;
                m_dlgSettings = new SettingsDialog();
                m_dlgSettings.AutoScaleMode = AutoScaleMode.None;
                m_dlgSettings.Font = GDI.FONT_LABEL_TEXT;

                m_dlgSettings.Clear();

                // A location is given, set the window on desired location
                if( location.Y != -1 && location.X != -1 )
                {
                    m_dlgSettings.Location = location;
                }
                // Unlike the DialogForm branch, the default-position flag and the caption are
                // passed on here.
                m_dlgSettings.UseDefaultWindowPosition = useDefaultPosition;
                m_dlgSettings.TopMost = topMost;
                m_dlgSettings.AddControl( control, caption );
                DialogResult result = m_dlgSettings.ShowDialog();
                if( control.Parent != null )
                {
                    control.Parent.Controls.Remove( control );
                }
                m_dlgSettings.Dispose();
                // The field holds the window only while ShowDialog blocks, so after it returns the
                // next call has no earlier window to clear.
                m_dlgSettings = null;
                return result;
            }
        }
    }
}
