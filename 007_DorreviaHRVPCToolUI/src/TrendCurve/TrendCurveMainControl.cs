// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.TrendCurve
{
    public class TrendCurveMainControl : UserControl, IPageControl
    {
        public void ResetPage() { }
        public void StopPage() { }
        public string PageCaption { get { return "Trends"; } }
        public Control PageControl { get { return this; } }
        public bool PageSelected { set { } }
    }
}
