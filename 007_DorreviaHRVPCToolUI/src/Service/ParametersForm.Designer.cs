using System.Windows.Forms;
namespace Dorrevia.HRV.PCToolUI.Service
{
    public class ParametersForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ParameterListTable parameterListTable;


        public ParametersForm()
        {
            InitializeComponent();
            
        }

        private void ParametersForm_Load(object sender, System.EventArgs e)
        {
            parameterListTable.SetDevice(PCTool.DeviceMgr.Current);
           
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersForm));
            this.parameterListTable = new ParameterListTable();
            this.SuspendLayout();
            // 
            // parameterListTable
            // 
            this.parameterListTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterListTable.Location = new System.Drawing.Point(0, 0);
            this.parameterListTable.Name = "parameterListTable1";
            this.parameterListTable.Size = new System.Drawing.Size(735, 431);
            this.parameterListTable.TabIndex = 0;
            // 
            // ParametersForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(735, 431);
            this.Controls.Add(this.parameterListTable);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ParametersForm";
            this.Text = "Parameters";
            this.Load += new System.EventHandler(this.ParametersForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

       
    }
}
