/*
 * Wizard page for balancing attic supply air flow. It shows the commissioning report's calculated
 * supply pressure twice, once with the unit "Pa" and once as a bare number, beside a step control
 * for the supply fan. InitializePageData must be called before the page is shown, since it loads
 * both the pressure and the current step from the device. Each change of the step control is
 * written straight to the current device, so nothing is stored in SavePageData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SELTEVIA.Util;
using SELTEVIA.Util.Logging;

using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class BalacingAirFlow_Attic_Supply : UserControl
    {
       ILog m_log;

       private System.ComponentModel.IContainer components = null;
       private System.Windows.Forms.Label lblPressure;
       private System.Windows.Forms.Label lblPressureCap;
       private System.Windows.Forms.Label lblMark1;
       private System.Windows.Forms.Label lblMark2;
       private System.Windows.Forms.Label lblText;
       private System.Windows.Forms.Label lblCaption;
       private System.Windows.Forms.PictureBox pictureBox1;
       private SetStepControl setStepControl1;
       private System.Windows.Forms.PictureBox pictureBox2;
       private WowControl wowControl1;
       private WowControl wowControl2;
       private System.Windows.Forms.Label lblPressureInstument;

       public BalacingAirFlow_Attic_Supply()
       {
          m_log = LogManager.GetLogger(this);
          
          InitializeComponent();

          // Fonts are set after InitializeComponent so they replace any font applied from the
          // resources.
          lblCaption.Font = GDI.FONT_WIZARD_CAPTION;
          lblMark1.Font = GDI.FONT_WIZARD_SMALL_TEXT;
          lblMark2.Font = GDI.FONT_WIZARD_SMALL_TEXT;
          lblPressure.Font = GDI.FONT_WIZARD_CAPTION;
          lblPressureCap.Font = GDI.FONT_WIZARD_BOLD_TEXT;
          lblPressureInstument.Font = GDI.FONT_WIZARD_SMALL_BOLD_TEXT;
          lblText.Font = GDI.FONT_WIZARD_TEXT;

          // Subscribed after InitializeComponent, so setting the designer's initial Value of 60
          // does not reach the device.
          this.setStepControl1.valueChanged += new SetStepControl.ValueChangedEventHandler(setStepControl1_valueChanged);
       }


       void setStepControl1_valueChanged(int step)
       {
          // Every step change is sent at once as the supply tuning step.
          DeviceMgr.Current.TuningBasicSupplyStep = step;
       }

       public void InitializePageData()
       {
          this.lblPressure.Text = PCTool.Commissioning.CommissioningReport.Current.CalculatedSupplyPressure.ToString() + " Pa";
          this.lblPressureInstument.Text = PCTool.Commissioning.CommissioningReport.Current.CalculatedSupplyPressure.ToString();
          // Replaces the designer value with the device's stored supply step; the cast throws
          // InvalidCastException if the data point is not a GenericDataPoint<int>.
          this.setStepControl1.Value = ((GenericDataPoint<int>)DeviceMgr.Current.SystemConfiguration.BasicSupplyStep).Value;
       }

       public void SavePageData()
       {
       }

       protected override void Dispose(bool disposing)
       {
          if (disposing && (components != null))
          {
             components.Dispose();
          }
          base.Dispose(disposing);
       }

       private void InitializeComponent()
       {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalacingAirFlow_Attic_Supply));
          this.lblPressure = new System.Windows.Forms.Label();
          this.lblPressureCap = new System.Windows.Forms.Label();
          this.lblMark1 = new System.Windows.Forms.Label();
          this.lblMark2 = new System.Windows.Forms.Label();
          this.lblText = new System.Windows.Forms.Label();
          this.lblCaption = new System.Windows.Forms.Label();
          this.pictureBox1 = new System.Windows.Forms.PictureBox();
          this.pictureBox2 = new System.Windows.Forms.PictureBox();
          this.lblPressureInstument = new System.Windows.Forms.Label();
          this.wowControl2 = new WowControl();
          this.wowControl1 = new WowControl();
          this.setStepControl1 = new SetStepControl();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
          this.SuspendLayout();
          // 
          // lblPressure
          // 
          resources.ApplyResources(this.lblPressure, "lblPressure");
          this.lblPressure.Name = "lblPressure";
          // 
          // lblPressureCap
          // 
          resources.ApplyResources(this.lblPressureCap, "lblPressureCap");
          this.lblPressureCap.Name = "lblPressureCap";
          // 
          // lblMark1
          // 
          resources.ApplyResources(this.lblMark1, "lblMark1");
          this.lblMark1.Name = "lblMark1";
          // 
          // lblMark2
          // 
          resources.ApplyResources(this.lblMark2, "lblMark2");
          this.lblMark2.Name = "lblMark2";
          // 
          // lblText
          // 
          resources.ApplyResources(this.lblText, "lblText");
          this.lblText.Name = "lblText";
          // 
          // lblCaption
          // 
          resources.ApplyResources(this.lblCaption, "lblCaption");
          this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
          this.lblCaption.Name = "lblCaption";
          // 
          // pictureBox1
          // 
          this.pictureBox1.Image = Properties.Resources.FramePressure;
          resources.ApplyResources(this.pictureBox1, "pictureBox1");
          this.pictureBox1.Name = "pictureBox1";
          this.pictureBox1.TabStop = false;
          // 
          // pictureBox2
          // 
          this.pictureBox2.Image = Properties.Resources.BalacingExhaustAirFlow_Attic_Supply1;
          resources.ApplyResources(this.pictureBox2, "pictureBox2");
          this.pictureBox2.Name = "pictureBox2";
          this.pictureBox2.TabStop = false;
          // 
          // lblPressureInstument
          // 
          this.lblPressureInstument.BackColor = System.Drawing.Color.White;
          resources.ApplyResources(this.lblPressureInstument, "lblPressureInstument");
          this.lblPressureInstument.Name = "lblPressureInstument";
          // 
          // wowControl2
          // 
          resources.ApplyResources(this.wowControl2, "wowControl2");
          this.wowControl2.Name = "wowControl2";
          this.wowControl2.Type = WizardHotSpotType.AtticSupplyH;
          // 
          // wowControl1
          // 
          resources.ApplyResources(this.wowControl1, "wowControl1");
          this.wowControl1.Name = "wowControl1";
          this.wowControl1.Type = WizardHotSpotType.AtticSupplyV;
          // 
          // setStepControl1
          // 
          this.setStepControl1.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.setStepControl1, "setStepControl1");
          this.setStepControl1.Name = "setStepControl1";
          this.setStepControl1.Value = 60;
          // 
          // BalacingAirFlow_Attic_Supply
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor = System.Drawing.Color.Transparent;
          this.Controls.Add(this.lblPressureInstument);
          this.Controls.Add(this.wowControl2);
          this.Controls.Add(this.wowControl1);
          this.Controls.Add(this.lblPressure);
          this.Controls.Add(this.lblPressureCap);
          this.Controls.Add(this.lblMark1);
          this.Controls.Add(this.lblMark2);
          this.Controls.Add(this.lblText);
          this.Controls.Add(this.lblCaption);
          this.Controls.Add(this.pictureBox1);
          this.Controls.Add(this.setStepControl1);
          this.Controls.Add(this.pictureBox2);
          resources.ApplyResources(this, "$this");
          this.Name = "BalacingAirFlow_Attic_Supply";
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

       }
    }
}
