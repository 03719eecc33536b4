// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
using Dorrevia.HRV.Driver.DataPoint;
namespace Dorrevia.HRV.PCToolUI
{
    public class RemainingLifeControl : UserControl
    {
        public bool BatteryIndicator { get; set; }
        public void SetDataPoints(IntDataPoint remaining, IntDataPoint changeLimit) { }
    }
}
