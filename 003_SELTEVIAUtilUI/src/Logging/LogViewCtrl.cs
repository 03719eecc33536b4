/*
 * Shows log entries delivered by the static LogEntryHandler.LogEntriesAvailable event in a
 * ListView and lets the user change LogSettings flags. Load copies the current settings into the
 * checkboxes and subscribes, and closing the hosting form unsubscribes. Each incoming batch is
 * moved onto the UI thread and skipped while frozen. Otherwise it is formatted into five columns,
 * coloured by level, inserted at the top and trimmed from the bottom to
 * LogEntryHandler.MaxLogEntries.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;
using SELTEVIA.UtilUI.Message;
namespace SELTEVIA.UtilUI.Logging
{
	public class LogViewCtrl : UserControl
	{
		/// <summary>
		/// When true, incoming entries are dropped, not queued, so nothing logged during a freeze
		/// appears afterwards.
		/// </summary>
		private bool m_freeze;
		private System.ComponentModel.IContainer components;
		private CheckBox cbFreeze;
		private CheckBox cbInfo;
		private CheckBox cbDebug;
		private Panel pnlList;
		private ListView list;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Button btnClear;
		private Panel pnlControl;
		private CheckBox cbLogToFile;
		private Button btnLogFiles;
		private ColumnHeader columnHeader5;
		public LogViewCtrl()
		{
			this.InitializeComponent();
		}
		private void LogViewCtrl_Load(object sender, EventArgs e)
		{
			// Any assignment that changes a box raises its CheckedChanged handler, which writes
			// the same value back to LogSettings.
			this.cbFreeze.Checked = false;
			this.cbDebug.Checked = LogSettings.Instance.LogDebug;
			this.cbInfo.Checked = LogSettings.Instance.LogInfo;
			this.cbLogToFile.Checked = LogSettings.Instance.LogToFile;
			Form form = base.FindForm();
			if (form != null)
			{
				form.FormClosed += new FormClosedEventHandler(this.form_FormClosed);
			}
			// The event is static, so it keeps this control referenced until form_FormClosed
			// removes the handler, and that removal is wired only if FindForm found a form at
			// load.
			LogEntryHandler.LogEntriesAvailable += new LogEntryHandler.LogEntryEventHandler(this.LogManager_LogEntriesAvailable);
		}
		private void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			LogEntryHandler.LogEntriesAvailable -= new LogEntryHandler.LogEntryEventHandler(this.LogManager_LogEntriesAvailable);
		}
		private void btnClear_Click(object sender, EventArgs e)
		{
			this.list.Items.Clear();
		}
		private void cbFreeze_CheckedChanged(object sender, EventArgs e)
		{
			this.m_freeze = this.cbFreeze.Checked;
		}
		private void cbDebug_CheckedChanged(object sender, EventArgs e)
		{
			// Reading the setting back makes the box show the value LogSettings actually kept, and
			// CheckedChanged fires again only if that value differs.
			LogSettings.Instance.LogDebug = this.cbDebug.Checked;
			this.cbDebug.Checked = LogSettings.Instance.LogDebug;
		}
		private void cbInfo_CheckedChanged(object sender, EventArgs e)
		{
			LogSettings.Instance.LogInfo = this.cbInfo.Checked;
			this.cbInfo.Checked = LogSettings.Instance.LogInfo;
		}
		private void cbLogToFile_CheckedChanged(object sender, EventArgs e)
		{
			LogSettings.Instance.LogToFile = this.cbLogToFile.Checked;
			this.cbLogToFile.Checked = LogSettings.Instance.LogToFile;
		}
		private void btnLogFiles_Click(object sender, EventArgs e)
		{
			try
			{
				// With UseShellExecute the folder path is handed to the Windows shell, which opens
				// it instead of running a program, and any failure is shown in an error box.
				using (Process process = new Process
				{
					StartInfo = 
					{
						WorkingDirectory = LogSettings.Instance.LogFilesPath,
						FileName = LogSettings.Instance.LogFilesPath,
						CreateNoWindow = false,
						UseShellExecute = true
					}
				})
				{
					process.Start();
				}
			}
			catch (Exception e2)
			{
				MsgBox.Error(this, string.Format("Failed to launch:\n{0}.", LogSettings.Instance.LogFilesPath), e2);
			}
		}
		private void LogManager_LogEntriesAvailable(LogEntry[] entries)
		{
			// Log events may be raised on any thread, and BeginInvoke queues this same call on the
			// UI thread without blocking the caller.
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				try
				{
					base.BeginInvoke(new LogEntryHandler.LogEntryEventHandler(this.LogManager_LogEntriesAvailable), new object[]
					{
						entries
					});
				}
				catch (InvalidOperationException)
				{
				}
				return;
			}
			if (this.m_freeze)
			{
				return;
			}
			this.list.BeginUpdate();
			LogEntry[] array = entries;
			for (int i = 0; i < array.Length; i++)
			{
				// Each entry is inserted at index 0, so within one batch the last array element
				// ends up on top.
				LogEntry logEntry = array[i];
				ListViewItem listViewItem = new ListViewItem(logEntry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
				listViewItem.SubItems.Add(logEntry.Level.ToString());
				if (logEntry.Details == null)
				{
					listViewItem.SubItems.Add(logEntry.Message);
				}
				else
				{
					if (logEntry.Details is Exception)
					{
						// Line breaks become spaces so the Message column stays on one line, and
						// for an exception only its Message is shown while the tooltip carries the
						// full Details text.
						listViewItem.SubItems.Add(string.Format("{0} ({1})", logEntry.Message, (logEntry.Details as Exception).Message.Replace("\r\n", " ")));
					}
					else
					{
						listViewItem.SubItems.Add(string.Format("{0} ({1})", logEntry.Message, logEntry.Details.ToString().Replace("\r\n", " ")));
					}
					listViewItem.ToolTipText = logEntry.Details.ToString();
				}
				listViewItem.SubItems.Add(logEntry.Location);
				listViewItem.SubItems.Add(logEntry.Logger.Name);
				// Info and any other unlisted level keep the default colours.
				switch (logEntry.Level)
				{
				case LogLevels.Debug:
					listViewItem.ForeColor = Color.Gray;
					break;
				case LogLevels.Warning:
					listViewItem.ForeColor = Color.Red;
					break;
				case LogLevels.Error:
					listViewItem.ForeColor = Color.Black;
					listViewItem.BackColor = Color.LightPink;
					break;
				case LogLevels.Fatal:
					listViewItem.ForeColor = Color.White;
					listViewItem.BackColor = Color.Red;
					break;
				}
				this.list.Items.Insert(0, listViewItem);
				// Drops the oldest rows from the bottom, for example with a limit of 500 and 500
				// rows shown, each new entry removes exactly one.
				while (this.list.Items.Count > LogEntryHandler.MaxLogEntries)
				{
					this.list.Items.RemoveAt(this.list.Items.Count - 1);
				}
			}
			this.list.EndUpdate();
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
			this.cbFreeze = new System.Windows.Forms.CheckBox();
			this.cbInfo = new System.Windows.Forms.CheckBox();
			this.cbDebug = new System.Windows.Forms.CheckBox();
			this.pnlList = new System.Windows.Forms.Panel();
			this.list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.btnClear = new System.Windows.Forms.Button();
			this.pnlControl = new System.Windows.Forms.Panel();
			this.btnLogFiles = new System.Windows.Forms.Button();
			this.cbLogToFile = new System.Windows.Forms.CheckBox();
			this.pnlList.SuspendLayout();
			this.pnlControl.SuspendLayout();
			base.SuspendLayout();
			this.cbFreeze.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbFreeze.Location = new System.Drawing.Point(96, 8);
			this.cbFreeze.Name = "cbFreeze";
			this.cbFreeze.Size = new System.Drawing.Size(72, 24);
			this.cbFreeze.TabIndex = 3;
			this.cbFreeze.Text = "Freeze";
			this.cbFreeze.CheckedChanged += new System.EventHandler(this.cbFreeze_CheckedChanged);
			this.cbInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbInfo.Location = new System.Drawing.Point(256, 8);
			this.cbInfo.Name = "cbInfo";
			this.cbInfo.Size = new System.Drawing.Size(72, 24);
			this.cbInfo.TabIndex = 2;
			this.cbInfo.Text = "Info";
			this.cbInfo.CheckedChanged += new System.EventHandler(this.cbInfo_CheckedChanged);
			this.cbDebug.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbDebug.Location = new System.Drawing.Point(176, 8);
			this.cbDebug.Name = "cbDebug";
			this.cbDebug.Size = new System.Drawing.Size(72, 24);
			this.cbDebug.TabIndex = 1;
			this.cbDebug.Text = "Debug";
			this.cbDebug.CheckedChanged += new System.EventHandler(this.cbDebug_CheckedChanged);
			this.pnlList.Controls.Add(this.list);
			this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlList.Location = new System.Drawing.Point(0, 40);
			this.pnlList.Name = "pnlList";
			this.pnlList.Size = new System.Drawing.Size(924, 378);
			this.pnlList.TabIndex = 4;
			this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5
			});
			this.list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.list.Font = new System.Drawing.Font("Courier New", 8.25f);
			this.list.FullRowSelect = true;
			this.list.GridLines = true;
			this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.list.Location = new System.Drawing.Point(0, 0);
			this.list.Name = "list";
			this.list.ShowItemToolTips = true;
			this.list.Size = new System.Drawing.Size(924, 378);
			this.list.TabIndex = 0;
			this.list.UseCompatibleStateImageBehavior = false;
			this.list.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Timestamp";
			this.columnHeader1.Width = 184;
			this.columnHeader2.Text = "Level";
			this.columnHeader2.Width = 76;
			this.columnHeader3.Text = "Message";
			this.columnHeader3.Width = 475;
			this.columnHeader4.Text = "Location";
			this.columnHeader4.Width = 180;
			this.columnHeader5.Text = "Name";
			this.columnHeader5.Width = 100;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(8, 8);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 0;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.pnlControl.Controls.Add(this.btnLogFiles);
			this.pnlControl.Controls.Add(this.cbLogToFile);
			this.pnlControl.Controls.Add(this.cbFreeze);
			this.pnlControl.Controls.Add(this.cbInfo);
			this.pnlControl.Controls.Add(this.cbDebug);
			this.pnlControl.Controls.Add(this.btnClear);
			this.pnlControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlControl.Location = new System.Drawing.Point(0, 0);
			this.pnlControl.Name = "pnlControl";
			this.pnlControl.Size = new System.Drawing.Size(924, 40);
			this.pnlControl.TabIndex = 3;
			this.btnLogFiles.Location = new System.Drawing.Point(425, 8);
			this.btnLogFiles.Name = "btnLogFiles";
			this.btnLogFiles.Size = new System.Drawing.Size(75, 23);
			this.btnLogFiles.TabIndex = 5;
			this.btnLogFiles.Text = "Log files...";
			this.btnLogFiles.UseVisualStyleBackColor = true;
			this.btnLogFiles.Click += new System.EventHandler(this.btnLogFiles_Click);
			this.cbLogToFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbLogToFile.Location = new System.Drawing.Point(334, 8);
			this.cbLogToFile.Name = "cbLogToFile";
			this.cbLogToFile.Size = new System.Drawing.Size(72, 24);
			this.cbLogToFile.TabIndex = 4;
			this.cbLogToFile.Text = "Log to file";
			this.cbLogToFile.CheckedChanged += new System.EventHandler(this.cbLogToFile_CheckedChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.pnlList);
			base.Controls.Add(this.pnlControl);
			base.Name = "LogViewCtrl";
			base.Size = new System.Drawing.Size(924, 418);
			base.Load += new System.EventHandler(this.LogViewCtrl_Load);
			this.pnlList.ResumeLayout(false);
			this.pnlControl.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
