/*
 * Draws two clickable icons, one for the weekday schedule and one for the weekend schedule, and
 * raises selectionMade with the matching WeekPlannerMode when the left button is pressed and
 * released on one. The control paints itself: each Paint pass draws both icons with captions
 * chosen by their CreateEditState and records the icon bounds, which the mouse handlers then
 * hit-test. Hover and pressed state live in fields that the mouse handlers change before calling
 * Invalidate, so the next paint picks a different color matrix. The owner sets CreateWeekdays and
 * CreateWeekend to switch icons and captions between create and edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SELTEVIA.Util.Logging;

using Dorrevia.HRV.Resources;
using Dorrevia.HRV.PCToolUI;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public class WeekPlannerDaySelectionControl : UserControl
    {
        /// <summary>
        /// Values match the icon indexes used by the mouse handlers: 0 is the weekday icon, 1 the
        /// weekend icon.
        /// </summary>
        public enum WeekPlannerMode
        {
            Weekdays = 0,
            Weekend
        }

        /// <summary>
        /// Selects both the icon image (edit variant or not) and which caption is drawn under it.
        /// </summary>
        public enum CreateEditState
        {
            Create = 0,
            Edit
        }

        public delegate void SelctionMadeEventHandler(WeekPlannerMode mode);
        /// <summary>
        /// Raised only from MouseUp, with the mode of the icon that received the left-button press.
        /// </summary>
        public event SelctionMadeEventHandler selectionMade;

        private ILog m_log = null;

        private Font m_fontText;
        private Color m_fontColor;
        private Brush m_brushText;

        private String m_textCreateWeekDays;
        private String m_textCreateWeekend;
        private String m_textEditWeekDays;
        private String m_textEditWeekend;

        /// <summary>
        /// Weekdays start in Edit and weekend in Create until the owner sets CreateWeekdays or
        /// CreateWeekend.
        /// </summary>
        private CreateEditState m_weekDaysState;
        private CreateEditState m_weekendState;

        /// <summary>
        /// Left edges of the two icons, computed once by CalcStartXPos; m_yPos is their shared top
        /// edge.
        /// </summary>
        private int m_xPosWeekDays;
        private int m_xPosWeekendDays;
        private int m_yPos;
        private int m_spaceBetween;
        /// <summary>
        /// Vertical distance from the icon top to the first caption line.
        /// </summary>
        private int m_textOffset;

        private bool m_mouseOverWeekDays;
        private bool m_mouseOverWeekend;

        /// <summary>
        /// Hit-test bounds of the two icons, index 0 for weekdays and 1 for weekend, refreshed on
        /// every paint.
        /// </summary>
        private List<Rectangle> m_listIconRectangles;
        /// <summary>
        /// Index of the icon under the last left-button press, or -1 when no icon is pressed.
        /// </summary>
        private int m_mouseDownIconIndex;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// GDI+ color matrix used while hovering: the color channels pass through unchanged and the
        /// alpha row is scaled by 0.5, so the icon draws half transparent.
        /// </summary>
        private float[][] m_ptsArrayMouseOver = new float[][]{
           new float[]{1, 0, 0, 0, 0},
           new float[]{0, 1, 0, 0, 0},
           new float[]{0, 0, 1, 0, 0},
           new float[]{0, 0, 0, 0.5f, 0},
           new float[]{0, 0, 0, 0, 1}
        };
        /// <summary>
        /// Used while an icon is both hovered and pressed: the same half alpha, plus constants
        /// added to red, green and blue in the translation row, weighted toward blue, which tints
        /// the icon.
        /// </summary>
        private float[][] m_ptsArrayMouseDown = new float[][]{
           new float[]{1, 0, 0, 0, 0},
           new float[]{0, 1, 0, 0, 0},
           new float[]{0, 0, 1, 0, 0},
           new float[]{0, 0, 0, 0.5f, 0},
           new float[]{0.1f, 0.1f, 0.5f, 0, 1}
        };

        public WeekPlannerDaySelectionControl()
        {
            m_log = LogManager.GetLogger(this);

            // Initialize runs first so the rectangle list and paint styles exist; CalcStartXPos
            // must follow InitializeComponent because it centers the icons in the Size set there
            // (742 wide).
            Initialize();
            InitializeComponent();
            Translate();

            CalcStartXPos();
        }

        private void Initialize()
        {
            // The control paints everything itself, and double buffering keeps the frequent
            // Invalidate calls from mouse moves from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            m_mouseDownIconIndex = -1;
            
            m_listIconRectangles = new List<Rectangle>();
            // Two empty placeholders let the paint methods assign by index and make hit tests miss
            // until the first paint stores real bounds.
            m_listIconRectangles.Add(new Rectangle(0,0,0,0));
            m_listIconRectangles.Add(new Rectangle(0,0,0,0));

            m_fontText = GDI.FONT_TAB_MENU_TEXT;
            m_fontColor = Color.White;
            m_brushText = new SolidBrush(m_fontColor);

            m_yPos = 50;
            m_xPosWeekDays = 0;
            m_xPosWeekendDays = 0;
            m_spaceBetween = 40;
            m_textOffset = 60;

            m_weekDaysState = CreateEditState.Edit;
            m_weekendState = CreateEditState.Create;

            m_mouseOverWeekDays = false;
            m_mouseOverWeekend = false;
        }

        private void Translate()
        {
            m_textCreateWeekDays = Resources.strings.WeekProgram.Selection_CreateWeekDays;
            m_textCreateWeekend = Resources.strings.WeekProgram.Selection_CreateWeekend;

            m_textEditWeekDays = Resources.strings.WeekProgram.Selection_EditWeekDays;
            m_textEditWeekend = Resources.strings.WeekProgram.Selection_EditWeekend;
        }

        /// <summary>
        /// Centers the pair of icons horizontally, using the create icon's width for both. Example
        /// with a 200-pixel icon on the 742-pixel control: the pair spans 2*200+40 = 440, so
        /// weekdays starts at (742-440)/2 = 151 and weekend at 151+40+200 = 391. It runs only from
        /// the constructor, so later size changes do not move the icons.
        /// </summary>
        private void CalcStartXPos()
        {
            Bitmap iconCreateWeekdays = ImageMgr.GetInstance().GetHRVImage(HRVImages.WeekSelectCreate);
            // calc starting point of icons
            int startXPos = 2 * iconCreateWeekdays.Width + m_spaceBetween;
            m_xPosWeekDays = (this.Size.Width - startXPos) / 2;
            m_xPosWeekendDays = m_xPosWeekDays + m_spaceBetween + iconCreateWeekdays.Width;
        }

        /// <summary>
        /// Draws the weekday icon with its caption and stores its bounds in slot 0;
        /// DrawSelectionIconsCreateWeekend repeats the same steps for the weekend icon and slot 1.
        /// </summary>
        private void DrawSelectionIconsCreateWeekDays(Graphics gdi, CreateEditState state)
        {
            HRVImages image = HRVImages.WeekSelectCreate;
            if (state == CreateEditState.Edit)
                image = HRVImages.WeekSelectEdit;
            Bitmap icon = ImageMgr.GetInstance().GetHRVImage(image);

            // create transparency mask for images with background color
            ImageAttributes imgAttr = new ImageAttributes();
            // The bottom-right pixel is taken as the background color; passing it as both low and
            // high key makes exactly that color transparent.
            imgAttr.SetColorKey(icon.GetPixel(icon.Width - 1, icon.Height - 1), icon.GetPixel(icon.Width - 1, icon.Height - 1));

            // save rectangle
            Rectangle rectIcon = new Rectangle(m_xPosWeekDays, m_yPos, icon.Width, icon.Height);
            // Saved here so MouseMove and MouseDown test against the bounds actually drawn.
            m_listIconRectangles[0] = rectIcon;

            // The pressed tint also needs the hover flag, so a press with the pointer already off
            // the icon keeps the normal look.
            if (m_mouseOverWeekDays)
            {
                ColorMatrix colorMatrix = new ColorMatrix(m_ptsArrayMouseOver);
                if (m_mouseDownIconIndex == 0)
                    colorMatrix = new ColorMatrix(m_ptsArrayMouseDown);

                imgAttr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            }
            gdi.DrawImage(icon, rectIcon, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, imgAttr);
            imgAttr.Dispose();

            // A caption holds several lines separated by '|', and each piece is drawn as its own
            // line.
            string[] lines = new string[0];
            switch (state)
            {
                case CreateEditState.Create:
                    lines = m_textCreateWeekDays.Split(new char[] { '|' });
                    break;
                case CreateEditState.Edit:
                    lines = m_textEditWeekDays.Split(new char[] { '|' });
                    break;
                default:
                    break;
            }

            // Lines start m_textOffset below the icon top, not below its bottom, and step down 30
            // pixels: with m_yPos 50 they land at 110, 140 and so on.
            int ypos = m_yPos + m_textOffset;
            foreach (string line in lines)
            {
                SizeF size = gdi.MeasureString(line, m_fontText);
                int startPosX = Convert.ToInt32((icon.Width - size.Width) / 2) + m_xPosWeekDays;
                gdi.DrawString(line, m_fontText, m_brushText, startPosX, ypos);
                ypos = ypos + 30;
            }
        }

        private void DrawSelectionIconsCreateWeekend(Graphics gdi, CreateEditState state)
        {
            HRVImages image = HRVImages.WeekSelectCreate;
            if (state == CreateEditState.Edit)
                image = HRVImages.WeekSelectEdit;
            Bitmap icon = ImageMgr.GetInstance().GetHRVImage(image);

            // create transparency mask for images with background color
            ImageAttributes imgAttr = new ImageAttributes();
            imgAttr.SetColorKey(icon.GetPixel(icon.Width - 1, icon.Height - 1), icon.GetPixel(icon.Width - 1, icon.Height - 1));

            // save rectangle
            Rectangle rectIcon = new Rectangle(m_xPosWeekendDays, m_yPos, icon.Width, icon.Height);
            // Slot 1 is the weekend icon, matching WeekPlannerMode.Weekend in MouseUp.
            m_listIconRectangles[1] = rectIcon;

            if (m_mouseOverWeekend)
            {
                ColorMatrix colorMatrix = new ColorMatrix(m_ptsArrayMouseOver);
                // Index 1 means the weekend icon was the one pressed.
                if (m_mouseDownIconIndex == 1)
                    colorMatrix = new ColorMatrix(m_ptsArrayMouseDown);

                imgAttr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            }
            gdi.DrawImage(icon, rectIcon, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, imgAttr);
            imgAttr.Dispose();

            string[] lines = new string[0];
            switch (state)
            {
                case CreateEditState.Create:
                    lines = m_textCreateWeekend.Split(new char[] { '|' });
                    break;
                case CreateEditState.Edit:
                    lines = m_textEditWeekend.Split(new char[] { '|' });
                    break;
                default:
                    break;
            }

            int ypos = m_yPos + m_textOffset;
            foreach (string line in lines)
            {
                SizeF size = gdi.MeasureString(line, m_fontText);
                int startPosX = Convert.ToInt32((icon.Width - size.Width) / 2) + m_xPosWeekendDays;
                gdi.DrawString(line, m_fontText, m_brushText, startPosX, ypos);
                ypos = ypos + 30;
            }
        }

        private void WeekPlannerDaySelectionControl_Paint(object sender, PaintEventArgs e)
        {
            // Each draw call refreshes its own hit rectangle, so hit tests always follow the
            // latest paint.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            DrawSelectionIconsCreateWeekDays(e.Graphics, m_weekDaysState);
            DrawSelectionIconsCreateWeekend(e.Graphics, m_weekendState);
        }

        private void WeekPlannerDaySelectionControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Guards against mouse events before the rectangle list is set up.
            if (m_listIconRectangles == null)
                return;
            if (m_listIconRectangles.Count != 2)
                return;

            Rectangle r = m_listIconRectangles[0];
            if (r.Contains(e.Location) == true)
            {
                // Invalidates only when the hover state flips, so moving within an icon causes no
                // repaint.
                if (m_mouseOverWeekDays == false)
                {
                    m_mouseOverWeekDays = true;
                    Invalidate();
                }
            }
            else
            {
                if (m_mouseOverWeekDays == true)
                {
                    m_mouseOverWeekDays = false;
                    Invalidate();
                }
            }

            r = m_listIconRectangles[1];
            if (r.Contains(e.Location) == true)
            {
                if (m_mouseOverWeekend == false)
                {
                    m_mouseOverWeekend = true;
                    Invalidate();
                }
            }
            else
            {
                if (m_mouseOverWeekend == true)
                {
                    m_mouseOverWeekend = false;
                    Invalidate();
                }
            }
        }

        private void WeekPlannerDaySelectionControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button can start a selection.
            if (e.Button != MouseButtons.Left)
                return;

            bool isIconClicked = false;
            // The first rectangle containing the point wins; in the computed layout the icons are
            // 40 pixels apart and do not overlap.
            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                if (m_listIconRectangles[i].Contains(e.Location) == true)
                {
                    m_mouseDownIconIndex = i;
                    isIconClicked = true;
                    break;
                }
            }

            if (isIconClicked == true)
            {
                // Repaints so the pressed tint shows.
                Invalidate();
            }
            else
                m_mouseDownIconIndex = -1;
        }

        /// <summary>
        /// Fires for whichever icon was pressed, without testing where the button was released,
        /// then clears the pressed index in every case.
        /// </summary>
        private void WeekPlannerDaySelectionControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_mouseDownIconIndex != -1)
            {
                // With no subscribers the press is discarded.
                if (selectionMade != null)
                {
                    switch (m_mouseDownIconIndex)
                    {
                        case 0:
                            selectionMade(WeekPlannerMode.Weekdays);
                            break;
                        case 1:
                            selectionMade(WeekPlannerMode.Weekend);
                            break;
                        default:
                            break;
                    }
                }
            }
            m_mouseDownIconIndex = -1;
            Invalidate();
        }

        /// <summary>
        /// Write-only; setting it switches the weekday icon and caption and repaints.
        /// </summary>
        public CreateEditState CreateWeekdays
        {
            set
            {
                m_weekDaysState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Write-only; setting it switches the weekend icon and caption and repaints.
        /// </summary>
        public CreateEditState CreateWeekend
        {
            set
            {
                m_weekendState = value;
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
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
            // WeekPlannerDaySelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "WeekPlannerDaySelectionControl";
            this.Size = new System.Drawing.Size(742, 405);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WeekPlannerDaySelectionControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WeekPlannerDaySelectionControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WeekPlannerDaySelectionControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WeekPlannerDaySelectionControl_MouseUp);
            this.ResumeLayout(false);

        }
    }
}
