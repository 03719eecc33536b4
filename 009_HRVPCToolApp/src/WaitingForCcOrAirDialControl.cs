/*
 * Dialog content that waits until either the CcConnected or the AirDialConnected data point reads
 * YES, then closes its host form with OK. The constructor subscribes to both data points and to
 * the device's CommunicationError event. Check runs on every value change and ends the wait once
 * either point reads YES, while a communication error ends it with Abort instead. The exit button
 * returns Cancel through its designer DialogResult. Every exit path detaches the three handlers,
 * and the OK and Abort paths also close any open cable guide.
 */
using System;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Guides;
using Dorrevia.HRV.Resources.strings; 

namespace HRVPCToolApp
{
    /// <summary>
    /// Waiting for CommandCenter or AirDial to be connected
    /// </summary>
    public class WaitingForCcOrAirDialControl : DialogControl
    {
        #region Fields (8) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This field is set only while a cable guide is showing, and is null otherwise. It lets
        /// Check and the error handler close that guide.
        /// </summary>
        private GuideForm m_guideForm;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnAirDialGuide;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnExit;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnCcGuide;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Label lblGuide;
        private Dorrevia.HRV.PCToolUI.Controls.WorkingProgressControl workingProgressControl;


        #endregion Fields 

        #region Constructors (1) 

        public WaitingForCcOrAirDialControl()
        {
            InitializeComponent();

            this.lblGuide.Font = GDI.FONT_LABEL_BOLD_TEXT;
            m_log = LogManager.GetLogger(this);

            Text = Common.WaitingDialog_Caption;
            this.lblGuide.Text = Common.WaitingDialig_Guide;
            this.btnAirDialGuide.Text = Common.WaitingDialog_btnAirDial;
            this.btnCcGuide.Text = Common.WaitingDialog_btnCC;
            this.btnExit.Text = Common.WaitingDialog_btnExit;

            //Wait for AirDial and CC Cable
            DeviceMgr.Current.SystemStatus.CcConnected.ValueChanged += new DataPointValueChangedEventHandler(CcConnected_ValueChanged);
            // Each handler is attached to whatever DeviceMgr.Current is at construction. Delegates
            // for the same method and target compare equal, so the later -= with a new delegate
            // detaches the one added here.
            DeviceMgr.Current.SystemStatus.AirDialConnected.ValueChanged += new DataPointValueChangedEventHandler(AirDialConnected_ValueChanged);

            DeviceMgr.Current.CommunicationError += new Device.CommunicationErrorEventHandler(Current_CommunicationError);
        }

        #endregion Constructors 

        #region Methods (7) 

        // Private Methods (7) 

        private void AirDialConnected_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            // Both data points rerun the same check, which reads their current values rather than
            // the event arguments.
            Check();
        }
        /// <summary>
        /// Event handler when current communicate error.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="error">The error.</param>
        void Current_CommunicationError(Device device, Exception error)
        {
            // Detaching first stops further value changes from calling Check after the dialog is
            // already being aborted.
            DeviceMgr.Current.SystemStatus.CcConnected.ValueChanged -= new DataPointValueChangedEventHandler(CcConnected_ValueChanged);
            DeviceMgr.Current.SystemStatus.AirDialConnected.ValueChanged -= new DataPointValueChangedEventHandler(AirDialConnected_ValueChanged);
            DeviceMgr.Current.CommunicationError -= new Device.CommunicationErrorEventHandler(Current_CommunicationError);
            if (m_guideForm != null)
                m_guideForm.Close();
            // DialogResult is set only when this control sits directly on a Form. Setting it on a
            // modal form closes that form.
            Form f = Parent as Form;
            if (f != null)
                f.DialogResult = DialogResult.Abort;


        }

        private void CcConnected_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            Check();
        }

        private void Check()
        {
            // Either connection is enough. A YES already present on the other point also passes,
            // because both are read on every call.
            if (DeviceMgr.Current.SystemStatus.AirDialConnected.Value == YesNoStatus.Yes ||
                DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.Yes)
            {
                // Closing the guide makes its pending ShowDialog call return, and the button
                // handler then clears the field.
                if (m_guideForm != null)
                    m_guideForm.Close();
                DeviceMgr.Current.SystemStatus.CcConnected.ValueChanged -= new DataPointValueChangedEventHandler(CcConnected_ValueChanged);
                DeviceMgr.Current.SystemStatus.AirDialConnected.ValueChanged -= new DataPointValueChangedEventHandler(AirDialConnected_ValueChanged);
                DeviceMgr.Current.CommunicationError -= new Device.CommunicationErrorEventHandler(Current_CommunicationError);
                Form f = Parent as Form;
                if (f != null) 
                    f.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The form closes by itself through the button's Cancel DialogResult, so this handler only
        /// detaches the events.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            DeviceMgr.Current.SystemStatus.CcConnected.ValueChanged -= new DataPointValueChangedEventHandler(CcConnected_ValueChanged);
            DeviceMgr.Current.SystemStatus.AirDialConnected.ValueChanged -= new DataPointValueChangedEventHandler(AirDialConnected_ValueChanged);
            DeviceMgr.Current.CommunicationError -= new Device.CommunicationErrorEventHandler(Current_CommunicationError);
        }

        private void btnAirDialGuide_Click(object sender, EventArgs e)
        {
            m_guideForm = new GuideForm(GuideMainControl.WizardType.GetAirDialCableGuide);
            // ShowDialog blocks until the guide closes, either by the user or from Check or the
            // error handler. The field is cleared afterwards.
            m_guideForm.ShowDialog(this);
            m_guideForm = null;
        }

        private void btnCcGuide_Click(object sender, EventArgs e)
        {
            m_guideForm = new GuideForm(GuideMainControl.WizardType.GetCCCableGuide);
            m_guideForm.ShowDialog(this);
            m_guideForm = null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released here, and the event handlers are detached again
            // in case the form closed without passing through the exit paths above.
            if (disposing)
            {
                DeviceMgr.Current.SystemStatus.CcConnected.ValueChanged -= new DataPointValueChangedEventHandler(CcConnected_ValueChanged);
                DeviceMgr.Current.SystemStatus.AirDialConnected.ValueChanged -= new DataPointValueChangedEventHandler(AirDialConnected_ValueChanged);
                DeviceMgr.Current.CommunicationError -= new Device.CommunicationErrorEventHandler(Current_CommunicationError);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingForCcOrAirDialControl));
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAirDialGuide = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnCcGuide = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnExit = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.lblGuide = new System.Windows.Forms.Label();
            this.workingProgressControl = new Dorrevia.HRV.PCToolUI.Controls.WorkingProgressControl();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnAirDialGuide);
            this.pnlButtons.Controls.Add(this.btnCcGuide);
            this.pnlButtons.Controls.Add(this.btnExit);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnAirDialGuide
            // 
            resources.ApplyResources(this.btnAirDialGuide, "btnAirDialGuide");
            this.btnAirDialGuide.Name = "btnAirDialGuide";
            this.btnAirDialGuide.Click += new System.EventHandler(this.btnAirDialGuide_Click);
            // 
            // btnCcGuide
            // 
            resources.ApplyResources(this.btnCcGuide, "btnCcGuide");
            this.btnCcGuide.Name = "btnCcGuide";
            this.btnCcGuide.UseVisualStyleBackColor = true;
            this.btnCcGuide.Click += new System.EventHandler(this.btnCcGuide_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblGuide
            // 
            resources.ApplyResources(this.lblGuide, "lblGuide");
            this.lblGuide.Name = "lblGuide";
            // 
            // workingProgressControl
            // 
            this.workingProgressControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.workingProgressControl, "workingProgressControl");
            this.workingProgressControl.Name = "workingProgressControl";
            // 
            // WaitingForCcOrAirDialControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.workingProgressControl);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this, "$this");
            this.Name = "WaitingForCcOrAirDialControl";
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.lblGuide, 0);
            this.Controls.SetChildIndex(this.workingProgressControl, 0);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion Methods 
        #region Nested classes (0) 

        #endregion Nested classes 
    }
}
