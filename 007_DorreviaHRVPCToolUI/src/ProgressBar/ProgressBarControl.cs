/*
 * Draws a row of small filled rectangles whose colours show how far Value reaches between Min and
 * Max and which zone each rectangle lies in, then a black marker line with an arrow above the row
 * at MarkValue. Paint calls DrawProgressBar, which asks GetRectangleBrush for the brush of each
 * rectangle and then passes the left edge of the last rectangle to DrawMark, which also writes
 * MarkText below the mark; ProgressText goes in the upper right corner. Drawing positions come
 * from m_x_offset and m_y_offset, which only the constructor sets. The property setters only
 * store values and do not repaint, so a change shows at the next paint.
 */
namespace Dorrevia.HRV.PCToolUI.ProgressBar
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using SELTEVIA.Util.Logging;

    /// <summary>
    /// A progress bar control.
    /// </summary>
    public partial class ProgressBarControl
    {
        #region Attributes

        /// <summary>
        /// The logger for <see cref="ProgressBarControl"/>
        /// </summary>
        private ILog m_log;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the color for area 1.
        /// </summary>
        public Color Segment1Color { get { return m_segment1Color; } set { m_segment1Color = value; } }
        /// <summary>
        /// Used for lit rectangles in the first zone, and for every lit rectangle when Segments is
        /// SEGMENTS_1.
        /// </summary>
        private Color m_segment1Color;

        /// <summary>
        /// Gets or sets the color for area 2.
        /// </summary>
        public Color Segment2Color { get { return m_segment2Color; } set { m_segment2Color = value; } }
        /// <summary>
        /// Used for lit rectangles past Segment1Value, and also in the third zone when Segments is
        /// SEGMENTS_2.
        /// </summary>
        private Color m_segment2Color;

        /// <summary>
        /// Gets or sets the color for area 3.
        /// </summary>
        public Color Segment3Color { get { return m_segment3Color; } set { m_segment3Color = value; } }
        private Color m_segment3Color;

        /// <summary>
        /// Determines how the progress bar is visually divided in areas. 1, 2 or 3.
        /// </summary>
        public SEGMENTS Segments { get { return m_segments; } set { m_segments = value; } }
        /// <summary>
        /// SEGMENTS_1 paints all lit rectangles in Segment1Color, SEGMENTS_2 paints the third zone
        /// in Segment2Color, and SEGMENTS_3 gives each zone its own colour.
        /// </summary>
        private SEGMENTS m_segments;

        /// <summary>
        /// Gets or sets the unmarked color determines the color of the rectangles when value is less
        /// than what is needed in order to set current area's color.
        /// </summary>
        public Color UnmarkedColor { get { return m_unmarkedColor; } set { m_unmarkedColor = value; } }
        /// <summary>
        /// Fills every rectangle whose index is past the one that Value reaches.
        /// </summary>
        private Color m_unmarkedColor;

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color BackgroundColor { get { return m_backgroundColor; } set { m_backgroundColor = value; } }
        private Color m_backgroundColor;

        /// <summary>
        /// Gets or sets the minimum progress bar value.
        /// </summary>
        public double Min { get { return m_min; } set { m_min = value; } }
        /// <summary>
        /// Value, the segment limits and MarkValue are counted from Min, over the span Max - Min.
        /// </summary>
        private double m_min;

        /// <summary>
        /// Gets or sets the maximum progress bar value.
        /// </summary>
        public double Max { get { return m_max; } set { m_max = value; } }
        /// <summary>
        /// Max must differ from Min, because the span divides both the rectangle step and the mark
        /// scale.
        /// </summary>
        private double m_max;

        /// <summary>
        /// Gets or sets the mark text font.
        /// </summary>
        public Font MarTextFont { get { return m_marTextFont; } set { m_marTextFont = value; } }
        private Font m_marTextFont;

        /// <summary>
        /// Gets or sets the mark text which is displayed below the progress bar mark.
        /// </summary>
        public string MarkText { get { return m_markText; } set { m_markText = value; } }
        private string m_markText;

        /// <summary>
        /// Gets or sets the Mark text color.
        /// </summary>
        public Color MarkTextColor { get { return m_markTextColor; } set { m_markTextColor = value; } }
        private Color m_markTextColor;

        /// <summary>
        /// Gets or sets the progress text font.
        /// </summary>
        public Font ProgressTextFont { get { return m_progressTextFont; } set { m_progressTextFont = value; } }
        private Font m_progressTextFont;

        /// <summary>
        /// Gets or sets the progress text which is displayed in the upper right corner of the control.
        /// </summary>
        public string ProgressText { get { return m_progressText; } set { m_progressText = value; } }
        private string m_progressText;

        /// <summary>
        /// Gets or sets the progress text color.
        /// </summary>
        public Color PrgressTextColor { get { return m_prgressTextColor; } set { m_prgressTextColor = value; } }
        private Color m_prgressTextColor;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value { get { return m_value; } set { m_value = value; } }
        /// <summary>
        /// Rounded to the nearest number of lit rectangles; at or above Max every rectangle is lit.
        /// </summary>
        private double m_value;

        /// <summary>
        /// Gets or sets the value at which segment 1 ends and segment 2 starts.
        /// </summary>
        public double Segment1Value { get { return m_segment1Value; } set { m_segment1Value = value; } }
        /// <summary>
        /// In value units; GetRectangleBrush turns it into a rectangle index.
        /// </summary>
        private double m_segment1Value;

        /// <summary>
        /// Gets or sets the value at which segment 2 ends and segment 3 starts.
        /// </summary>
        public double Segment2Value { get { return m_segment2Value; } set { m_segment2Value = value; } }
        private double m_segment2Value;

        /// <summary>
        /// Gets or sets the value of the mark.
        /// </summary>
        public double MarkValue { get { return m_markValue; } set { m_markValue = value; } }
        /// <summary>
        /// In value units; DrawMark scales it into pixels.
        /// </summary>
        private double m_markValue;

        /// <summary>
        /// Gets or sets the number of rectangles.
        /// </summary>
        public int NumberOfRectangles { get { return m_numberOfRectangles; } set { m_numberOfRectangles = value; } }
        /// <summary>
        /// Each rectangle takes 6 pixels, 4 wide plus a 2 pixel gap, so the default 24 span x = 10
        /// to 152.
        /// </summary>
        private int m_numberOfRectangles;

        #endregion

        #region Constructors

        /// <summary>
        /// Create an instance with default values.
        /// </summary>
        public ProgressBarControl()
        {
            m_log = LogManager.GetLogger(this);

            // The y offset leaves room above the rectangles for the mark: its arm sits at y 5 and
            // the arrow head reaches y 0.
            m_x_offset = 10;
            m_y_offset = 20;
            m_min = 0;
            m_max = 100;
            // With 24 rectangles the step is 100 / 24, about 4.17, so Segment1Value 25 maps to
            // index 6, Segment2Value 100 to index 24, and Value 90 lights 22 rectangles.
            m_value = 90;
            m_segment1Value = 25;
            m_segment2Value = 100;
            m_markValue = 30;
            m_segment1Color = Color.Red;
            m_segment2Color = Color.DeepSkyBlue;
            m_segment3Color = Color.Blue;
            m_unmarkedColor = Color.LightGray;
            m_numberOfRectangles = 24;
            m_segments = SEGMENTS.SEGMENTS_3;
            m_markText = string.Empty;
            m_marTextFont = GDI.FONT_LABEL_SMALL_TEXT;
            m_markTextColor = Color.Black;
            m_progressText = string.Empty;
            m_progressTextFont = GDI.FONT_LABEL_TEXT;
            m_prgressTextColor = Color.Black;

            InitializeComponent();
        }

        #endregion

        #region Private methods

        #region Paint events

        private void ProgressBarControl_Paint(object sender, PaintEventArgs e)
        {
            DrawProgressBar(e.Graphics);
        }

        #endregion

        #region Draw

        private void DrawProgressBar(Graphics gdi)
        {
            // Fixed sizes, so rectangle i starts at m_x_offset + 6 * i.
            int rectHeight = 23;
            int rectWidth = 4;
            int rectSpacing = 2;

            for (int i = 0; i < m_numberOfRectangles; i++)
            {
                int xTrack = m_x_offset + i * (rectSpacing + rectWidth);
                Rectangle myRect = new Rectangle(xTrack, m_y_offset, rectWidth, rectHeight);
                // GetRectangleBrush recomputes the zone limits for every rectangle it is asked
                // about.
                using (Brush brush = this.GetRectangleBrush(i))
                    gdi.FillRectangle(brush, myRect);
            }

            // The left edge of the last rectangle, offset included: 10 + 23 * 6 = 148 with the
            // defaults.
            int progressBarPixels = m_x_offset + (m_numberOfRectangles - 1) * (rectSpacing + rectWidth);
            DrawMark(gdi, progressBarPixels);

            StringFormat progressFormat = new StringFormat();
            progressFormat.Alignment = StringAlignment.Far;
            using (SolidBrush brush = new SolidBrush(m_prgressTextColor))
                gdi.DrawString(m_progressText, m_progressTextFont, brush, Width, 0, progressFormat);
            progressFormat.Dispose();
        }

        private void DrawMark(Graphics gdi, int progressBarPixels)
        {
            Pen p = new Pen(Color.Black, 2);

            // Pixels per value unit, 148 / 100 = 1.48 by default. Equal Max and Min make this
            // infinite or NaN, and Convert.ToInt32 then throws OverflowException.
            double pixelsPercent = progressBarPixels / (m_max - m_min);

            // MarkValue 30 gives Math.Round(44.4) = 44, plus the offset 10, so x = 54. Math.Round
            // rounds halves to the even number.
            int markPos = Convert.ToInt32((Math.Round((m_markValue - m_min) * pixelsPercent)) + m_x_offset);
            // A vertical stem from 2 pixels above the rectangles up to m_y_offset - 15.
            gdi.DrawLine(p, markPos, m_y_offset - 2, markPos, m_y_offset - 15);

            List<Point> arrow = new List<Point>();

            // The scaled mark, without the offset, is compared with half of progressBarPixels,
            // found by integer division (74 by default). Past the middle the arm and arrow point
            // left, otherwise right; the default 44 goes right.
            if (Math.Round((m_markValue - m_min) * pixelsPercent) > (progressBarPixels / 2))
            {
                gdi.DrawLine(p, markPos, m_y_offset - 15, markPos - 10, m_y_offset - 15);

                // The arrow base is 10 pixels left of the stem and runs 5 pixels above and below
                // the arm, with its tip 5 pixels further left.
                arrow.Add(new Point(markPos - 10, m_y_offset - 15));
                arrow.Add(new Point(markPos - 10, m_y_offset - 15 - 5));
                arrow.Add(new Point(markPos - 10 - 5, m_y_offset - 15));
                arrow.Add(new Point(markPos - 10, m_y_offset - 15 + 5));
                arrow.Add(new Point(markPos - 10, m_y_offset - 15));
            }
            else
            {
                gdi.DrawLine(p, markPos, m_y_offset - 15, markPos + 10, m_y_offset - 15);

                // On this side the third point is at markPos + 5, so the tip lies between the stem
                // and the base.
                arrow.Add(new Point(markPos + 10, m_y_offset - 15));
                arrow.Add(new Point(markPos + 10, m_y_offset - 15 - 5));
                arrow.Add(new Point(markPos + 10 - 5, m_y_offset - 15));
                arrow.Add(new Point(markPos + 10, m_y_offset - 15 + 5));
                arrow.Add(new Point(markPos + 10, m_y_offset - 15));
            }

            gdi.DrawPolygon(p, arrow.ToArray());
            p.Dispose();

            // The mark text goes below the rectangles (23 pixels high), on the side the arrow
            // points to: starting at the stem, or ending at it past the middle.
            StringFormat markFormat = new StringFormat();
            markFormat.Alignment = (Math.Round((m_markValue - m_min) * pixelsPercent) > (progressBarPixels / 2)) ? StringAlignment.Far : StringAlignment.Near;
            using (SolidBrush brush = new SolidBrush(m_markTextColor))
                gdi.DrawString(m_markText, m_marTextFont, brush, markPos, m_y_offset + 25, markFormat);
            markFormat.Dispose();
        }

        private Brush GetRectangleBrush(int position)
        {
            Brush res;
            int col = 0;

            // Holds value units per rectangle, (Max - Min) / NumberOfRectangles, about 4.167 by
            // default.
            double pixelsPercent = (m_max - m_min) / m_numberOfRectangles;

            int progressPos = Convert.ToInt32(Math.Round((m_value - m_min) / pixelsPercent));
            // Lights every rectangle at or above Max, whatever the rounding gives.
            if (m_value >= m_max)
            {
                progressPos = m_numberOfRectangles;
            }
            int seg1Pos = Convert.ToInt32(Math.Round((m_segment1Value - m_min) / pixelsPercent));
            int seg2Pos = Convert.ToInt32(Math.Round((m_segment2Value - m_min) / pixelsPercent));

            // Positions are zero-based: the first progressPos rectangles are lit, and an index
            // equal to a zone limit stays in the lower zone. By default indices 0 to 6 take zone 1,
            // 7 to 21 zone 2, and 22 and 23 are unmarked. A Value at Min lights none.
            if (position <= seg1Pos && position < progressPos)
            {
                col = 1;
            }
            else
                if (position > seg1Pos && position <= seg2Pos && position < progressPos)
                {
                    if (m_segments == SEGMENTS.SEGMENTS_3 || m_segments == SEGMENTS.SEGMENTS_2)
                    {
                        col = 2;
                    }
                    else
                    {
                        col = 1;
                    }
                }
                else
                    if (position > seg2Pos && position < progressPos)
                    {
                        // Only indices past seg2Pos get here; with the default seg2Pos of 24, none
                        // of indices 0 to 23 does.
                        if (m_segments == SEGMENTS.SEGMENTS_3)
                        {
                            col = 3;
                        }
                        else
                            if (m_segments == SEGMENTS.SEGMENTS_2)
                            {
                                col = 2;
                            }
                            else
                            {
                                col = 1;
                            }
                    }
                    else
                    {
                        // Also reached for every index from progressPos on.
                        col = 0; ;
                    }

            // col 0 picks the unmarked colour and 1 to 3 the segment colours. Every call creates a
            // new SolidBrush.
            switch (col)
            {
                case 0:
                    res = new SolidBrush(m_unmarkedColor);
                    break;

                case 1:
                    res = new SolidBrush(m_segment1Color);
                    break;

                case 2:
                    res = new SolidBrush(m_segment2Color);
                    break;

                case 3:
                    res = new SolidBrush(m_segment3Color);
                    break;

                default:
                    res = new SolidBrush(m_unmarkedColor);
                    break;
            }

            return res;
        }

        #endregion Draw

        #endregion

        #region Fields

        /// <summary>
        /// Left margin of the first rectangle, also added to the mark position.
        /// </summary>
        private int m_x_offset;
        /// <summary>
        /// Top edge of the rectangles; the mark is drawn in the 20 pixels above it.
        /// </summary>
        private int m_y_offset;

        #endregion
    }
}
