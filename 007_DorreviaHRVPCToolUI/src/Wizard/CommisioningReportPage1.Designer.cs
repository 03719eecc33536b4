namespace Dorrevia.HRV.PCToolUI.Wizard
{
    partial class CommisioningReportPage1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommisioningReportPage1));
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblCompanyAddress = new System.Windows.Forms.Label();
            this.lblCompanyPhone = new System.Windows.Forms.Label();
            this.lblCompanyEmailAddress = new System.Windows.Forms.Label();
            this.lblDateOfCommisioning = new System.Windows.Forms.Label();
            this.lblNameServiceTechnician = new System.Windows.Forms.Label();
            this.lblCustomerNameAndAddress = new System.Windows.Forms.Label();
            this.lblCustomerName = new System.Windows.Forms.Label();
            this.lblCustomerAddress = new System.Windows.Forms.Label();
            this.lblCustomerCity = new System.Windows.Forms.Label();
            this.lblCustomerPhone = new System.Windows.Forms.Label();
            this.lblIssues = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.txtCompanyAddress = new System.Windows.Forms.TextBox();
            this.txtCompanyPhone = new System.Windows.Forms.TextBox();
            this.txtCompanyEmailAddress = new System.Windows.Forms.TextBox();
            this.txtNameServiceTechnician = new System.Windows.Forms.TextBox();
            this.txtCustomerName = new System.Windows.Forms.TextBox();
            this.txtCustomerAddress = new System.Windows.Forms.TextBox();
            this.txtCustomerCity = new System.Windows.Forms.TextBox();
            this.txtCustomerPhone = new System.Windows.Forms.TextBox();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.dtCommisioning = new System.Windows.Forms.DateTimePicker();
            this.pBSave = new System.Windows.Forms.PictureBox();
            this.chooseCompanyMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pBSave)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
            this.lblCaption.Name = "lblCaption";
            // 
            // lblCompanyName
            // 
            resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
            this.lblCompanyName.Name = "lblCompanyName";
            // 
            // lblCompanyAddress
            // 
            resources.ApplyResources(this.lblCompanyAddress, "lblCompanyAddress");
            this.lblCompanyAddress.Name = "lblCompanyAddress";
            // 
            // lblCompanyPhone
            // 
            resources.ApplyResources(this.lblCompanyPhone, "lblCompanyPhone");
            this.lblCompanyPhone.Name = "lblCompanyPhone";
            // 
            // lblCompanyEmailAddress
            // 
            resources.ApplyResources(this.lblCompanyEmailAddress, "lblCompanyEmailAddress");
            this.lblCompanyEmailAddress.Name = "lblCompanyEmailAddress";
            // 
            // lblDateOfCommisioning
            // 
            resources.ApplyResources(this.lblDateOfCommisioning, "lblDateOfCommisioning");
            this.lblDateOfCommisioning.Name = "lblDateOfCommisioning";
            // 
            // lblNameServiceTechnician
            // 
            resources.ApplyResources(this.lblNameServiceTechnician, "lblNameServiceTechnician");
            this.lblNameServiceTechnician.Name = "lblNameServiceTechnician";
            // 
            // lblCustomerNameAndAddress
            // 
            resources.ApplyResources(this.lblCustomerNameAndAddress, "lblCustomerNameAndAddress");
            this.lblCustomerNameAndAddress.Name = "lblCustomerNameAndAddress";
            // 
            // lblCustomerName
            // 
            resources.ApplyResources(this.lblCustomerName, "lblCustomerName");
            this.lblCustomerName.Name = "lblCustomerName";
            // 
            // lblCustomerAddress
            // 
            resources.ApplyResources(this.lblCustomerAddress, "lblCustomerAddress");
            this.lblCustomerAddress.Name = "lblCustomerAddress";
            // 
            // lblCustomerCity
            // 
            resources.ApplyResources(this.lblCustomerCity, "lblCustomerCity");
            this.lblCustomerCity.Name = "lblCustomerCity";
            // 
            // lblCustomerPhone
            // 
            resources.ApplyResources(this.lblCustomerPhone, "lblCustomerPhone");
            this.lblCustomerPhone.Name = "lblCustomerPhone";
            // 
            // lblIssues
            // 
            resources.ApplyResources(this.lblIssues, "lblIssues");
            this.lblIssues.Name = "lblIssues";
            // 
            // txtCompanyName
            // 
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Name = "txtCompanyName";
            // 
            // txtCompanyAddress
            // 
            resources.ApplyResources(this.txtCompanyAddress, "txtCompanyAddress");
            this.txtCompanyAddress.Name = "txtCompanyAddress";
            // 
            // txtCompanyPhone
            // 
            resources.ApplyResources(this.txtCompanyPhone, "txtCompanyPhone");
            this.txtCompanyPhone.Name = "txtCompanyPhone";
            // 
            // txtCompanyEmailAddress
            // 
            resources.ApplyResources(this.txtCompanyEmailAddress, "txtCompanyEmailAddress");
            this.txtCompanyEmailAddress.Name = "txtCompanyEmailAddress";
            // 
            // txtNameServiceTechnician
            // 
            resources.ApplyResources(this.txtNameServiceTechnician, "txtNameServiceTechnician");
            this.txtNameServiceTechnician.Name = "txtNameServiceTechnician";
            // 
            // txtCustomerName
            // 
            resources.ApplyResources(this.txtCustomerName, "txtCustomerName");
            this.txtCustomerName.Name = "txtCustomerName";
            // 
            // txtCustomerAddress
            // 
            resources.ApplyResources(this.txtCustomerAddress, "txtCustomerAddress");
            this.txtCustomerAddress.Name = "txtCustomerAddress";
            // 
            // txtCustomerCity
            // 
            resources.ApplyResources(this.txtCustomerCity, "txtCustomerCity");
            this.txtCustomerCity.Name = "txtCustomerCity";
            // 
            // txtCustomerPhone
            // 
            resources.ApplyResources(this.txtCustomerPhone, "txtCustomerPhone");
            this.txtCustomerPhone.Name = "txtCustomerPhone";
            // 
            // txtComments
            // 
            resources.ApplyResources(this.txtComments, "txtComments");
            this.txtComments.Name = "txtComments";
            // 
            // dtCommisioning
            // 
            resources.ApplyResources(this.dtCommisioning, "dtCommisioning");
            this.dtCommisioning.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCommisioning.Name = "dtCommisioning";
            // 
            // pBSave
            // 
            this.pBSave.BackColor = System.Drawing.Color.Transparent;
            this.pBSave.ContextMenuStrip = this.chooseCompanyMenuStrip;
            resources.ApplyResources(this.pBSave, "pBSave");
            this.pBSave.Name = "pBSave";
            this.pBSave.TabStop = false;
            this.pBSave.Click += new System.EventHandler(this.pBSave_Click);
            // 
            // chooseCompanyMenuStrip
            // 
            this.chooseCompanyMenuStrip.Name = "chooseCompanyMenuStrip";
            resources.ApplyResources(this.chooseCompanyMenuStrip, "chooseCompanyMenuStrip");
            this.chooseCompanyMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.chooseCompanyMenuStrip_Opening);
            // 
            // CommisioningReportPage1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pBSave);
            this.Controls.Add(this.dtCommisioning);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.txtCustomerPhone);
            this.Controls.Add(this.txtCustomerCity);
            this.Controls.Add(this.txtCustomerAddress);
            this.Controls.Add(this.txtCustomerName);
            this.Controls.Add(this.txtNameServiceTechnician);
            this.Controls.Add(this.txtCompanyEmailAddress);
            this.Controls.Add(this.txtCompanyPhone);
            this.Controls.Add(this.txtCompanyAddress);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.lblIssues);
            this.Controls.Add(this.lblCustomerPhone);
            this.Controls.Add(this.lblCustomerCity);
            this.Controls.Add(this.lblCustomerAddress);
            this.Controls.Add(this.lblCustomerName);
            this.Controls.Add(this.lblCustomerNameAndAddress);
            this.Controls.Add(this.lblNameServiceTechnician);
            this.Controls.Add(this.lblDateOfCommisioning);
            this.Controls.Add(this.lblCompanyEmailAddress);
            this.Controls.Add(this.lblCompanyPhone);
            this.Controls.Add(this.lblCompanyAddress);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lblCaption);
            resources.ApplyResources(this, "$this");
            this.Name = "CommisioningReportPage1";
            ((System.ComponentModel.ISupportInitialize)(this.pBSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblCompanyAddress;
        private System.Windows.Forms.Label lblCompanyPhone;
        private System.Windows.Forms.Label lblCompanyEmailAddress;
        private System.Windows.Forms.Label lblDateOfCommisioning;
        private System.Windows.Forms.Label lblNameServiceTechnician;
        private System.Windows.Forms.Label lblCustomerNameAndAddress;
        private System.Windows.Forms.Label lblCustomerName;
        private System.Windows.Forms.Label lblCustomerAddress;
        private System.Windows.Forms.Label lblCustomerCity;
        private System.Windows.Forms.Label lblCustomerPhone;
        private System.Windows.Forms.Label lblIssues;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.TextBox txtCompanyAddress;
        private System.Windows.Forms.TextBox txtCompanyPhone;
        private System.Windows.Forms.TextBox txtCompanyEmailAddress;
        private System.Windows.Forms.TextBox txtNameServiceTechnician;
        private System.Windows.Forms.TextBox txtCustomerName;
        private System.Windows.Forms.TextBox txtCustomerAddress;
        private System.Windows.Forms.TextBox txtCustomerCity;
        private System.Windows.Forms.TextBox txtCustomerPhone;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.DateTimePicker dtCommisioning;
        private System.Windows.Forms.PictureBox pBSave;
        private System.Windows.Forms.ContextMenuStrip chooseCompanyMenuStrip;
    }
}
