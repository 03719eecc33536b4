/*
 * Draws the values of one logged trend curve item as a two-column table: outdoor, supply and
 * extract air on the left, exhaust, room air and humidity on the right, and the item's date and
 * time in a fourth row. Labels are built once in the constructor. Each paint measures them with
 * the current font, derives the row height and column offsets, draws, and then resizes the control
 * to fit. Setting Item repaints, and a null item shows a dash for every value and no date.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;

using DR = Dorrevia.HRV.Driver;

namespace Dorrevia.HRV.PCToolUI.TrendCurve
{
    /// <summary>
    /// Control to display <see cref="DR.Data.TrendCurveItem"/> values.
    /// </summary>
    public class TrendCurveItemValues : Control
    {
        /// <summary>
        /// Label texts in the form "Name:" are fixed at construction, so they keep the translation
        /// in effect when the control was created.
        /// </summary>
        private readonly string m_outdoorText;
        private readonly string m_supplyText;
        private readonly string m_extractText;
        private readonly string m_exhaustText;
        private readonly string m_roomText;
        private readonly string m_humidityText;

        private DR.Data.TrendCurveItem m_item;

        private static readonly Pen PEN_LINE = new Pen(TrendCurveHelper.COLOR_ITEM_VALUES_LINE, 2);

        /// <summary>
        /// Creates a new instance of <see cref="TrendCurveItemValues"/>.
        /// </summary>
        public TrendCurveItemValues()
            : base()
        {
            // User painting in WM_PAINT with double buffering avoids flicker, and ResizeRedraw
            // repaints the whole control after every size change.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_outdoorText = GetValueLegend(DR.Data.TrendCurveValueType.OutdoorTemp);
            m_supplyText = GetValueLegend(DR.Data.TrendCurveValueType.SupplyTemp);
            m_extractText = GetValueLegend(DR.Data.TrendCurveValueType.ExtractTemp);
            m_exhaustText = GetValueLegend(DR.Data.TrendCurveValueType.ExhaustTemp);
            m_roomText = GetValueLegend(DR.Data.TrendCurveValueType.RoomTemp);
            m_humidityText = GetValueLegend(DR.Data.TrendCurveValueType.Humidity);
        }

        /// <summary>
        /// The item for which the values are displayed.
        /// </summary>
        public DR.Data.TrendCurveItem Item
        {
            get { return m_item; }
            set
            {
                m_item = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Handles the paint event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Determine max sizes based on current font
            SizeF firstLabelSize = SizeF.Empty;
            SizeF secondLabelSize = SizeF.Empty;
            // Both sizes start empty and grow to the largest width and the largest height of their
            // three labels, measured separately, so each column's value offset clears its widest
            // label.
            GetMaxSize(g, m_outdoorText, ref firstLabelSize);
            GetMaxSize(g, m_supplyText, ref firstLabelSize);
            GetMaxSize(g, m_extractText, ref firstLabelSize);
            GetMaxSize(g, m_exhaustText, ref secondLabelSize);
            GetMaxSize(g, m_roomText, ref secondLabelSize);
            GetMaxSize(g, m_humidityText, ref secondLabelSize);

            // One row height serves both columns, plus one pixel of spacing between rows.
            float h = Math.Max(firstLabelSize.Height, secondLabelSize.Height) + 1;

            // The 42 pixels past the widest left label hold the left values and the separator at
            // x1 - 4; a left label width of 100 gives x1 = 142 and the line at 138.
            float x1 = firstLabelSize.Width + 42;

            // Draw outdoor, supply, extract (firstLabelSize.Width)
            g.DrawString(m_outdoorText, Font, Brushes.Black, 0, 0);
            g.DrawString(m_supplyText, Font, Brushes.Black, 0, h);
            g.DrawString(m_extractText, Font, Brushes.Black, 0, h * 2);

            // Draw outdoor, supply, extract value (fixed width using firstLabelSize.Width at 0, h and 2*h)
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.OutdoorTemp), Font, Brushes.Black, firstLabelSize.Width - 1, 0);
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.SupplyTemp), Font, Brushes.Black, firstLabelSize.Width - 1, h);
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.ExtractTemp), Font, Brushes.Black, firstLabelSize.Width - 1, h * 2);

            // Draw center line
            g.DrawLine(PEN_LINE, x1 - 4, 0, x1 - 4, h * 3);

            // Draw exhaust, room temperature, humidity (at x1)
            g.DrawString(m_exhaustText, Font, Brushes.Black, x1, 0);
            g.DrawString(m_roomText, Font, Brushes.Black, x1, h);
            g.DrawString(m_humidityText, Font, Brushes.Black, x1, h * 2);

            // Draw exhaust, room temperature, humidity value (fixed width using secondLabelSize.Width at 0, h and 2*h)
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.ExhaustTemp), Font, Brushes.Black, x1 + secondLabelSize.Width - 1, 0);
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.RoomTemp), Font, Brushes.Black, x1 + secondLabelSize.Width - 1, h);
            g.DrawString(GetValue(DR.Data.TrendCurveValueType.Humidity), Font, Brushes.Black, x1 + secondLabelSize.Width - 1, h * 2);

            // Date and time value (fixed width using first label)
            if (m_item != null)
            {
                g.DrawString(m_item.Timestamp.ToShortDateString(), Font, Brushes.Black, 0, h * 3);
                g.DrawString(m_item.Timestamp.ToShortTimeString(), Font, Brushes.Black, firstLabelSize.Width - 1, h * 3);
            }

            // Fits the control to its content. Right values start at x1 + secondLabelSize.Width -
            // 1, leaving 37 pixels; with label widths 100 and 80 the width is 258 and the right
            // values start at 221. With ResizeRedraw set, a changed size brings one more paint,
            // after which the size holds steady.
            Width = Convert.ToInt32(firstLabelSize.Width + secondLabelSize.Width + 78);
            // Four rows: three value rows and the date and time row, which is reserved even when
            // no item is set.
            Height = Convert.ToInt32(h * 4);
        }

        private void GetMaxSize(Graphics g, string text, ref SizeF size)
        {
            SizeF textSize = g.MeasureString(text, Font);
            if (textSize.Width > size.Width)
                size.Width = textSize.Width;
            if (textSize.Height > size.Height)
                size.Height = textSize.Height;
        }

        // Gets the text [value]°C or [Value]% for temperatures and humidity.
        // Returns "-" if the specified value type is not available.
        private string GetValue(DR.Data.TrendCurveValueType valueType)
        {
            float value;
            // Shows a dash when no item is set or when GetValue on the item returns false.
            if (m_item != null && m_item.GetValue(valueType, out value))
            {
                // Temperatures keep one decimal, so 21.46 becomes 21.5°C, while humidity below is
                // rounded to a whole percent, so 45.6 becomes 46%. Both use the current culture's
                // number format.
                if (DR.Data.TrendCurveItem.IsTemperatureValue(valueType))
                    return string.Format("{0:0.0}°C", value);

                return string.Format("{0:0}%", value);
            }
            return "-";
        }

        // Gets the text [Legend]: using the short legend text of the specified value type.
        private string GetValueLegend(DR.Data.TrendCurveValueType valueType)
        {
            // Used only by the constructor, with the six value types that GetShortLegendText
            // handles.
            return string.Format("{0}:", TrendCurveHelper.GetShortLegendText(valueType));
        }
    }
}
