/*
 * Hosts the main window that ties device selection, tab pages, wizard overlay and message boxes to
 * the single device held by DeviceMgr.Current. Load wires message box captions, the device's
 * communication-error event, a keyboard message filter and extra system-menu entries, and keeps
 * the tabs hidden. On first activation the form asks once for a language, restarting the
 * application if one is chosen, and then runs device selection. Device selection and window
 * closing both close an open device asynchronously first, and their completion callbacks call
 * ShowSelectDeviceDialog or Close again. m_deviceSelected and m_forcedApplicationExit decide
 * whether exit must be confirmed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using SELTEVIA.Util.Async;
using SELTEVIA.Util.Logging;
using SELTEVIA.UtilUI.Diagnostics;
using SELTEVIA.UtilUI.Logging;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV;
using Dorrevia.HRV.Resources.strings;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Settings;
using Dorrevia.HRV.PCToolUI.Status;
using Dorrevia.HRV.PCToolUI.WeekPlanner;
using Dorrevia.HRV.PCToolUI.TrendCurve;
using Dorrevia.HRV.PCToolUI.Advanced;
using Dorrevia.HRV.PCToolUI.UserManual;
using Dorrevia.HRV.PCToolUI.Service;
using Dorrevia.HRV.PCToolUI.Wizard;
using Dorrevia.HRV.PCToolUI.Language;

namespace HRVPCToolApp
{
    public partial class MainForm : Form, IMsgBoxProvider
    {
        /// <summary>
        /// Logger for this form, used for setup failures and for errors while closing the device
        /// connection.
        /// </summary>
        private readonly ILog m_log;
        /// <summary>
        /// Set on the first Activated event so the language and device dialogs run once, not every
        /// time the window regains focus.
        /// </summary>
        private bool m_initialDialogShown;
        /// <summary>
        /// True while a device is chosen; FormClosing asks for exit confirmation only in this
        /// state, and clears it before the asynchronous close so the second Close call does not ask
        /// again.
        /// </summary>
        private bool m_deviceSelected;
        /// <summary>
        /// Wizard overlay currently covering pnlMain, or null; both creation paths check for null
        /// first, and wizControl_WizardDone sets it back to null.
        /// </summary>
        private WizardMainControl m_wizControl;

        #region System menu stuff

        /// <summary>
        /// Window message sent when a system menu item is picked; WndProc compares against it and
        /// reads the item ID from WParam.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int MF_SEPARATOR = 0x00000800;
        public const int MF_BYPOSITION = 0x00000400;
        public const int MF_STRING = 0x00000000;
        /// <summary>
        /// Item IDs passed to InsertMenu and matched in the WndProc switch, so each value must stay
        /// distinct and identical in both places.
        /// </summary>
        public const int _LogSysMenuID = 1000;
        public const int _DeviceSysMenuID = 1001;
        public const int _AboutSysMenuID = 1002;
        public const int _LanguageSysMenuID = 1003;
        public const int _WizardSysMenuID = 1004;

        #region Native functions

        /// <summary>
        /// With bRevert false this returns the handle of the window's system menu so items can be
        /// inserted into it.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// With MF_BYPOSITION set, wPosition is a zero-based index into the menu rather than an
        /// item ID.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool InsertMenu(IntPtr hMenu,
            int wPosition,
            int wFlags,
            int wIDNewItem,
            string lpNewItem);

        #endregion

        #endregion

        public MainForm()
        {
            m_log = LogManager.GetLogger(this);

            InitializeComponent();

            // Fonts are set after InitializeComponent so they override the values applied from
            // resources.
            lblDiagnoseMode.Font = GDI.FONT_LABEL_SMALL_BOLD_TEXT;
            tabControl.Font = GDI.FONT_LISTVIEW_TEXT;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // set formular text
            Text = string.Format("{0} {1}",
                Common.ProgramCaption,
                string.Format(Common.ProgramCaptionVersion, "1.6.1"));

            // Routes all MsgBox calls to ShowMsgBox below, so message boxes appear as centered
            // dialog controls of this form.
            MsgBox.Provider = this;

            //set appropriate texts on the form
            MsgBox.DefaultCaption =
                Common.ProgramCaption;
            MsgBox.DefaultYesNoCaption =
                Common.MsgBox_Confirm;
            MsgBox.DefaultInfoCaption =
                Common.MsgBox_Information;
            MsgBox.DefaultWarningCaption =
                Common.MsgBox_Warning;
            MsgBox.DefaultErrorCaption =
                Common.MsgBox_Error;
            LogView.Text =
                string.Format("{0} Log", Common.ProgramCaption);

            //set modal dialog owner (necessary for any message boxes)
            Dialog.SetMainForm(this);

            if (DeviceMgr.Current == null)
            {
                m_log.Fatal("No Device created by the DeviceMgr?");
            }

            // A communication error from the device shows an error dialog and reopens device
            // selection; FormClosing removes this handler before closing the device.
            DeviceMgr.Current.CommunicationError += new Dorrevia.HRV.Driver.Device.CommunicationErrorEventHandler(device_CommunicationError);

			// display warning message if building from a local changed or mixed revision backlog
			if (AssemblyConstants.HasLocalModifications || AssemblyConstants.HasMixedRevisions)
			{
				MsgBox.Warning(this, "This is NOT a valid release version!");
            }

            // Add a message filter to capture windows messages
            // These messages are handled in the filter
            Application.AddMessageFilter(new MessageFilter(this));

            // Add custom menu items to predefined system menu
            try
            {
                // Get a handle to a copy of this window's system menu
                IntPtr menu = GetSystemMenu(Handle, false);

                // Add a separator
                InsertMenu(menu, 5, MF_SEPARATOR | MF_BYPOSITION, 0, string.Empty);

                // Add the items
                InsertMenu(menu, 6, MF_BYPOSITION, _DeviceSysMenuID, Common.Menu_ChangeDevice);
                // Positions 5 to 8 place a separator and three items after the menu's existing
                // entries.
                InsertMenu(menu, 7, MF_BYPOSITION, _LanguageSysMenuID, Common.Menu_Language);
                InsertMenu(menu, 8, MF_BYPOSITION, _AboutSysMenuID, Common.Menu_About);

                // The wizard entry and its separator are inserted only in installer or service
                // mode, so _WizardSysMenuID can only reach WndProc in those modes.
                if (ProgramMode.IsInstaller || ProgramMode.IsService)
                {
                    InsertMenu(menu, 9, MF_SEPARATOR | MF_BYPOSITION, 0, string.Empty);
                    InsertMenu(menu, 10, MF_BYPOSITION, _WizardSysMenuID, Common.Menu_Wizard);
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and loading continues without the extra menu entries.
                m_log.Fatal("An error occurred adding items to system menu.", ex);
            }

            // Tabs stay hidden until a device is selected and FillTabControl makes them visible.
            tabControl.Visible = false;
            lblDiagnoseMode.Visible = false;
        }

        /// <summary>
        /// A normal exit passes through here twice: first the close is cancelled and an
        /// asynchronous device close starts, then the callback calls Close again, and the window
        /// closes once CanClose no longer holds.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is asked only for a user-initiated close with a device selected; for
            // example, clicking the close box and answering No cancels here and skips the device
            // block below.
            if (e.CloseReason == CloseReason.UserClosing && m_deviceSelected && !m_forcedApplicationExit &&
                !MsgBox.YesNo(this, Common.Msg_Exit))
            {
                e.Cancel = true;
            }

            if (!e.Cancel && DeviceMgr.Current.CanClose)
            {
                // This close is cancelled because the device is still open; the callback's Close
                // finishes the exit.
                e.Cancel = true;
                m_deviceSelected = false;
                Cursor = Cursors.WaitCursor;
                // Unsubscribing first keeps an error raised during shutdown from opening the
                // device selection dialog.
                DeviceMgr.Current.CommunicationError -= new Dorrevia.HRV.Driver.Device.CommunicationErrorEventHandler(device_CommunicationError);

                // asynchronously close device before terminate
                DeviceMgr.Current.BeginClose(Sync.Synchronize((asyncResult) =>
                    {                       
                        // EndClose failures are only logged; the finally block still calls Close,
                        // so a failed disconnect cannot keep the application open.
                        try
                        {
                            // end async operation
                            DeviceMgr.Current.EndClose(asyncResult);
                        }
                        catch (Exception ex)
                        {
                            m_log.Error("An error occurred close connection to device during app. termination.", ex);
                        }
                        finally
                        {
                            // close app.
                            Close();
                        }
                    }), null);
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // when form is first activated...
            if (!m_initialDialogShown)
            {
                // ...show the initial (device selection) dialog
                m_initialDialogShown = true;

                // init until install language is chosen

                if (ProgramSettings.Instance.IsInitialUserCultureInfoNameSet)
                {
                    // A language was already chosen on an earlier run, so device selection starts
                    // directly.
                    ShowSelectDeviceDialog();
                }
                else
                {
                    // First run: OK saves the flag and restarts so the chosen culture applies from
                    // startup; any other result also saves the flag, so the question is never
                    // repeated, and continues in the current language.
                    if (Dialog.ShowCentered(new LanguageControl()) == DialogResult.OK)
                    {
                        ProgramSettings.Instance.IsInitialUserCultureInfoNameSet = true;
                        ProgramSettings.Instance.Save();
                        Application.Restart();
                    }
                    else
                    {
                        ProgramSettings.Instance.IsInitialUserCultureInfoNameSet = true;
                        ProgramSettings.Instance.Save();
                        ShowSelectDeviceDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the error dialog modally, then reopens device selection, which first closes the
        /// device if it still reports CanClose.
        /// </summary>
        private void device_CommunicationError(Dorrevia.HRV.Driver.Device device, Exception error)
        {
            Dialog.ShowCentered(new CommErrorControl());
            ShowSelectDeviceDialog();
        }

        /// <summary>
        /// Rebuilds the tab pages for the current device and program mode, replacing any pages from
        /// a previous device.
        /// </summary>
        private void FillTabControl()
        {
            // Settings and week planner are omitted for a 514 product version whose CcConnected
            // reads No; such a device gets Status, Trend, Advanced and Manual, plus Service in
            // service mode.
            bool disableTabs = DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.No && DeviceMgr.Current.DeviceInfo.IsProductVersion514;

            List<IPageControl> tabControls = new List<IPageControl>();
            tabControls.Add(new StatusMainControl());
            if (!disableTabs)
            {
                tabControls.Add(new SettingsMainControl());
            }
            if(!disableTabs)
            {
                tabControls.Add(new WeekPlanerMainControl());
            }
            tabControls.Add(new TrendCurveMainControl());
            tabControls.Add(new AdvancedMainControl());
            tabControls.Add(new UserManualMainControl());
            if (ProgramMode.IsService)
            {
                tabControls.Add(new ServiceMainControl());
            }

            Cursor = Cursors.WaitCursor;

            // Clearing first means selecting another device replaces the tabs instead of appending
            // to them.
            tabControl.TabPages.Clear();
            if (tabControl.TabPages.Count == 0)
            {
                foreach (IPageControl control in tabControls)
                {
                    // Each page holds one docked control; tabControl_SelectedIndexChanged relies
                    // on Controls[0] of the selected page being castable to IPageControl.
                    TabPage tp = new TabPage(control.PageCaption);
                    tp.UseVisualStyleBackColor = true;
                    control.PageControl.Dock = DockStyle.Fill;
                    tp.Controls.Add(control.PageControl);
                    tabControl.TabPages.Add(tp);
                }
            }
            tabControl.Visible = true;

            Cursor = Cursors.Default;
        }

        protected override void WndProc(ref Message m)
        {
            // Custom system menu IDs arrive in WParam of WM_SYSCOMMAND.
            if (m.Msg == WM_SYSCOMMAND)
            {
                IntPtr pointerParam = m.WParam;

                switch (pointerParam.ToInt32())
                {
                    // Creates a wizard only when none is open, fills the form with it, hides
                    // pnlMain and starts it right away.
                    case _WizardSysMenuID:
                        {
                            if (m_wizControl == null)
                            {
                                m_wizControl = new WizardMainControl();
                                m_wizControl.WizardDone += new WizardMainControl.WizardDoneEventHandler(wizControl_WizardDone);

                                m_wizControl.Dock = DockStyle.Fill;
                                Controls.Add(m_wizControl);

                                pnlMain.Visible = false;
                                m_wizControl.Start();
                            }
                        }
                        break;
                    case _LogSysMenuID:
                        {
                            LogView.Show();
                        }
                        break;
                    case _DeviceSysMenuID:
                        {
                            // Changing the device uses the same close-then-select path as startup.
                            ShowSelectDeviceDialog();
                        }
                        break;
                    case _LanguageSysMenuID:
                        {
                            // Unlike the first run, no restart happens here; an information
                            // message is shown after OK.
                            if (Dialog.ShowCentered(new LanguageControl()) == DialogResult.OK)
                            { 
                                MsgBox.Info(this, Common.Msg_Changes);
                            }
                        }
                        break;
                    case _AboutSysMenuID:
                        {
                            using (AboutDialog aboutDialog = new AboutDialog())
                            {
                                aboutDialog.ShowDialog();
                            }
                        }
                        break;
                }
            }

            // Every message, including handled custom IDs, still goes to the base so default
            // system commands such as move and close keep working.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Raised by the wizard when finished: unsubscribes, removes and stops it, and clears
        /// m_wizControl so a later menu choice or device selection can create a new one.
        /// </summary>
        private void wizControl_WizardDone()
        {
            m_wizControl.WizardDone -= new WizardMainControl.WizardDoneEventHandler(wizControl_WizardDone);
       
            Controls.Remove(m_wizControl);
            
            m_wizControl.Stop();
            
            m_wizControl = null;
            
            pnlMain.Visible = true;
        }

        /// <summary>
        /// Tells the page control of the selected tab that it was selected; the count check guards
        /// against an empty tab control.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Count > 0)
            {
                ((IPageControl)tabControl.SelectedTab.Controls[0]).PageSelected = true;
            }
        }

        /// <summary>
        /// Set only when the waiting dialog ends with neither Abort nor OK; it suppresses exit
        /// confirmation for that Close.
        /// </summary>
        private bool m_forcedApplicationExit = false;

        /// <summary>
        /// If a device is still open, this starts an asynchronous close and returns; the callback
        /// calls the method again, which then takes the else branch and shows the dialog.
        /// </summary>
        private void ShowSelectDeviceDialog()
        {
            Point point = Location;
            point.Offset(200, 200);
            
            if (DeviceMgr.Current.CanClose)
            {
                // asynchronously close device before proceed with device selection
                DeviceMgr.Current.BeginClose(Sync.Synchronize((asyncResult) =>
                {
                    try
                    {
                        // end async operation
                        DeviceMgr.Current.EndClose(asyncResult);
                    }
                    catch (Exception ex)
                    {
                        m_log.Error("An error occurred close connection to device.", ex);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;

                        // show device selection dialog
                        ShowSelectDeviceDialog();
                    }
                }), null);

                // Wait cursor is shown while the close runs and reset in the callback's finally
                // block.
                Cursor = Cursors.WaitCursor;
            }
            else
            {
                // Tabs are hidden during selection so pages of the previous device are not shown.
                tabControl.Visible = false;

                // Any result other than OK closes the application.
                if (Dialog.ShowCentered(new SelectDeviceControl()) == DialogResult.OK)
                {
                    bool goBackToDiscoverMode = false;

                    // select first tab
                    if (tabControl.TabPages.Count > 0)
                    {
                        tabControl.SelectTab(0);
                    }

                    m_deviceSelected = true;

                    // For a 514 product version with neither AirDial nor Cc connected, a waiting
                    // dialog decides: Abort only suppresses the installer wizard prompt, OK
                    // continues, and any other result forces exit without confirmation.
                    if ((DeviceMgr.Current.DeviceInfo.IsProductVersion514) 
                        && (DeviceMgr.Current.SystemStatus.AirDialConnected.Value == YesNoStatus.No)
                        && (DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.No))
                    {
                        DialogResult wdgRsp;
                        using (WaitingForCcOrAirDialControl waitingControl = new WaitingForCcOrAirDialControl())
                        {
                            wdgRsp = Dialog.ShowCentered(waitingControl);
                        }
                        switch (wdgRsp)
                        {
                            case DialogResult.Abort:
                                {
                                    goBackToDiscoverMode = true;
                                    break;
                                }
                            case DialogResult.OK:
                                {
                                    // Programming Mode set already
                                    break;
                                }
                            default:
                                {
                                    m_forcedApplicationExit = true;
                                    Close();
                                    return;
                                }
                        }
                    }

                    // The diagnostic label is shown only when the device is a diagnostics file
                    // (the FilePath address type).
                    lblDiagnoseMode.Visible = DeviceMgr.Current.DeviceInfo.DeviceAddress.Type == DeviceAddressType.FilePath;

                    // Tabs are rebuilt for the newly selected device after the waiting dialog has
                    // been handled.
                    FillTabControl();

                    // if installer shows first wizzard "device connect-wizzard"
                    if (ProgramMode.IsInstaller && !goBackToDiscoverMode)
                    {
                        ShowWizardControl wizControl = new ShowWizardControl();
                        // Yes creates the wizard overlay or shows an existing one and hides
                        // pnlMain; any other answer stops and removes an existing wizard and shows
                        // pnlMain.
                        if (Dialog.ShowCentered(new ShowWizardControl()) == DialogResult.Yes)
                        {
                            if (m_wizControl == null)
                            {
                                m_wizControl = new WizardMainControl();
                                m_wizControl.WizardDone += new WizardMainControl.WizardDoneEventHandler(wizControl_WizardDone);

                                m_wizControl.Dock = DockStyle.Fill;
                                Controls.Add(m_wizControl);
                            }
                            else
                            {
                                m_wizControl.Visible = true;
                            }

                            pnlMain.Visible = false;
                        }
                        else
                        {
                            if (m_wizControl != null)
                            {
                                Controls.Remove(m_wizControl);
                                
                                m_wizControl.Stop();
                                
                                m_wizControl = null;
                            }

                            pnlMain.Visible = true;
                        }
                    }

                    // Any wizard still present after the branch above is started here, whether new
                    // or already existing.
                    if (m_wizControl != null)
                    {
                        m_wizControl.Start();
                    }
                }
                else
                {
                    m_deviceSelected = false;
                    Close();
                }
            }
        }

        #region IMsgBoxProvider Member

        /// <summary>
        /// When called off the UI thread the method re-invokes itself on the form's thread through
        /// Invoke and returns that result, since the dialog control must be created on the UI
        /// thread; the DialogResult is mapped to MsgBoxResult.
        /// </summary>
        public MsgBoxResult ShowMsgBox(MsgBoxEventArgs e)
        {
            if (InvokeRequired)
            {
                return (MsgBoxResult)Invoke(new ShowMsgBoxEventHandler(ShowMsgBox), e);
            }
            return MsgBoxHelper.GetMsgBoxResult(Dialog.ShowCentered(e.Owner, new MsgBoxControl(e)));
        }

        #endregion

        /// <summary>
        /// Implements <see cref="IMessageFilter"/> to capture keyboard messages.
        /// </summary>
        /// <remarks>The implementation subscribes to all keyboard messages (KEYDOWN/KEYUP) to filter for
        /// the combinations of Shift+Ctrl+L and Shift+Ctrl+O.</remarks>
        private class MessageFilter : IMessageFilter
        {
            private readonly MainForm m_mainForm ;
            /// <summary>
            /// Modifier state is tracked from the key-down and key-up messages of Shift and Ctrl,
            /// not read from the keyboard.
            /// </summary>
            private bool m_shiftDown;
            private bool m_ctrlDown;

            internal MessageFilter(MainForm mainForm)
            {
                m_mainForm = mainForm;
            }

            /// <summary>
            /// Returns true only for the two shortcuts, which removes that key message; for example
            /// Shift down, Ctrl down, then O opens the object browser and swallows the O.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == 0x100)  // WM_KEYDOWN
                {
                    if (m.WParam.ToInt32() == (int)Keys.ShiftKey)
                    {
                        m_shiftDown = true;
                    }
                    else if (m.WParam.ToInt32() == (int)Keys.ControlKey)
                    {
                        m_ctrlDown = true;
                    }
                    else if (m.WParam.ToInt32() == (int)Keys.L)
                    {
                        if (m_shiftDown && m_ctrlDown)
                        {
                            LogView.Show();
                            // Both flags are cleared after a shortcut, so repeating it requires
                            // pressing Shift and Ctrl again.
                            m_shiftDown = false;
                            m_ctrlDown = false;
                            return true;
                        }
                    }
                    else if (m.WParam.ToInt32() == (int)Keys.O)
                    {
                        if (m_shiftDown && m_ctrlDown)
                        {
                            // The object browser receives the current device and its status,
                            // settings and configuration objects.
                            ObjectBrowserForm ob
                                 = new ObjectBrowserForm(DeviceMgr.Current
                                                       , DeviceMgr.Current.SystemStatus
                                                       , DeviceMgr.Current.SystemSettings
                                                       , DeviceMgr.Current.SystemConfiguration
                                                   );
                            ob.Show();

                            m_shiftDown = false;
                            m_ctrlDown = false;
                            return true;
                        }
                    }
                }
                else if (m.Msg == 0x101)  // WM_KEYUP
                {
                    // Releasing Shift or Ctrl clears its flag; other key releases change nothing.
                    if (m.WParam.ToInt32() == (int)Keys.ShiftKey)
                    {
                        m_shiftDown = false;
                    }
                    else
                    {
                        if (m.WParam.ToInt32() == (int)Keys.ControlKey)
                        {
                            m_ctrlDown = false;
                        }
                    }
                }

                return false;
            }
        }

    }
}
