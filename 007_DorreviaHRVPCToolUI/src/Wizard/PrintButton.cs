/*
 * The printer button of the last wizard page: the printer picture in a square centred in the
 * control, with a hand cursor. A click raises selectionMade, to which the page hooks its save-as-PDF handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class PrintButton : UserControl
    {
        public PrintButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
            Size = new Size(48, 48);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(Width, Height);
            e.Graphics.DrawImage(ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemPrinter), new Rectangle((Width - size) / 2, (Height - size) / 2, size, size));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (selectionMade != null)
            {
                selectionMade();
            }
        }

        public delegate void SelectionMadeEventHandler();
        public event SelectionMadeEventHandler selectionMade;
    }
}
