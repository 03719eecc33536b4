namespace HRVPCToolApp
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.contextMenuMainPage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aboutHRVPCToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeHRVDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDiagnoseMode = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.contextMenuMainPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.tabControl);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // contextMenuMainPage
            // 
            this.contextMenuMainPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutHRVPCToolToolStripMenuItem,
            this.changeHRVDeviceToolStripMenuItem,
            this.logToolStripMenuItem});
            this.contextMenuMainPage.Name = "contextMenuMainPage";
            resources.ApplyResources(this.contextMenuMainPage, "contextMenuMainPage");
            // 
            // aboutHRVPCToolToolStripMenuItem
            // 
            this.aboutHRVPCToolToolStripMenuItem.Name = "aboutHRVPCToolToolStripMenuItem";
            resources.ApplyResources(this.aboutHRVPCToolToolStripMenuItem, "aboutHRVPCToolToolStripMenuItem");
            // 
            // changeHRVDeviceToolStripMenuItem
            // 
            this.changeHRVDeviceToolStripMenuItem.Name = "changeHRVDeviceToolStripMenuItem";
            resources.ApplyResources(this.changeHRVDeviceToolStripMenuItem, "changeHRVDeviceToolStripMenuItem");
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            resources.ApplyResources(this.logToolStripMenuItem, "logToolStripMenuItem");
            // 
            // lblDiagnoseMode
            // 
            resources.ApplyResources(this.lblDiagnoseMode, "lblDiagnoseMode");
            this.lblDiagnoseMode.Name = "lblDiagnoseMode";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblDiagnoseMode);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.contextMenuMainPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuMainPage;
        private System.Windows.Forms.ToolStripMenuItem aboutHRVPCToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeHRVDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.Label lblDiagnoseMode;
    }
}
