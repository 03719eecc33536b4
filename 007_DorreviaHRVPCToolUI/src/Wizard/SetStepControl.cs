/*
 * Fan-step picker of the balancing wizard pages: the frame picture with the caption on top, the
 * step in the middle and an up and a down arrow at the right. Each arrow click moves the step by
 * one within 0..100 (the step is a percentage). Setting Value, from code or by an arrow, repaints
 * and raises valueChanged when the step actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class SetStepControl : UserControl
    {
        private const int MIN_STEP = 0;
        private const int MAX_STEP = 100;

        private int m_value;
        private readonly PictureBox m_arrowUp;
        private readonly PictureBox m_arrowDown;

        public SetStepControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

            m_arrowUp = CreateArrow(HRVImages.StepControlArrowUp, 1);
            m_arrowDown = CreateArrow(HRVImages.StepControlArrowDown, -1);
            Controls.Add(m_arrowUp);
            Controls.Add(m_arrowDown);

            Size = new Size(120, 80);
        }

        #region Private

        private PictureBox CreateArrow(HRVImages image, int change)
        {
            PictureBox arrow = new PictureBox();
            arrow.Image = ImageMgr.GetInstance().GetHRVImage(image);
            arrow.SizeMode = PictureBoxSizeMode.StretchImage;
            arrow.BackColor = Color.Transparent;
            arrow.Cursor = Cursors.Hand;
            arrow.Click += delegate { Value = Math.Max(MIN_STEP, Math.Min(MAX_STEP, m_value + change)); };
            return arrow;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Arrows take the right third, one above the other, below the caption line.
            int top = GDI.FONT_WIZARD_SMALL_BOLD_TEXT.Height + 4;
            int size = Math.Max(1, Math.Min(Width / 3, (Height - top) / 2));
            m_arrowUp.Bounds = new Rectangle(Width - size, top, size, size);
            m_arrowDown.Bounds = new Rectangle(Width - size, top + size, size, size);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(ImageMgr.GetInstance().GetHRVImage(HRVImages.StepControlFrame), ClientRectangle);

            int top = GDI.FONT_WIZARD_SMALL_BOLD_TEXT.Height + 4;
            TextRenderer.DrawText(e.Graphics, strings.Wizard.SetStepControlText, GDI.FONT_WIZARD_SMALL_BOLD_TEXT,
                new Rectangle(0, 2, Width, top), ForeColor, TextFormatFlags.HorizontalCenter);
            TextRenderer.DrawText(e.Graphics, m_value.ToString(), GDI.FONT_WIZARD_DISPLAY_TEXT,
                new Rectangle(0, top, m_arrowUp.Left, Height - top), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        #endregion

        #region Properties

        public int Value
        {
            get
            {
                return m_value;
            }
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    Invalidate();
                    if (valueChanged != null)
                    {
                        valueChanged(m_value);
                    }
                }
            }
        }

        #endregion

        #region Events

        public delegate void ValueChangedEventHandler(int step);
        public event ValueChangedEventHandler valueChanged;

        #endregion
    }
}
