/*
 * Lets the user turn the unit's bypass on or off and sends the choice in the background. Load
 * mirrors the unit's bypass status in the radio buttons. OK writes rbOn.Checked as the Bypass
 * boolean setting and locks the inputs until WriteCallback, passed through Sync.Synchronize,
 * releases them. A successful write closes the parent form with OK; a failure is logged and
 * reported, and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Resources.strings;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Driver.Data;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
    public partial class BypassSettingsControl : DialogControl
    {
        public BypassSettingsControl()
        {
            InitializeComponent();
            rbOff.Font = GDI.FONT_LABEL_TEXT;
            rbOn.Font = GDI.FONT_LABEL_TEXT;
            txtDescription.Font = GDI.FONT_LABEL_TEXT;
        }
        /// <summary>
        /// Handles the Load event of the BypassSettingsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BypassSettingsControl_Load(object sender, System.EventArgs e)
        {
            // A status other than On or Off leaves Off checked from the designer but disables OK
            // and both radio buttons, so an unknown state cannot be overwritten from here.
            switch (PCTool.DeviceMgr.Current.SystemSettings.BypassStatus.Value)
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
            // rbOn.Checked is the value sent: true for on, false for off.
            DeviceMgr.Current.BeginWriteBooleanSetting(
                BooleanSetting.Bypass,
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
            // Inputs are released before the result is fetched, so the panel is usable again even
            // if fetching it throws.
            UpdateUI(false);

            try
            {
                DeviceMgr.Current.EndWriteBooleanSetting(asyncResult);
                // The parent form closes with OK only after the write has completed without an
                // exception.
                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred writing Bypass setting.", ex);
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
            // Cancel is locked as well, which keeps the dialog open until the pending write
            // reports back.
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }
    }
}
