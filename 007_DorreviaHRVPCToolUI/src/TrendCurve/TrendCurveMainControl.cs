/*
 * Builds the trend page: the trend curve chart over the trend curve the driver reads from the unit,
 * and below it one legend toggle per curve. The Load handler hands the chart the current device's
 * trend curve, so DeviceMgr.Current must exist by then; the chart repaints itself whenever the
 * curve changes. Clicking a toggle flips its curve on or off in the chart and swaps the toggle's
 * checked and unchecked images. Each toggle's text is the curve's long legend text, drawn in the
 * curve's colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources;

using Strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.TrendCurve
{
    public class TrendCurveMainControl : UserControl, IPageControl
    {
        #region Fields

        private TrendCurveChart trendCurveChart;
        /// <summary>
        /// Holds the six legend toggles, three to a row.
        /// </summary>
        private FlowLayoutPanel pnlLegend;

        #endregion Fields

        #region Constructors

        public TrendCurveMainControl()
        {
            InitializeComponent();

            AddLegend(TrendCurveValueType.OutdoorTemp, HRVImages.GraphLegendOutdoorCheck, HRVImages.GraphLegendOutdoorUncheck, TrendCurveHelper.COLOR_OUTDOOR_TEMP);
            AddLegend(TrendCurveValueType.SupplyTemp, HRVImages.GraphLegendSupplyCheck, HRVImages.GraphLegendSupplyUncheck, TrendCurveHelper.COLOR_SUPPLY_TEMP);
            AddLegend(TrendCurveValueType.ExtractTemp, HRVImages.GraphLegendExhaustCheck, HRVImages.GraphLegendExhaustUncheck, TrendCurveHelper.COLOR_EXTRACT_TEMP);
            AddLegend(TrendCurveValueType.ExhaustTemp, HRVImages.GraphLegendDischargeCheck, HRVImages.GraphLegendDischargeUncheck, TrendCurveHelper.COLOR_EXHAUST_TEMP);
            AddLegend(TrendCurveValueType.RoomTemp, HRVImages.GraphLegendRoomCheck, HRVImages.GraphLegendRoomUncheck, TrendCurveHelper.COLOR_ROOM_TEMP);
            AddLegend(TrendCurveValueType.Humidity, HRVImages.GraphLegendHumidityCheck, HRVImages.GraphLegendHumidityUncheck, TrendCurveHelper.COLOR_HUMIDITY);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Adds the toggle for one curve. Every curve starts enabled in the chart, so each toggle
        /// starts with its checked image.
        /// </summary>
        private void AddLegend(TrendCurveValueType valueType, HRVImages checkImage, HRVImages uncheckImage, Color color)
        {
            ImageButton legend = new ImageButton();
            legend.Image = checkImage;
            legend.Text = TrendCurveHelper.GetLongLegendText(valueType);
            legend.ForeColor = color;
            legend.Font = GDI.FONT_LABEL_BOLD_TEXT;
            legend.Size = new Size(230, 24);
            legend.Name = "legend" + valueType;
            legend.Click += delegate
            {
                bool enabled = !trendCurveChart.GetValueEnabled(valueType);
                trendCurveChart.SetValueEnabled(valueType, enabled);
                legend.Image = enabled ? checkImage : uncheckImage;
            };
            pnlLegend.Controls.Add(legend);
        }

        private void TrendCurveMainControl_Load(object sender, EventArgs e)
        {
            trendCurveChart.SetTrendCurve(DeviceMgr.Current.TrendCurve);
        }

        #endregion Methods

        #region IPageControl

        public string PageCaption
        {
            get { return Strings.Trends.Trends_Caption; }
        }

        public Control PageControl
        {
            get { return this; }
        }

        public bool PageSelected
        {
            set { }
        }

        public void ResetPage()
        {
        }

        public void StopPage()
        {
        }

        #endregion IPageControl

        private void InitializeComponent()
        {
            this.trendCurveChart = new TrendCurveChart();
            this.pnlLegend = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // trendCurveChart
            // 
            this.trendCurveChart.Dock = DockStyle.Fill;
            this.trendCurveChart.Name = "trendCurveChart";
            // 
            // pnlLegend
            // 
            this.pnlLegend.Dock = DockStyle.Bottom;
            this.pnlLegend.Height = 64;
            this.pnlLegend.Padding = new Padding(30, 2, 0, 0);
            this.pnlLegend.Name = "pnlLegend";
            // 
            // TrendCurveMainControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.trendCurveChart);
            this.Controls.Add(this.pnlLegend);
            this.Name = "TrendCurveMainControl";
            this.Size = new Size(740, 407);
            this.Load += new EventHandler(this.TrendCurveMainControl_Load);
            this.ResumeLayout(false);
        }
    }
}
