/*
 * Builds the user manual page: a read-only rich text box filling the page. The Load handler reads
 * the manual for the current UI language from the file UserManual.<language>.rtf beside the
 * program's assembly (for example UserManual.en.rtf). A missing file shows the "not found" text instead, and
 * a file that cannot be read or is no rich text shows the "load error" text; the error is logged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.PCToolUI.UserManual
{
    using UserManual = Dorrevia.HRV.Resources.strings.UserManual;

    public class UserManualMainControl : UserControl, IPageControl
    {
        #region Fields

        private ILog m_log;
        private RichTextBox rtbManual;

        #endregion Fields

        #region Constructors

        public UserManualMainControl()
        {
            m_log = LogManager.GetLogger(this);

            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        private void UserManualMainControl_Load(object sender, EventArgs e)
        {
            string filePath = Path.Combine(Path.GetDirectoryName(typeof(UserManualMainControl).Assembly.Location), string.Format("UserManual.{0}.rtf", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName));

            if (!File.Exists(filePath))
            {
                rtbManual.Text = UserManual.NotFound;
                return;
            }

            try
            {
                rtbManual.LoadFile(filePath, RichTextBoxStreamType.RichText);
            }
            catch (Exception ex)
            {
                m_log.Error("Unable to load user manual " + filePath, ex);
                rtbManual.Text = UserManual.LoadError;
            }
        }

        #endregion Methods

        #region IPageControl

        public string PageCaption
        {
            get { return UserManual.UserManual_Caption; }
        }

        public Control PageControl
        {
            get { return this; }
        }

        public bool PageSelected
        {
            set { }
        }

        public void ResetPage()
        {
        }

        public void StopPage()
        {
        }

        #endregion IPageControl

        private void InitializeComponent()
        {
            this.rtbManual = new RichTextBox();
            this.SuspendLayout();
            // 
            // rtbManual
            // 
            this.rtbManual.BackColor = Color.White;
            this.rtbManual.BorderStyle = BorderStyle.None;
            this.rtbManual.Dock = DockStyle.Fill;
            this.rtbManual.Name = "rtbManual";
            this.rtbManual.ReadOnly = true;
            // 
            // UserManualMainControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.rtbManual);
            this.Name = "UserManualMainControl";
            this.Padding = new Padding(10);
            this.Size = new Size(740, 407);
            this.Load += new EventHandler(this.UserManualMainControl_Load);
            this.ResumeLayout(false);
        }
    }
}
