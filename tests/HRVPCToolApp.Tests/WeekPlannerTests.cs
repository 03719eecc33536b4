/*
 * Tests two things: the step calculation of the week program, and the week planner tab end to end.
 * The constructor opens DeviceMgr.Current at the fixture's address for each test, and Dispose
 * closes it afterwards. The calculation depends on that device's unit type, which one test changes
 * and then restores. The planner test drives the tab with synthetic clicks at positions derived
 * from icon sizes, while a timer answers each modal dialog. It then reads the values written to
 * the unit's store and restores them afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceStandIn;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.WeekProgram;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.PCToolUI.WeekPlanner;
using Dorrevia.HRV.Resources;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>Week planner tab, against the stand-in (an a3 unit).</summary>
    [Collection("App")]
    public class WeekPlannerTests : IDisposable
    {
        private readonly StandInUnit m_unit;

        public WeekPlannerTests(AppFixture fixture)
        {
            m_unit = fixture.Unit;
            DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
        }

        public void Dispose()
        {
            DeviceMgr.Current.Close();
        }

        /// <summary>
        /// An a3 unit turns air flow into a step as flow / 5, between 1 and 100: home is 36 m³/h a
        /// person, shower and cooking 180, the hour after a shower at least 150 (also across
        /// midnight), boost gives 100 over any other demand, and heating is not counted.
        /// </summary>
        [Theory]
        [InlineData("none", 10, 10, 1)]
        [InlineData("home", 10, 10, 22)]
        [InlineData("cook", 18, 18, 36)]
        [InlineData("shower", 7, 7, 36)]
        [InlineData("shower", 7, 8, 30)]
        [InlineData("shower", 23, 0, 30)]
        [InlineData("boost", 5, 5, 100)]
        [InlineData("heating", 3, 3, 1)]
        public void DayProgramStep(string activity, int hour, int checkedHour, int step)
        {
            // There is one 24-hour array per activity, indexed by hour. Only the activity named in
            // the row gets a non-zero entry.
            int[] home = new int[24], shower = new int[24], cook = new int[24], heating = new int[24], boost = new int[24];
            // "none" matches no case and leaves every array at zero, so the step stays at its
            // minimum of 1.
            switch (activity)
            {
                // Three people give 3 × 36 = 108 m³/h, and 108 / 5 = 21.6 rounds to 22.
                case "home": home[hour] = 3; break;
                // 180 / 5 gives step 36.
                case "cook": cook[hour] = 1; break;
                // A shower at 7 gives 36 at 7 and at least 150 / 5 = 30 at 8. A shower at 23
                // carries its after-hour over to hour 0.
                case "shower": shower[hour] = 1; break;
                // Cooking is set in the same hour so the test proves boost's 100 wins over
                // cooking's 36.
                case "boost": boost[hour] = 1; cook[hour] = 1; break;
                // Four heating hours still give step 1, since heating does not count.
                case "heating": heating[hour] = 4; break;
            }

            // The engine returns one step per hour, which the test reads at checkedHour.
            int[] program = new WeekProgramCalcEngine(home, shower, cook, heating, boost).CalculateDayProgram();

            Assert.Equal(step, program[checkedHour]);
        }

        /// <summary>A w2 unit turns flow into a step through its own pressure curve.</summary>
        [Fact]
        public void W2UnitStepFollowsItsPressureCurve()
        {
            int[] home = new int[24], shower = new int[24], cook = new int[24], heating = new int[24], boost = new int[24];
            cook[18] = 1;
            // This changes the unit type on the shared device, so the finally block sets it back
            // to a3, which other tests expect.
            DeviceMgr.Current.DeviceInfo.ManualSetUnitID(UnitID.w2);
            try
            {
                int[] program = new WeekProgramCalcEngine(home, shower, cook, heating, boost).CalculateDayProgram();
                // The same cooking hour that gives 36 on an a3 unit gives 56 on a w2 unit.
                Assert.Equal(56, program[18]);
            }
            finally
            {
                DeviceMgr.Current.DeviceInfo.ManualSetUnitID(UnitID.a3);
            }
        }

        /// <summary>
        /// Picks the day group, marks cooking (18-19) and shower (7-8) hours through their dialogs'
        /// defaults, saves and answers Yes to switching to the week program.
        /// </summary>
        [Theory]
        [InlineData(WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays, 5888)]
        [InlineData(WeekPlannerDaySelectionControl.WeekPlannerMode.Weekend, 5889)]
        public void MarkedHoursAreSavedToTheUnit(WeekPlannerDaySelectionControl.WeekPlannerMode mode, int number)
        {
            // The profile, the switch value and the program value are saved before the UI changes
            // them, so the finally block can restore all three.
            byte[] profileBefore = m_unit.Store.GetValue(6, number);
            byte[] modeBefore = m_unit.Store.GetValue(1, 5138);
            byte[] programBefore = m_unit.Store.GetValue(1, 5536);
            using (Form form = new Form())
            using (Timer answer = new Timer())
            {
                try
                {
                    // The click positions below are worked out from this client width of 742.
                    form.ClientSize = new Size(742, 404);
                    WeekPlanerMainControl page = new WeekPlanerMainControl();
                    form.Controls.Add(page);
                    // Lets the tab's modal dialogs open over this form.
                    Dialog.SetMainForm(form);
                    form.Show();

                    // Every modal dialog is answered by its OK or Yes button.
                    answer.Interval = 300;
                    // Ticks still arrive while a modal dialog runs its own message loop. Each open
                    // DialogForm then has the first OK or Yes button on its hosted control
                    // clicked, which accepts the dialog's defaults.
                    answer.Tick += delegate
                    {
                        foreach (DialogForm dialog in Application.OpenForms.OfType<DialogForm>().ToList())
                        {
                            dialog.Controls[0].Controls.OfType<RoundButtonControl>()
                                .First(b => b.DialogResult == DialogResult.OK || b.DialogResult == DialogResult.Yes).PerformClick();
                        }
                    };
                    // The timer is started before the clicks because each click that opens a modal
                    // dialog blocks until a tick answers it.
                    answer.Start();

                    Size icon = ImageMgr.GetInstance().GetHRVImage(HRVImages.WeekSelectCreate).Size;
                    // The two day-group icons are centred with 40 px between them. For example,
                    // with 100 px icons (742 − 200 − 40) / 2 = 251, so the weekdays click lands at
                    // x = 301 and the weekend click at 251 + 140 + 50 = 441.
                    int weekdaysX = (742 - 2 * icon.Width - 40) / 2;
                    Click(page.Controls.OfType<WeekPlannerDaySelectionControl>().Single(),
                          new Point(weekdaysX + (mode == WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays ? 0 : icon.Width + 40) + icon.Width / 2, 50 + icon.Height / 2));
                    WeekPlannerControl planner = page.Controls.OfType<WeekPlannerControl>().Single();
                    // These two points mark the hours the summary names. Each click's dialog is
                    // accepted by the timer.
                    Click(planner, new Point(50, 140));
                    Click(planner, new Point(50, 200));
                    // Aims at the save icon, with the offset derived from its width. Saving then
                    // asks whether to switch to the week program, and the timer answers Yes.
                    Click(planner, new Point(620 + ImageMgr.GetInstance().GetHRVImage(HRVImages.WeekSave).Width / 2 - 10 + 25, 265));

                    // Uses the 10 s wait, which does not fail on its own; if the unit's 5536 never
                    // becomes 6 or the planner stays visible, the assertions below fail instead.
                    StatusSettingsTests.WaitFor(() => m_unit.Store.ReadByte(1, 5536) == 6 && !planner.Visible);
                    byte[] expected = new byte[24];
                    for (int hour = 0; hour < 24; hour++)
                    {
                        // Hours 7 and 18 get 36, hour 8 gets 30 and every other hour gets 1,
                        // matching the DayProgramStep rows.
                        expected[hour] = (byte)(hour == 7 || hour == 18 ? 36 : hour == 8 ? 30 : 1);
                    }
                    // The first byte of the stored profile is skipped and the next 24 bytes are
                    // compared, one per hour.
                    Assert.Equal(expected, m_unit.Store.GetValue(6, number).Skip(1).Take(24));
                    Assert.Equal(1, m_unit.Store.ReadByte(1, 5138));
                    WeekProgramData saved = WeekProgramMgr.Instance.ProgramData;
                    // After the save, the chosen day group's cooking array must hold hour 18, and
                    // the manager must have a current file path.
                    int[] cook = mode == WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays ? saved.WeekdaysProgramCook : saved.WeekendProgramCook;
                    Assert.Equal(1, cook[18]);
                    Assert.NotNull(WeekProgramMgr.Instance.GetCurrentFilePath());
                }
                finally
                {
                    m_unit.Set(6, number, profileBefore);
                    m_unit.Set(1, 5138, modeBefore);
                    m_unit.Set(1, 5536, programBefore);
                }
            }
        }

        /// <summary>A left click where the control has drawn its icons.</summary>
        private static void Click(Control control, Point point)
        {
            // Paints the control synchronously first, so the click lands on icons it has drawn.
            control.Refresh();
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
            {
                // OnMouseDown and OnMouseUp are protected, so they are called through reflection.
                // Invoking Control's virtual method still runs the control's overrides.
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { click });
            }
        }
    }
}
