/*
 * Status panel with fan step, filter life and battery life. The constructor sets fonts and
 * tooltips. Load binds each indicator to a live reading paired with a reference value. Mouse enter
 * rebuilds the tooltips. A visibility change decides whether the battery indicator is shown or
 * covered by a white panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.PCToolUI.Properties;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Status
{
	public partial class StatusFrameControl : UserControl
	{
        public StatusFrameControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            lblFanSpeed.Font = GDI.FONT_LABEL_BOLD_TEXT;
            lblFilterLife.Font = GDI.FONT_LABEL_BOLD_TEXT;
            lblPower.Font = GDI.FONT_LABEL_BOLD_TEXT;
            lblStatus.Font = GDI.FONT_LABEL_BOLD_TEXT;
            statusIconsControl1.Font = GDI.FONT_SMALL_TEXT;

            InitializeTooltip();

		}

        void StatusFrameControl_Load(object sender, EventArgs e)
        {
            // Each reading is paired with its reference: the basic fan step, or the filter or
            // battery change limit. The binding happens once, from the current device.
            fanSpeedControl.SetDataPoints(DeviceMgr.Current.SystemStatus.FanCurrentStep, DeviceMgr.Current.SystemConfiguration.BasicStep);
            filterLifeControl.SetDataPoints(DeviceMgr.Current.SystemStatus.RemainingFilterLife, DeviceMgr.Current.SystemSettings.ChangeFilterLimit);
            batteryLifeControl.SetDataPoints(DeviceMgr.Current.SystemStatus.RemainingBatteryLife, DeviceMgr.Current.SystemSettings.ChangeBatteryLimit);
        }

        private void InitializeTooltip()
        {
            toolTip.SetToolTip(filterLifeControl, strings.Status.Status_FilterLifeToolTip);
            toolTip.SetToolTip(fanSpeedControl, strings.Status.Status_FanStepToolTip);
            toolTip.SetToolTip(batteryLifeControl, strings.Status.Status_BatteryToolTip);

            toolTip.AutoPopDelay = 30000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            toolTip.ShowAlways = true;
        }

        /// <summary>
        /// Shared MouseEnter handler for all three indicators. It resets every tooltip, not only
        /// the one entered.
        /// </summary>
        void Control_MouseEnter(object sender, EventArgs e)
        {
            toolTip.RemoveAll();

            InitializeTooltip();
        }

        void StatusFrameControl_VisibleChanged(object sender, EventArgs e)
        {
            // Checked only when Visible changes, so a CcConnected change while the panel stays
            // visible does not update it. Both conditions must hold to hide the battery; every
            // other case shows it.
            if (DeviceMgr.Current.DeviceInfo.IsProductVersion514 &&
                DeviceMgr.Current.SystemStatus.CcConnected.Value == Driver.Data.YesNoStatus.No)
            {
                batteryLifeControl.Visible = lblPower.Visible = false;
                // The white panel covers the area where the hidden battery indicator and its label
                // were.
                pnlHideBatteri.Visible = true;
            }
            else
            {
                batteryLifeControl.Visible = lblPower.Visible = true;
                pnlHideBatteri.Visible = false;
            }
        }
	}
}
