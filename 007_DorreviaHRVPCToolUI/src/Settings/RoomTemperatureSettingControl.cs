/*
 * Lets the user pick a whole-degree room temperature setpoint and write it to the unit, as
 * SupplyAirTemperatureSettingControl does for the supply air. Load fills the combo box from the
 * configured range and preselects the current setting. OK starts an asynchronous write and locks
 * the inputs. WriteCallback then unlocks them and either ends the dialog with OK or logs the
 * failure and shows an error.
 */
using System;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.Util.Logging;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
    public partial class RoomTemperatureSettingControl : DialogControl
    {
        public RoomTemperatureSettingControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            cbTemperature.Font = GDI.FONT_LABEL_TEXT;
            lblText.Font = GDI.FONT_LABEL_TEXT;
            textDescription.Font = GDI.FONT_LABEL_TEXT;
        }


        void RoomTemperatureSettingControl_Load(object sender, EventArgs e)
        {

            cbTemperature.ClearItems();

            // Both bounds are inclusive. A minimum of 10 and a maximum of 30 gives 21 items, 10
            // through 30, each shown through the temperature formatter.
            for (int i = DeviceMgr.Current.SystemConfiguration.RoomTemperatureMin.Value; i <= DeviceMgr.Current.SystemConfiguration.RoomTemperatureMax.Value; i++)
            {
                cbTemperature.AddItem(i, Formatter.TemperatureValueToString(true, i));
            }

            cbTemperature.SetSelectedValue(DeviceMgr.Current.SystemSettings.RoomTemperature.Value);

            // Enabled only when an item is selected, so the -1 fallback passed to GetSelectedValue
            // is not reached through a normal click.
            btnOK.Enabled = (cbTemperature.SelectedValueItem != null);
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            DeviceMgr.Current.BeginWriteTemperatureSetting(TemperatureSetting.Room, cbTemperature.GetSelectedValue<int>(-1), Sync.Synchronize(new AsyncCallback(WriteCallback)), null);

            // Cancel and the combo box are disabled while the write runs, so the value cannot
            // change and the dialog cannot be cancelled mid-write.
            UpdateUI(true);
        }

        private void WriteCallback(IAsyncResult asyncResult)
        {
            // Runs before EndWriteTemperatureSetting, so the controls are re-enabled on both
            // success and failure.
            UpdateUI(false);
            try
            {
                DeviceMgr.Current.EndWriteTemperatureSetting(asyncResult);
                // Setting the host form's DialogResult ends the dialog when that form is shown
                // modally. This line runs only if EndWriteTemperatureSetting did not throw.
                ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(this).Error("An error occurred writing Room temperature setting.", ex);
                // On failure the dialog stays open, so the user can retry or cancel.
                SELTEVIA.UtilUI.Message.MsgBox.Error(this, strings.Common.Error_WriteSettingsToDevice, ex);
            }
        }

        private void UpdateUI(bool working)
        {
            cbTemperature.Enabled = !working;
            btnCancel.Enabled = !working;
            btnOK.Enabled = !working && (cbTemperature.SelectedValueItem != null);
            UseWaitCursor = working;
        }
    }
}
