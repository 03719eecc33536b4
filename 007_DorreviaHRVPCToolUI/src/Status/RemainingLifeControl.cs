/*
 * Shows a remaining life, of the filters or of the AirDial batteries, as a progress bar: the
 * rectangles are lit up to the remaining percentage, red up to the change limit, and the mark with
 * the change text sits at the limit. The remaining percentage is written in the upper right
 * corner. SetDataPoints binds the control to the two data points, and each change of either
 * updates the bar and repaints it.
 */
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.ProgressBar;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI
{
    public class RemainingLifeControl : ProgressBarControl
    {
        IntDataPoint m_remaining;
        IntDataPoint m_changeLimit;

        public RemainingLifeControl()
        {
            // Twenty rectangles of 5 % fit the status frame's slots (they end at x 128). Red
            // below the change limit, blue above it up to Max (100 %).
            NumberOfRectangles = 20;
            Segments = SEGMENTS.SEGMENTS_2;
            Segment2Value = Max;
        }

        /// <summary>
        /// True for the battery life, false for the filter life; it picks the texts.
        /// </summary>
        public bool BatteryIndicator { get; set; }

        public void SetDataPoints(IntDataPoint remaining, IntDataPoint changeLimit)
        {
            m_remaining = remaining;
            m_changeLimit = changeLimit;

            m_remaining.ValueChanged += DataPoint_ValueChanged;
            m_changeLimit.ValueChanged += DataPoint_ValueChanged;

            // Shows the present values before any change arrives.
            DataPoint_ValueChanged(m_remaining, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_remaining != null)
            {
                m_remaining.ValueChanged -= DataPoint_ValueChanged;
                m_changeLimit.ValueChanged -= DataPoint_ValueChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads both data points again, whichever of them changed.
        /// </summary>
        void DataPoint_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            // A data point without a value lights no rectangle, and its mark lies left of the
            // control, out of sight.
            Value = m_remaining.IsValid ? m_remaining.Value : -Max;
            Segment1Value = m_changeLimit.IsValid ? m_changeLimit.Value : -Max;
            MarkValue = Segment1Value;

            if (BatteryIndicator)
            {
                ProgressText = string.Format("{0}: {1}", strings.Status.Status_BatteryRemaining, Formatter.DataPointValueToString(m_remaining));
                MarkText = strings.Status.Status_ChangeBattery;
            }
            else
            {
                ProgressText = string.Format("{0}: {1}", strings.Status.Status_FilterLifeRemaining, Formatter.DataPointValueToString(m_remaining));
                MarkText = strings.Status.Status_FilterLifeChangeFilters;
            }
            if (!m_changeLimit.IsValid)
            {
                MarkText = string.Empty;
            }

            // The setters do not repaint.
            Invalidate();
        }
    }
}
