namespace HRVPCToolApp
{
    partial class SelectDeviceControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDeviceControl));
            this.lblSearchDevices = new System.Windows.Forms.Label();
            this.lblNoDevices = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nameDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.lvDevices = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnSearch = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnLoadFile = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnDemo = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnExit = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.workingProgressControl = new Dorrevia.HRV.PCToolUI.Controls.WorkingProgressControl();
            this.lblDevices = new System.Windows.Forms.Label();
            this.cbShowOnlyAlarms = new System.Windows.Forms.CheckBox();
            this.btnOfflineButtons = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.contextMenu.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearchDevices
            // 
            resources.ApplyResources(this.lblSearchDevices, "lblSearchDevices");
            this.lblSearchDevices.Name = "lblSearchDevices";
            // 
            // lblNoDevices
            // 
            resources.ApplyResources(this.lblNoDevices, "lblNoDevices");
            this.lblNoDevices.Name = "lblNoDevices";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameDevice});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // nameDevice
            // 
            this.nameDevice.Name = "nameDevice";
            resources.ApplyResources(this.nameDevice, "nameDevice");
            this.nameDevice.Click += new System.EventHandler(this.nameDevice_Click);
            // 
            // lvDevices
            // 
            resources.ApplyResources(this.lvDevices, "lvDevices");
            this.lvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvDevices.ContextMenuStrip = this.contextMenu;
            this.lvDevices.HideSelection = false;
            this.lvDevices.LabelEdit = true;
            this.lvDevices.MultiSelect = false;
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.ShowGroups = false;
            this.lvDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDevices.TileSize = new System.Drawing.Size(400, 48);
            this.lvDevices.UseCompatibleStateImageBehavior = false;
            this.lvDevices.View = System.Windows.Forms.View.Tile;
            this.lvDevices.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvDevices_AfterLabelEdit);
            this.lvDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvDevices_MouseDoubleClick);
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnSearch);
            this.pnlButtons.Controls.Add(this.btnLoadFile);
            this.pnlButtons.Controls.Add(this.btnDemo);
            this.pnlButtons.Controls.Add(this.btnExit);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnLoadFile
            // 
            resources.ApplyResources(this.btnLoadFile, "btnLoadFile");
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // btnDemo
            // 
            resources.ApplyResources(this.btnDemo, "btnDemo");
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            // 
            // workingProgressControl
            // 
            this.workingProgressControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.workingProgressControl, "workingProgressControl");
            this.workingProgressControl.Name = "workingProgressControl";
            // 
            // lblDevices
            // 
            resources.ApplyResources(this.lblDevices, "lblDevices");
            this.lblDevices.Name = "lblDevices";
            // 
            // cbShowOnlyAlarms
            // 
            resources.ApplyResources(this.cbShowOnlyAlarms, "cbShowOnlyAlarms");
            this.cbShowOnlyAlarms.Name = "cbShowOnlyAlarms";
            this.cbShowOnlyAlarms.UseVisualStyleBackColor = true;
            this.cbShowOnlyAlarms.CheckedChanged += new System.EventHandler(this.cbShowOnlyAlarms_CheckedChanged);
            // 
            // btnOfflineButtons
            // 
            resources.ApplyResources(this.btnOfflineButtons, "btnOfflineButtons");
            this.btnOfflineButtons.Name = "btnOfflineButtons";
            this.btnOfflineButtons.Click += new System.EventHandler(this.btnOfflineButtons_Click);
            // 
            // SelectDeviceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnOfflineButtons);
            this.Controls.Add(this.cbShowOnlyAlarms);
            this.Controls.Add(this.workingProgressControl);
            this.Controls.Add(this.lblDevices);
            this.Controls.Add(this.lblNoDevices);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lvDevices);
            this.Controls.Add(this.lblSearchDevices);
            resources.ApplyResources(this, "$this");
            this.Name = "SelectDeviceControl";
            this.Load += new System.EventHandler(this.SelectDeviceControl_Load);
            this.Controls.SetChildIndex(this.lblSearchDevices, 0);
            this.Controls.SetChildIndex(this.lvDevices, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.lblNoDevices, 0);
            this.Controls.SetChildIndex(this.lblDevices, 0);
            this.Controls.SetChildIndex(this.workingProgressControl, 0);
            this.Controls.SetChildIndex(this.cbShowOnlyAlarms, 0);
            this.Controls.SetChildIndex(this.btnOfflineButtons, 0);
            this.contextMenu.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSearchDevices;
        private Dorrevia.HRV.PCToolUI.Controls.WorkingProgressControl workingProgressControl;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnOK;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnExit;
        private System.Windows.Forms.Label lblNoDevices;
        private System.Windows.Forms.ListView lvDevices;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnSearch;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnDemo;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnLoadFile;
        private System.Windows.Forms.Label lblDevices;
        private System.Windows.Forms.CheckBox cbShowOnlyAlarms;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnOfflineButtons;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem nameDevice;
    }
}
