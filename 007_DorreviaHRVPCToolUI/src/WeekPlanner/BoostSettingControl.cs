// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Collections.Generic;
namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public class BoostSettingControl : DialogControl
    {
        public List<HourMarkObject> ListHourMarks { get; set; }
    }
}
