/*
 * Shows the unit's alarm log in a dialog. On load it starts an asynchronous read through
 * DeviceMgr.Current, and the callback fills a list of timestamps, with one item per entry, and
 * each item keeps the entry it came from. Selecting a single item writes that alarm's name and
 * description into the description box, or its code and context when AlarmText does not know the
 * alarm. The list and the Close button stay disabled from the start of the read until the callback
 * has run, whether the read succeeded or failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class AlarmLogControl : DialogControl
    {
        private IContainer components;
        private RichTextBox lblDescription;
        private RoundButtonControl btnClose;
        private ListView lvAlarms;
        private ColumnHeader chTimestamp;
        private RichTextBox lblAlarmDescription;

        public AlarmLogControl()
        {
            InitializeComponent();

            lblAlarmDescription.Font = GDI.FONT_LABEL_TEXT;
            lblDescription.Font = GDI.FONT_LABEL_TEXT;

            lvAlarms.Font = GDI.FONT_LISTVIEW_TEXT;
        }

        /// <summary>
        /// Clearing the list first removes the placeholder rows the designer loads from resources,
        /// so only entries read from the device are ever listed.
        /// </summary>
        private void AlarmLogSettingsControl_Load(object sender, System.EventArgs e)
        {
            lblAlarmDescription.Text = "";
            lvAlarms.Items.Clear();

            DeviceMgr.Current.BeginReadAlarmLog(
                (AsyncCallback)Sync.Synchronize(new AsyncCallback(ReadCallback)), null);

            UpdateUI(true);
        }

        /// <summary>
        /// Runs when the asynchronous read finishes. Any exception from EndReadAlarmLog or from
        /// filling the list is logged and shown in a message box, and the list keeps whatever was
        /// added before the failure.
        /// </summary>
        private void ReadCallback(IAsyncResult asyncResult)
        {
            try
            {
                var alarmLog = DeviceMgr.Current.EndReadAlarmLog(asyncResult);

                lvAlarms.Items.Clear();

                foreach (var entry in alarmLog)
                    lvAlarms.Items.Add(new AlarmLogEntryListViewItem(entry));

                // Selecting the first row raises SelectedIndexChanged, so its description appears
                // without a click. An empty log leaves the description blank.
                if (lvAlarms.Items.Count > 0)
                    lvAlarms.SelectedIndices.Add(0);
            }
            catch (Exception ex)
            {
                m_log.Error("An error occurred reading alarm log.", ex);
                MsgBox.Error(this, strings.Common.Error_FailedToRead, ex);
            }

            // This call sits outside the try so the controls are enabled again even after a failed
            // read.
            UpdateUI(false);
        }

        private void UpdateUI(bool working)
        {
            lvAlarms.Enabled = !working;
            btnClose.Enabled = !working;
            UseWaitCursor = working;
        }

        private void lvAlarms_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With several items selected, or none, the description is cleared rather than showing
            // one of the entries.
            if (lvAlarms.SelectedItems.Count == 1)
            {
                var info = new AlarmText(
                    ((AlarmLogEntryListViewItem)lvAlarms.SelectedItems[0]).Entry);
                if (info.IsKnown)
                    lblAlarmDescription.Text = string.Format("{0}\r\n{1}", info.Name, info.Description);
                else
                    lblAlarmDescription.Text = string.Format("{0} / {1}", info.Code, info.Context);
            }
            else
                lblAlarmDescription.Text = string.Empty;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AlarmLogControl));
            this.lblDescription = new RichTextBox();
            this.lvAlarms = new ListView();
            this.chTimestamp = new ColumnHeader();
            this.lblAlarmDescription = new RichTextBox();
            this.btnClose = new RoundButtonControl();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = Color.White;
            this.lblDescription.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.ReadOnly = true;
            this.lblDescription.TabStop = false;
            // 
            // lvAlarms
            // 
            resources.ApplyResources(this.lvAlarms, "lvAlarms");
            this.lvAlarms.BorderStyle = BorderStyle.FixedSingle;
            this.lvAlarms.Columns.AddRange(new ColumnHeader[] {
                this.chTimestamp});
            this.lvAlarms.FullRowSelect = true;
            this.lvAlarms.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvAlarms.HideSelection = false;
            this.lvAlarms.Items.AddRange(new ListViewItem[] {
                (ListViewItem)resources.GetObject("lvAlarms.Items"),
                (ListViewItem)resources.GetObject("lvAlarms.Items1"),
                (ListViewItem)resources.GetObject("lvAlarms.Items2"),
                (ListViewItem)resources.GetObject("lvAlarms.Items3"),
                (ListViewItem)resources.GetObject("lvAlarms.Items4"),
                (ListViewItem)resources.GetObject("lvAlarms.Items5"),
                (ListViewItem)resources.GetObject("lvAlarms.Items6"),
                (ListViewItem)resources.GetObject("lvAlarms.Items7"),
                (ListViewItem)resources.GetObject("lvAlarms.Items8"),
                (ListViewItem)resources.GetObject("lvAlarms.Items9")});
            this.lvAlarms.Name = "lvAlarms";
            this.lvAlarms.UseCompatibleStateImageBehavior = false;
            this.lvAlarms.View = View.Details;
            this.lvAlarms.SelectedIndexChanged += new System.EventHandler(this.lvAlarms_SelectedIndexChanged);
            // 
            // chTimestamp
            // 
            resources.ApplyResources(this.chTimestamp, "chTimestamp");
            // 
            // lblAlarmDescription
            // 
            resources.ApplyResources(this.lblAlarmDescription, "lblAlarmDescription");
            this.lblAlarmDescription.BackColor = Color.White;
            this.lblAlarmDescription.BorderStyle = BorderStyle.None;
            this.lblAlarmDescription.Name = "lblAlarmDescription";
            this.lblAlarmDescription.ReadOnly = true;
            this.lblAlarmDescription.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Name = "btnClose";
            // 
            // AlarmLogControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblAlarmDescription);
            this.Controls.Add(this.lvAlarms);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnClose);
            this.Name = "AlarmLogControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.AlarmLogSettingsControl_Load);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.lvAlarms, 0);
            this.Controls.SetChildIndex(this.lblAlarmDescription, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private class AlarmLogEntryListViewItem : ListViewItem
        {
            private readonly AlarmLogEntry m_entry;

            public AlarmLogEntryListViewItem(AlarmLogEntry entry)
            {
                m_entry = entry;

                Text = entry.TimeStamp.ToString("G");
            }

            public AlarmLogEntry Entry
            {
                get { return m_entry; }
            }
        }
    }
}
