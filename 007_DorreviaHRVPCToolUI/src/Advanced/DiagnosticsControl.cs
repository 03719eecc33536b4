/*
 * Saves a diagnostics file (*.hrv) of the current unit. Save asks where to save, then reads all
 * parameters and the trend into a temporary device file in the background while the working
 * indicator turns and the buttons are locked. The callback, passed through Sync.Synchronize, packs
 * that device file with the unit's week program file into the chosen file and reports the result:
 * the description then shows where the file went, or a failure is logged and shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.Util.Configuration;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Diagnostics;
using Dorrevia.HRV.PCTool.WeekProgram;
using Dorrevia.HRV.PCToolUI.Controls;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class DiagnosticsControl : DialogControl
    {
        private IContainer components;
        private Label lblDescription;
        private WorkingProgressControl workingProgressControl;
        private RoundButtonControl btnSave;
        private RoundButtonControl btnClose;

        /// <summary>
        /// The temporary device file Device.SaveDiagnostics writes before it is packed.
        /// </summary>
        private string m_deviceFilePath;

        public DiagnosticsControl()
        {
            InitializeComponent();

            Text = strings.AdvancedSettings.SaveDiagnostics;
            lblDescription.Font = GDI.FONT_LABEL_TEXT;
            lblDescription.Text = strings.Common.DiagnosticFiles;
            btnSave.Text = strings.AdvancedSettings.SaveDiagnostics;
            btnClose.Text = strings.Common.Button_Close;
            UpdateUI(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDiagnostics = new SaveFileDialog();
            saveDiagnostics.Title = strings.AdvancedSettings.SaveDiagnostics;
            saveDiagnostics.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveDiagnostics.Filter = String.Format("{0} (*.hrv)|*.hrv", strings.Common.DiagnosticFiles);
            saveDiagnostics.DefaultExt = "hrv";

            if (saveDiagnostics.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                string tempPath = ApplicationPaths.GetTempPath("Diagnostics", "Saved");
                Directory.CreateDirectory(tempPath);
                m_deviceFilePath = Path.Combine(tempPath, "Device.xml");
                // A device file left by an earlier save must not be found and packed when this one
                // fails.
                File.Delete(m_deviceFilePath);

                DeviceMgr.Current.BeginSaveDiagnostics(m_deviceFilePath,
                    Sync.Synchronize(new AsyncCallback(SaveCallback)), saveDiagnostics.FileName);
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred saving diagnostics.", ex);
                MsgBox.Error(this, strings.AdvancedSettings.SaveDiagnocsticsFailed, ex);
                return;
            }

            UpdateUI(true);
        }

        private void SaveCallback(IAsyncResult asyncResult)
        {
            UpdateUI(false);

            string filePath = (string)asyncResult.AsyncState;
            try
            {
                DeviceMgr.Current.EndSaveDiagnostics(asyncResult);

                // Reading the program data loads this unit's week program if another unit's was
                // loaded last, so the current file belongs to this unit.
                WeekProgramData programData = WeekProgramMgr.Instance.ProgramData;
                DiagnosticsFile.Save(filePath, m_deviceFilePath, WeekProgramMgr.Instance.GetCurrentFilePath());

                lblDescription.Text = String.Format("{0}\r\n\r\n{1}", strings.AdvancedSettings.SaveDiagnosticsPathDesc, filePath);
                MsgBox.Info(this, strings.AdvancedSettings.SaveDiagnosticsSuccess);
            }
            catch (Exception ex)
            {
                m_log.Error(String.Format("An error occurred saving diagnostics to {0}.", filePath), ex);
                MsgBox.Error(this, strings.AdvancedSettings.SaveDiagnocsticsFailed, ex);
            }
        }

        private void UpdateUI(bool working)
        {
            workingProgressControl.Visible = working;
            btnSave.Enabled = !working;
            btnClose.Enabled = !working;
            UseWaitCursor = working;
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
            this.lblDescription = new Label();
            this.workingProgressControl = new WorkingProgressControl();
            this.btnSave = new RoundButtonControl();
            this.btnClose = new RoundButtonControl();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(20, 50);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(398, 120);
            // 
            // workingProgressControl
            // 
            this.workingProgressControl.Location = new Point(199, 185);
            this.workingProgressControl.Name = "workingProgressControl";
            this.workingProgressControl.Size = new Size(40, 40);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(188, 268);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 30);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(318, 268);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 30);
            // 
            // DiagnosticsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.workingProgressControl);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "DiagnosticsControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
