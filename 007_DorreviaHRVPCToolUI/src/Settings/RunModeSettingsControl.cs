/*
 * Shows and writes the unit's run mode: radio buttons choose Demand, Program or Manual, and a
 * program or fan-step combo box appears for the chosen mode. On Load the current device values
 * fill the controls. OK builds a new RunModeSettings from the checked radio and starts an
 * asynchronous write. The completion callback re-enables the controls and either closes the parent
 * form with OK or logs the error and shows it. The combo items are filled in the constructor so
 * that the Load handler can select device values in them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings.Settings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
	public class RunModeSettingsControl : DialogControl
	{
		private IContainer components;
		private RoundButtonControl btnCancel;
		private RoundButtonControl btnOK;
		private RichTextBox textDescription;
		private RadioButton rbDemand;
		private RadioButton rbProgram;
		private RadioButton rbManual;
		private ValueComboBox cbProgram;
		private Label lblProgram;
		private Label lblFanStep;
		private ValueComboBox cbFanStep;
		private Label lblBasicStep;
		private Label lblBasicStepValue;

		/// <summary>
		/// Fonts are set after InitializeComponent so they replace the fonts applied from
		/// resources. The combo items are filled here, before Load runs DisplaySettings.
		/// </summary>
		public RunModeSettingsControl()
		{
			InitializeComponent();

			rbDemand.Font = GDI.FONT_LABEL_TEXT;
			rbManual.Font = GDI.FONT_LABEL_TEXT;
			rbProgram.Font = GDI.FONT_LABEL_TEXT;
			lblBasicStep.Font = GDI.FONT_LABEL_TEXT;
			lblBasicStepValue.Font = GDI.FONT_LABEL_TEXT;
			lblFanStep.Font = GDI.FONT_LABEL_TEXT;
			lblProgram.Font = GDI.FONT_LABEL_TEXT;
			cbFanStep.Font = GDI.FONT_LABEL_TEXT;
			cbProgram.Font = GDI.FONT_LABEL_TEXT;
			textDescription.Font = GDI.FONT_LABEL_TEXT;

			InitializeComboItems();
		}

		/// <summary>
		/// DisplaySettings runs first so the visibility rules read the device's mode. Checking a
		/// radio already raises CheckedChanged, but rbDemand starts checked in the designer, so
		/// setting it again raises no event; the explicit call covers that case.
		/// </summary>
		private void RunModeSettingsControl_Load(object sender, EventArgs e)
		{
			DisplaySettings();

			UpdateComboDependantControls();
		}

		/// <summary>
		/// Both combo boxes are set whatever the mode. Switching radios then shows the device's
		/// stored fan step and program, not a default.
		/// </summary>
		private void DisplaySettings()
		{
			RunModeSettings settings = DeviceMgr.Current.SystemSettings.RunMode.Value;
			switch (settings.RunMode)
			{
				case Driver.Data.RunMode.Demand:
					rbDemand.Checked = true;
					break;
				case Driver.Data.RunMode.Program:
					rbProgram.Checked = true;
					break;
				case Driver.Data.RunMode.Manual:
					rbManual.Checked = true;
					break;
				default://making sure none is checked if unsupported mode
					rbDemand.Checked = false;
					rbProgram.Checked = false;
					rbManual.Checked = false;
					break;
			}

			cbFanStep.SetSelectedValue(settings.FanStep);
			cbProgram.SetSelectedValue(settings.ProgramNumber);

			// When the configured basic step is not valid, "--" is shown instead of a number.
			if (DeviceMgr.Current.SystemConfiguration.BasicStep.IsValid)
			{
				lblBasicStepValue.Text = DeviceMgr.Current.SystemConfiguration.BasicStep.Value.ToString();
			}
			else
			{
				lblBasicStepValue.Text = "--";
			}
		}

		/// <summary>
		/// A fresh settings object gets only the field that belongs to the checked mode: FanStep
		/// for Manual, ProgramNumber for Program, neither for Demand.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			RunModeSettings settings = new RunModeSettings();

			if (rbDemand.Checked)
			{
				settings.RunMode = Driver.Data.RunMode.Demand;
			}
			else if (rbManual.Checked)
			{
				settings.RunMode = Driver.Data.RunMode.Manual;
				settings.FanStep = cbFanStep.GetSelectedValue(-1);
			}
			else if (rbProgram.Checked)
			{
				settings.RunMode = Driver.Data.RunMode.Program;
				settings.ProgramNumber = cbProgram.GetSelectedValue(-1);
			}
			DeviceMgr.Current.BeginWriteRunModeSettings(settings, Sync.Synchronize(WriteCallback), null);
			// The controls stay locked until WriteCallback runs, so a second write cannot start
			// while one is pending.
			UpdateUI(true);
		}

		/// <summary>
		/// The controls are unlocked before EndWriteRunModeSettings, so they are usable again after
		/// both success and failure. On failure the dialog stays open for another try.
		/// </summary>
		private void WriteCallback(IAsyncResult asyncResult)
		{
			UpdateUI(false);
			try
			{
				DeviceMgr.Current.EndWriteRunModeSettings(asyncResult);
				// Setting the parent form's DialogResult closes it when that form is shown
				// modally.
				ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception exception)
			{
				m_log.Error("An error occurred writing away settings.", exception);
				SELTEVIA.UtilUI.Message.MsgBox.Error(this, Dorrevia.HRV.Resources.strings.Common.Error_WriteSettingsToDevice, exception);
			}
		}

		private void UpdateUI(bool working)
		{
			rbDemand.Enabled = !working;
			rbManual.Enabled = !working;
			rbProgram.Enabled = !working;
			cbFanStep.Enabled = !working;
			cbProgram.Enabled = !working;
			btnOK.Enabled = !working;
			btnCancel.Enabled = !working;
			UseWaitCursor = working;
		}

		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			UpdateComboDependantControls();
		}

		/// <summary>
		/// Everything is hidden first, then only Manual's fan step and basic step, or Program's
		/// program number, are shown. Demand shows none of them. Suspend and ResumeLayout batch the
		/// visibility changes into one layout pass.
		/// </summary>
		private void UpdateComboDependantControls()
		{
			SuspendLayout();
			lblFanStep.Visible = false;
			cbFanStep.Visible = false;
			lblProgram.Visible = false;
			cbProgram.Visible = false;
			lblBasicStep.Visible = false;
			lblBasicStepValue.Visible = false;
			
			if (rbManual.Checked)
			{
				lblFanStep.Visible = true;
				cbFanStep.Visible = true;
				lblBasicStep.Visible = true;
				lblBasicStepValue.Visible = true;
			}
			else if (rbProgram.Checked)
			{
				lblProgram.Visible = true;
				cbProgram.Visible = true;
			}
			ResumeLayout();
		}

		/// <summary>
		/// Programs use values 1 to 6, and value 6 shows the user-defined caption instead of "6".
		/// Fan steps use values 1 to 10 with their numbers as text.
		/// </summary>
		private void InitializeComboItems()
		{
			cbFanStep.ClearItems();
			cbProgram.ClearItems();
			for (int i = 1; i <= 6; i++)
			{
				if (i == 6)
				{
					cbProgram.AddItem(i, strings.Program_UserDefined);
				}
				else
				{
					cbProgram.AddItem(i, i.ToString());
				}
			}
			for (int i = 1; i <= 10; i++)
			{
				cbFanStep.AddItem(i, i.ToString());
			}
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
		/// Designer layout with texts and positions from resources. All three radios share
		/// rb_CheckedChanged. SetChildIndex(…, 0) in turn leaves the last control set on top of the
		/// z-order.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RunModeSettingsControl));
			textDescription = new RichTextBox();
			rbDemand = new RadioButton();
			rbProgram = new RadioButton();
			rbManual = new RadioButton();
			cbProgram = new ValueComboBox();
			lblProgram = new Label();
			lblFanStep = new Label();
			cbFanStep = new ValueComboBox();
			lblBasicStep = new Label();
			btnCancel = new RoundButtonControl();
			btnOK = new RoundButtonControl();
			lblBasicStepValue = new Label();
			SuspendLayout();
			// 
			// textDescription
			// 
			resources.ApplyResources(textDescription, "textDescription");
			textDescription.BackColor = Color.White;
			textDescription.BorderStyle = BorderStyle.None;
			textDescription.Name = "textDescription";
			textDescription.ReadOnly = true;
			// 
			// rbDemand
			// 
			resources.ApplyResources(rbDemand, "rbDemand");
			rbDemand.Checked = true;
			rbDemand.Name = "rbDemand";
			rbDemand.TabStop = true;
			rbDemand.UseVisualStyleBackColor = true;
			rbDemand.CheckedChanged += new EventHandler(rb_CheckedChanged);
			// 
			// rbProgram
			// 
			resources.ApplyResources(rbProgram, "rbProgram");
			rbProgram.Name = "rbProgram";
			rbProgram.UseVisualStyleBackColor = true;
			rbProgram.CheckedChanged += new EventHandler(rb_CheckedChanged);
			// 
			// rbManual
			// 
			resources.ApplyResources(rbManual, "rbManual");
			rbManual.Name = "rbManual";
			rbManual.UseVisualStyleBackColor = true;
			rbManual.CheckedChanged += new EventHandler(rb_CheckedChanged);
			// 
			// cbProgram
			// 
			resources.ApplyResources(cbProgram, "cbProgram");
			cbProgram.FormattingEnabled = true;
			cbProgram.Name = "cbProgram";
			// 
			// lblProgram
			// 
			resources.ApplyResources(lblProgram, "lblProgram");
			lblProgram.Name = "lblProgram";
			// 
			// lblFanStep
			// 
			resources.ApplyResources(lblFanStep, "lblFanStep");
			lblFanStep.Name = "lblFanStep";
			// 
			// cbFanStep
			// 
			resources.ApplyResources(cbFanStep, "cbFanStep");
			cbFanStep.FormattingEnabled = true;
			cbFanStep.Name = "cbFanStep";
			// 
			// lblBasicStep
			// 
			resources.ApplyResources(lblBasicStep, "lblBasicStep");
			lblBasicStep.ForeColor = Color.Gray;
			lblBasicStep.Name = "lblBasicStep";
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// lblBasicStepValue
			// 
			resources.ApplyResources(lblBasicStepValue, "lblBasicStepValue");
			lblBasicStepValue.ForeColor = Color.Gray;
			lblBasicStepValue.Name = "lblBasicStepValue";
			// 
			// RunModeSettingsControl
			// 
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			Controls.Add(lblBasicStepValue);
			Controls.Add(lblBasicStep);
			Controls.Add(textDescription);
			Controls.Add(btnOK);
			Controls.Add(cbFanStep);
			Controls.Add(lblFanStep);
			Controls.Add(lblProgram);
			Controls.Add(cbProgram);
			Controls.Add(rbManual);
			Controls.Add(rbProgram);
			Controls.Add(rbDemand);
			Controls.Add(btnCancel);
			resources.ApplyResources(this, "$this");
			Name = "RunModeSettingsControl";
			Load += new EventHandler(RunModeSettingsControl_Load);
			Controls.SetChildIndex(btnCancel, 0);
			Controls.SetChildIndex(rbDemand, 0);
			Controls.SetChildIndex(rbProgram, 0);
			Controls.SetChildIndex(rbManual, 0);
			Controls.SetChildIndex(cbProgram, 0);
			Controls.SetChildIndex(lblProgram, 0);
			Controls.SetChildIndex(lblFanStep, 0);
			Controls.SetChildIndex(cbFanStep, 0);
			Controls.SetChildIndex(btnOK, 0);
			Controls.SetChildIndex(textDescription, 0);
			Controls.SetChildIndex(lblBasicStep, 0);
			Controls.SetChildIndex(lblBasicStepValue, 0);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
