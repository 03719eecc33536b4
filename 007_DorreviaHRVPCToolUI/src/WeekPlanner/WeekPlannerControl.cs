/*
 * Draws an hour-by-hour planning grid with one row per activity. Clicking a row's icon opens that
 * row's settings dialog, and saving writes the edited hours back to the shared WeekProgramMgr
 * program data. Hour marks live in m_dicHourMarks, keyed by a row enum whose numbers also serve as
 * drawing row indices. InitializeProgram fills that dictionary from the weekday or weekend arrays
 * whenever the control becomes visible or Mode is set; the paint methods only read it. The mouse
 * handlers record which icon rectangle was pressed and, on release, edit a row, save or cancel;
 * SaveProgram flattens the marks into 24-slot arrays, runs WeekProgramCalcEngine and stores inputs
 * and result for the current mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.Resources;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.PCTool.WeekProgram;
using System.Drawing.Imaging;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public class WeekPlannerControl : UserControl
    {

        #region global

        #region private
       
        private ILog m_log;
        /// <summary>
        /// InitializeProgram replaces the whole dictionary and the OK branches of MouseUp replace
        /// single lists, so other code must always read through this field rather than keep a list
        /// it got earlier.
        /// </summary>
        private Dictionary<WeekplannerRowType, List<HourMarkObject>> m_dicHourMarks;
        /// <summary>
        /// The numeric values are used directly as row indices: DrawGrid casts the key to int for
        /// DrawHourMark, and the values match the order of m_iconText, the DrawRowIcon switch and
        /// MouseUp cases 0 to 4, so reordering members shifts all of these.
        /// </summary>
        private enum WeekplannerRowType
        {
            Home = 0,
            Shower = 1,
            Cook = 2,
            Heating = 3,
            Boost = 4
        }
        #endregion

        #region events
        public enum WeekPlannerDialogResult { Cancel, Save };
        public delegate void SelctionMadeEventHandler(WeekPlannerDialogResult result);
        /// <summary>
        /// Raised from MouseUp, with Save after SaveProgram has already stored the data, or with
        /// Cancel without touching any stored data.
        /// </summary>
        public event SelctionMadeEventHandler selectionMade;
        #endregion

        #endregion

        /// <summary>
        /// Sets fixed layout metrics in pixels, creates seven hit-test slots and seeds two sample
        /// marks; the marks are discarded once InitializeProgram runs, either when the control is
        /// shown or when Mode is set.
        /// </summary>
        public WeekPlannerControl()
        {
            m_log = LogManager.GetLogger(this);
            // All drawing is done in the Paint handler; double buffering keeps the repaints
            // triggered by hover and press changes from flickering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            m_frameOffsetX = 20;
            m_frameOffsetY = 50;
            m_rowHeight = 60;
            m_iconColumnWidth = 140;
            m_hourColumnWidth = 20;
            // With heating hidden the grid shows four rows and later rows are drawn one slot
            // higher; row 3 gets no icon, so its hit-test rectangle stays empty.
            m_drawHeating = false;
            m_rowCount = 5;
            m_timeLinesExtend = 5;
            m_colorGridLines = Color.Black;
            m_colorControlBack = Color.Transparent;
            m_fontTime = new Font("Arial", 8, FontStyle.Regular);
            m_brushFont = new SolidBrush(Color.Black);
            m_fontIconTextBold = GDI.FONT_LABEL_SMALL_BOLD_TEXT;
            m_fontInfoTextBold = GDI.FONT_LABEL_BOLD_TEXT;
            m_fontInfoTextNormal = GDI.FONT_LABEL_TEXT;
            // Order must match WeekplannerRowType; a '|' inside an entry makes DrawIconText draw
            // it over several lines.
            m_iconText = new string[] { strings.WeekProgram.IconText_HomeTime, strings.WeekProgram.IconText_ShowerTime, strings.WeekProgram.IconText_CookTime, strings.WeekProgram.IconText_HeatingTime, strings.WeekProgram.IconText_BoostTime };
            // DrawInfoText draws this only if it splits into exactly two parts at '|': a bold part
            // and a normal part.
            m_infoText = strings.WeekProgram.InfoText;
            m_fontHourTextBold = new Font("Arial", 8, FontStyle.Bold);

            m_listIconRectangles = new List<Rectangle>();
            m_listMouseOverIcon = new List<bool>();
            // Seven slots: indices 0 to 4 for the row icons, m_rowCount (5) for save and
            // m_rowCount + 1 (6) for cancel, matching the MouseUp switch. A zero-size Rectangle
            // never contains a point, so a slot that was never drawn cannot be hit.
            for (int i = 0; i < 7; i++)
            {
                m_listIconRectangles.Add(new Rectangle(0, 0, 0, 0));
                m_listMouseOverIcon.Add(false);
            }
            // -1 means no icon is currently pressed.
            m_mouseDownIconIndex = -1;

            m_dicHourMarks = new Dictionary<WeekplannerRowType, List<HourMarkObject>>();
            m_dicHourMarks.Add(WeekplannerRowType.Home, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Shower, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Cook, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Heating, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Boost, new List<HourMarkObject>());

            m_dicHourMarks[WeekplannerRowType.Home].Add(new HourMarkObject(10, 10, HourMarkType.Number));
            m_dicHourMarks[WeekplannerRowType.Shower].Add(new HourMarkObject(10, 0, HourMarkType.Empty));

            // Weekday data is loaded until Mode is set to weekend.
            m_mode = WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays;

            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds every row from the stored 24-hour arrays of the current mode, dropping any
        /// edits not yet saved. Each hour whose value is above zero becomes one mark; hours with
        /// zero or a negative value leave no mark.
        /// </summary>
        private void InitializeProgram()
        {
            m_dicHourMarks = new Dictionary<WeekplannerRowType, List<HourMarkObject>>();
            m_dicHourMarks.Add(WeekplannerRowType.Home, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Shower, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Cook, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Heating, new List<HourMarkObject>());
            m_dicHourMarks.Add(WeekplannerRowType.Boost, new List<HourMarkObject>());

            int[] homeProgram = null,showerProgram=null, cookingProgram=null, heatingProgram=null, boostProgram=null;

            switch (m_mode)
            {
                case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays:
                    homeProgram = WeekProgramMgr.Instance.ProgramData.WeekdaysProgramHome;
                    showerProgram = WeekProgramMgr.Instance.ProgramData.WeekdaysProgramShower;
                    cookingProgram = WeekProgramMgr.Instance.ProgramData.WeekdaysProgramCook;
                    heatingProgram = WeekProgramMgr.Instance.ProgramData.WeekdaysProgramHeating;
                    boostProgram = WeekProgramMgr.Instance.ProgramData.WeekdaysProgramBoost;
                    m_infoText = strings.WeekProgram.InfoText;
                    break;
                case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekend:
                    homeProgram = WeekProgramMgr.Instance.ProgramData.WeekendProgramHome;
                    showerProgram = WeekProgramMgr.Instance.ProgramData.WeekendProgramShower;
                    cookingProgram = WeekProgramMgr.Instance.ProgramData.WeekendProgramCook;
                    heatingProgram = WeekProgramMgr.Instance.ProgramData.WeekendProgramHeating;
                    boostProgram = WeekProgramMgr.Instance.ProgramData.WeekendProgramBoost;
                    m_infoText = strings.WeekProgram.InfoTextWeekend;
                    break;
            }

            // If any of the five arrays is null, every row stays empty rather than partly loaded.
            // Each array is read up to index 23, so it must hold at least 24 entries.
            if ((homeProgram != null) && (showerProgram != null) &&  (cookingProgram != null) &&  (heatingProgram != null) && (boostProgram!=null))
            {

                for (int i = 0; i < 24; i++)
                {
                    // Home and heating marks show their stored number as text; shower, cooking and
                    // boost marks are drawn as plain blocks, though the stored value is still kept
                    // in the mark.
                    if (homeProgram[i] > 0)
                    {
                        m_dicHourMarks[WeekplannerRowType.Home].Add(new HourMarkObject(i, homeProgram[i], HourMarkType.Number));
                    }
                    if (showerProgram[i] > 0)
                    {
                        m_dicHourMarks[WeekplannerRowType.Shower].Add(new HourMarkObject(i, showerProgram[i], HourMarkType.Empty));
                    }
                    if (cookingProgram[i] > 0)
                    {
                        m_dicHourMarks[WeekplannerRowType.Cook].Add(new HourMarkObject(i, cookingProgram[i], HourMarkType.Empty));
                    }
                    if (heatingProgram[i] > 0)
                    {
                        m_dicHourMarks[WeekplannerRowType.Heating].Add(new HourMarkObject(i, heatingProgram[i], HourMarkType.Number));
                    }
                    if (boostProgram[i] > 0)
                    {
                        m_dicHourMarks[WeekplannerRowType.Boost].Add(new HourMarkObject(i, boostProgram[i], HourMarkType.Empty));                        
                    }
                }
            }
        }
        /// <summary>
        /// Turns each row's marks into a 24-slot array indexed by hour and runs the calculation
        /// engine on the five arrays. Both the inputs and the calculated day program are then
        /// written into the slots of the current mode. Mark hours must lie in 0 to 23 or the
        /// indexing throws; when two marks share an hour, the later one in the list wins.
        /// </summary>
        private void SaveProgram()
        {
            int[] homeHoursOfProgram = new int[24];
            int[] showerHoursOfProgram = new int[24];
            int[] cookingHoursOfProgram = new int[24];
            int[] heatingHoursOfProgram = new int[24];
            int[] boostHoursOfProgram = new int[24];         

            for (int i = 0; i < 24; i++)
            {
                homeHoursOfProgram[i] = 0;
                showerHoursOfProgram[i] = 0;
                cookingHoursOfProgram[i] = 0;
                heatingHoursOfProgram[i] = 0;
                boostHoursOfProgram[i] = 0;          
            }
            // Home and heating store the mark's value: a home mark at hour 7 with value 3 gives
            // homeHoursOfProgram[7] = 3. The other rows store only 1 for a marked hour, whatever
            // the mark's value.
            foreach (HourMarkObject hourMarkObj in m_dicHourMarks[WeekplannerRowType.Home])
            {
                homeHoursOfProgram[hourMarkObj.Hour] = hourMarkObj.Value;
            }
            foreach (HourMarkObject hourMarkObj in m_dicHourMarks[WeekplannerRowType.Shower])
            {
                showerHoursOfProgram[hourMarkObj.Hour] = 1;
            }
            foreach (HourMarkObject hourMarkObj in m_dicHourMarks[WeekplannerRowType.Cook])
            {
                cookingHoursOfProgram[hourMarkObj.Hour] = 1;
            }
            foreach (HourMarkObject hourMarkObj in m_dicHourMarks[WeekplannerRowType.Heating])
            {
                heatingHoursOfProgram[hourMarkObj.Hour] = hourMarkObj.Value;
            }
            foreach (HourMarkObject hourMarkObj in m_dicHourMarks[WeekplannerRowType.Boost])
            {
                boostHoursOfProgram[hourMarkObj.Hour] = 1;
            }

            // The engine receives the same arrays that are stored below, so the saved per-row data
            // always matches the input of the saved result.
            WeekProgramCalcEngine wpce = new WeekProgramCalcEngine(homeHoursOfProgram, showerHoursOfProgram, cookingHoursOfProgram, heatingHoursOfProgram, boostHoursOfProgram);
            int[] calculatedProgram = wpce.CalculateDayProgram();
            // Builds one debug line listing every calculated value, each followed by a space.
            string s = "Calculated Program: ";
            foreach (int i in calculatedProgram)
            {
                s = s + i.ToString() + " ";
            }
            m_log.Debug(s);

            // The mode at save time decides whether weekday or weekend data is overwritten;
            // changing Mode reloads from the other set, so unsaved edits are lost.
            switch (m_mode)
            {
                case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays:
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgramHome = homeHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgramShower = showerHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgramCook = cookingHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgramHeating = heatingHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgramBoost = boostHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekdaysProgram = calculatedProgram;
                    break;
                case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekend:
                    WeekProgramMgr.Instance.ProgramData.WeekendProgramHome = homeHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekendProgramShower = showerHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekendProgramCook = cookingHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekendProgramHeating = heatingHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekendProgramBoost = boostHoursOfProgram;
                    WeekProgramMgr.Instance.ProgramData.WeekendProgram = calculatedProgram;
                    break;
            }
        }
        
        /// <summary>
        /// EVT_HANDLER PAINT
        /// </summary>
        private void WeekPlannerControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.BackColor = m_colorControlBack;
            // DrawGrid also records the icon rectangles used by the mouse handlers, so hit testing
            // always uses the positions from the most recent paint.
            DrawGrid(e.Graphics);
        }

        /// <summary>
        /// Fills one hour cell of one row with a blue block inset by 2 pixels and, for marks that
        /// are not Empty, centres the value on it. upperX holds the vertical coordinate and leftY
        /// the horizontal one. With heating hidden, rows from 3 upward are drawn one slot higher.
        /// Example with default metrics: row 0, hour 10 gives y = 50 and x = 20 + 140 + 200 = 360,
        /// so the block is 16 by 56 pixels at (362, 52).
        /// </summary>
        private void DrawHourMark(Graphics gdi, int row, HourMarkObject hmo)
        {
            int hourOnTimescale = 0;
            int xRow = row;
            if((!m_drawHeating)&&(row>=3))
            {
                xRow--;
            }

            hourOnTimescale = hmo.Hour;

            int upperX = m_frameOffsetY + (m_rowHeight * xRow);
            int leftY = m_frameOffsetX + m_iconColumnWidth + (m_hourColumnWidth * hourOnTimescale);

            Color c = Color.FromArgb(0, 102, 179);
            using (SolidBrush brush = new SolidBrush(c))
                gdi.FillRectangle(brush, leftY + 2, upperX + 2, m_hourColumnWidth - 4, m_rowHeight - 4);

            if (hmo.Type != HourMarkType.Empty)
            {
                SizeF strSize = gdi.MeasureString(hmo.Value.ToString(), m_fontHourTextBold);
                // subX and subY are the free space beside and above the text; half of subX and
                // subY itself centre the number horizontally and vertically in the cell.
                int subX = m_hourColumnWidth - Convert.ToInt32(strSize.Width);
                int subY = (m_rowHeight / 2) - Convert.ToInt32(strSize.Height / 2);
                gdi.DrawString(hmo.Value.ToString(), m_fontHourTextBold, Brushes.White, leftY + (subX / 2), upperX + subY);
            }
        }

        /// <summary>
        /// Draws the frame first, then the 25 hour lines with rotated time labels, then the row
        /// icons and texts, the info text and the save and cancel icons. The hour marks come last
        /// so they lie on top. With default metrics and heating hidden, the grid is 620 wide (140 +
        /// 24 × 20) and 240 high (4 × 60), starting at (20, 50).
        /// </summary>
        private void DrawGrid(Graphics gdi)
        {
            int rowCount = m_rowCount;
            if(!m_drawHeating)
            {
                rowCount--;
            }
            int myWidth = m_iconColumnWidth + 24 * m_hourColumnWidth;
            int myHeigth =  m_rowHeight * rowCount;

            Pen p = new Pen(m_colorGridLines, 1);

            int xx;
            int yy;

            //draw horizontal lines
            for (int j = 0; j <= rowCount; j++)
            {
                // rowCount + 1 lines close both the top and the bottom edge of every row.
                yy = m_frameOffsetY + m_rowHeight * j;
                gdi.DrawLine(p, m_frameOffsetX, yy, myWidth + m_frameOffsetX, yy);
            }
            //draw left the leading vertical line
            gdi.DrawLine(p, m_frameOffsetX, m_frameOffsetY, m_frameOffsetX, myHeigth + m_frameOffsetY);

            int textMeter = 0;
            // Twenty-five lines bound the 24 hour cells and are labelled 00:00 to 24:00; textMeter
            // wraps back to 1 only after the last label, so the wrap never shows.
            for (int x = 0; x <= 24; x++)
            {
                xx = (m_frameOffsetX + m_iconColumnWidth) + m_hourColumnWidth * x;

                // The vertical lines run m_timeLinesExtend pixels below the grid, forming ticks
                // above the labels.
                gdi.DrawLine(p, xx, m_frameOffsetY, xx, myHeigth + m_frameOffsetY + m_timeLinesExtend);

                string stringDraw = textMeter.ToString("00") + ":00";

                SizeF len = gdi.MeasureString(stringDraw, m_fontTime);
                // The origin moves below the tick by the label's length plus 5 and is centred on
                // the line by half the text height; rotating 270 degrees then runs the text upward
                // so it ends just under the tick. ResetTransform must follow, or every later
                // drawing call would be rotated and shifted.
                gdi.TranslateTransform(xx - len.Height / 2 + 2, myHeigth + m_frameOffsetY + m_timeLinesExtend + len.Width + 5);
                gdi.RotateTransform(270);
                gdi.DrawString(stringDraw, m_fontTime, m_brushFont, new PointF(0, 0));
                gdi.ResetTransform();
                textMeter++;
                if (textMeter > 24)
                    textMeter = 1;
            }
            p.Dispose();
            
            //draw row icons and texts
            for (int h = 0; h < m_rowCount; h++)
            {
                // Row 3 is heating. When it is skipped, m_listIconRectangles[3] keeps its
                // zero-sized rectangle from the constructor, so the heating dialog cannot be
                // opened.
                if (m_drawHeating || h != 3)
                {
                    DrawIconText(gdi, h, m_iconText[h]);
                    DrawRowIcon(gdi, h);
                }
            }
            DrawInfoText(gdi, m_infoText);
            DrawSaveCancelIcons(gdi);

            
            // The enum key cast to int becomes the row index passed to DrawHourMark.
            foreach (KeyValuePair<WeekplannerRowType, List<HourMarkObject>> kvp in m_dicHourMarks)
            {
                foreach (HourMarkObject hmo in kvp.Value)
                {
                    DrawHourMark(gdi, (int)kvp.Key, hmo);
                }
            }
        }
        /// <summary>
        /// Draws a row's 40 × 40 icon, stores its rectangle for hit testing and tints it while
        /// hovered or pressed. With default metrics the icon sits at x = 30 and y = 60 + yy × 60.
        /// With heating hidden, only rows from 4 upward move one slot higher, so the boost icon
        /// lands in the fourth row.
        /// </summary>
        private void DrawRowIcon(Graphics gdi, int row)
        {
            HRVImages enIma;

            switch(row)
            {
                case 0: enIma= HRVImages.WeekHome;break;
                case 1: enIma = HRVImages.WeekShower; break;
                case 2: enIma = HRVImages.WeekCook; break;
                case 3: enIma = HRVImages.WeekHeating; break;
                case 4: enIma = HRVImages.WeekBoost; break;
                default: enIma = HRVImages.WeekHome; break;
            }

            int yy = row;
            if((!m_drawHeating)&&(row>=4))
            {
                yy--;
            }

            Bitmap HRVIcon = ImageMgr.GetInstance().GetHRVImage(enIma);            
            Rectangle rec = new Rectangle(m_frameOffsetX + 10, (m_frameOffsetY + (m_rowHeight / 5)) - 2 + yy*m_rowHeight, 40, 40);
            m_listIconRectangles[row] = rec;

            ImageAttributes att = new ImageAttributes();
            // The colour of the bottom-right pixel is treated as background and made transparent.
            att.SetColorKey(HRVIcon.GetPixel(HRVIcon.Width - 1, HRVIcon.Height - 1), HRVIcon.GetPixel(HRVIcon.Width - 1, HRVIcon.Height - 1));

            // Hover uses a matrix that halves alpha. Pressing also adds 0.1 to red and green and
            // 0.5 to blue through the matrix's translation row, so a pressed icon looks faded and
            // tinted blue.
            if (m_listMouseOverIcon[row] == true)
            {                
                ColorMatrix cm;
                if(m_mouseDownIconIndex==row)
                {
                    cm = new ColorMatrix(m_ptsArrayMouseDown);
                }
                else
                {
                    cm = new ColorMatrix(m_ptsArrayMouseOver);
                }
                att.SetColorMatrix(cm,
                ColorMatrixFlag.Default,
                ColorAdjustType.Bitmap);
            }

            gdi.DrawImage(HRVIcon, rec, 0, 0, HRVIcon.Width, HRVIcon.Height, GraphicsUnit.Pixel, att);            
            att.Dispose();
        }

        /// <summary>
        /// Draws a row's label to the right of its icon, starting at 45 percent of the icon column
        /// width (x = 83 with defaults). A label without '|' is centred vertically in the row;
        /// otherwise each part goes on its own line, spaced by the height measured for the whole
        /// unsplit text.
        /// </summary>
        private void DrawIconText(Graphics gdi, int row, string text)
        {
            int yy = row;
            if((!m_drawHeating)&&(row>=4))
            {
                yy--;
            }
            SizeF strSize = gdi.MeasureString(text, m_fontIconTextBold);
            string[] textParts = text.Split('|');
            int lineCount = textParts.Length;
            int x = 0;
            if (lineCount == 1) //draw text in a row
            {
                x = Convert.ToInt32((m_rowHeight / 2) - (strSize.Height / 2)) + (yy * m_rowHeight) + m_frameOffsetY;
                gdi.DrawString(text, m_fontIconTextBold, m_brushFont, m_frameOffsetX + Convert.ToInt32((m_iconColumnWidth * 45) / 100), x);
            }
            else// more than one lines draw in multi lines
            {
                // The top gap is divided by the line count, and each part starts one text height
                // below the previous one, plus half a height. Example: 2 parts with a measured
                // height of 14 give (30 − 7) / 2 = 11.5, which rounds to 12, so row 0 starts at 62
                // and its lines at 69 and 83.
                x = Convert.ToInt32((((m_rowHeight / 2) - (strSize.Height / 2))) / lineCount) + (yy * m_rowHeight) + m_frameOffsetY;
                for (int x2 = 0; x2 < textParts.Length; x2++)
                {
                    gdi.DrawString(textParts[x2], m_fontIconTextBold, m_brushFont, m_frameOffsetX + Convert.ToInt32((m_iconColumnWidth * 45) / 100), x + (strSize.Height * x2) + Convert.ToInt32(strSize.Height / 2));
                }
            }
        }
        /// <summary>
        /// Draws the save and cancel icons in 50 × 50 rectangles to the right of the grid and
        /// stores them in hit-test slots m_rowCount and m_rowCount + 1. Neither position adds
        /// m_frameOffsetX or m_frameOffsetY. With heating hidden, save sits at y = 240 and x = 620
        /// + half its image width − 10; cancel sits above it by half its own image height plus 15.
        /// </summary>
        private void DrawSaveCancelIcons(Graphics gdi)
        {
            Bitmap saveIcon = ImageMgr.GetInstance().GetHRVImage(HRVImages.WeekSave);            
            ImageAttributes att =new ImageAttributes();
            att.SetColorKey(saveIcon.GetPixel(saveIcon.Width - 1, saveIcon.Height - 1), saveIcon.GetPixel(saveIcon.Width - 1, saveIcon.Height - 1));            

            int xx = m_iconColumnWidth + 24*m_hourColumnWidth;
            int yy = m_rowHeight * m_rowCount;
            if(!m_drawHeating)
            {
                yy = m_rowHeight * (m_rowCount-1);
            }
            xx = xx + (saveIcon.Width / 2) - 10;

            Rectangle rec = new Rectangle(xx, yy, 50, 50);
            m_listIconRectangles[m_rowCount] = rec;
            
            if (m_listMouseOverIcon[m_rowCount] == true)
            {                
                ColorMatrix cm;
                if (m_mouseDownIconIndex == m_rowCount)
                {
                    cm = new ColorMatrix(m_ptsArrayMouseDown);
                }
                else
                {
                    cm = new ColorMatrix(m_ptsArrayMouseOver);
                }
                att.SetColorMatrix(cm,
                ColorMatrixFlag.Default,
                ColorAdjustType.Bitmap);
                gdi.DrawImage(saveIcon, rec, 0, 0, saveIcon.Width, saveIcon.Height, GraphicsUnit.Pixel, att);
            }
            else
            {
                gdi.DrawImage(saveIcon, rec, 0, 0, saveIcon.Width, saveIcon.Height, GraphicsUnit.Pixel, att);                
            }

            saveIcon = ImageMgr.GetInstance().GetHRVImage(HRVImages.WeekCancel);            
            yy = yy-(saveIcon.Height / 2) - 15;

            rec = new Rectangle(xx, yy, 50, 50);
            m_listIconRectangles[m_rowCount+1] = rec;

            // Cancel gets new attributes without a colour key, so only the hover and press tint
            // applies to it.
            att.Dispose();
            att = new ImageAttributes();
            if (m_listMouseOverIcon[m_rowCount+1] == true)
            {                
                ColorMatrix cm;
                if (m_mouseDownIconIndex == m_rowCount+1)
                {
                    cm = new ColorMatrix(m_ptsArrayMouseDown);
                }
                else
                {
                    cm = new ColorMatrix(m_ptsArrayMouseOver);
                }
                att.SetColorMatrix(cm,
                ColorMatrixFlag.Default,
                ColorAdjustType.Bitmap);
            }

            gdi.DrawImage(saveIcon, rec, 0, 0, saveIcon.Width, saveIcon.Height, GraphicsUnit.Pixel, att);  
            att.Dispose();
        }

        /// <summary>
        /// Draws the header above the grid: the part before '|' in bold, and the part after it in
        /// the normal font directly after the bold part's measured width. Both sit 1.5 bold-text
        /// heights above the grid's top line. Text with no '|', or with more than one, draws
        /// nothing.
        /// </summary>
        private void DrawInfoText(Graphics gdi,string text)
        {
            string[] textParts = text.Split('|');       
            if(textParts.Length==2)
            {
                SizeF strSize = gdi.MeasureString(textParts[0], m_fontInfoTextBold);                
                gdi.DrawString(textParts[0], m_fontInfoTextBold, m_brushFont, m_frameOffsetX, m_frameOffsetY - Convert.ToInt32(strSize.Height * 1.5));
                gdi.DrawString(textParts[1], m_fontInfoTextNormal, m_brushFont, m_frameOffsetX + strSize.Width, m_frameOffsetY - Convert.ToInt32(strSize.Height * 1.5));
            }
                        

        }

        /// <summary>
        /// Keeps one hover flag per icon rectangle and repaints only when a flag actually changes,
        /// so moving within an icon or across empty space causes no repaints.
        /// </summary>
        private void WeekPlannerControl_MouseMove(object sender, MouseEventArgs e)
        {
            bool redraw = false;

            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                if (m_listIconRectangles[i].Contains(e.Location) == true)
                {
                    if (m_listMouseOverIcon[i] == false)
                    {
                        m_listMouseOverIcon[i] = true;
                        redraw = true;
                    }                    
                }
                else
                {
                    if (m_listMouseOverIcon[i] == true)
                    {
                        m_listMouseOverIcon[i] = false;
                        redraw = true;
                    }
                }
            }

            if (redraw == true)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Records the first icon rectangle under a left click and repaints to show the pressed
        /// tint; a left click outside all icons clears the pressed index. Other buttons are ignored
        /// and leave the index unchanged.
        /// </summary>
        private void WeekPlannerControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            bool redraw = false;

            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                if (m_listIconRectangles[i].Contains(e.Location) == true)
                {
                    m_mouseDownIconIndex = i;
                    redraw = true;
                    break;
                }
            }

            if (redraw == true)
            {
                Invalidate();
            }
            else
            {
                m_mouseDownIconIndex = -1;
            }
        }
        /// <summary>
        /// Acts on the icon pressed at mouse down, wherever the pointer is released. Cases 0 to 4
        /// open the row's settings dialog with the row's current list and take the dialog's list
        /// back only on OK. Case 5 saves and raises Save, and case 6 raises Cancel without saving.
        /// The pressed index is always cleared afterwards.
        /// </summary>
        private void WeekPlannerControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_mouseDownIconIndex != -1)
            {
                switch (m_mouseDownIconIndex)
                {
                    case 0:
                        HomeSettingControl homeSetting = new HomeSettingControl();
                        homeSetting.ListHourMarks = m_dicHourMarks[WeekplannerRowType.Home];
                        DialogResult result = Dialog.ShowCentered(homeSetting);
                        if (result == DialogResult.OK)
                        {
                            m_dicHourMarks[WeekplannerRowType.Home] = homeSetting.ListHourMarks;
                        }
                        break;

                    case 1:
                        ShowerSettingControl showerSettingControl = new ShowerSettingControl();
                        showerSettingControl.ListHourMarks = m_dicHourMarks[WeekplannerRowType.Shower];
                        result = Dialog.ShowCentered(showerSettingControl);
                        if (result == DialogResult.OK)
                        {
                            m_dicHourMarks[WeekplannerRowType.Shower] = showerSettingControl.ListHourMarks;
                        }
                        break;

                    case 2:
                        CookSettingsControl cookSettings = new CookSettingsControl();
                        cookSettings.ListHourMarks = m_dicHourMarks[WeekplannerRowType.Cook];
                        result = Dialog.ShowCentered(cookSettings);
                        if (result == DialogResult.OK)
                        {
                            m_dicHourMarks[WeekplannerRowType.Cook] = cookSettings.ListHourMarks;
                        }
                        break;

                    case 3:
                        HeatingSettingsControl heatingSettingsControl = new HeatingSettingsControl();
                        heatingSettingsControl.ListHourMarks = m_dicHourMarks[WeekplannerRowType.Heating];
                        result = Dialog.ShowCentered(heatingSettingsControl);
                        if (result == DialogResult.OK)
                        {
                            m_dicHourMarks[WeekplannerRowType.Heating] = heatingSettingsControl.ListHourMarks;
                        }
                        break;

                    case 4:
                        BoostSettingControl boostSettingControl = new BoostSettingControl();
                        boostSettingControl.ListHourMarks = m_dicHourMarks[WeekplannerRowType.Boost];
                        result = Dialog.ShowCentered(boostSettingControl);
                        if (result == DialogResult.OK)
                        {
                            m_dicHourMarks[WeekplannerRowType.Boost] = boostSettingControl.ListHourMarks;
                        }
                        break;

                    case 5:
                        //save settings
                        SaveProgram();
                        // Subscribers are notified only after SaveProgram has finished writing the
                        // data.
                        if (selectionMade != null)
                        {
                            selectionMade(WeekPlannerDialogResult.Save);                            
                        }
                        break;

                    case 6:
                        if (selectionMade != null)
                        {
                            selectionMade(WeekPlannerDialogResult.Cancel);                            
                        }                        
                        break;
                }
                m_mouseDownIconIndex = -1;
                Invalidate();
            }
        }
        /// <summary>
        /// EVT_HANDLER : Event raised when the visibility of the control has changed
        /// </summary>
        private void WeekPlannerControl_VisibleChanged(object sender, System.EventArgs e)
        {
            // Every time the control is shown it reloads from the stored program, so edits that
            // were never saved are dropped.
            if (this.Visible)
            {
                InitializeProgram();
                Invalidate();
            }
        }

        /// <summary>
        /// Setting Mode reloads the rows from the chosen set and repaints, even when the value is
        /// unchanged.
        /// </summary>
        public WeekPlannerDaySelectionControl.WeekPlannerMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                m_mode = value;
                InitializeProgram();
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

        /// <summary>
        /// Subscribes every handler; without these subscriptions the control would neither paint
        /// its grid nor react to the mouse. Auto scaling is off, so the pixel metrics set in the
        /// constructor are used as they are.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WeekPlannerControl
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WeekPlannerControl";
            this.Size = new System.Drawing.Size(700, 400);
            this.VisibleChanged += new System.EventHandler(WeekPlannerControl_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WeekPlannerControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(WeekPlannerControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(WeekPlannerControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(WeekPlannerControl_MouseUp);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Layout metrics in pixels, assigned once in the constructor.
        /// </summary>
        private int m_frameOffsetX;
        private int m_frameOffsetY;
        private int m_rowHeight;
        private int m_iconColumnWidth;
        private int m_hourColumnWidth;
        /// <summary>
        /// Number of activity rows; it is also the hit-test index of the save icon.
        /// </summary>
        private int m_rowCount;
        private int m_timeLinesExtend;
        private Color m_colorGridLines;
        private Color m_colorControlBack;
        private Font m_fontTime;
        private Brush m_brushFont;
        private Font m_fontIconTextBold;
        private Font m_fontInfoTextNormal;
        private Font m_fontInfoTextBold;
        private Font m_fontHourTextBold;
        private string[] m_iconText;
        private string m_infoText;
        /// <summary>
        /// Rectangles and hover flags share indices: 0 to 4 for rows, 5 for save, 6 for cancel. The
        /// rectangles are refreshed on every paint.
        /// </summary>
        List<Rectangle> m_listIconRectangles;
        List<bool> m_listMouseOverIcon;
        private int m_mouseDownIconIndex;
        WeekPlannerDaySelectionControl.WeekPlannerMode m_mode;
        /// <summary>
        /// 5 × 5 GDI+ colour matrices: the diagonal scales red, green, blue and alpha, and the last
        /// row adds offsets to them.
        /// </summary>
        float[][] m_ptsArrayMouseOver = new float[][]
           {
               new float[] {1, 0, 0, 0, 0},
               new float[] {0, 1, 0, 0, 0},
               new float[] {0, 0, 1, 0, 0},
               new float[] {0, 0, 0, .5f, 0},
               new float[] {0, 0, 0, 0, 1}
           };
        float[][] m_ptsArrayMouseDown = new float[][]
           {
               new float[] {1, 0, 0, 0, 0},
               new float[] {0, 1, 0, 0, 0},
               new float[] {0, 0, 1, 0, 0},
               new float[] {0, 0, 0, .5f, 0},
               new float[] {.1f, .1f, .5f, 0, 1}
           };
        /// <summary>
        /// Assigned only in the constructor, so the heating row is never shown.
        /// </summary>
        private bool m_drawHeating;
        private System.ComponentModel.IContainer components;
    }
}
