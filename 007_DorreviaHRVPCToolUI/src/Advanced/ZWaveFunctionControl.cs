/*
 * Runs one Z-Wave function on the current device, as ZWaveReceiveControllerShift does: the guide
 * tells what the function does, OK starts it in the background and locks both buttons until the
 * callback has run. On success the parent form closes with OK; a failure is logged and shown, and
 * the dialog stays open for another try or for Cancel. ZWaveFunctions opens one subclass per
 * function, each giving its function, caption and guide text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class ZWaveFunctionControl : DialogControl
    {
        private IContainer components;
        private Label lblGuide;
        private RoundButtonControl btnOK;
        private RoundButtonControl btnCancel;

        private readonly Driver.ZWaveFunctions m_function;

        protected ZWaveFunctionControl(Driver.ZWaveFunctions function, string caption, string guide)
        {
            InitializeComponent();

            m_function = function;
            Text = caption;
            lblGuide.Font = GDI.FONT_LABEL_TEXT;
            lblGuide.Text = guide;
            btnOK.Text = strings.Common.Button_OK;
            btnCancel.Text = strings.Common.Button_Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DeviceMgr.Current.BeginExecuteZWaveFunction(m_function, (AsyncCallback)Sync.Synchronize(new AsyncCallback(WriteCallback)), null);
            UpdateUI(true);
        }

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
                m_log.Error(String.Format("An error occurred executing {0} function.", m_function), ex);
                MsgBox.Error(this, strings.Common.Error_WriteSettingsToDevice, ex);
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
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblGuide = new Label();
            this.btnOK = new RoundButtonControl();
            this.btnCancel = new RoundButtonControl();
            this.SuspendLayout();
            // 
            // lblGuide
            // 
            this.lblGuide.Location = new Point(20, 45);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new Size(400, 80);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(210, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 30);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(320, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 30);
            // 
            // ZWaveFunctionControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "ZWaveFunctionControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
