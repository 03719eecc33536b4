/*
 * Animates a 31x31 marker by cycling three pictures. A 500 ms timer advances a frame index 0, 1, 2
 * and back to 0 while the control is visible, then invalidates the control. The Paint handler
 * draws the current picture from the set that SetPics picked for Type, making the picture's
 * bottom-right pixel colour transparent. Setting Type swaps the picture set and repaints.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    /// <summary>
    /// Horizontal variants are 0–3 and vertical variants 4–7, in the same wall/attic exhaust/supply
    /// order.
    /// </summary>
    public enum WizardHotSpotType
    {
        WallExhaustH = 0,
        WallSupplyH = 1,
        AtticExhaustH = 2,
        AtticSupplyH = 3,

        WallExhaustV = 4,
        WallSupplyV = 5,
        AtticExhaustV = 6,
        AtticSupplyV = 7,
    }

    public enum WizardNavigate
    {
        Next,
        Previus
    }

    public partial class WowControl : UserControl
    {
        /// <summary>
        /// The constructor's SetPics call loads this default set before any Type is assigned.
        /// </summary>
        private WizardHotSpotType m_type = WizardHotSpotType.AtticExhaustH;
        /// <summary>
        /// Stays within 0..2, so it always indexes a valid entry of the three-entry m_pics arrays.
        /// </summary>
        int m_picIndex;
        private readonly Timer m_timer;
        HRVImages[] m_pics;

        public WowControl()
        {
            InitializeComponent();
            SetPics();
            m_timer = new Timer();
            m_timer.Tick += m_timer_Tick;
            m_timer.Interval = 500;
            m_timer.Enabled = true;
            m_timer.Start();
            this.Disposed += (s, e) => { m_timer.Stop(); m_timer.Dispose(); };
        }

        /// <summary>
        /// Ticks while hidden leave the frame unchanged, so the animation resumes where it stopped.
        /// </summary>
        void m_timer_Tick(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                // Example: index 2 becomes 3, which wraps to 0, so a full 0, 1, 2 cycle takes 1.5
                // seconds.
                m_picIndex++;
                if (m_picIndex > 2)
                    m_picIndex = 0;
                this.Invalidate();
            }
        }

        private void WowControl_Paint(object sender, PaintEventArgs e)
        {
            DrawIcon(e.Graphics);
        }

        void DrawIcon(Graphics gdi)
        {
            var resource = m_pics[m_picIndex];
            var bmp = ImageMgr.GetInstance().GetHRVImage(resource);
            var attr = new ImageAttributes();
            // The low and high colour-key bounds are both the bottom-right pixel, so only that
            // exact colour is drawn transparent.
            attr.SetColorKey(bmp.GetPixel(bmp.Width - 1, bmp.Height - 1), bmp.GetPixel(bmp.Width - 1, bmp.Height - 1));
            // The target rectangle is fixed, so the source bitmap is scaled to 31x31 whatever the
            // control's current size.
            Rectangle rect = new Rectangle(0, 0, 31,31);
            gdi.DrawImage(bmp, rect, 0,0,bmp.Width, bmp.Height, GraphicsUnit.Pixel, attr);
            attr.Dispose();
        }

        void SetPics()
        {
            var type = m_type;
            // There is no default branch, so a value outside the eight members leaves the previous
            // m_pics unchanged.
            switch (type)
            {
                case WizardHotSpotType.AtticExhaustH:
                    m_pics = new[] {  HRVImages.PointAtticExhaustH1, HRVImages.PointAtticExhaustH2, HRVImages.PointAtticExhaustH3 };
                    break;
                case WizardHotSpotType.AtticExhaustV:
                    m_pics = new[] { HRVImages.PointAtticExhaustV1, HRVImages.PointAtticExhaustV2, HRVImages.PointAtticExhaustV3 };
                    break;
                case WizardHotSpotType.AtticSupplyH:
                    m_pics = new[] { HRVImages.PointAtticSupplyH1, HRVImages.PointAtticSupplyH2, HRVImages.PointAtticSupplyH3 };
                    break;
                case WizardHotSpotType.AtticSupplyV:
                    m_pics = new[] { HRVImages.PointAtticSupplyV1, HRVImages.PointAtticSupplyV2, HRVImages.PointAtticSupplyV3 };
                    break;
                case WizardHotSpotType.WallExhaustH:
                    m_pics = new[] { HRVImages.PointWallExhaustH1,  HRVImages.PointWallExhaustH2, HRVImages.PointWallExhaustH3 };
                    break;
                case WizardHotSpotType.WallExhaustV:
                    m_pics = new[] { HRVImages.PointWallExhaustV1, HRVImages.PointWallExhaustV2, HRVImages.PointWallExhaustV3 };
                    break;
                case WizardHotSpotType.WallSupplyH:
                    m_pics = new[] { HRVImages.PointWallSupplyH1,HRVImages.PointWallSupplyH2, HRVImages.PointWallSupplyH3 };
                    break;
                case WizardHotSpotType.WallSupplyV:
                    m_pics = new[] { HRVImages.PointWallSupplyV1, HRVImages.PointWallSupplyV2, HRVImages.PointWallSupplyV3 };
                    break;
            }
        }

        public WizardHotSpotType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
                // m_picIndex is not reset, so the new set starts at the current frame; every set
                // has three entries, so the index stays valid.
                SetPics();
                if (this.Visible)
                {
                    this.Invalidate();
                }
            }
        }
    }
}
