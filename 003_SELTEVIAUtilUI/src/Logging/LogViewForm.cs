/*
 * Hosts a LogViewCtrl that fills the whole window and sets the window icon on load, and closing
 * this form is what unsubscribes the control from log events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SELTEVIA.UtilUI.Resources;
namespace SELTEVIA.UtilUI.Logging
{
	internal class LogViewForm : Form
	{
		private IContainer components;
		private LogViewCtrl logViewCtrl;
		internal LogViewForm()
		{
			this.InitializeComponent();
		}
		private void LogViewForm_Load(object sender, EventArgs e)
		{
			base.Icon = IconsAndImages.LogViewFormIcon;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.logViewCtrl = new LogViewCtrl();
			base.SuspendLayout();
			this.logViewCtrl.Dock = DockStyle.Fill;
			this.logViewCtrl.Location = new System.Drawing.Point(0, 0);
			this.logViewCtrl.Name = "logViewCtrl";
			this.logViewCtrl.Size = new System.Drawing.Size(831, 532);
			this.logViewCtrl.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(831, 532);
			base.Controls.Add(this.logViewCtrl);
			base.Name = "LogViewFormImpl";
			this.Text = "Log View";
			base.Load += new EventHandler(this.LogViewForm_Load);
			base.ResumeLayout(false);
		}
	}
}
