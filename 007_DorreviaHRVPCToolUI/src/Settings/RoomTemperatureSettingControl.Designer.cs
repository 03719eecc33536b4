using Dorrevia.HRV.PCToolUI.Controls;

namespace Dorrevia.HRV.PCToolUI.Settings
{
    partial class RoomTemperatureSettingControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomTemperatureSettingControl));
            this.textDescription = new System.Windows.Forms.RichTextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.cbTemperature = new Dorrevia.HRV.PCToolUI.Controls.ValueComboBox();
            this.btnCancel = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnOK = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textDescription
            // 
            this.textDescription.BackColor = System.Drawing.Color.White;
            this.textDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textDescription, "textDescription");
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // cbTemperature
            // 
            this.cbTemperature.FormattingEnabled = true;
            resources.ApplyResources(this.cbTemperature, "cbTemperature");
            this.cbTemperature.Name = "cbTemperature";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblText);
            this.flowLayoutPanel1.Controls.Add(this.cbTemperature);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // RoomTemperatureSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            resources.ApplyResources(this, "$this");
            this.Name = "RoomTemperatureSettingControl";
            this.Load += new System.EventHandler(this.RoomTemperatureSettingControl_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.textDescription, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RoundButtonControl btnCancel;
        private RoundButtonControl btnOK;
        private System.Windows.Forms.RichTextBox textDescription;
        private System.Windows.Forms.Label lblText;
        private ValueComboBox cbTemperature;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
