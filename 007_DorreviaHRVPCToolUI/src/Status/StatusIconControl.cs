/*
 * Draws one status entry: a fixed 40×40 picture inside a padded 48-pixel panel docked left, and a
 * label filling the rest. Setting IconImage looks the picture up through the shared image manager,
 * and IconText copies straight into the label. SetToolTip stores its text and re-applies it to the
 * picture each time the mouse enters it. Showing or hiding the entry is left to the parent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.Driver.Data;

using Dorrevia.HRV.Resources;
using SELTEVIA.UtilUI;

namespace Dorrevia.HRV.PCToolUI.Status {

    public class StatusIconControl : UserControl {
        /// <summary>
        /// Backing value for IconImage; the picture is refreshed only through the setter, so
        /// assigning the field directly leaves the old image on screen.
        /// </summary>
        HRVImages            m_icon;
        string               m_text;
        /// <summary>
        /// Last text given to SetToolTip, kept so the mouse-enter handler can apply it again.
        /// </summary>
        string               m_tooltipText;

        private IContainer   components;
        private PictureBox   pbIcon;
        private Label        lblText;
        private ToolTip      toolTip;
        private Panel        panel1;

        public StatusIconControl() {
            InitializeComponent();
            IconImage    = HRVImages.SystemOK;
            m_text       = string.Empty;
            m_tooltipText= string.Empty;
            // Runs after InitializeComponent, so this 160×48 replaces the 150×48 the designer code
            // sets.
            base.Size    = new Size(160, 48);
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HRVImages IconImage {
            get { return m_icon; }
            set {
                m_icon = value;
                pbIcon.Image = ImageMgr.GetInstance().GetHRVImage(m_icon);
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string IconText {
            get { return m_text; }
            set { 
                m_text = value;
                lblText.Text= value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Size Size {
            get { return base.Size; }
            private set {}
        }

        public void SetToolTip(string text) {
            m_tooltipText = text;

            // First remove tooltip 
            toolTip.RemoveAll();
            // Null or empty text leaves the picture with no tooltip, since RemoveAll has already
            // cleared the previous one.
            if (!string.IsNullOrEmpty(m_tooltipText)) {
                toolTip.SetToolTip(pbIcon, m_tooltipText);
                // Once text is applied, a 30-second pop delay replaces the 60 seconds set in
                // InitializeComponent.
                toolTip.AutoPopDelay = 30000;
                toolTip.InitialDelay = 500;
                toolTip.ReshowDelay = 100;
                toolTip.ShowAlways = true;
            }
        }

        /// <summary>
        /// Wired to the picture's MouseEnter rather than the control's, so only hovering the icon
        /// re-registers the stored tooltip.
        /// </summary>
        private void StatusIconControl_MouseEnter(object sender, EventArgs e) {
            SetToolTip(m_tooltipText);
        }

        private void StatusIconControl_Load(object sender, EventArgs e) {
            // Replaces the Arial 8 font set in InitializeComponent.
            lblText.Font = GDI.FONT_LABEL_SMALL_TEXT;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.lblText = new Label();
            this.toolTip = new ToolTip(this.components);
            this.panel1 = new Panel();
            this.pbIcon = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = Color.Transparent;
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Font = new Font("Arial", 8F);
            this.lblText.Location = new Point(48, 0);
            this.lblText.Margin = new Padding(0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(102, 48);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "lblText";
            this.lblText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.BackColor = Color.FromArgb(0, 73, 153);
            this.toolTip.ForeColor = Color.White;
            this.toolTip.InitialDelay = 500;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbIcon);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(4);
            this.panel1.Size = new Size(48, 48);
            this.panel1.TabIndex = 2;
            // 
            // pbIcon
            // 
            this.pbIcon.BackColor = Color.Transparent;
            this.pbIcon.Dock = DockStyle.Left;
            this.pbIcon.Location = new Point(4, 4);
            this.pbIcon.Margin = new Padding(0, 0, 3, 0);
            this.pbIcon.MaximumSize = new Size(40, 40);
            this.pbIcon.MinimumSize = new Size(40, 40);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(40, 40);
            this.pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            this.pbIcon.MouseEnter += new EventHandler(this.StatusIconControl_MouseEnter);
            // 
            // StatusIconControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.panel1);
            this.Name = "StatusIconControl";
            this.Size = new Size(150, 48);
            this.Load += new EventHandler(this.StatusIconControl_Load);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
