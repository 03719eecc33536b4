/*
 * Lets the user choose an HRV device and open a connection to it. A search runs asynchronously
 * through the shared DeviceLocator, and LocateCallback hands the results to HandleLocatedDevices,
 * which lists them as tiles. The selected device is opened through DeviceMgr.Current; when the
 * open succeeds, OpenCallback closes the parent form with OK. A device can also be opened from the
 * bundled demo file or, in service mode, from a file the user picks; these paths pass the loaded
 * DiagnosticsFile as async state so OpenCallback can import its week program. UpdateUI switches
 * the progress display and buttons between the searching, idle and connecting states, and the
 * static m_initialSearchDone flag means only the first load in the process starts a search.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Diagnostics;
using Dorrevia.HRV.PCTool.WeekProgram;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Driver.Data;
using SELTEVIA.Util.Async;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Resources;
using HRVPCToolApp.DeviceButler;
using strings = Dorrevia.HRV.Resources.strings;
namespace HRVPCToolApp
{
    public partial class SelectDeviceControl : DialogControl
    {
        /// <summary>
        /// States passed to UpdateUI. Connecting shows progress but leaves the caption labels as
        /// they were.
        /// </summary>
        private enum UIMode
        {
            Searching,
            Idle,
            Connecting
        }

        /// <summary>
        /// List item that keeps the located DeviceInfo, so the OK, double-click and rename handlers
        /// can get back to the device from the selection.
        /// </summary>
        internal class DeviceInfoListViewItem : ListViewItem
        {
            private readonly DeviceInfo m_deviceInfo;
            internal DeviceInfoListViewItem(DeviceInfo deviceInfo)
            {
                m_deviceInfo = deviceInfo;
                // The GetDevice result is dereferenced directly. HandleLocatedDevices calls
                // UpdateDeviceList with the same located devices before it creates any items.
                string deviceName = DeviceButler.DeviceButler.Instance.GetDevice(m_deviceInfo.CCMSerialNumber).DeviceName;

                // Joins the butler-stored name and the settings name, e.g. "A" and "B" give "A -
                // B". This text is also what the list's ascending sort orders by.
                Text = deviceName + " - " + DeviceSettingsMgr.Instance.GetName(m_deviceInfo);
                SubItems.Add(Formatter.ToString(m_deviceInfo.UnitID));
                SubItems.Add(String.Format(strings.Common.UnitHumidity, m_deviceInfo.RelativeHumidity));

                // Each key must match a key added to the image list in SelectDeviceControl_Load.
                // FilePath devices always get DEMO whether or not they have an alarm, and other
                // address types leave ImageKey unset.
                switch (m_deviceInfo.DeviceAddress.Type)
                {
                    case DeviceAddressType.USB:
                        if (deviceInfo.HasAlarm)
                        {
                            ImageKey = "USB_ALARM";
                        }
                        else
                        {
                            ImageKey = "USB";
                        }
                        break;

                    case DeviceAddressType.IPAddress:
                        if (deviceInfo.HasAlarm)
                        {
                            ImageKey = "ETHERNET_ALARM";
                        }
                        else
                        {
                            ImageKey = "ETHERNET";
                        }
                        break;

                    case DeviceAddressType.FilePath:
                        ImageKey = "DEMO";
                        break;
                }
            }

            internal DeviceInfo DeviceInfo
            {
                get
                {
                    return m_deviceInfo;
                }
            }
        }

        /// <summary>
        /// Static, so it is shared across instances: after the first load in the process, later
        /// loads show the locator's earlier results instead of searching again.
        /// </summary>
        private static bool m_initialSearchDone = false;
        private readonly DeviceLocator m_deviceLocator;
        /// <summary>
        /// Mirrors the checkbox and is read by HandleLocatedDevices to filter the list.
        /// </summary>
        private bool m_showOnlyAlarm = false;

        public SelectDeviceControl()
        {
            InitializeComponent();

            lblDevices.Font = GDI.FONT_WIZARD_CAPTION;
            lblNoDevices.Font = GDI.FONT_WIZARD_CAPTION;
            lblSearchDevices.Font = GDI.FONT_WIZARD_CAPTION;
            cbShowOnlyAlarms.Font = GDI.FONT_LABEL_TEXT;

            m_log = LogManager.GetLogger(this);
            // The locator instance keeps LocatedDevices between control instances, and the reuse
            // path in SelectDeviceControl_Load reads those stored results.
            m_deviceLocator = DeviceLocator.Instance;
        }

        private void SelectDeviceControl_Load(object sender, EventArgs e)
        {
            //Hide Offline HRV Device button in IsService mode is off
            if (!ProgramMode.IsService)
            {
                this.btnOfflineButtons.Visible = false;
            }
            else
            {
                this.btnOfflineButtons.Visible = true;
            }
                

            // Keys added here are the ImageKey values chosen by DeviceInfoListViewItem; icons are
            // 42x42 at 32-bit colour depth.
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(42, 42);
            Bitmap bmpUSB = ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemUSB);
            Bitmap bmpETHERNET = ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemEthernet);
            Bitmap bmpUSBAlarm = ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemUSBWithAlarm);
            Bitmap bmpETHERNETAlarm = ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemEthernetWithAlarm);
            Bitmap bmpDemo = Dorrevia.HRV.PCToolUI.Properties.Resources.warning;

            imageList.Images.Add("USB", bmpUSB);
            imageList.Images.Add("ETHERNET", bmpETHERNET);
            imageList.Images.Add("USB_ALARM", bmpUSBAlarm);
            imageList.Images.Add("ETHERNET_ALARM", bmpETHERNETAlarm);
            imageList.Images.Add("DEMO", bmpDemo);
            lvDevices.LargeImageList = imageList;

            lvDevices.Items.Clear();
            workingProgressControl.Visible = false;
            lblNoDevices.Visible = false;
            // With DialogResult None, clicking OK does not close the parent form by itself. The
            // form closes only when OpenCallback sets ParentForm.DialogResult after a successful
            // open.
            btnOK.DialogResult = DialogResult.None;

            btnLoadFile.Visible = ProgramMode.IsService;

            if (m_initialSearchDone)
            {
                HandleLocatedDevices();
            }
            else
            {
                // The search is started by calling the click handler directly. It completes
                // asynchronously, so the flag is set even if that first search later fails.
                btnSearch_Click(this, EventArgs.Empty);
                m_initialSearchDone = true;
            }
        }

        /// <summary>
        /// Every action button is enabled only in Idle, and Load File also needs service mode. The
        /// offline button is forced off whenever the butler has no offline devices, whatever the
        /// mode.
        /// </summary>
        private void UpdateUI(UIMode mode)
        {
            switch (mode)
            {
                case UIMode.Searching:
                    workingProgressControl.Visible = true;
                    lblDevices.Visible = false;
                    lblSearchDevices.Visible = true;
                    break;
                case UIMode.Idle:
                    workingProgressControl.Visible = false;
                    lblDevices.Visible = true;
                    lblSearchDevices.Visible = false;
                    break;

                case UIMode.Connecting:
                    workingProgressControl.Visible = true;
                    break;
            }
            btnOK.Enabled = (mode == UIMode.Idle);
            btnLoadFile.Enabled = ProgramMode.IsService && mode == UIMode.Idle;
            btnDemo.Enabled = (mode == UIMode.Idle);
            btnSearch.Enabled = (mode == UIMode.Idle);
            btnExit.Enabled = (mode == UIMode.Idle);
            btnOfflineButtons.Enabled = (mode == UIMode.Idle);

            if (DeviceButler.DeviceButler.Instance.OfflineDevices.Count == 0)
                btnOfflineButtons.Enabled = false;
        }
        /// <summary>
        /// Resolves the unit type of the selected device, asking the user for it when needed, then
        /// starts an asynchronous open whose result arrives in OpenCallback.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvDevices.SelectedItems.Count == 0)
            {
                MsgBox.Info(this, strings.Common.Search_NoDeviceSelected);
                return;
            }

            // MultiSelect is off, so index 0 is the single chosen item.
            DeviceInfo t_selectedDevice = ((DeviceInfoListViewItem)(lvDevices.SelectedItems[0])).DeviceInfo;

            HrvUnitType foundHrvUnit = HrvUnitSettings.Instance.HrvUnitType.Find(
                delegate (HrvUnitType t)
                {
                    return (t.CCMSerialNumber == t_selectedDevice.CCMSerialNumber);
                });

            // For w1Old or w2a2Unspecified units with no stored type for this serial number, the
            // user must pick one in SelectHrvUnitType. Cancelling that dialog aborts the open.
            if (t_selectedDevice.UnitID == UnitID.w1Old)
            {
                if (foundHrvUnit == null)//HrvUnitType var felt ID og detekteret enhed ikke magen til, skal Enhedstype vælges.
                {
                    if (Dialog.ShowCentered(new SelectHrvUnitType(t_selectedDevice)) != DialogResult.OK)
                        return;
                }
            }
            else if (t_selectedDevice.UnitID == UnitID.w2a2Unspecified)
            {
                if (foundHrvUnit == null)//HrvUnitType var felt ID og detekteret enhed ikke magen til, skal Enhedstype vælges.
                {
                    if (Dialog.ShowCentered(new SelectHrvUnitType(t_selectedDevice)) != DialogResult.OK)
                        return;
                }
            }

            // The lookup runs again after the dialog so a type stored by it, if any, is picked up.
            // A found type overrides the detected UnitID for every unit, not only the two cases
            // above.
            foundHrvUnit = HrvUnitSettings.Instance.HrvUnitType.Find(
                delegate(HrvUnitType t)
                {
                    return (t.CCMSerialNumber == t_selectedDevice.CCMSerialNumber);
                });
            if (foundHrvUnit != null)
            {
                t_selectedDevice.ManualSetUnitID(foundHrvUnit.UnitId);
            }

            Console.Out.WriteLine("UnitID: " + t_selectedDevice.UnitID.ToString());

            // No async state is passed, so OpenCallback skips the week program import for live
            // devices.
            DeviceMgr.Current.BeginOpen(((DeviceInfoListViewItem)(lvDevices.SelectedItems[0])).
                DeviceInfo.DeviceAddress,
                Sync.Synchronize(OpenCallback), null);

            // Connecting disables all buttons until OpenCallback sets Idle again.
            UpdateUI(UIMode.Connecting);
        }

        private void btnDemo_Click(object sender, EventArgs e)
        {
            // DEMO.hrv is expected beside the executable. Any load failure is logged and shown,
            // and nothing is opened.
            string diagnosticsFileDemo = System.IO.Path.Combine(Application.StartupPath, "DEMO.hrv");
            DiagnosticsFile diagnosticsFile = null;
            string deviceFilePath;
            try
            {
                diagnosticsFile = DiagnosticsFile.Load(diagnosticsFileDemo);
                deviceFilePath = diagnosticsFile.DeviceFilePath;
            }
            catch (Exception ex)
            {
                m_log.Error("Error loading demo file.", ex);
                MsgBox.Error(this, strings.Common.Error_DiagnosticsLoadFileError, ex);
                return;
            }
            // The DiagnosticsFile travels as async state so OpenCallback can import its week
            // program.
            DeviceMgr.Current.BeginOpen(DeviceAddress.FromFile(deviceFilePath), Sync.Synchronize(OpenCallback), diagnosticsFile);

            UpdateUI(UIMode.Connecting);
        }

        /// <summary>
        /// Only visible in service mode. A .xml file is opened directly as the device file with
        /// null state; any other file is loaded as a DiagnosticsFile. The extension check ignores
        /// case, so "DATA.XML" takes the xml path.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDiagnostics = new OpenFileDialog();
            openDiagnostics.Title = strings.Common.SelectDiagnosticFile;
            openDiagnostics.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openDiagnostics.Filter = String.Format("{0} (*.hrv)|*.hrv|{0} (*.xml)|*.xml", strings.Common.DiagnosticFiles);
            openDiagnostics.DefaultExt = "hrv";

            if (openDiagnostics.ShowDialog(this) == DialogResult.OK)
            {
                DiagnosticsFile diagnosticsFile = null;
                string deviceFilePath;
                if (openDiagnostics.FileName.ToLowerInvariant().EndsWith(".xml"))
                {
                    // Load current/serial number input file
                    deviceFilePath = openDiagnostics.FileName;
                }
                else
                {
                    // Load diagnostics data from file
                    try
                    {
                        diagnosticsFile = DiagnosticsFile.Load(openDiagnostics.FileName);
                        deviceFilePath = diagnosticsFile.DeviceFilePath;
                    }
                    catch (Exception ex)
                    {
                        m_log.Error("Error loading diagnostics file.", ex);
                        MsgBox.Error(this, strings.Common.Error_DiagnosticsLoadFileError, ex);
                        return;
                    }
                }
                DeviceMgr.Current.BeginOpen(DeviceAddress.FromFile(deviceFilePath), Sync.Synchronize(OpenCallback), diagnosticsFile);

                UpdateUI(UIMode.Connecting);
            }
        }

        /// <summary>
        /// Sets Idle first so the buttons come back even if EndOpen throws. An open failure shows
        /// an error and leaves the dialog open; a failed week program import is only logged and
        /// still closes with OK.
        /// </summary>
        private void OpenCallback(IAsyncResult asyncResult)
        {
            UpdateUI(UIMode.Idle);
            try
            {
                DeviceMgr.Current.EndOpen(asyncResult);
                if ((asyncResult.AsyncState!=null) && (asyncResult.AsyncState is DiagnosticsFile))
                {
                    DiagnosticsFile diagnosticsData = (DiagnosticsFile)asyncResult.AsyncState;
                    if (diagnosticsData.WeekProgramFilePath != null)
                    {
                        try
                        {
                            WeekProgramMgr.Instance.ImportWeekProgram(diagnosticsData.WeekProgramFilePath);
                        }
                        catch (Exception ex)
                        { 
                            m_log.Error(ex.Message, ex); 
                        }
                    }
                } 
                // Setting the parent form's DialogResult closes it when it is shown modally.
                ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MsgBox.Error(this, strings.Common.Error_CommErrorOpenConnectionFailed, ex);
            }
        }

        /// <summary>
        /// Double-click acts as OK only when btnOK is enabled, which UpdateUI allows only in Idle
        /// mode.
        /// </summary>
        private void lvDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (btnOK.Enabled)
            {
                btnOK_Click(this, EventArgs.Empty);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The list is cleared after the search starts; LocateCallback refills it.
            m_deviceLocator.BeginLocate(false, Sync.Synchronize(LocateCallback), null);

            lvDevices.Items.Clear();
            lblNoDevices.Visible = false;

            UpdateUI(UIMode.Searching);
        }

        /// <summary>
        /// Search errors are logged and shown. The UI returns to Idle whether or not the search
        /// succeeded.
        /// </summary>
        private void LocateCallback(IAsyncResult asyncResult)
        {
            try
            {
                m_deviceLocator.EndLocate(asyncResult);
                HandleLocatedDevices();
            }
            catch (Exception ex)
            {
                m_log.Error("Device locator error.", ex);
                MsgBox.Error(this, strings.Common.Error_SearchFailed, ex);
            }

            UpdateUI(UIMode.Idle);
        }

        /// <summary>
        /// Rebuilds the list from the locator's current results without searching. It is also used
        /// on load, after a filter change and after a rename. The offline button text shows the
        /// butler's offline count, e.g. 3.
        /// </summary>
        private void HandleLocatedDevices()
        {
            DeviceButler.DeviceButler.Instance.UpdateDeviceList(m_deviceLocator.LocatedDevices);
            btnOfflineButtons.Text = String.Format(strings.Common.OfflineHRVDevices_Button, DeviceButler.DeviceButler.Instance.OfflineDevices.Count);
            if (DeviceButler.DeviceButler.Instance.OfflineDevices.Count == 0)
                btnOfflineButtons.Enabled = false;

            lvDevices.Items.Clear();

            bool addItem;
            foreach (DeviceInfo deviceInfo in m_deviceLocator.LocatedDevices)
            {
                addItem = true;

                // When the filter is on, only devices with an alarm are added.
                if (!deviceInfo.HasAlarm && m_showOnlyAlarm)
                    addItem = false;

                if (addItem)
                    lvDevices.Items.Add(new DeviceInfoListViewItem(deviceInfo));
            }
            // The no-devices label also shows when the filter hides every located device.
            lblNoDevices.Visible = (lvDevices.Items.Count == 0);
        }

        /// <summary>
        /// The inline edit is always cancelled. The typed label goes to SetName and the list is
        /// rebuilt, so the item text comes from the stored names rather than the raw typed string.
        /// </summary>
        private void lvDevices_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            DeviceInfoListViewItem listviewItem = lvDevices.Items[e.Item] as DeviceInfoListViewItem;
            if (listviewItem != null)
            {
                UseWaitCursor = true;

                e.CancelEdit = true;
                try
                {
                    DeviceSettingsMgr.Instance.SetName(listviewItem.DeviceInfo, e.Label);
                }
                catch (Exception ex)
                {
                    m_log.Error("Device locator error.", ex);
                    MsgBox.Error(this, strings.Common.Error_SaveProgramSettings);
                }
                HandleLocatedDevices();

                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Refilters the existing results; no new search is started.
        /// </summary>
        private void cbShowOnlyAlarms_CheckedChanged(object sender, EventArgs e)
        {
            m_showOnlyAlarm = cbShowOnlyAlarms.Checked;

            HandleLocatedDevices();
        }

        /// <summary>
        /// The count is re-read after the dialog closes so the label matches the butler's current
        /// offline list. This handler can disable the button but never re-enables it.
        /// </summary>
        private void btnOfflineButtons_Click(object sender, EventArgs e)
        {
            OfflineDevicesForm form = new OfflineDevicesForm();
            form.ShowDialog(this);
            form.Dispose();
            btnOfflineButtons.Text = String.Format(strings.Common.OfflineHRVDevices_Button, DeviceButler.DeviceButler.Instance.OfflineDevices.Count);
            if (DeviceButler.DeviceButler.Instance.OfflineDevices.Count == 0)
                btnOfflineButtons.Enabled = false;
        }

        /// <summary>
        /// The rename item is enabled only while a device is selected.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (lvDevices.SelectedItems.Count > 0)
                nameDevice.Enabled = true;
            else nameDevice.Enabled = false;
        }

        /// <summary>
        /// Renames through DeviceNameForm. On OK, the item text is updated in place from GetDevice
        /// instead of rebuilding the list, and the device is then passed to SetDeviceName.
        /// </summary>
        private void nameDevice_Click(object sender, EventArgs e)
        {
            if (lvDevices.SelectedItems.Count > 0)
            {
                DeviceInfoListViewItem listviewItem = lvDevices.SelectedItems[0] as DeviceInfoListViewItem;
                DeviceInfoPersist device = DeviceButler.DeviceButler.Instance.GetDevice(listviewItem.DeviceInfo.CCMSerialNumber);
                if (device != null)
                {
                    DeviceNameForm form = new DeviceNameForm(device);
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        listviewItem.Text = DeviceButler.DeviceButler.Instance.GetDevice(listviewItem.DeviceInfo.CCMSerialNumber).DeviceName + " - " + DeviceSettingsMgr.Instance.GetName(listviewItem.DeviceInfo);
                        DeviceButler.DeviceButler.Instance.SetDeviceName(device);
                    }
                    form.Dispose();
                }
            }
        }
    }
}
