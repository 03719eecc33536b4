/*
 * Lets the user switch the unit's boost on or off and writes the choice in the background. Load
 * shows the unit's current boost status in the two radio buttons. OK sends rbOn.Checked as the
 * Boost boolean setting and locks the panel until WriteCallback, passed through Sync.Synchronize,
 * unlocks it. Success closes the parent form with OK; a failure is logged and shown, and the
 * dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources.strings;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
    public partial class BoostSettingsControl : DialogControl
    {
        public BoostSettingsControl()
        {
            InitializeComponent();
            rbOff.Font = GDI.FONT_LABEL_TEXT;
            rbOn.Font = GDI.FONT_LABEL_TEXT;
            txtDescription.Font = GDI.FONT_LABEL_TEXT;
           
        }
        /// <summary>
        /// Handles the Load event of the BoostSettingsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BoostSettingsControl_Load(object sender, System.EventArgs e)
        {
            // Only On and Off select a radio button. Any other status leaves the designer's
            // default of Off checked but disables OK and both radio buttons, so no value can be
            // written.
            switch (PCTool.DeviceMgr.Current.SystemSettings.BoostStatus.Value)
            {
                case OnOffStatus.On:
                    rbOn.Checked = true;
                    break;
                case OnOffStatus.Off:
                    rbOff.Checked = true;
                    break;
                default:
                    btnOK.Enabled = false;
                    rbOn.Enabled = false;
                    rbOff.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The written value is true exactly when On is selected; Off, the designer default,
            // writes false.
            DeviceMgr.Current.BeginWriteBooleanSetting(
                BooleanSetting.Boost,
                rbOn.Checked,
                (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)),
                null);
            UpdateUI(true);
        }

        /// <summary>
        /// The callback for sending settings to the device.
        /// </summary>
        /// <param name="asyncResult">The result.</param>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            // The panel is unlocked first, so it is usable again whether EndWriteBooleanSetting
            // throws or not.
            UpdateUI(false);

            try
            {
                DeviceMgr.Current.EndWriteBooleanSetting(asyncResult);
                // Only a write that completes without an exception closes the hosting dialog.
                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred writing Boost setting.", ex);
                MsgBox.Error(this, strings.Common.Error_WriteSettingsToDevice, ex);
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="working">Whether the settings are being written to the hrv</param>
        private void UpdateUI(bool working)
        {
            rbOn.Enabled = !working;
            rbOff.Enabled = !working;
            btnOK.Enabled = !working;
            // Cancel is locked too, so the dialog cannot be dismissed with it while a write is
            // pending.
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }
    }
}
