// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
using Dorrevia.HRV.Driver.DataPoint;
namespace Dorrevia.HRV.PCToolUI
{
    public class FanSpeedControl : UserControl
    {
        public void SetDataPoints(IntDataPoint currentStep, IntDataPoint basicStep) { }
    }
}
