/*
 * Presents six buttons, each of which opens its own sub-dialog for one wireless network function
 * through Dialog.ShowSettings at offset 50, 50. On load, each button is enabled only if the
 * current device reports that it can run the matching function. That check runs once per button
 * and is never repeated, so a device change while the dialog is open leaves the button states as
 * they were.
 */
using System;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
  public partial class ZWaveFunctions : DialogControl
  {
    public ZWaveFunctions()
    {
      // This must run first, because it creates the buttons whose fonts are set below.
      InitializeComponent();

      // These fonts are set after the designer's resources are applied, so they take the place of
      // any font from the resource file.
      this.btnBroadcast.Font = GDI.FONT_LABEL_TEXT;
      this.btnConnectDorrevia.Font = GDI.FONT_LABEL_TEXT;
      this.btnConnectThirdParty.Font = GDI.FONT_LABEL_TEXT;
      this.btnDisconnectDorrevia.Font = GDI.FONT_LABEL_TEXT;
      this.btnDisconnectThirdParty.Font = GDI.FONT_LABEL_TEXT;
      this.btnReceive.Font = GDI.FONT_LABEL_TEXT;
    }

    private void ZWaveFunctions_Load(object sender, EventArgs e)
    {
      // Every query goes through PCTool.DeviceMgr.Current, so Current must be set when the dialog
      // loads. A disabled button ignores clicks, which keeps unsupported functions from opening.
      this.btnConnectThirdParty.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.Connect3PartyDevice);
      this.btnDisconnectThirdParty.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.Disconnect3PartyDevice);
      this.btnConnectDorrevia.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.ConnectCCMTo3PartyController);
      this.btnDisconnectDorrevia.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.DisconnectCCMFrom3PartyController);
      this.btnBroadcast.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.BroadcastNodeInformation);
      this.btnReceive.Enabled = PCTool.DeviceMgr.Current.CanExecuteZWaveFunction(Driver.ZWaveFunctions.ReceiveControllerShift);
    }

    private void btnConnectThirdParty_Click(object sender, EventArgs e)
    {
      // Each click builds a new sub-dialog instance.
      Dialog.ShowSettings(new ZWaveConnectThirdParty(), 50, 50);
    }

    private void btnDisconnectThirdParty_Click(object sender, EventArgs e)
    {
      Dialog.ShowSettings(new ZWaveDisconnectThirdParty(), 50, 50);
    }

    private void btnConnectDorrevia_Click(object sender, EventArgs e)
    {
      Dialog.ShowSettings(new ZWaveConnectDorrevia(), 50, 50);
    }

    private void btnDisconnectDorrevia_Click(object sender, EventArgs e)
    {
      Dialog.ShowSettings(new ZWaveDisconnectDorrevia(), 50, 50);
    }

    private void btnBroadcast_Click(object sender, EventArgs e)
    {
      Dialog.ShowSettings(new ZWaveBroadcastNodeInfo(), 50, 50);
    }

    private void btnReceive_Click(object sender, EventArgs e)
    {
      Dialog.ShowSettings(new ZWaveReceiveControllerShift(), 50, 50);
    }
  }
}
