/*
 * Draws a time chart of ventilation readings. Temperature curves use a left axis scaled to the
 * data, humidity uses a fixed 0–100 right axis, and a dotted hover line comes with a panel showing
 * the item under the mouse. SetTrendCurve attaches a data source and listens to its Changed event.
 * Every data change, curve toggle or new source runs CalculateValueRange to cache the time window
 * and temperature scale, then Invalidate, so OnPaint draws only from those cached values. Reads of
 * the item list happen under the source's SyncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver;


namespace Dorrevia.HRV.PCToolUI.TrendCurve {
    public class TrendCurveChart : UserControl {
        #region Fields (7)
        /// <summary>
        /// The constructor adds one entry per TrendCurveValueType, all true, so every indexer
        /// lookup finds its key.
        /// </summary>
        private readonly Dictionary<TrendCurveValueType, bool> m_enabledValues;
        private int m_itemMouseXPos = -1;
        private Dorrevia.HRV.Driver.Data.TrendCurve m_trendCurve;

        /// <summary>
        /// CalculateValueRange replaces the constructor's 0 to 22 scale with whole degrees 3 below
        /// and above the visible data.
        /// </summary>
        private float m_tempMaxValue;
        private float m_tempMinValue;
        private float m_tempRange;

        /// <summary>
        /// Humidity always uses the fixed 0 to 100 scale of the right axis.
        /// </summary>
        private readonly float m_humidityMinValue;
        private readonly float m_humidityMaxValue;
        private readonly float m_humidityRange;

        private readonly static Pen PEN_ROOM_TEMP = new Pen(TrendCurveHelper.COLOR_ROOM_TEMP, 2.0F);
        private readonly static Pen PEN_OUTDOOR_TEMP = new Pen(TrendCurveHelper.COLOR_OUTDOOR_TEMP, 2.0F);
        private readonly static Pen PEN_SUPPLY_TEMP = new Pen(TrendCurveHelper.COLOR_SUPPLY_TEMP, 2.0F);
        private readonly static Pen PEN_EXHAUST_TEMP = new Pen(TrendCurveHelper.COLOR_EXHAUST_TEMP, 2.0F);
        private readonly static Pen PEN_EXTRACT_TEMP = new Pen(TrendCurveHelper.COLOR_EXTRACT_TEMP, 2.0F);
        private readonly static Pen PEN_HUMIDITY = new Pen(TrendCurveHelper.COLOR_HUMIDITY, 2.0F);
        private readonly static Pen PEN_AXIS = new Pen(Color.Black, 3.0F);
        private readonly static Pen PEN_AXIS_TICK = new Pen(Color.Black, 1.5F);
        private readonly static Pen PEN_ITEM_VALUES_LINE = new Pen(TrendCurveHelper.COLOR_ITEM_VALUES_LINE, 2.0f) { DashStyle = DashStyle.Dot };
        
        private readonly static Brush BRUSH_AXIS = new SolidBrush(Color.Black);

        /// <summary>
        /// This is the time at the plot's right edge; m_timeSpan is the axis width counted back
        /// from it.
        /// </summary>
        private DateTime m_maxTimestamp;
        private TimeSpan m_timeSpan;

        /// <summary>
        /// The plot area sits inside margins of 40 left, 65 top, 50 right and 30 bottom, leaving
        /// room for axis labels and the hover panel above.
        /// </summary>
        private RectangleF m_rcData;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TrendCurveItemValues trendCurveItemValues;
        #endregion Fields


        #region Constructors (1)
        public TrendCurveChart() {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            m_enabledValues = new Dictionary<TrendCurveValueType, bool>();
            foreach (TrendCurveValueType r in Enum.GetValues(typeof(TrendCurveValueType))) {
                m_enabledValues.Add(r, true);
            }
            m_tempMinValue = 0F;
            m_tempMaxValue = 22F;
            m_tempRange = m_tempMaxValue - m_tempMinValue;

            m_humidityMinValue = 0F;
            m_humidityMaxValue = 100F;
            m_humidityRange = m_humidityMaxValue - m_humidityMinValue;

            CalculateLayout();
            // The hover panel starts hidden outside the designer; TrendCurveChart_MouseMove shows
            // it.
            trendCurveItemValues.Visible = this.DesignMode;
        }
        #endregion Constructors


        #region Methods (13)

        // Public Methods (4) 

        public void SetValueEnabled(TrendCurveValueType valueType, bool enabled) {
            // Repeating the current state does nothing. A real change rescales, because disabled
            // curves stop counting toward the temperature range, and then repaints.
            if (m_enabledValues[valueType] != enabled) {
                m_enabledValues[valueType] = enabled;
                if (m_trendCurve != null) CalculateValueRange();
                this.Invalidate();
            }
        }

        public bool GetValueEnabled(TrendCurveValueType valueType) {
            return m_enabledValues[valueType];
        }

        /// <summary>
        /// The handler is removed from the old curve before the new one is stored, so a replaced
        /// curve no longer triggers repaints here.
        /// </summary>
        public void SetTrendCurve(Dorrevia.HRV.Driver.Data.TrendCurve trendCurve) {

            // Unsubscribe any changes in previous trendcurve
            if (m_trendCurve != null) {
                m_trendCurve.Changed -= new EventHandler(m_trendCurve_Changed);
            }

            // Set the trend curve
            m_trendCurve = trendCurve;

            if (m_trendCurve != null) {
                CalculateValueRange();

                // Subscribe on changes in trendcurve
                m_trendCurve.Changed += new EventHandler(m_trendCurve_Changed);

                // Invalidate the view
                Invalidate();

                // Hide value labels
                trendCurveItemValues.Item = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing && m_trendCurve != null) {
                m_trendCurve.Changed -= new EventHandler(m_trendCurve_Changed);
            }
            base.Dispose(disposing);
        }

        // Private Methods (9) 

        private void m_trendCurve_Changed(object sender, EventArgs e) {
            // Whenever the curve reports a change, the range is recomputed, the chart repaints and
            // the hover item is dropped, since it may no longer be in the list.
            CalculateValueRange();
            Invalidate();
            trendCurveItemValues.Item = null;
        }

        /// <summary>
        /// At the designer size of 309 by 150, the plot becomes 219 by 55, under OnPaint's 60 pixel
        /// minimum height, so only a red cross is drawn. The 207 pixel hover panel is centred at
        /// left 51.
        /// </summary>
        private void CalculateLayout() {
            // Calculate data and axis rectangles
            int wData = Width - 40 - 50;
            int hData = Height - 65 - 30;
            m_rcData = new RectangleF(40F, 65F, wData, hData);

            // Position the value control
            trendCurveItemValues.Left = this.Width / 2 - trendCurveItemValues.Width / 2;
        }

        /// <summary>
        /// Items are scanned once per enabled type. Timestamps from all items set the time window
        /// whenever any curve is on, while only temperature types that yield a value widen the
        /// temperature range; humidity never does.
        /// </summary>
        private void CalculateValueRange() {
            DateTime minTimestamp = DateTime.MaxValue;
            DateTime maxTimestamp = DateTime.MinValue;
            float tempMinValue = float.MaxValue; float tempMaxValue = float.MinValue;

            float val; DateTime tm;
            lock (m_trendCurve.SyncRoot) {
                foreach (TrendCurveValueType t in Enum.GetValues(typeof(TrendCurveValueType))) {
                    if (GetValueEnabled(t)) {
                        foreach (TrendCurveItem i in m_trendCurve.ValidItems) {
                            tm = i.Timestamp;
                            if (tm.CompareTo(minTimestamp) < 0) minTimestamp = i.Timestamp;
                            if (i.Timestamp.CompareTo(maxTimestamp) > 0) maxTimestamp = i.Timestamp;
                            if (TrendCurveItem.IsTemperatureValue(t) && i.GetValue(t, out val)) {
                                tempMinValue = Math.Min(val, tempMinValue); tempMaxValue = Math.Max(val, tempMaxValue);
                            }
                        }
                    }
                }
            }

            // With no enabled curve or no items, this falls back to a 14-day window ending at the
            // start of the current hour.
            if (minTimestamp.Equals(DateTime.MaxValue)) {

                // Default to show the last 2 weeks of data
                DateTime rd = DateTime.Now;
                rd = new DateTime(rd.Year, rd.Month, rd.Day, rd.Hour, 0, 0, rd.Kind);
                minTimestamp = rd.AddDays(-14);
                maxTimestamp = rd;
            }

            // A single item gives a zero span. The following check widens any span under one hour
            // by a day, so the divisions by TotalSeconds in DrawAxis and DrawData never divide by
            // zero.
            m_maxTimestamp = maxTimestamp;
            m_timeSpan = maxTimestamp.Subtract(minTimestamp);

            // Ensure 1 hours timespan
            if (m_timeSpan.TotalHours < 1) m_timeSpan = m_timeSpan.Add(TimeSpan.FromDays(1));

            // Ensure appropriate y axis values that looks nice on the chart.
            if (tempMinValue == float.MaxValue) tempMinValue = 3F;
            // When no temperature value is found, for example with only humidity enabled, the
            // defaults 3 and 19 give a 0 to 22 axis.
            if (tempMaxValue == float.MinValue) tempMaxValue = 19F;

            // For data from -5.6 to 21.4, this gives 24.4 and -8.6, rounded to 24 and -9, a range
            // of 33. Math.Round rounds halves to even.
            m_tempMaxValue = Convert.ToSingle(Math.Round(tempMaxValue + 3));
            m_tempMinValue = Convert.ToSingle(Math.Round(tempMinValue - 3));
            m_tempRange = m_tempMaxValue - m_tempMinValue;
        }

        /// <summary>
        /// Tick lines are drawn with smoothing off for crisp pixels, then the caller's smoothing
        /// mode is restored.
        /// </summary>
        private void DrawAxis(Graphics g) {
            SmoothingMode lastSm = g.SmoothingMode;

            // Calculate axis parameters
            float xTick, yTick;
            // The time axis has 15 ticks over 14 steps and each value axis has 11 ticks over 10
            // steps, starting at the left or top edge.
            float xTickStep = m_rcData.Width / 14;
            float yTickStep = m_rcData.Height / 10;

            xTick = m_rcData.Left - 4F;
            yTick = m_rcData.Top - 10F;
            g.DrawLine(PEN_AXIS, xTick, yTick, xTick, m_rcData.Bottom + 4F);
            // This draws a wedge from 55 to 125 degrees clockwise, its point 10 pixels above the
            // axis line and opening down onto it, which forms the arrowhead.
            g.FillPie(BRUSH_AXIS, xTick - 10, yTick - 20, 20, 20, 55, 70);
            string yLabel = "[°C]";
            SizeF szYLabel = g.MeasureString(yLabel, Font);
            g.DrawString(yLabel, Font, BRUSH_AXIS, xTick - szYLabel.Width / 2, yTick - 30);

            yTick = m_rcData.Bottom + 4F;
            g.DrawLine(PEN_AXIS, m_rcData.Left - 4F, yTick, m_rcData.Right + 4F, yTick);

            xTick = m_rcData.Right + 4F;
            yTick = m_rcData.Top - 10F;
            g.DrawLine(PEN_AXIS, xTick, yTick, xTick, m_rcData.Bottom + 4F);
            g.FillPie(BRUSH_AXIS, xTick - 10, yTick - 20, 20, 20, 55, 70);
            yLabel = "[%]";
            szYLabel = g.MeasureString(yLabel, Font);
            g.DrawString(yLabel, Font, BRUSH_AXIS, xTick - szYLabel.Width / 2, yTick - 30);

            // Draw x axis
            for (int i = 0; i < 15; i++) {

                // Tick i shows the time (14 - i) fourteenths of the window before m_maxTimestamp,
                // so the rightmost tick is the newest.
                double tickInterval = m_timeSpan.TotalSeconds / 14;
                // At 30 pixel steps or narrower, only odd ticks are drawn. The 219 pixel plot
                // gives steps of about 15.6, leaving seven labels.
                if (xTickStep > 30 || i % 2 != 0) {
                    xTick = m_rcData.Left + i * xTickStep;
                    yTick = m_rcData.Bottom + 4F;

                    g.SmoothingMode = SmoothingMode.None;
                    g.DrawLine(PEN_AXIS_TICK, xTick, yTick, xTick, yTick + 6F);
                    g.SmoothingMode = lastSm;

                    // The slash is escaped so it stays literal instead of becoming the culture's
                    // date separator.
                    string xLabel = m_maxTimestamp.AddSeconds((14 - i) * -tickInterval).ToString("d\\/M");
                    SizeF szXLabel = g.MeasureString(xLabel, Font);
                    g.DrawString(xLabel, Font, Brushes.Black, xTick - szXLabel.Width / 2, yTick + 8F);
                }
            }

            // Draw y axis 
            for (int j = 0; j < 11; j++) {
                xTick = m_rcData.Left - 4F;
                yTick = m_rcData.Top + j * yTickStep;
                
                if (yTickStep > 15 || j % 2 != 0) {
                    g.SmoothingMode = SmoothingMode.None;
                    g.DrawLine(PEN_AXIS_TICK, xTick - 6F, yTick, xTick, yTick);
                    g.SmoothingMode = lastSm;

                    // Labels run from m_tempMaxValue at the top down to m_tempMinValue, rounded to
                    // whole degrees; 0 to 22 gives 22, 20, 18 and so on.
                    yLabel = string.Format("{0:0}", m_tempMaxValue - j * (m_tempRange / 10));
                    szYLabel = g.MeasureString(yLabel, Font);
                    g.DrawString(yLabel, Font, Brushes.Black, xTick - 8f - szYLabel.Width, yTick - szYLabel.Height / 2);
                }
            }

            // Draw humidity y axis 
            for (int j = 0; j < 11; j++) {
                // Humidity ticks point outward from the right axis, labelled 100 down to 0.
                xTick = m_rcData.Right + 6F;
                yTick = m_rcData.Top + j * yTickStep;
                if (yTickStep > 15 || j % 2 != 0) {
                    g.SmoothingMode = SmoothingMode.None;
                    g.DrawLine(PEN_AXIS_TICK, xTick, yTick, xTick + 6F, yTick);
                    g.SmoothingMode = lastSm;

                    yLabel = string.Format("{0:0}", m_humidityMaxValue - j * (m_humidityRange / 10));
                    szYLabel = g.MeasureString(yLabel, Font);
                    g.DrawString(yLabel, Font, Brushes.Black, xTick + 8f, yTick - szYLabel.Height / 2);
                }
            }
        }

        /// <summary>
        /// Each enabled curve is drawn as segments between consecutive items that have its value.
        /// The lock keeps the list fixed while it is read.
        /// </summary>
        private void DrawData(Graphics g) {
            lock (m_trendCurve.SyncRoot) {
				if(!m_trendCurve.HasValidItems) return;
                foreach (TrendCurveValueType r in Enum.GetValues(typeof(TrendCurveValueType))) {
                    if (m_enabledValues[r]) {
                        Pen valuePen = GetValuePen(r);

                        // Draw line through all items
                        float x1 = float.NaN, y1 = float.NaN;
                        for (int i = 0; i < m_trendCurve.ValidItems.Count; i++) {
                            TrendCurveItem item = m_trendCurve.ValidItems[i];
                            if (i == 0 || float.IsNaN(x1)) {
                                float val;
                                if (item.GetValue(r, out val)) {
                                    // With a 14-day window, an item 7 days older than the newest
                                    // lands mid-plot.
                                    x1 = Convert.ToSingle(m_rcData.Right - m_rcData.Width / m_timeSpan.TotalSeconds * m_maxTimestamp.Subtract(item.Timestamp).TotalSeconds);
                                    if (TrendCurveItem.IsTemperatureValue(r)) {
                                        // Values map upward from the bottom: with -9 to 24 on a
                                        // 300 pixel plot, 7.5 degrees lands 150 pixels up.
                                        y1 = m_rcData.Bottom - ((val - m_tempMinValue) / m_tempRange * m_rcData.Height);
                                    } else {
                                        y1 = m_rcData.Bottom - ((val - m_humidityMinValue) / m_humidityRange * m_rcData.Height);
                                    }
                                }
                            } else {
                                float val;
                                if (item.GetValue(r, out val)) {
                                    float x2 = Convert.ToSingle(m_rcData.Right - m_rcData.Width / m_timeSpan.TotalSeconds * m_maxTimestamp.Subtract(item.Timestamp).TotalSeconds);
                                    float y2;
                                    if (TrendCurveItem.IsTemperatureValue(r)) {
                                        y2 = m_rcData.Bottom - ((val - m_tempMinValue) / m_tempRange * m_rcData.Height);
                                    } else {
                                        y2 = m_rcData.Bottom - ((val - m_humidityMinValue) / m_humidityRange * m_rcData.Height);
                                    }
                                    g.DrawLine(valuePen, x1, y1, x2, y2);
                                    x1 = x2; y1 = y2;
                                } else {
                                    // An item without this value breaks the line, so the next item
                                    // that has one starts a new segment instead of bridging the
                                    // gap.
                                    x1 = float.NaN;
                                }
                            }
                        }
                    }
                }
            }
        }

        private Pen GetValuePen(TrendCurveValueType valueType) {
            switch (valueType) {
                case TrendCurveValueType.RoomTemp:
                    return PEN_ROOM_TEMP;
                case TrendCurveValueType.OutdoorTemp:
                    return PEN_OUTDOOR_TEMP;
                case TrendCurveValueType.SupplyTemp:
                    return PEN_SUPPLY_TEMP;
                case TrendCurveValueType.ExtractTemp:
                    return PEN_EXTRACT_TEMP;
                case TrendCurveValueType.ExhaustTemp:
                    return PEN_EXHAUST_TEMP;
                case TrendCurveValueType.Humidity:
                    return PEN_HUMIDITY;
                default:
                    return Pens.Black;
            }
        }

        private void TrendCurveChart_Resize(object sender, EventArgs e) {
            CalculateLayout();
        }

        private void TrendCurveChart_MouseMove(object sender, MouseEventArgs e) {
            RectangleF r = m_rcData;
            // The hit area reaches 10 pixels past each side so the end items can be picked near
            // the axes.
            r.Inflate(10f, 0F);

            if (r.Contains(e.Location) && m_trendCurve != null && m_trendCurve.HasValidItems) {
                // The plot is split into equal slices, one per item, counted from the right edge.
                // For example, 400 pixels and 100 items give 4-pixel slices, and a mouse 10 pixels
                // left of the right edge picks index 2.
                lock (m_trendCurve.SyncRoot) {
                    if (!m_trendCurve.HasValidItems) return;
                    float itemWidth = m_rcData.Width / m_trendCurve.ValidItems.Count;
                    int itemIndex = Convert.ToInt32(Math.Truncate((m_rcData.Width - (e.Location.X - m_rcData.Left)) / itemWidth));
                    // Inside the margins the index can leave the list; clamping maps the right margin
                    // to index 0 and the left margin to the last item.
                    if (itemIndex < 0) itemIndex = 0;
                    if (itemIndex >= m_trendCurve.ValidItems.Count) itemIndex = m_trendCurve.ValidItems.Count - 1;

                    trendCurveItemValues.Item = m_trendCurve.ValidItems[itemIndex];
                }
                // The panel and help cursor appear only while the curve reports itself valid.
                trendCurveItemValues.Visible = m_trendCurve.IsValid;
                Cursor = m_trendCurve.IsValid ? Cursors.Help : Cursors.Default;

                if (m_itemMouseXPos != e.Location.X) {
                    m_itemMouseXPos = e.Location.X;
                    Invalidate();
                }
            } else {
                if (trendCurveItemValues.Visible) {
                    trendCurveItemValues.Visible = false;
                    Invalidate();
                    Cursor = Cursors.Default;
                }
                m_itemMouseXPos = -1;
            }
        }

        private void TrendCurveChart_MouseLeave(object sender, EventArgs e) {
            if (trendCurveItemValues.Visible) {
                trendCurveItemValues.Visible = false;
                Invalidate();
                Cursor = Cursors.Default;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Below 120 by 60 pixels, a red cross across the control replaces the chart.
            if ((m_rcData.Width < 120) || (m_rcData.Height < 60)) {
                // Unableble to draw diagram due to size constraints
                g.DrawLine(Pens.Red, 0, 0, Width, Height);
                g.DrawLine(Pens.Red, 0, Height, Width, 0);
                return;
            }

            // Draw axis
            DrawAxis(g);

            if (m_trendCurve != null) {

                // Draw the trend curve
                DrawData(g);

                // Draw current cursor pos
                if (trendCurveItemValues.Visible) {
                    // The mouse can be 10 pixels outside the plot, so the line is clamped to its
                    // edges.
                    float x = Math.Max(m_itemMouseXPos, m_rcData.Left);
                    x = Math.Min(x, m_rcData.Right);
                    g.DrawLine(PEN_ITEM_VALUES_LINE, x, m_rcData.Top, x, m_rcData.Bottom);
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.trendCurveItemValues = new Dorrevia.HRV.PCToolUI.TrendCurve.TrendCurveItemValues();
            this.SuspendLayout();
            // 
            // trendCurveItemValues
            // 
            this.trendCurveItemValues.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trendCurveItemValues.Item = null;
            this.trendCurveItemValues.Location = new System.Drawing.Point(54, 5);
            this.trendCurveItemValues.Name = "trendCurveItemValues";
            this.trendCurveItemValues.Size = new System.Drawing.Size(207, 59);
            this.trendCurveItemValues.TabIndex = 0;
            this.trendCurveItemValues.Text = "trendCurveValuesCtrl1";
            // 
            // TrendCurveChart
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.trendCurveItemValues);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TrendCurveChart";
            this.Size = new System.Drawing.Size(309, 150);
            this.MouseLeave += new System.EventHandler(this.TrendCurveChart_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrendCurveChart_MouseMove);
            this.Resize += new System.EventHandler(this.TrendCurveChart_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion Methods
    }
}
