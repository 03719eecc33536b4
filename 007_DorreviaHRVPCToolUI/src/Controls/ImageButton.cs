/*
 * Draws a button as an image from the shared image manager, placed in a square at its left edge,
 * with its text vertically centred to the right of it. Setting Image, pressing or releasing the
 * mouse, and changing Enabled all mark the control for repaint, and OnPaint then redraws
 * everything itself over a cleared background. When the button is disabled, the image is drawn
 * greyed and the text in the system grey colour. The cursor becomes a hand while the pointer is
 * over the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class ImageButton : Button
    {
        #region Private Variables

        private HRVImages m_image = HRVImages.None; // Default image: No image

        private IContainer components = null;

        private bool m_pressed = false;

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ImageButton()
        {
            InitializeComponent();
            this.EnabledChanged += new EventHandler(ImageButton_EnabledChanged);
        }

        #endregion

        #region Public Properties
       
        /// <summary>
        /// Image
        /// </summary>
        public HRVImages Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
                // Invalidate makes the next paint fetch the newly chosen image.
                Invalidate();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handle EnabledChanged event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void ImageButton_EnabledChanged(object sender, EventArgs e)
        {
            // Clearing the pressed flag here stops a press that was under way when Enabled changed
            // from carrying over into the new state.
            m_pressed = false;
            Invalidate();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Process MouseDown event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Repaints only when the pressed state actually changes, so repeated mouse-down events
            // cause no extra repaints.
            if (!m_pressed)
            {
                m_pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Process MouseUp event
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_pressed)
            {
                m_pressed = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// OnPaintBackground
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Paint control
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            int offset = 0;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // OnPaintBackground does nothing, so this Clear is the only background fill; without
            // it, old pixels would remain under the image and text.
            graphics.Clear(BackColor);

            // draw the image
            Bitmap image = ImageMgr.GetInstance().GetHRVImage(m_image);

            if (image != null)
            {
                if (this.Enabled)
                {
                    // Get the background color of the image from the last pixel
                    ImageAttributes imgAttr = new ImageAttributes();
                    // The colour of the bottom-right pixel is keyed as transparent, so that colour
                    // is left out everywhere in the bitmap. The image is scaled into a square of
                    // Height - 1 pixels; at the default 230 by 40 size that is 39 by 39.
                    imgAttr.SetColorKey(image.GetPixel(image.Width - 1, image.Height - 1), image.GetPixel(image.Width - 1, image.Height - 1));
                    
                    // need to set color transparent
                    graphics.DrawImage(image, new Rectangle(0, 0, Height - 1, Height - 1), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttr);
                    imgAttr.Dispose();
                }
                else
                {
                    // The disabled image is drawn at its own size rather than scaled to the
                    // square, and with no colour key.
                    ControlPaint.DrawImageDisabled(graphics, image, 0, 0, BackColor);
                }
            }

            // draw the text
            if (!string.IsNullOrEmpty(Text))
            {
                using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    StringFormat format = StringFormat.GenericDefault.Clone() as StringFormat;
                    format.LineAlignment = StringAlignment.Center;
                    // The text area starts 8 pixels past the image square. With the default 230 by
                    // 40 size it has x 48, width 230 - 48 - 1 = 181 and height 39; offset is
                    // always 0.
                    graphics.DrawString(Text, Font, brush, new RectangleF(Height + 8 + offset, offset, Width - (Height + 8) - 1, Height - 1), format);
                    format.Dispose();
                }
            }
        }

        private void ImageButton_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void ImageButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">True to dispose internal resources, otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes and disposes only when components is set, then always lets the base
            // class release the button.
            if (disposing && (components != null))
            {
                this.EnabledChanged -= new EventHandler(ImageButton_EnabledChanged);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ButtonCtrl";
            this.Size = new System.Drawing.Size(230, 40);
            this.UseVisualStyleBackColor = false;
            this.MouseLeave += new System.EventHandler(this.ImageButton_MouseLeave);
            this.MouseEnter += new System.EventHandler(this.ImageButton_MouseEnter);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
