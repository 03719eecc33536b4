/*
 * Lets the user mark boost hours on a one-day grid: CookSettingsControl's dialog (clicking hours,
 * or a start–end range and Next period, read back through ListHourMarks) under the boost caption.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public class BoostSettingControl : CookSettingsControl
    {
        public BoostSettingControl()
        {
            Text = strings.WeekProgram.IconBoostToolTip;
        }
    }
}
