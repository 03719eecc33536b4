/*
 * Draws a panel whose rounded outline is filled in two colours, a header band on top and a content
 * area below, with a one-pixel border. Each property setter stores its value and calls Invalidate,
 * so the next paint picks up the change. The Paint event, hooked up in InitializeComponent, sets
 * antialiasing and calls Draw. Draw builds one GraphicsPath from four corner arcs and fills it
 * twice under different clip rectangles before stroking its edge. HeaderHeight also moves the top
 * Padding, so docked child controls start below the header.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Design;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.PCToolUI
{
    /// <summary>
    /// This panel is a replacement panel to the regular Windows Forms Panel control.
    /// Properties:
    /// BorderColor - Sets the border color
    /// HeaderColor - Sets the header color
    /// ContentColor - Sets the content color
    /// HeaderHeight - Sets the height of the header
    /// CornerSize - Sets the diameter of the corner area
    /// XOffset - Sets the left offset
    /// YOffset - Sets the top offset
    /// </summary>
    public class RoundedPanelEx : ContainerControl
    {

        private ILog m_log;

        #region Vars

        private Color m_headerColor;
        private Color m_contentColor;
        private Color m_borderColor;

        /// <summary>
        /// Measured from the top edge of the control, not from YOffset. With the defaults (25 and
        /// 5), the coloured header inside the outline is 20 pixels tall.
        /// </summary>
        private int m_headerHeight;
        /// <summary>
        /// Used as the width and height of each corner's arc rectangle, so it is the arc's
        /// diameter.
        /// </summary>
        private int m_cornerSize;

        /// <summary>
        /// The outline is inset by these offsets on the left and top. Draw also subtracts them from
        /// the width and height, so the right and bottom get the same inset.
        /// </summary>
        private int m_offsetX;
        private int m_offsetY;

        private System.ComponentModel.IContainer components;

        #endregion // End Vars

        #region Constructor

        public RoundedPanelEx()
        {

            // UserPaint lets the Paint handler draw the panel itself. AllPaintingInWmPaint and
            // DoubleBuffer paint off screen in one pass to avoid flicker.
            // SupportsTransparentBackColor allows a transparent BackColor, which shows through the
            // corners outside the path.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_log = LogManager.GetLogger(this);
            InitializeComponent();

            // default values
            m_headerColor = Color.Blue;
            m_contentColor = Color.White;
            m_borderColor = Color.Black;

            // The constructor writes these defaults straight to the fields. This skips the
            // HeaderHeight setter, so Padding is not changed until that property is set.
            m_headerHeight = 25;
            m_cornerSize = 10;

            m_offsetX = 5;
            m_offsetY = 5;
        }

        #endregion // End Constructor

        #region Properties

        [Category("Drawing Settings"),
         Description("Sets the border color"),
         Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the header color"),
         Browsable(true)]
        public Color HeaderColor
        {
            get
            {
                return m_headerColor;
            }
            set
            {
                m_headerColor = value;
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the content color"),
         Browsable(true)]
        public Color ContentColor
        {
            get
            {
                return m_contentColor;
            }
            set
            {
                m_contentColor = value;
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the height of the header"),
         Browsable(true),
         DefaultValue(25)]
        public int HeaderHeight
        {
            get
            {
                return m_headerHeight;
            }
            set
            {
                m_headerHeight = value;
                // Keeps Left, Right and Bottom padding and replaces only Top. Docked or anchored
                // children then lay out below the header band.
                Padding = new Padding(Padding.Left, m_headerHeight, Padding.Right, Padding.Bottom);
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the height of the header"),
         Browsable(true),
         DefaultValue(10)]
        public int CornerSize
        {
            get
            {
                return m_cornerSize;
            }
            set
            {
                m_cornerSize = value;
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the left offset"),
         Browsable(true),
         DefaultValue(5)]
        public int XOffset
        {
            get
            {
                return m_offsetX;
            }
            set
            {
                m_offsetX = value;
                Invalidate();
            }
        }

        [Category("Drawing Settings"),
         Description("Sets the top offset"),
         Browsable(true),
         DefaultValue(5)]
        public int YOffset
        {
            get
            {
                return m_offsetY;
            }
            set
            {
                m_offsetY = value;
                Invalidate();
            }
        }


        #endregion End Properties

        #region Paint Methods

        /// <summary>
        /// Antialiasing is set before Draw, so the arcs and border are smoothed.
        /// </summary>
        private void RoundedPanelEx_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            Draw(e.Graphics);
        }

        private void Draw(Graphics g)
        {
            // Left edge of the right-hand corner rectangles. Example: Width 200, offset 5, corner
            // 10 gives 185, so the arc ends at 195, which leaves 5 pixels on the right.
            int xWidth = this.Width - (m_offsetX + m_cornerSize);
            int yHeight = this.Height - (m_offsetY + m_cornerSize);

            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                Rectangle topLeftCorner = new Rectangle(m_offsetX, m_offsetY, m_cornerSize, m_cornerSize);
                Rectangle topRightCorner = new Rectangle(xWidth, m_offsetY, m_cornerSize, m_cornerSize);
                Rectangle bottomLeftCorner = new Rectangle(m_offsetX, yHeight, m_cornerSize, m_cornerSize);
                Rectangle bottomRightCorner = new Rectangle(xWidth, yHeight, m_cornerSize, m_cornerSize);

                // The path runs clockwise from the top-left arc. The arcs start at 180, 270, 0 and
                // 90 degrees, each sweeping 90. Each added segment connects to the one before it,
                // so the path forms a single figure.
                GraphicsPath graphPath = new GraphicsPath();
                graphPath.AddArc(topLeftCorner, 180, 90);
                graphPath.AddLine(topLeftCorner.Left + m_cornerSize, topLeftCorner.Top, topRightCorner.Left - m_cornerSize, topRightCorner.Top); // line across top
                graphPath.AddArc(topRightCorner, 270, 90);
                graphPath.AddLine(topRightCorner.Left + m_cornerSize, topRightCorner.Top + m_cornerSize, bottomRightCorner.Left + m_cornerSize, bottomRightCorner.Top - m_cornerSize);
                graphPath.AddArc(bottomRightCorner, 360f, 90);
                graphPath.AddLine(bottomRightCorner.Left - m_cornerSize, bottomRightCorner.Top + m_cornerSize, bottomLeftCorner.Left + m_cornerSize, bottomLeftCorner.Top + m_cornerSize);
                graphPath.AddArc(bottomLeftCorner, 90, 90);
                graphPath.AddLine(bottomLeftCorner.Left, bottomLeftCorner.Top - m_cornerSize, topLeftCorner.Left, topLeftCorner.Top + m_cornerSize);
                // Closes the figure so FillPath and DrawPath treat it as one closed outline.
                graphPath.CloseAllFigures();

                // set the header clip
                g.SetClip(new Rectangle(0, 0, this.Width, m_headerHeight));

                // fill the path
                SolidBrush solidBrush = new SolidBrush(m_headerColor);
                // With the clip limited to rows 0 up to HeaderHeight, only the top part of the
                // path takes the header colour.
                g.FillPath(solidBrush, graphPath);
                solidBrush.Dispose();

                // set the content clip
                g.SetClip(new Rectangle(0, m_headerHeight, this.Width, this.Height - m_headerHeight));

                // fill the path
                solidBrush = new SolidBrush(m_contentColor);
                // Reusing the same path under the lower clip fills the rest of the outline. The
                // two colours therefore meet exactly at HeaderHeight.
                g.FillPath(solidBrush, graphPath);
                solidBrush.Dispose();

                // Resets the clip to the whole client area before drawing the border. Otherwise
                // the border would only appear inside the last content clip.
                g.SetClip(ClientRectangle);

                // draw the edge
                Pen pen = new Pen(m_borderColor, 1);
                // The border is stroked after both fills, so it lies on top of the colour
                // boundary.
                g.DrawPath(pen, graphPath);
                pen.Dispose();

                // The path, brushes and pen are created on every paint and disposed here to
                // release their GDI+ handles.
                graphPath.Dispose();
                graphPath = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit Dispose. The base call then
            // releases the control's own handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RoundedPanelEx
            // 
            this.Name = "RoundedPanelEx";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RoundedPanelEx_Paint);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
