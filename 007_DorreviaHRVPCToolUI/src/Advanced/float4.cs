/*
 * Four dialog panels edit or trigger settings on the current device through DeviceMgr.Current.
 * Each panel's Load handler builds its choices from SystemConfiguration and selects the values in
 * SystemSettings. Its OK handler passes the choices to a Begin... call together with
 * WriteCallback, then locks the panel with UpdateUI(true). WriteCallback unlocks the panel and
 * calls the matching End... method. On success it sets the parent form's DialogResult to OK; on
 * failure it logs the exception and shows it. Load therefore expects DeviceMgr.Current to already
 * hold the configuration and settings it reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    /// <summary>
    /// Edits room temperature, outdoor temperature, timer hours and the automatic on/off mode, and
    /// writes all four together as one BypassSettings value.
    /// </summary>
    public class BypassSettingsControl : DialogControl
    {
        private IContainer components;
        private RichTextBox textDescription;
        private RoundButtonControl btnCancel;
        private RoundButtonControl btnOK;
        private ValueComboBox cbRoomTemp;
        private Label lblText;
        private ValueComboBox cbOutdoorTemp;
        private Label label1;
        private ValueComboBox cbAutoBypass;
        private Label label2;
        private ValueComboBox cbTimer;
        private Label label3;

        /// <summary>
        /// Fonts are set after InitializeComponent, so they replace any font the resource file
        /// applied to these controls.
        /// </summary>
        public BypassSettingsControl()
        {
            InitializeComponent();
            label1.Font = GDI.FONT_LABEL_TEXT;
            label2.Font = GDI.FONT_LABEL_TEXT;
            label3.Font = GDI.FONT_LABEL_TEXT;
            lblText.Font = GDI.FONT_LABEL_TEXT;
            textDescription.Font = GDI.FONT_LABEL_TEXT;
            cbTimer.Font = GDI.FONT_LISTVIEW_TEXT;
            cbRoomTemp.Font = GDI.FONT_LISTVIEW_TEXT;
            cbOutdoorTemp.Font = GDI.FONT_LISTVIEW_TEXT;
            cbAutoBypass.Font = GDI.FONT_LISTVIEW_TEXT;
        }

        /// <summary>
        /// Clears every list before filling it, so loading again never duplicates entries. Each
        /// numeric range includes both ends: with a minimum of 18 and a maximum of 22, the room
        /// list gets 18, 19, 20, 21 and 22. If the minimum is greater than the maximum, the loop
        /// never runs and that list stays empty.
        /// </summary>
        private void AutoBypassSettingsControl_Load(object sender, EventArgs e)
        {
            cbRoomTemp.Items.Clear();
            cbOutdoorTemp.Items.Clear();
            cbAutoBypass.Items.Clear();
            cbTimer.Items.Clear();

            SystemConfiguration config = DeviceMgr.Current.SystemConfiguration;
            for (int temp = ((GenericDataPoint<int>)config.BypassRoomTemperatureMin).Value; temp <= ((GenericDataPoint<int>)config.BypassRoomTemperatureMax).Value; temp++)
            {
                cbRoomTemp.AddItem(temp, Formatter.TemperatureValueToString(true, temp));
            }
            for (int temp = ((GenericDataPoint<int>)config.BypassOutdoorTemperatureMin).Value; temp <= ((GenericDataPoint<int>)config.BypassOutdoorTemperatureMax).Value; temp++)
            {
                cbOutdoorTemp.AddItem(temp, Formatter.TemperatureValueToString(true, temp));
            }
            // This list always holds exactly two entries, On then Off, whatever the configuration
            // says.
            cbAutoBypass.AddItem(OnOffStatus.On, Formatter.OnOffStatusToString(true, OnOffStatus.On));
            cbAutoBypass.AddItem(OnOffStatus.Off, Formatter.OnOffStatusToString(true, OnOffStatus.Off));
            for (int hours = ((GenericDataPoint<int>)config.BypassTimerMin).Value; hours <= ((GenericDataPoint<int>)config.BypassTimerMax).Value; hours++)
            {
                cbTimer.AddItem(hours, Formatter.HoursValueToString(true, hours));
            }

            // The unit's current values are selected only after every list holds its full range.
            cbRoomTemp.SetSelectedValue(DeviceMgr.Current.SystemSettings.Bypass.Value.RoomTemperature);
            cbOutdoorTemp.SetSelectedValue(DeviceMgr.Current.SystemSettings.Bypass.Value.OutdoorTemperature);
            cbAutoBypass.SetSelectedValue(DeviceMgr.Current.SystemSettings.Bypass.Value.AutoEnabled);
            cbTimer.SetSelectedValue(DeviceMgr.Current.SystemSettings.Bypass.Value.Timer);
        }

        /// <summary>
        /// FromValues takes the timer before the auto mode, which is not the order the lists are
        /// filled in Load. Each read also passes -1 or OnOffStatus.Unknown to GetSelectedValue.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            BypassSettings settings = BypassSettings.FromValues(
                cbRoomTemp.GetSelectedValue<int>(-1),
                cbOutdoorTemp.GetSelectedValue<int>(-1),
                cbTimer.GetSelectedValue<int>(-1),
                cbAutoBypass.GetSelectedValue<OnOffStatus>(OnOffStatus.Unknown));
            DeviceMgr.Current.BeginWriteBypassSettings(settings, (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), null);
            // The inputs stay locked until WriteCallback runs, so a second OK click cannot start
            // another write in the meantime.
            UpdateUI(true);
        }

        /// <summary>
        /// Re-enables the panel first, so both outcomes leave it usable. EndWriteBypassSettings
        /// rethrows a failed write into the catch. On success, setting the parent form's
        /// DialogResult closes a modally shown form. On failure, the dialog stays open with the
        /// user's choices, ready for another OK or for Cancel.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            UpdateUI(false);
            try
            {
                DeviceMgr.Current.EndWriteBypassSettings(asyncResult);
                this.ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred writing Bypass setting.", ex);
                MsgBox.Error(this, Common.Error_WriteSettingsToDevice, ex);
            }
        }

        /// <summary>
        /// Toggles every input and both buttons together; working set to true also shows the wait
        /// cursor over this control.
        /// </summary>
        private void UpdateUI(bool working)
        {
            cbRoomTemp.Enabled = !working;
            cbOutdoorTemp.Enabled = !working;
            cbTimer.Enabled = !working;
            cbAutoBypass.Enabled = !working;
            btnOK.Enabled = !working;
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }

        /// <summary>
        /// Releases the designer components before the base control's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts, positions and sizes come from the resource file through
        /// ApplyResources, and cbTimer reads its resources under the key cbBypassTimer. Load is
        /// wired up here, so the lists are filled only when the control loads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BypassSettingsControl));
            this.textDescription = new RichTextBox();
            this.btnCancel = new RoundButtonControl();
            this.btnOK = new RoundButtonControl();
            this.cbRoomTemp = new ValueComboBox();
            this.lblText = new Label();
            this.cbOutdoorTemp = new ValueComboBox();
            this.label1 = new Label();
            this.cbAutoBypass = new ValueComboBox();
            this.label2 = new Label();
            this.cbTimer = new ValueComboBox();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // textDescription
            // 
            resources.ApplyResources(this.textDescription, "textDescription");
            this.textDescription.BackColor = Color.White;
            this.textDescription.BorderStyle = BorderStyle.None;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cbRoomTemp
            // 
            resources.ApplyResources(this.cbRoomTemp, "cbRoomTemp");
            this.cbRoomTemp.FormattingEnabled = true;
            this.cbRoomTemp.Name = "cbRoomTemp";
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // cbOutdoorTemp
            // 
            resources.ApplyResources(this.cbOutdoorTemp, "cbOutdoorTemp");
            this.cbOutdoorTemp.FormattingEnabled = true;
            this.cbOutdoorTemp.Name = "cbOutdoorTemp";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbAutoBypass
            // 
            resources.ApplyResources(this.cbAutoBypass, "cbAutoBypass");
            this.cbAutoBypass.FormattingEnabled = true;
            this.cbAutoBypass.Name = "cbAutoBypass";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbTimer
            // 
            resources.ApplyResources(this.cbTimer, "cbBypassTimer");
            this.cbTimer.FormattingEnabled = true;
            this.cbTimer.Name = "cbBypassTimer";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // BypassSettingsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.cbTimer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbAutoBypass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbOutdoorTemp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbRoomTemp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.textDescription);
            resources.ApplyResources(this, "$this");
            this.Name = "AutoBypassSettingsControl";
            this.Load += new EventHandler(this.AutoBypassSettingsControl_Load);
            this.Controls.SetChildIndex(this.textDescription, 0);
            this.Controls.SetChildIndex(this.lblText, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.cbRoomTemp, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cbOutdoorTemp, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cbAutoBypass, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cbTimer, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Edits the maximum boost step, the timer hours and the automatic on/off mode, and writes them
    /// together as one BoostSettings value.
    /// </summary>
    public class BoostSettingsControl : DialogControl
    {
        private IContainer components;
        private RichTextBox txtDescription;
        private RoundButtonControl btnCancel;
        private RoundButtonControl btnOK;
        private ValueComboBox cbMaxStep;
        private Label lblSetBoostStep;
        private ValueComboBox cbTimer;
        private Label lblSetBoostTimer;
        private ValueComboBox cbAutoBoost;
        private Label label2;

        public BoostSettingsControl()
        {
            InitializeComponent();
            cbAutoBoost.Font = GDI.FONT_LISTVIEW_TEXT;
            cbMaxStep.Font = GDI.FONT_LABEL_TEXT;
            cbTimer.Font = GDI.FONT_LISTVIEW_TEXT;
            txtDescription.Font = GDI.FONT_LABEL_TEXT;
            lblSetBoostStep.Font = GDI.FONT_LABEL_TEXT;
            lblSetBoostTimer.Font = GDI.FONT_LABEL_TEXT;
            label2.Font = GDI.FONT_LABEL_TEXT;
        }

        /// <summary>
        /// Clearing first also drops the fixed items the designer adds to cbMaxStep and cbTimer
        /// from resources, so the lists shown always follow the configured Min to Max ranges. Step
        /// items show the bare number: with a minimum of 1 and a maximum of 3, the list reads 1, 2,
        /// 3.
        /// </summary>
        private void BoostSettingsControl_Load(object sender, EventArgs e)
        {
            cbMaxStep.Items.Clear();
            cbTimer.Items.Clear();
            cbAutoBoost.Items.Clear();

            SystemConfiguration config = DeviceMgr.Current.SystemConfiguration;
            for (int step = ((GenericDataPoint<int>)config.MaxBoostStepMin).Value; step <= ((GenericDataPoint<int>)config.MaxBoostStepMax).Value; step++)
            {
                cbMaxStep.AddItem(step, step.ToString());
            }
            for (int hours = ((GenericDataPoint<int>)config.BoostTimerMin).Value; hours <= ((GenericDataPoint<int>)config.BoostTimerMax).Value; hours++)
            {
                cbTimer.AddItem(hours, Formatter.HoursValueToString(true, hours));
            }
            cbAutoBoost.AddItem(OnOffStatus.On, Formatter.OnOffStatusToString(true, OnOffStatus.On));
            cbAutoBoost.AddItem(OnOffStatus.Off, Formatter.OnOffStatusToString(true, OnOffStatus.Off));

            cbMaxStep.SetSelectedValue(DeviceMgr.Current.SystemSettings.Boost.Value.MaxStep);
            cbTimer.SetSelectedValue(DeviceMgr.Current.SystemSettings.Boost.Value.Timer);
            cbAutoBoost.SetSelectedValue(DeviceMgr.Current.SystemSettings.Boost.Value.AutoEnabled);
        }

        /// <summary>
        /// Reads the three selections in the order FromValues takes them: step, timer, auto mode.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            BoostSettings settings = BoostSettings.FromValues(
                cbMaxStep.GetSelectedValue<int>(-1),
                cbTimer.GetSelectedValue<int>(-1),
                cbAutoBoost.GetSelectedValue<OnOffStatus>(OnOffStatus.Unknown));
            DeviceMgr.Current.BeginWriteBoostSettings(settings, (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), null);
            // Locks the panel from here until WriteCallback runs.
            UpdateUI(true);
        }

        /// <summary>
        /// Follows the same completion path as the bypass panel: unlock, finish the write, then
        /// close with OK or log and report the error.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            UpdateUI(false);
            try
            {
                DeviceMgr.Current.EndWriteBoostSettings(asyncResult);
                this.ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred writing Boost setting.", ex);
                MsgBox.Error(this, Common.Error_WriteSettingsToDevice, ex);
            }
        }

        private void UpdateUI(bool working)
        {
            cbMaxStep.Enabled = !working;
            cbTimer.Enabled = !working;
            cbAutoBoost.Enabled = !working;
            btnOK.Enabled = !working;
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the combo items it loads from resources are replaced when Load runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BoostSettingsControl));
            this.txtDescription = new RichTextBox();
            this.cbMaxStep = new ValueComboBox();
            this.lblSetBoostStep = new Label();
            this.cbTimer = new ValueComboBox();
            this.lblSetBoostTimer = new Label();
            this.btnCancel = new RoundButtonControl();
            this.btnOK = new RoundButtonControl();
            this.cbAutoBoost = new ValueComboBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.BackColor = Color.White;
            this.txtDescription.BorderStyle = BorderStyle.None;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            // 
            // cbMaxStep
            // 
            resources.ApplyResources(this.cbMaxStep, "cbMaxStep");
            this.cbMaxStep.FormattingEnabled = true;
            this.cbMaxStep.Items.AddRange(new object[] {
                resources.GetString("cbMaxStep.Items"),
                resources.GetString("cbMaxStep.Items1"),
                resources.GetString("cbMaxStep.Items2"),
                resources.GetString("cbMaxStep.Items3"),
                resources.GetString("cbMaxStep.Items4"),
                resources.GetString("cbMaxStep.Items5"),
                resources.GetString("cbMaxStep.Items6"),
                resources.GetString("cbMaxStep.Items7"),
                resources.GetString("cbMaxStep.Items8"),
                resources.GetString("cbMaxStep.Items9")});
            this.cbMaxStep.Name = "cbMaxStep";
            // 
            // lblSetBoostStep
            // 
            resources.ApplyResources(this.lblSetBoostStep, "lblSetBoostStep");
            this.lblSetBoostStep.Name = "lblSetBoostStep";
            // 
            // cbTimer
            // 
            resources.ApplyResources(this.cbTimer, "cbTimer");
            this.cbTimer.FormattingEnabled = true;
            this.cbTimer.Items.AddRange(new object[] {
                resources.GetString("cbTimer.Items"),
                resources.GetString("cbTimer.Items1"),
                resources.GetString("cbTimer.Items2"),
                resources.GetString("cbTimer.Items3"),
                resources.GetString("cbTimer.Items4"),
                resources.GetString("cbTimer.Items5"),
                resources.GetString("cbTimer.Items6"),
                resources.GetString("cbTimer.Items7"),
                resources.GetString("cbTimer.Items8"),
                resources.GetString("cbTimer.Items9"),
                resources.GetString("cbTimer.Items10"),
                resources.GetString("cbTimer.Items11"),
                resources.GetString("cbTimer.Items12"),
                resources.GetString("cbTimer.Items13"),
                resources.GetString("cbTimer.Items14"),
                resources.GetString("cbTimer.Items15"),
                resources.GetString("cbTimer.Items16"),
                resources.GetString("cbTimer.Items17"),
                resources.GetString("cbTimer.Items18"),
                resources.GetString("cbTimer.Items19"),
                resources.GetString("cbTimer.Items20"),
                resources.GetString("cbTimer.Items21"),
                resources.GetString("cbTimer.Items22"),
                resources.GetString("cbTimer.Items23")});
            this.cbTimer.Name = "cbTimer";
            // 
            // lblSetBoostTimer
            // 
            resources.ApplyResources(this.lblSetBoostTimer, "lblSetBoostTimer");
            this.lblSetBoostTimer.Name = "lblSetBoostTimer";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cbAutoBoost
            // 
            resources.ApplyResources(this.cbAutoBoost, "cbAutoBoost");
            this.cbAutoBoost.FormattingEnabled = true;
            this.cbAutoBoost.Name = "cbAutoBoost";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BoostSettingsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.cbAutoBoost);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cbTimer);
            this.Controls.Add(this.lblSetBoostTimer);
            this.Controls.Add(this.cbMaxStep);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSetBoostStep);
            resources.ApplyResources(this, "$this");
            this.Name = "BoostSettingsControl";
            this.Load += new EventHandler(this.BoostSettingsControl_Load);
            this.Controls.SetChildIndex(this.lblSetBoostStep, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.cbMaxStep, 0);
            this.Controls.SetChildIndex(this.lblSetBoostTimer, 0);
            this.Controls.SetChildIndex(this.cbTimer, 0);
            this.Controls.SetChildIndex(this.txtDescription, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cbAutoBoost, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Switches night cooling on or off through a single boolean setting,
    /// BooleanSetting.NightCooling.
    /// </summary>
    public class CoolingSettingsControl : DialogControl
    {
        private IContainer components;
        private RichTextBox textDescription;
        private RoundButtonControl btnCancel;
        private RoundButtonControl btnOK;
        private RadioButton rbOff;
        private RadioButton rbOn;

        public CoolingSettingsControl()
        {
            InitializeComponent();
            rbOff.Font = GDI.FONT_LISTVIEW_TEXT;
            rbOn.Font = GDI.FONT_LISTVIEW_TEXT;
            textDescription.Font = GDI.FONT_LABEL_TEXT;
        }

        /// <summary>
        /// Shows the unit's NightCoolingStatus in the radio buttons. Any other value, such as
        /// OnOffStatus.Unknown, disables both radio buttons and OK, leaving only Cancel usable,
        /// while rbOff keeps the checked state the designer gave it.
        /// </summary>
        private void CoolingSettingsControl_Load(object sender, EventArgs e)
        {
            switch (DeviceMgr.Current.SystemSettings.NightCoolingStatus.Value)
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
        /// Only rbOn.Checked decides the value written: true switches night cooling on, and false
        /// switches it off.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DeviceMgr.Current.BeginWriteBooleanSetting(BooleanSetting.NightCooling, rbOn.Checked, (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), null);
            UpdateUI(true);
        }

        /// <summary>
        /// Unlocks the panel, then finishes the boolean write; any failure is logged and shown, and
        /// the dialog stays open.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            UpdateUI(false);
            try
            {
                DeviceMgr.Current.EndWriteBooleanSetting(asyncResult);
                this.ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred writing Cooling setting.", ex);
                MsgBox.Error(this, Common.Error_WriteSettingsToDevice, ex);
            }
        }

        private void UpdateUI(bool working)
        {
            rbOn.Enabled = !working;
            rbOff.Enabled = !working;
            btnOK.Enabled = !working;
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; rbOff starts checked, so one choice is already set before Load applies
        /// the device's value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoolingSettingsControl));
            this.textDescription = new RichTextBox();
            this.btnCancel = new RoundButtonControl();
            this.btnOK = new RoundButtonControl();
            this.rbOff = new RadioButton();
            this.rbOn = new RadioButton();
            this.SuspendLayout();
            // 
            // textDescription
            // 
            resources.ApplyResources(this.textDescription, "textDescription");
            this.textDescription.BackColor = Color.White;
            this.textDescription.BorderStyle = BorderStyle.None;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // rbOff
            // 
            resources.ApplyResources(this.rbOff, "rbOff");
            this.rbOff.Checked = true;
            this.rbOff.Name = "rbOff";
            this.rbOff.TabStop = true;
            this.rbOff.UseVisualStyleBackColor = true;
            // 
            // rbOn
            // 
            resources.ApplyResources(this.rbOn, "rbOn");
            this.rbOn.Name = "rbOn";
            this.rbOn.UseVisualStyleBackColor = true;
            // 
            // CoolingSettingsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.rbOn);
            this.Controls.Add(this.rbOff);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.btnOK);
            this.Name = "CoolingSettingsControl";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.CoolingSettingsControl_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.textDescription, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.rbOff, 0);
            this.Controls.SetChildIndex(this.rbOn, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Runs the device function ZWaveFunctions.ReceiveControllerShift. The panel writes no values,
    /// so it has no Load handler and offers only OK and Cancel.
    /// </summary>
    public class ZWaveReceiveControllerShift : DialogControl
    {
        private IContainer components;
        private RoundButtonControl btnCancel;
        private RoundButtonControl btnOK;
        private Label lblGuide;

        public ZWaveReceiveControllerShift()
        {
            InitializeComponent();
            lblGuide.Font = GDI.FONT_LABEL_TEXT;
        }

        /// <summary>
        /// Starts the function in the background and locks both buttons until WriteCallback runs.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DeviceMgr.Current.BeginExecuteZWaveFunction(Driver.ZWaveFunctions.ReceiveControllerShift, (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), null);
            UpdateUI(true);
        }

        /// <summary>
        /// A failure is logged and shown with the same write-settings message the other panels use,
        /// and the dialog stays open for another try or for Cancel.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            UpdateUI(false);
            try
            {
                DeviceMgr.Current.EndExecuteZWaveFunction(asyncResult);
                this.ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred executing ReceiveControllerShift function.", ex);
                MsgBox.Error(this, Common.Error_WriteSettingsToDevice, ex);
            }
        }

        private void UpdateUI(bool working)
        {
            btnOK.Enabled = !working;
            btnCancel.Enabled = !working;
            this.UseWaitCursor = working;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the text of lblGuide comes from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZWaveReceiveControllerShift));
            this.lblGuide = new Label();
            this.btnCancel = new RoundButtonControl();
            this.btnOK = new RoundButtonControl();
            this.SuspendLayout();
            // 
            // lblGuide
            // 
            resources.ApplyResources(this.lblGuide, "lblGuide");
            this.lblGuide.Name = "lblGuide";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // ZWaveReceiveControllerShift
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.btnOK);
            resources.ApplyResources(this, "$this");
            this.Name = "ZWaveReceiveControllerShift";
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblGuide, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
