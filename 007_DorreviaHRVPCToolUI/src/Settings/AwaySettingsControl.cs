/*
 * Lets the user plan an away period by date and whole hour, and writes it to the connected unit.
 * On Load the hour inputs are limited and all inputs are pre-filled by DisplaySettings, either
 * from the unit's stored away period or from the current time. Clicking OK builds AwaySettings
 * from the four inputs, starts a background write and locks the inputs. WriteCallback unlocks
 * them, finishes the write and closes the parent form with OK. A failed write is logged and shown
 * to the user, and the dialog stays open for another try.
 */
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SELTEVIA.Util.Async;
    using SELTEVIA.UtilUI.Message;
    using Dorrevia.HRV.Driver;
    using Dorrevia.HRV.Driver.Data;
    using Dorrevia.HRV.PCTool;
    using Dorrevia.HRV.PCToolUI.WeekPlanner;
    using Dorrevia.HRV.Resources.strings;

    /// <summary>
    /// Represents controls for configuring away settings.
    /// </summary>
    public partial class AwaySettingsControl : DialogControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AwaySettingsControl"/> class.
        /// </summary>
        public AwaySettingsControl()
        {
            InitializeComponent();
            lblAwayFrom.Font = GDI.FONT_LABEL_TEXT;
            lblAwayFromDate.Font = GDI.FONT_LABEL_TEXT;
            lblAwayFromTime.Font = GDI.FONT_LABEL_TEXT;
            lblAwayTo.Font = GDI.FONT_LABEL_TEXT;
            lblAwayToDate.Font = GDI.FONT_LABEL_TEXT;
            lblAwayToTime.Font = GDI.FONT_LABEL_TEXT;
            startDate.Font = GDI.FONT_LABEL_TEXT;
            startTime.Font = GDI.FONT_LABEL_TEXT;
            endDate.Font = GDI.FONT_LABEL_TEXT;
            endTime.Font = GDI.FONT_LABEL_TEXT;
            textDescription.Font = GDI.FONT_LABEL_TEXT;
        }

        /// <summary>
        /// Handles the Load event of the AwaySettingsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AwaySettingsControl_Load(object sender, System.EventArgs e)
        {
            startDate.Format = DateTimePickerFormat.Short;
            endDate.Format = DateTimePickerFormat.Short;
            // Hours run from 0 to 23 here, narrowing the designer's maximum of 24 so every value
            // is a valid clock hour.
            startTime.Max = 23;
            startTime.Min = 0;
            endTime.Max = 23;
            endTime.Min = 0;

            DisplaySettings();
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AwaySettings settings = AwaySettings.FromDateHour(this.startDate.Value, this.startTime.Value, this.endDate.Value, this.endTime.Value);
            // The callback goes through Sync.Synchronize before the write starts; WriteCallback
            // updates controls once the write completes.
            DeviceMgr.Current.BeginWriteAwaySettings(
                settings, 
                (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), 
                null);
            // The inputs are locked right after the write starts and stay locked until
            // WriteCallback runs.
            UpdateUI(true);
        }

        /// <summary>
        /// The callback for sending settings to the device.
        /// </summary>
        /// <param name="asyncResult">The result.</param>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            // Controls are unlocked before the result is checked, so they are usable again after
            // success and failure alike.
            UpdateUI(false);
            
            try
            {
                DeviceMgr.Current.EndWriteAwaySettings(asyncResult);
                // Setting the parent form's result to OK closes the hosting dialog, and this
                // happens only when the write succeeded.
                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the entered values, so the user can retry
                // or cancel.
                m_log.Error("An error occurred writing away settings.", ex);
                MsgBox.Error(this, strings.Common.Error_WriteSettingsToDevice, ex);
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="working">Whether the settings are being written to the hrv</param>
        private void UpdateUI(bool working)
        {
            startDate.Enabled = !working;
            startTime.Enabled = !working;
            endDate.Enabled = !working;
            endTime.Enabled = !working;
            btnOK.Enabled = !working;
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
            // Focus returns to the start date once the write ends, whatever its outcome.
            if (!working)
            {
                startDate.Focus();
            }
        }

        /// <summary>
        /// Displays the settings if they exist.
        /// </summary>
        private void DisplaySettings()
        {
            AwaySettings settings = Dorrevia.HRV.PCTool.DeviceMgr.Current.SystemSettings.Away.Value;
            
            // min date in .NET is 01-01-0001. min date in hrv is 01-01-2000. date must be > current
            // so it is safe set the .NET min date limit to 01-01-2000.
            startDate.MinDate = new DateTime(2000, 1, 1);
            startDate.MaxDate = DateTimePicker.MaximumDateTime;
            endDate.MinDate = new DateTime(2000, 1, 1);
            endDate.MaxDate = DateTimePicker.MaximumDateTime;

            if (Dorrevia.HRV.PCTool.DeviceMgr.Current.SystemStatus.AwayPeriodActiveOrPlanned.Value == YesNoStatus.Yes)
            {
                // A stored date is copied into a picker only when it lies strictly inside that
                // picker's range; otherwise the picker keeps its current date. The hour inputs
                // always take the stored hours.
                if (settings.StartTime > startDate.MinDate && 
                    settings.StartTime < startDate.MaxDate)
                {
                    startDate.Value = settings.StartTime;
                }

                if (settings.EndTime > endDate.MinDate && 
                    settings.EndTime < endDate.MaxDate)
                {
                    endDate.Value = settings.EndTime;
                }

                startTime.Value = settings.StartTime.Hour;
                endTime.Value = settings.EndTime.Hour;
            }
            else
            {
                DateTime now;
                // The unit's own clock is preferred when it is valid, with PC time as the
                // fallback, so a new period starts from the unit's idea of now.
                if (Dorrevia.HRV.PCTool.DeviceMgr.Current.SystemStatus.Clock.IsValid)
                {
                    now = Dorrevia.HRV.PCTool.DeviceMgr.Current.SystemStatus.Clock.Value;
                }
                else
                {
                    now = DateTime.Now;
                }

                // Round up when we are close to the next hour
                if (now.Minute > 30)
                {
                    // For example, 14:45 becomes 15:45 and both hour inputs show 15. At 14:30 the
                    // hour stays 14, because only minutes above 30 round up.
                    now = now.AddHours(1);
                }

                // Start and end both begin at this same date and hour.
                startDate.Value = now;
                endDate.Value = now;
                startTime.Value = now.Hour;
                endTime.Value = now.Hour;
            }
        }
    }
}
