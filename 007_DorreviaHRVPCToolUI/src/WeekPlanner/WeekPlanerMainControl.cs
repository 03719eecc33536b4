/*
 * The week-program page. It first shows a day-group chooser, then the schedule editor for
 * whichever group is picked. UpdateUI compares the device's 24-hour weekday and weekend percentage
 * profiles with the saved program. It clears any group that differs or adds up to 0, and tells the
 * chooser whether each group is to be created or edited. When the editor reports Save, the program
 * is saved to file, and the chosen group's 24 values are copied into a WeekProfile and written
 * asynchronously to the unit. WriteCallback finishes the write; it, any other editor result and
 * ResetPage all return to the chooser through UpdateUI.
 */
using System;
using System.Windows.Forms;

using Dorrevia.HRV.PCToolUI;
using SELTEVIA.UtilUI.Message;
using SELTEVIA.Util.Logging;

using Dorrevia.HRV.PCTool.WeekProgram;
using Dorrevia.HRV.PCTool;

using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class WeekPlanerMainControl : UserControl, IPageControl
    {
        ILog m_log;

        public WeekPlanerMainControl()
        {
            m_log = LogManager.GetLogger(this);

            InitializeComponent();
        }

        private void WeekPlanerMainControl_Load(object sender, EventArgs e)
        {
            // Handlers are attached on Load, which runs once per control, so each event has a
            // single subscriber.
            this.weekPlannerDaySelectionControl.selectionMade += new WeekPlannerDaySelectionControl.SelctionMadeEventHandler(weekPlannerDaySelectionControl_selectionMade);
            this.weekPlannerControl.selectionMade += new WeekPlannerControl.SelctionMadeEventHandler(weekPlannerControl_selectionMade);

            UpdateUI();
        }

        #region Events

        void weekPlannerDaySelectionControl_selectionMade(WeekPlannerDaySelectionControl.WeekPlannerMode mode)
        {
            weekPlannerDaySelectionControl.Visible = false;
            // Mode decides which saved program the Save branch later sends to the unit.
            weekPlannerControl.Mode = mode;
            weekPlannerControl.Visible = true;
        }

        private void UpdateUI()
        {
            int[] weekdaysPercentage = DeviceMgr.Current.SystemSettings.WeekdayProfile.Value.GetPercentages();
            int[] weekendPercentage = DeviceMgr.Current.SystemSettings.WeekendProfile.Value.GetPercentages();

            bool createWeekend = false;
            bool createWeekdays = false;

            int weekendPourningTime = 0;
            int weekdaysPourningTime = 0;

            // The arrays are compared only when all four hold 24 hours; otherwise both sums stay 0
            // and both groups are forced into Create below.
            if (weekendPercentage.Length == 24 && weekdaysPercentage.Length == 24
                && WeekProgramMgr.Instance.ProgramData.WeekendProgram.Length == 24
                && WeekProgramMgr.Instance.ProgramData.WeekdaysProgram.Length == 24)
            {
                for (int i = 0; i < 24; i++ )
                {
                    // A mismatch in any one hour marks the group for recreation; the loop keeps
                    // going so the sums cover all 24 hours.
                    if (weekendPercentage[i] != WeekProgramMgr.Instance.ProgramData.WeekendProgram[i])
                    {
                        createWeekend = true;
                    }

                    if (weekdaysPercentage[i] != WeekProgramMgr.Instance.ProgramData.WeekdaysProgram[i])
                    {
                        createWeekdays = true;
                    }

                    // These are sums of the saved percentages; a saved group whose hours add up to
                    // 0 is treated as empty.
                    weekdaysPourningTime += WeekProgramMgr.Instance.ProgramData.WeekdaysProgram[i];
                    weekendPourningTime += WeekProgramMgr.Instance.ProgramData.WeekendProgram[i];
                }
            }

            // Example: device and file match, but every saved weekday hour is 0, so weekdays still
            // go to Create.
            if (weekdaysPourningTime == 0)
            {
                createWeekdays = true;
            }

            if (weekendPourningTime == 0)
            {
                createWeekend = true;
            }

            if (createWeekdays)
            {
                // A saved group that does not match the device is cleared, so Create starts from
                // an empty schedule.
                WeekProgramMgr.Instance.ClearWeekdays();
                weekPlannerDaySelectionControl.CreateWeekdays = WeekPlannerDaySelectionControl.CreateEditState.Create;
            }
            else
            {
                weekPlannerDaySelectionControl.CreateWeekdays = WeekPlannerDaySelectionControl.CreateEditState.Edit;
            }

            if (createWeekend)
            {
                WeekProgramMgr.Instance.ClearWeekend();
                weekPlannerDaySelectionControl.CreateWeekend = WeekPlannerDaySelectionControl.CreateEditState.Create;
            }
            else
            {
                weekPlannerDaySelectionControl.CreateWeekend = WeekPlannerDaySelectionControl.CreateEditState.Edit;
            }

            weekPlannerControl.Visible = false;
            weekPlannerDaySelectionControl.Visible = true;

            this.Invalidate();
        }

        void weekPlannerControl_selectionMade(WeekPlannerControl.WeekPlannerDialogResult result)
        {
            if (result == WeekPlannerControl.WeekPlannerDialogResult.Save)
            {

                bool updateMode = false;

                // The user is asked only when the unit is not running the week program in week
                // mode; Yes sets updateMode, which is passed to the device write.
                if (DeviceMgr.Current.SystemSettings.RunMode.Value.ProgramNumber != (int)Driver.Data.Program.Program_Week
                    || DeviceMgr.Current.SystemSettings.RunMode.Value.RunMode != Driver.Data.RunMode.Program)
                {
                    if (Dialog.ShowCentered(new ChangeProgramControl()) == DialogResult.Yes)
                    {
                        updateMode = true;
                    }
                }

                // Save file
                try
                {
                    // The wait cursor is cleared here on a failed save, or in WriteCallback once
                    // the device write ends.
                    this.UseWaitCursor = true;
                    WeekProgramMgr.Instance.Save();
                }
                catch (Exception ex)
                {
                    MsgBox.Error(this, strings.Common.Error_SaveWeekProgramFailed, ex);
                    UseWaitCursor = false;
                    // When the save fails nothing is written to the unit and the editor stays
                    // open.
                    return;
                }
              

                // Save to device
                Driver.Data.WeekProfile weekProfile = new Dorrevia.HRV.Driver.Data.WeekProfile();

                // Tells the device write which profile to replace: true for weekdays, false for
                // weekend.
                bool weekdays = true;

                switch (weekPlannerControl.Mode)
                {
                    case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays:
                        for (int i = 0; i < 24; i++)
                        {
                            // Hour i of the saved program goes into slot i of the profile, for
                            // hours 0 to 23.
                            weekProfile.SetPercentage(i, WeekProgramMgr.Instance.ProgramData.WeekdaysProgram[i]);
                        }
                        weekdays = true;
                        break;

                    case WeekPlannerDaySelectionControl.WeekPlannerMode.Weekend:
                        for (int i = 0; i < 24; i++)
                        {
                            weekProfile.SetPercentage(i, WeekProgramMgr.Instance.ProgramData.WeekendProgram[i]);
                        }

                        weekdays = false;
                        break;
                }
                
                // The call returns at once; the page stays in the editor with the wait cursor on
                // until WriteCallback runs.
                DeviceMgr.Current.BeginWriteWeekProfileSettings(weekdays, weekProfile, updateMode, SELTEVIA.Util.Async.Sync.Synchronize(WriteCallback), null);
            }
            else
            {
                // Any result other than Save returns to the chooser and re-reads the Create/Edit
                // state.
                weekPlannerControl.Visible = false;
                weekPlannerDaySelectionControl.Visible = true;
                UpdateUI();
            }
        }

        private void WriteCallback(IAsyncResult asyncResult)
        {
            // The cursor is cleared before EndWrite, so it also goes off when the write fails.
            this.UseWaitCursor = false;

            try
            {
                // In the Begin/End pattern, a failed write surfaces here as an exception.
                DeviceMgr.Current.EndWriteWeekProfileSettings(asyncResult);

                weekPlannerControl.Visible = false;
                weekPlannerDaySelectionControl.Visible = true;

                UpdateUI();

            }
            catch (Exception ex)
            {
                // On failure the editor stays visible with its data, so the user can press Save
                // again.
                m_log.Error("An error occurred writing away settings.", ex);
                MsgBox.Error(this, strings.Common.Error_WriteSettingsToDevice, ex);
            }
        }

        #endregion

        #region IPageControl

        public string PageCaption
        {
            get
            {
                return strings.WeekProgram.WeekProgram_Caption;
            }
        }

        public Control PageControl
        {
            get { return this; }
        }

        public bool PageSelected
        {
            // Page selection is ignored; the page is refreshed only through Load, ResetPage and
            // the editor results.
            set
            {

            }
        }

        public void ResetPage()
        {
            weekPlannerDaySelectionControl.Visible = true;
            weekPlannerControl.Visible = false;
            UpdateUI();
        }

        public void StopPage()
        {

        }

        #endregion
    }
}
