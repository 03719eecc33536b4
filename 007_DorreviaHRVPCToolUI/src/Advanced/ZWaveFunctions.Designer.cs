using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
  partial class ZWaveFunctions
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZWaveFunctions));
      this.btnClose = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
      this.btnConnectThirdParty = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.btnDisconnectThirdParty = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.btnConnectDorrevia = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.btnDisconnectDorrevia = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.btnBroadcast = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.btnReceive = new Dorrevia.HRV.PCToolUI.Controls.ImageButton();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Name = "btnClose";
      // 
      // btnConnectThirdParty
      // 
      this.btnConnectThirdParty.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnConnectThirdParty, "btnConnectThirdParty");
      this.btnConnectThirdParty.Image = HRVImages.ZWaveIconAdd;
      this.btnConnectThirdParty.Name = "btnConnectThirdParty";
      this.btnConnectThirdParty.UseVisualStyleBackColor = false;
      this.btnConnectThirdParty.Click += new System.EventHandler(this.btnConnectThirdParty_Click);
      // 
      // btnDisconnectThirdParty
      // 
      this.btnDisconnectThirdParty.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnDisconnectThirdParty, "btnDisconnectThirdParty");
      this.btnDisconnectThirdParty.Image = HRVImages.ZWaveIconDelete;
      this.btnDisconnectThirdParty.Name = "btnDisconnectThirdParty";
      this.btnDisconnectThirdParty.UseVisualStyleBackColor = false;
      this.btnDisconnectThirdParty.Click += new System.EventHandler(this.btnDisconnectThirdParty_Click);
      // 
      // btnConnectDorrevia
      // 
      this.btnConnectDorrevia.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnConnectDorrevia, "btnConnectDorrevia");
      this.btnConnectDorrevia.Image = HRVImages.ZWaveIconAdd;
      this.btnConnectDorrevia.Name = "btnConnectDorrevia";
      this.btnConnectDorrevia.UseVisualStyleBackColor = false;
      this.btnConnectDorrevia.Click += new System.EventHandler(this.btnConnectDorrevia_Click);
      // 
      // btnDisconnectDorrevia
      // 
      this.btnDisconnectDorrevia.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnDisconnectDorrevia, "btnDisconnectDorrevia");
      this.btnDisconnectDorrevia.Image = HRVImages.ZWaveIconDelete;
      this.btnDisconnectDorrevia.Name = "btnDisconnectDorrevia";
      this.btnDisconnectDorrevia.UseVisualStyleBackColor = false;
      this.btnDisconnectDorrevia.Click += new System.EventHandler(this.btnDisconnectDorrevia_Click);
      // 
      // btnBroadcast
      // 
      this.btnBroadcast.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnBroadcast, "btnBroadcast");
      this.btnBroadcast.Image = HRVImages.ZWaveIconSendNode;
      this.btnBroadcast.Name = "btnBroadcast";
      this.btnBroadcast.UseVisualStyleBackColor = false;
      this.btnBroadcast.Click += new System.EventHandler(this.btnBroadcast_Click);
      // 
      // btnReceive
      // 
      this.btnReceive.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnReceive, "btnReceive");
      this.btnReceive.Image = HRVImages.ZWaveIconShiftController;
      this.btnReceive.Name = "btnReceive";
      this.btnReceive.UseVisualStyleBackColor = false;
      this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
      // 
      // ZWaveFunctions
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.btnReceive);
      this.Controls.Add(this.btnBroadcast);
      this.Controls.Add(this.btnDisconnectDorrevia);
      this.Controls.Add(this.btnConnectDorrevia);
      this.Controls.Add(this.btnDisconnectThirdParty);
      this.Controls.Add(this.btnConnectThirdParty);
      this.Controls.Add(this.btnClose);
      this.Name = "ZWaveFunctions";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.ZWaveFunctions_Load);
      this.Controls.SetChildIndex(this.btnClose, 0);
      this.Controls.SetChildIndex(this.btnConnectThirdParty, 0);
      this.Controls.SetChildIndex(this.btnDisconnectThirdParty, 0);
      this.Controls.SetChildIndex(this.btnConnectDorrevia, 0);
      this.Controls.SetChildIndex(this.btnDisconnectDorrevia, 0);
      this.Controls.SetChildIndex(this.btnBroadcast, 0);
      this.Controls.SetChildIndex(this.btnReceive, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnClose;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnConnectThirdParty;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnDisconnectThirdParty;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnConnectDorrevia;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnDisconnectDorrevia;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnBroadcast;
    private Dorrevia.HRV.PCToolUI.Controls.ImageButton btnReceive;
  }
}
