/*
 * Hosts one content panel at a time inside a borderless rounded frame with a caption header, and
 * fades itself in when shown. Callers add a panel with AddControl, which fills pnlContent and sets
 * the caption. The hosted panel or a closing message dialog later sets DialogResult, which closes
 * the modal form. Callers may set UseDefaultWindowPosition or the two offsets before showing, and
 * Load reads them once to place the form. The constructor sets opacity to zero, and the fade that
 * raises it runs only after Load has returned.
 */
namespace Dorrevia.HRV.PCToolUI
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using SELTEVIA.Util.Logging;

    /// <summary>
    /// Represents the settings dialog.
    /// </summary>
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// The log to use.
        /// </summary>
        private ILog m_log;

        /// <summary>
        /// Whether the default window position should be used.
        /// </summary>
        private bool m_defaultWindowPosition = false;

        /// <summary>
        /// The vertical offset to the location of the settings dialog. Used opposed to DefaultWindowPostion
        /// </summary>
        private int m_locationYOffset = 55;

        /// <summary>
        /// Horizontal shift in pixels that Load adds to the form's location when the default
        /// position is not used; it pairs with m_locationYOffset.
        /// </summary>
        private int m_locationXOffset = 100;
        /// <summary>
        /// Whether the control inside the dialog is empty.
        /// </summary>
        private bool m_isEmpty = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsDialog"/> class.
        /// </summary>
        public SettingsDialog()
        {
            m_log = LogManager.GetLogger(this);

            InitializeComponent();
            lblCaption.Font = Dorrevia.HRV.PCToolUI.GDI.FONT_LABEL_BOLD_TEXT;
            // The form starts fully transparent, so nothing shows before SettingsDialog_FadeIn
            // raises the opacity to 1.
            this.Opacity = 0.0;
        }
        
        /// <summary>
        /// Finalizes an instance of the <see cref="SettingsDialog"/> class.
        /// </summary>
        ~SettingsDialog()
        {
        }

        /// <summary>
        /// Called when the a message dialog is closed.
        /// </summary>
        /// <param name="dialogResult">The dialog result.</param>
        /// <param name="control">The controlt that opened the message dialog.</param>
        private void Instance_closeMessageDialog(DialogResult dialogResult, object control)
        {
            bool closed = false;
            // The loop walks backwards so each RemoveAt leaves the lower indices still to visit
            // unchanged. Controls are only detached here, not disposed, unlike in Clear.
            for (int i = pnlContent.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = pnlContent.Controls[i];
                pnlContent.Controls.RemoveAt(i);
                closed = true;
            }

            // The result is set only when the dialog actually held content; assigning DialogResult
            // on a modal form closes it.
            if (closed)
            {
                m_isEmpty = true;
                this.DialogResult = dialogResult;
            }
        }

        /// <summary>
        /// Clears the controls in the settings dialog.
        /// </summary>
        public void Clear()
        {
            bool closed = false;
            // This uses the same backward removal as the message-dialog handler, but each control
            // is also disposed once it is detached.
            for (int i = pnlContent.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = pnlContent.Controls[i];
                pnlContent.Controls.RemoveAt(i);
                ctrl.Dispose();
                closed = true;
            }

            if (closed)
            {
                // The dialog closes as Cancel only when content was removed; an already empty
                // dialog keeps its current result.
                m_isEmpty = true;
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Adds a control.
        /// </summary>
        /// <param name="ctrl">The control to add.</param>
        /// <param name="caption">The caption.</param>
        public void AddControl(Control ctrl, string caption)
        {
            // Layout is suspended so the caption change and the docking of the new control are
            // laid out once, on ResumeLayout.
            this.SuspendLayout();
            m_isEmpty = false;
            lblCaption.Text = caption;
            pnlContent.Controls.Add(ctrl);
            // Fill makes the added control take the whole of pnlContent.
            ctrl.Dock = DockStyle.Fill;
            this.ResumeLayout();
        }

        /// <summary>
        /// Gets a value indicating whether the control inside the dialog is empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_isEmpty; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default window position should be used.
        /// </summary>
        /// <value>
        /// <c>true</c> if the default window position should be used; otherwise, <c>false</c>.
        /// </value>
        public bool UseDefaultWindowPosition
        {
            get { return m_defaultWindowPosition; }
            set { m_defaultWindowPosition = value; }
        }

        public int LocationXOffset
        {
            get { return m_locationXOffset; }
            set { m_locationXOffset = value; }
        }

        public int LocationYOffset
        {
            get { return m_locationYOffset; }
            set { m_locationYOffset = value; }
        }        

        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SettingsDialog_Load(object sender, EventArgs e)
        {
            // With the default position, the designer's CenterParent start is kept. Otherwise
            // placement switches to Manual and the current location moves right by the X offset
            // and down by the Y offset, 100 and 55 pixels unless changed.
            if (!m_defaultWindowPosition)
            {
                this.StartPosition = FormStartPosition.Manual;
                Point loc = this.Location;
                this.Location = new Point(loc.X + m_locationXOffset, loc.Y + m_locationYOffset);
            }
            // BeginInvoke queues the fade, so it runs after Load returns and the still transparent
            // form has been shown.
            this.BeginInvoke(new EventHandler(SettingsDialog_FadeIn), this, e);
        }

        /// <summary>
        /// Slowly increase the dialog opacity while showing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SettingsDialog_FadeIn(object sender, EventArgs e)
        {
            // Manually force the repainting to ensure that the components are actually updated
            Application.DoEvents();

            // Perform animation by advancing the opacity slowly until the full opacity is reached.
            while (this.Opacity < 1.0)
            {
                // Each step adds 0.1 and waits 5 ms, so the fade takes about ten steps, roughly 50
                // ms, on the UI thread.
                this.Opacity += 0.1;
                Thread.Sleep(5);
            }
        }
    }
}
