/*
 * Base form for dialogs: borderless, with a 440 by 320 client area, centred on its parent and kept
 * off the taskbar. While it is shown, it listens for communication errors from the current device.
 * It answers one by setting DialogResult to Abort, which closes a modal form. The handler is
 * attached in Load and detached in FormClosing, so the device's event does not keep referencing a
 * closed dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Driver;

namespace Dorrevia.HRV.PCToolUI
{
  /// <summary>
  /// Base-class for all dialogs.
  /// </summary>
  public class DialogForm : Form
  {
    private System.ComponentModel.IContainer components = null;

    public DialogForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Hook device-events when displaying dialog.
    /// </summary>
    private void DialogForm_Load(object sender, EventArgs e)
    {
      DeviceMgr.Current.CommunicationError += new Device.CommunicationErrorEventHandler(Device_CommunicationError);
    }

    /// <summary>
    /// Unhook device-events when closing the dialog.
    /// </summary>
    private void DialogForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A new delegate removes the handler because delegates for the same method and target
      // compare equal. If DeviceMgr.Current changed after Load, the old device keeps the handler.
      DeviceMgr.Current.CommunicationError -= new Device.CommunicationErrorEventHandler(Device_CommunicationError);
    }

    /// <summary>
    /// Handler for communication error.
    /// </summary>
    private void Device_CommunicationError(Device device, Exception error)
    {
      // The caller of ShowDialog receives Abort as the result.
      this.DialogResult = System.Windows.Forms.DialogResult.Abort;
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
      this.SuspendLayout();
      // 
      // DialogForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(440, 320);
      this.Font = new System.Drawing.Font("Arial", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.Location = new System.Drawing.Point(100, 100);
      this.Name = "DialogForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "DialogForm";
      this.Load += new System.EventHandler(this.DialogForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogForm_FormClosing);
      this.ResumeLayout(false);
    }
  }


}
