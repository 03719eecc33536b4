/*
 * Base for the settings dialogs: a user-painted panel with rounded corners, a header band in the
 * brand blue that carries a caption label, and a one-pixel border. Every paint rebuilds the
 * outline path from the current size, fills the part above the header height with the header
 * colour and the rest with the content colour, then strokes the border. Subclasses get a logger
 * and a Text property that reads and writes the caption.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.PCToolUI
{
    public class DialogControl : UserControl
    {
        /// <summary>
        /// Logger for this instance, available to subclasses for reporting errors.
        /// </summary>
        protected ILog m_log;

        private Color m_headerColor;
        private Color m_contentColor;
        private Color m_borderColor;

        /// <summary>
        /// Header band height, corner arc size and the shape's top-left offset, all in pixels.
        /// </summary>
        private int m_headerHeight;
        private int m_cornerSize;
        private int m_offsetX;
        private int m_offsetY;

        private string m_caption;

        private IContainer components;
        private Label lblCaption;

        public DialogControl()
        {
            m_log = LogManager.GetLogger(this);

            // With user painting, all painting done in WM_PAINT and double buffering, the shape is
            // drawn only in OnPaint and into a buffer. Support for a transparent back colour is
            // what lets the designer set BackColor to Transparent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            lblCaption.Font = GDI.FONT_LABEL_BOLD_TEXT;

            m_headerColor = GDI.COLOR_DORREVIA_BLUE;
            m_contentColor = Color.Transparent;
            m_borderColor = GDI.COLOR_DORREVIA_BLUE;

            m_headerHeight = 30;
            m_cornerSize = 8;
            m_offsetX = 0;
            m_offsetY = 0;

            m_caption = string.Empty;
        }

        #region Properties

        /// <summary>
        /// Reads and writes the caption label rather than the control's own text, so the header
        /// caption follows whatever a subclass or its resources assign.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true), DefaultValue("Caption")]
        public string Text
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        #endregion

        #region Draw Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Draw(e.Graphics);
        }

        /// <summary>
        /// The arc boxes sit at the corners of the client area less one pixel. With the designer
        /// size of 438 by 318 and 8-pixel corners, balanceW is 438 - 8 - 1 = 429 and balanceH is
        /// 318 - 8 - 1 = 309, so the right and bottom edges fall on x 437 and y 317, inside the
        /// control.
        /// </summary>
        private void Draw(Graphics g)
        {
            int balanceW = Width - (m_offsetX + m_cornerSize) - 1;
            int balanceH = Height - (m_offsetY + m_cornerSize) - 1;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Top left arc
            Rectangle r1 = new Rectangle(m_offsetX, m_offsetY, m_cornerSize, m_cornerSize);

            // Top right arc
            Rectangle r2 = new Rectangle(balanceW, m_offsetY, m_cornerSize, m_cornerSize);

            // Bottom left arc
            Rectangle r3 = new Rectangle(m_offsetX, balanceH, m_cornerSize, m_cornerSize);

            // Bottom right arc
            Rectangle r4 = new Rectangle(balanceW, balanceH, m_cornerSize, m_cornerSize);

            // Create the path
            GraphicsPath gPath = new GraphicsPath();
            // The arcs run clockwise from the top left, and the lines join them so that one closed
            // figure outlines the whole panel.
            gPath.AddArc(r1, 180, 90);
            gPath.AddLine(r1.Left + m_cornerSize, r1.Top, r2.Left - m_cornerSize, r2.Top);
            gPath.AddArc(r2, 270, 90);
            gPath.AddLine(r2.Left + m_cornerSize, r2.Top + m_cornerSize, r4.Left + m_cornerSize, r4.Top - m_cornerSize);
            gPath.AddArc(r4, 360, 90);
            gPath.AddLine(r4.Left - m_cornerSize, r4.Top + m_cornerSize, r3.Left + m_cornerSize, r3.Top + m_cornerSize);
            gPath.AddArc(r3, 90, 90);
            gPath.AddLine(r3.Left, r3.Top - m_cornerSize, r1.Left, r1.Top + m_cornerSize);
            gPath.CloseAllFigures();

            // Fill the top part of the shape with the header color
            g.SetClip(new Rectangle(0, 0, Width, m_headerHeight));
            // The path is filled here under the header clip set just above, and again below under
            // a clip of the remaining rows. One path therefore gives two colours while the corners
            // stay round in both.
            SolidBrush sb = new SolidBrush(m_headerColor);
            g.FillPath(sb, gPath);
            sb.Dispose();

            // Fill the bottom part of the shape with the content color
            g.SetClip(new Rectangle(0, m_headerHeight, Width, Height - m_headerHeight));
            sb = new SolidBrush(m_contentColor);
            g.FillPath(sb, gPath);
            sb.Dispose();

            // Reset the clip
            g.SetClip(this.ClientRectangle);

            // Draw the border
            Pen p = new Pen(m_borderColor, 1);
            g.DrawPath(p, gPath);
            p.Dispose();
            gPath.Dispose();
            gPath = null;
        }

        #endregion

        /// <summary>
        /// Replaces the designer's black caption colour with white on the brand blue, so the
        /// caption can be read on the header band.
        /// </summary>
        private void DialogControl_Load(object sender, System.EventArgs e)
        {
            Font = GDI.FONT_LABEL_TEXT;
            lblCaption.ForeColor = Color.White;
            lblCaption.BackColor = GDI.COLOR_DORREVIA_BLUE;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblCaption = new Label();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.lblCaption.ForeColor = Color.Black;
            this.lblCaption.Location = new Point(10, 8);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(49, 14);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Caption";
            // 
            // DialogControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblCaption);
            this.Margin = new Padding(0);
            this.Name = "DialogControl";
            this.Padding = new Padding(10, 40, 10, 10);
            this.Size = new Size(438, 318);
            this.Load += new System.EventHandler(this.DialogControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
