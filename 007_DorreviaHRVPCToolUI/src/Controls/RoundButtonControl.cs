/*
 * Draws a button as a filled rounded rectangle with a centered caption, replacing the standard
 * button rendering. Mouse enter and leave flip a hover flag and invalidate the control, so the
 * next OnPaint picks either the hover or the brand fill color. Entering also shows a hand cursor,
 * but only when the button is enabled. Font, ForeColor and BackColor are hidden from the designer
 * and return fixed values, so painting always uses the shared button font on a white background.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    /// <summary>
    /// Custom button.
    /// </summary>
    [ToolboxItem( true )]
    public class RoundButtonControl : Button
    {
        /// <summary>
        /// Flag if the mouse is over the button or not.
        /// </summary>
        private bool m_mouseOver;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RoundButtonControl()
        {
            m_mouseOver = false;
        }

        #region Public Properties

        /// <summary>
        /// Font of the string drawn.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public new Font Font
        {
            // Returns the shared button font whatever is assigned, because the private setter
            // discards its value, so the caption is always measured and drawn with this font.
            get { return GDI.FONT_BUTTON; }
            private set { return; }
        }

        /// <summary>
        /// Foreground color.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public new Color ForeColor
        {
            get { return Color.White; }
            private set { return; }
        }

        /// <summary>
        /// Background color
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public new Color BackColor
        {
            // Always white; Draw clears the whole surface with this color before filling the
            // rounded shape, so the one-pixel margin and the area outside the corners show white.
            get { return Color.White; }
            private set { return; }
        }

        /// <summary>
        /// Cursor
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public new Cursor Cursor
        {
            // Hidden from the designer but still backed by the base cursor, so the hover handlers
            // can switch between the hand and the default arrow.
            get { return base.Cursor; }
            private set { base.Cursor = value; }
        }

        #endregion

        #region Overridden methods

        /// <see cref="Control.OnMouseEnter"/>
        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );

            // Set before Invalidate so the repaint it queues sees the hover state and fills with
            // the hover color.
            m_mouseOver = true;
            Invalidate();

            // A disabled button keeps its current cursor on enter, while leaving always resets it
            // to the default arrow.
            if( Enabled )
            {
                this.Cursor = Cursors.Hand;
            }
        }

        /// <see cref="Control.OnMouseLeave"/>
        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );

            m_mouseOver = false;
            Invalidate();

            this.Cursor = Cursors.Default;
        }

        /// <see cref="Control.OnPaintBackground"/>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
        }

        /// <see cref="Control.OnPaint"/>
        protected override void OnPaint( PaintEventArgs e )
        {
            // The default background paint is suppressed above, so Draw alone paints every pixel,
            // clearing the surface first.
            Draw( e.Graphics );
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Draws the rounded corner button.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        private void Draw( Graphics g )
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear( BackColor );
            // Insets by one pixel on each side, so for a 100x30 button the shape spans (1,1) to
            // (99,29) with 5-pixel corner arcs.
            DrawRoundedRectangle( g, new Rectangle( 1, 1, Width - 2, Height - 2 ), 5, Pens.Black );

            // first draw the text to have the correct size
            SizeF size = g.MeasureString( Text, Font );

            // now use size to draw the text at the center
            using( Brush brush = new SolidBrush( Enabled ? Color.White : Color.Black ) )
            {
                // Centers by the measured size, so a caption 40 wide and 13 high on a 100x30
                // button starts at (30, 8.5). The text is white when enabled and black when
                // disabled.
                g.DrawString( Text, Font, brush, (Width - size.Width) / 2, (Height - size.Height) / 2 );
            }
        }

        /// <summary>
        /// Helper to draw the rounded rectangle.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="r">Rectangle.</param>
        /// <param name="d">Corner diameter.</param>
        /// <param name="p">Pen.</param>
        private void DrawRoundedRectangle( Graphics g, Rectangle r, int d, Pen p )
        {
            using( GraphicsPath gp = new GraphicsPath() )
            {
                // Arcs go clockwise from the top-left corner, each a quarter circle of diameter d
                // inside a corner of r, and GDI+ joins consecutive arcs with straight segments
                // that form the top, right and bottom edges.
                gp.AddArc( r.X, r.Y, d, d, 180, 90 );
                gp.AddArc( r.X + r.Width - d, r.Y, d, d, 270, 90 );
                gp.AddArc( r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90 );
                gp.AddArc( r.X, r.Y + r.Height - d, d, d, 90, 90 );
                // Left edge back up toward the start; FillPath treats the open figure as closed,
                // so the whole shape is filled.
                gp.AddLine( r.X, r.Y + r.Height - d, r.X, r.Y + (d / 2) );

                SolidBrush myBrush;
                // Only the fill color signals hover, and the mouse handlers keep this flag
                // current.
                if( m_mouseOver )
                {
                    myBrush = new SolidBrush( ColorDefinitions.MouseOverButton );
                }
                else
                {
                    myBrush = new SolidBrush( ColorDefinitions.DorreviaColor );
                }
                g.FillPath( myBrush, gp );
                // A new brush is created on every paint and disposed here once the fill is done.
                myBrush.Dispose();
            }
        }

        #endregion
    }
}
