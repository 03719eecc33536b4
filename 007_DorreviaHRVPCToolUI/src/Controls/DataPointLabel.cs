/*
 * Shows one device data point's current value as the label's text and keeps it current. Assigning
 * DataPoint moves the ValueChanged subscription from the old point to the new one and renders
 * straight away. On each change the handler picks a Formatter overload by the point's concrete
 * type, and otherwise falls back to ToString or dashes. Only the data point drives the displayed
 * text.
 */
using System.Windows.Forms;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class DataPointLabel : Label
    {
        //--------------------------------------------------------------------------------
        // Private fields
        //--------------------------------------------------------------------------------
        private IDataPoint m_dataPoint;

        //--------------------------------------------------------------------------------
        // Construction
        //--------------------------------------------------------------------------------
        public DataPointLabel()
        {
            // Placeholder shown until a data point is assigned; assigning null later keeps
            // whatever text was last rendered.
            Text = "?";
        }

        //--------------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------------
        public IDataPoint DataPoint { get { return m_dataPoint; } set { SetDataPoint(value); } }

        /// <summary>
        /// Hides Label.Text behind a private setter, so code holding a DataPointLabel reference
        /// cannot overwrite the reading; a base Label or Control reference still reaches the
        /// original property.
        /// </summary>
        public new string Text { get { return base.Text; } private set { base.Text = value; } }

        //--------------------------------------------------------------------------------
        // Private methods
        //--------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetDataPoint(null);
            }
            base.Dispose(disposing);
        }

        private void SetDataPoint(IDataPoint dataPoint)
        {
            if (m_dataPoint != null)
            {
                // Detach from the previous point first, otherwise its changes would keep rewriting
                // this label alongside the new point's.
                m_dataPoint.ValueChanged -= m_dataPoint_ValueChanged;
            }

            m_dataPoint = dataPoint;

            if (m_dataPoint != null)
            {
                m_dataPoint.ValueChanged += m_dataPoint_ValueChanged;
                // Renders the current value at once instead of waiting for the next change;
                // validChanged is passed as false and the handler never reads it.
                m_dataPoint_ValueChanged(m_dataPoint, false);
            }
        }

        private void m_dataPoint_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            // The casts are tested in the order below and the first match wins, each going to the
            // Formatter overload for that type.
            var doubleDataPoint = dataPoint as DoubleDataPoint;
            var intDataPoint = dataPoint as IntDataPoint;
            var uintDataPoint = dataPoint as UIntDataPoint;
            var runModeDataPoint = dataPoint as GenericDataPoint<RunMode>;
            var yesNoStatusDataPoint = dataPoint as GenericDataPoint<YesNoStatus>;
            var onOffStatusDataPoint = dataPoint as GenericDataPoint<OnOffStatus>;

            if (doubleDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(doubleDataPoint);
            }
            else if (intDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(intDataPoint);
            }
            else if (uintDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(uintDataPoint);
            }
            else if (runModeDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(runModeDataPoint);
            }
            else if (yesNoStatusDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(yesNoStatusDataPoint);
            }
            else if (onOffStatusDataPoint != null)
            {
                Text = Formatter.DataPointValueToString(onOffStatusDataPoint);
            }
            else if (dataPoint.IsValid)
            {
                Text = dataPoint.ToString();
            }
            else
            {
                Text = "--";
            }
        }
    }
}
