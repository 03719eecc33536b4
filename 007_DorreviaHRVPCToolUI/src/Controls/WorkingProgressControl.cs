/*
 * Animates a busy indicator by stepping through eight bitmaps from the shared image manager, on a
 * timer started in the constructor. Each tick advances a one-based frame number, wrapping back to
 * the first frame, and invalidates the control. OnPaint then draws that frame stretched over the
 * whole control, with its corner colour made transparent. SetTime changes the frame interval while
 * the animation runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    /// <summary>
    /// WorkingProgressControl. Animated indicator showing that work is in progress
    /// </summary>
    [ToolboxItem(true)]
    public class WorkingProgressControl : Control
    {
        #region private members

        private Timer m_timer; // Timer
        /// <summary>
        /// Kept one-based, so OnPaint subtracts one to index the list.
        /// </summary>
        private int m_imageNo; // the current image index (1 to 8)
        private List<Bitmap> m_images; // the list of images

        #endregion
        #region Constructor, Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public WorkingProgressControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Double buffering, with all painting in WM_PAINT and user paint, draws each frame
            // off-screen first and avoids flicker as frames change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // set image number = 1
            m_imageNo = 1;
            
            LoadImages();

            // setup timer
            m_timer = new Timer();
            // At 125 ms per frame, one full eight-frame cycle lasts one second.
            m_timer.Interval = 125;
            m_timer.Tick += new System.EventHandler(TimerTick);
            m_timer.Enabled = true;
            m_timer.Start();
        }

        /// <summary>
        /// Stops and releases the animation timer
        /// </summary>
        /// <param name="disposing">true when called from Dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets the Background color
        /// </summary>
        public new Color BackColor
        {
            get
            {
                // Always white: the getter ignores the stored colour and the setter discards the
                // given value, so graphics.Clear in OnPaint always fills white.
                return Color.White; 
            }
            set
            { 
                base.BackColor = Color.White; 
            } 
        }

        /// <summary>
        ///Set the default interval between timer events
        ///</summary>
        public void SetTime(int timeMs)
        {
            // Stops and restarts the timer so the new interval applies from now; the current frame
            // number is kept.
            m_timer.Stop();
            m_timer.Enabled = false;
            m_timer.Interval = timeMs;
            m_timer.Enabled = true;
            m_timer.Start();
        }

        /// <summary>
        /// The Timer method
        /// </summary>
        private void TimerTick(Object sender, System.EventArgs e)
        {
            m_imageNo++;
            // After frame 8 the number becomes 9, which exceeds Count and wraps to 1, so frames
            // run 1 to 8 repeatedly.
            if (m_imageNo > m_images.Count)
            {
                m_imageNo = 1;
            }
            // refresh
            Invalidate();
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
            // Draws only when exactly eight frames are loaded. Otherwise nothing is painted, not
            // even the background, since OnPaintBackground is empty.
            if (m_images != null && m_images.Count == 8)
            {
                Graphics graphics = e.Graphics;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // draw the image
                Bitmap image = m_images[m_imageNo - 1];

                // Get the background color of the image from the last pixel
                using (ImageAttributes imgAttr = new ImageAttributes())
                {
                    // The colour of the bottom-right pixel is keyed as transparent, and the frame is
                    // scaled to the full control size.
                    imgAttr.SetColorKey(image.GetPixel(image.Width - 1, image.Height - 1), image.GetPixel(image.Width - 1, image.Height - 1));
                    graphics.Clear(BackColor);
                    // need to set color transparent
                    graphics.DrawImage(image, new Rectangle(0, 0, Size.Width, Size.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttr);
                }
            }
        }

        private void LoadImages()
        {
            m_images = new List<Bitmap>();
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage1));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage2));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage3));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage4));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage5));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage6));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage7));
            m_images.Add(ImageMgr.GetInstance().GetHRVImage(HRVImages.WorkProgressImage8));
        }
    }
}
