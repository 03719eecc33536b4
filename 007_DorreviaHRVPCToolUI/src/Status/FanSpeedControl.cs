/*
 * Shows the current fan step (1 to 10) as a progress bar, two rectangles a step, with the basic
 * step marked. The current step is written in the upper right corner. SetDataPoints binds the
 * control to the two data points, and each change of either updates the bar and repaints it.
 */
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.ProgressBar;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI
{
    public class FanSpeedControl : ProgressBarControl
    {
        IntDataPoint m_currentStep;
        IntDataPoint m_basicStep;

        public FanSpeedControl()
        {
            Max = 10;
            NumberOfRectangles = 20;
            Segments = SEGMENTS.SEGMENTS_1;
            Segment1Color = GDI.COLOR_DORREVIA_BLUE;
        }

        public void SetDataPoints(IntDataPoint currentStep, IntDataPoint basicStep)
        {
            m_currentStep = currentStep;
            m_basicStep = basicStep;

            m_currentStep.ValueChanged += DataPoint_ValueChanged;
            m_basicStep.ValueChanged += DataPoint_ValueChanged;

            // Shows the present values before any change arrives.
            DataPoint_ValueChanged(m_currentStep, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_currentStep != null)
            {
                m_currentStep.ValueChanged -= DataPoint_ValueChanged;
                m_basicStep.ValueChanged -= DataPoint_ValueChanged;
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
            Value = m_currentStep.IsValid ? m_currentStep.Value : -Max;
            MarkValue = m_basicStep.IsValid ? m_basicStep.Value : -Max;
            MarkText = m_basicStep.IsValid ? strings.Status.Status_FanSpeedBasicStep : string.Empty;
            ProgressText = string.Format("{0}: {1}", strings.Status.Status_FanSpeedCurrentStep, Formatter.DataPointValueToString(m_currentStep));

            // The setters do not repaint.
            Invalidate();
        }
    }
}
