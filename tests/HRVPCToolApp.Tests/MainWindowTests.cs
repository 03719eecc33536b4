/*
 * Drives the real main window through a subclass that skips its first-activation dialogs and
 * exposes the system menu and the key filter. A modal dialog keeps the test thread inside its own
 * message loop, so each test first arms WhenShown. WhenShown is a WinForms timer whose ticks run
 * inside that loop; it finds the dialog among Application.OpenForms and answers it, and disposing
 * the timer when the using block ends stops the search. Each test gets a freshly shown window.
 * Dispose undoes what Load changed in shared state: the MsgBox provider and the subscription to
 * DeviceMgr.Current's CommunicationError. Private members are reached by reflection where nothing
 * public exposes them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Language;
using Dorrevia.HRV.PCToolUI.Wizard;
using Dorrevia.HRV.Resources.strings;
using SELTEVIA.UtilUI.Diagnostics;
using SELTEVIA.UtilUI.Logging;
using SELTEVIA.UtilUI.Message;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// The main window as loaded (message box provider, dialog owner, key filter), its system menu
    /// items, shortcuts, message boxes and exit. Dialogs are answered by WhenShown while the
    /// program waits in them.
    /// </summary>
    [Collection("App")]
    public class MainWindowTests : IDisposable
    {
        private readonly Window m_form;

        public MainWindowTests()
        {
            // Show creates the handle and runs Load, which installs the message box provider, the
            // dialog owner and the key filter.
            m_form = new Window();
            m_form.Show();
        }

        public void Dispose()
        {
            // Clearing the provider keeps later tests from showing boxes through a disposed
            // window.
            MsgBox.Provider = null;
            // Load subscribed the window to the shared device's errors; closing with no unit open
            // leaves it subscribed.
            EventInfo error = typeof(Device).GetEvent("CommunicationError");
            // CreateDelegate builds a handler with the same target and method as the one Load
            // subscribed; delegates with equal target and method compare equal, so
            // RemoveEventHandler finds and removes it.
            error.RemoveEventHandler(DeviceMgr.Current, Delegate.CreateDelegate(error.EventHandlerType, m_form, "device_CommunicationError"));
            m_form.Dispose();
        }

        [Theory]
        [InlineData(MsgBoxButtons.OK, 0, MsgBoxResult.OK)]
        [InlineData(MsgBoxButtons.OKCancel, 1, MsgBoxResult.Cancel)]
        [InlineData(MsgBoxButtons.AbortRetryIgnore, 0, MsgBoxResult.Abort)]
        [InlineData(MsgBoxButtons.AbortRetryIgnore, 1, MsgBoxResult.Retry)]
        [InlineData(MsgBoxButtons.AbortRetryIgnore, 2, MsgBoxResult.Ignore)]
        [InlineData(MsgBoxButtons.YesNoCancel, 1, MsgBoxResult.No)]
        [InlineData(MsgBoxButtons.YesNo, 0, MsgBoxResult.Yes)]
        [InlineData(MsgBoxButtons.RetryCancel, 1, MsgBoxResult.Cancel)]
        public void MessageBoxButtonGivesItsResult(MsgBoxButtons buttons, int index, MsgBoxResult expected)
        {
            // The index picks among the buttons that carry a result, in their control order; for
            // example, AbortRetryIgnore with index 2 gives Ignore.
            using (WhenShown(f => Shows(f, typeof(MsgBoxControl)), f => ResultButtons(f)[index].PerformClick()))
            {
                Assert.Equal(expected, MsgBox.Show(m_form, "Text", buttons, MsgBoxIcon.Info));
            }
        }

        [Theory]
        [InlineData(MsgBoxDefaultButton.None, MsgBoxResult.Yes)]
        [InlineData(MsgBoxDefaultButton.Button2, MsgBoxResult.No)]
        public void DefaultButtonAnswersEnter(MsgBoxDefaultButton defaultButton, MsgBoxResult expected)
        {
            // The accept button follows the default: None leaves the first button (Yes), and
            // Button2 makes it No.
            using (WhenShown(f => Shows(f, typeof(MsgBoxControl)), f => f.AcceptButton.PerformClick()))
            {
                Assert.Equal(expected, MsgBox.Show(m_form, "Text", MsgBoxButtons.YesNo, MsgBoxIcon.Warning, defaultButton));
            }
        }

        [Fact]
        public void ErrorMessageUnfoldsItsDetails()
        {
            string details = null;
            using (WhenShown(f => Shows(f, typeof(MsgBoxControl)), f =>
            {
                // The details text box starts hidden; the only button without a DialogResult
                // toggles it without closing the box.
                TextBox box = f.Controls[0].Controls.OfType<TextBox>().Single();
                Assert.False(box.Visible);
                f.Controls[0].Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.None).PerformClick();
                // Details stay null if the box did not unfold, which makes the Contains check
                // below fail.
                details = box.Visible ? box.Text : null;
                // The first result button closes the box so that MsgBox.Error returns.
                ResultButtons(f)[0].PerformClick();
            }))
            {
                MsgBox.Error(m_form, "Text", new InvalidOperationException("Unit gone"));
            }
            // The unfolded details hold the exception's type name and message.
            Assert.Contains("InvalidOperationException: Unit gone", details);
        }

        [Fact]
        public void WithoutMainWindowTheDefaultBoxAnswers()
        {
            // Without a provider, MsgBox falls back to its own form, which is matched by type
            // name; the owner is null.
            MsgBox.Provider = null;
            using (WhenShown(f => f.GetType().Name == "DefaultMsgBoxForm", f => f.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick()))
            {
                Assert.Equal(MsgBoxResult.No, MsgBox.Show(null, "Text", "Details", MsgBoxButtons.YesNoCancel, MsgBoxIcon.Error));
            }
        }

        [Theory]
        [InlineData(MainForm._LanguageSysMenuID, typeof(LanguageControl))]
        [InlineData(MainForm._DeviceSysMenuID, typeof(SelectDeviceControl))]
        [InlineData(MainForm._WizardSysMenuID, typeof(WizardMainControl))]
        public void SystemMenuItemOpensItsScreen(int id, Type screen)
        {
            bool shown = false;
            // f != m_form keeps the main window, which may host the screen itself, from matching;
            // Cancel closes the dialog.
            using (WhenShown(f => f != m_form && Shows(f, screen), f => { shown = true; f.DialogResult = DialogResult.Cancel; }))
            {
                try
                {
                    m_form.SysCommand(id);
                }
                catch (ObjectDisposedException) when (m_form.IsDisposed)
                {
                    // Leaving device selection without a unit closes the window; Mono's base
                    // WndProc then meets the disposed window (Windows's does not).
                }
            }
            // The screen either opened as a dialog (shown) or was placed inside the main window.
            Assert.True(shown || Shows(m_form, screen));
        }

        [Fact]
        public void AboutItemShowsVersionAndCopyright()
        {
            string texts = null;
            // Joins every label's text with newlines, then closes the dialog so SysCommand
            // returns.
            using (WhenShown(f => f is AboutDialog, f => { texts = string.Join("\n", f.Controls.OfType<Label>().Select(l => l.Text)); f.Close(); }))
            {
                m_form.SysCommand(MainForm._AboutSysMenuID);
            }
            Assert.Contains(Common.Version_Header + " 1.6.1.4052", texts);
            Assert.Contains("Copyright", texts);
        }

        [Theory]
        [InlineData("btnDeutch", "de-DE", true)]
        [InlineData("btnEnglish", "en-US", false)]
        public void LanguageFlagSavesItsCulture(string flag, string culture, bool saved)
        {
            // The culture is saved before and restored in finally, with Save, so the settings file
            // ends as it began.
            string before = ProgramSettings.Instance.CultureInfoName;
            ProgramSettings.Instance.CultureInfoName = "en-US";
            bool told = false;
            try
            {
                // Two timers are armed at once: the first answers the language screen and the
                // second answers any message box that follows; each stops after acting once.
                using (WhenShown(f => Shows(f, typeof(LanguageControl)), f => ((Button)f.Controls.Find(flag, true)[0]).PerformClick()))
                using (WhenShown(f => Shows(f, typeof(MsgBoxControl)), f => { told = true; f.DialogResult = DialogResult.OK; }))
                {
                    m_form.SysCommand(MainForm._LanguageSysMenuID);
                }
                Assert.Equal(culture, ProgramSettings.Instance.CultureInfoName);
                // The rows pair each culture with whether a message box appeared: choosing
                // English, the culture set above, brings none.
                Assert.Equal(saved, told);
            }
            finally
            {
                ProgramSettings.Instance.CultureInfoName = before;
                ProgramSettings.Instance.Save();
            }
        }

        [Fact]
        public void ShiftCtrlLShowsTheLogOfThisRun()
        {
            // Keys returns whether the filter took the last key, here L after Shift and Ctrl.
            Assert.True(m_form.Keys(Keys.L));
            // The log view runs on a thread of its own and lists the entries logged so far.
            int listed = 0;
            Stopwatch watch = Stopwatch.StartNew();
            // Polls for up to 30 s, because the log view opens on another thread and may not exist
            // yet.
            while (listed == 0 && watch.ElapsedMilliseconds < 30000)
            {
                System.Threading.Thread.Sleep(100);
                Form log = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == LogView.Text);
                if (log != null && log.IsHandleCreated)
                {
                    // The log form belongs to its own thread, so its ListView is read through
                    // Invoke, which needs the handle created first.
                    listed = (int)log.Invoke(new Func<int>(() => ((ListView)Find(log, typeof(ListView))).Items.Count));
                }
            }
            Assert.NotEqual(0, listed);
            LogView.Close();
        }

        [Fact]
        public void ShiftCtrlOBrowsesTheUnit()
        {
            Assert.True(m_form.Keys(Keys.O));
            // Single requires exactly one browser to be open; using disposes it after the tab
            // names are read.
            using (Form browser = Application.OpenForms.OfType<ObjectBrowserForm>().Single())
            {
                string[] tabs = browser.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                Assert.Equal(new[] { "Device", "SystemStatus", "SystemSettings", "SystemConfiguration" }, tabs);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ClosingWithAUnitOpenAsksAndClosesTheUnitFirst(bool yes)
        {
            DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
            // Device selection sets this when it opens a unit.
            typeof(MainForm).GetField("m_deviceSelected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_form, true);
            bool asked = false;
            using (WhenShown(f => Shows(f, typeof(MsgBoxControl)), f =>
            {
                asked = f.Controls[0].Controls.OfType<Label>().Any(l => l.Text == Common.Msg_Exit);
                // Yes lets the close go ahead and No cancels it.
                f.DialogResult = yes ? DialogResult.Yes : DialogResult.No;
            }))
            {
                m_form.Close();
                Stopwatch watch = Stopwatch.StartNew();
                // Waits up to 10 s for disposal after Yes, since the unit is closed first; after
                // No it waits only 500 ms, because the window should stay.
                while (!m_form.IsDisposed && watch.ElapsedMilliseconds < (yes ? 10000 : 500))
                {
                    Application.DoEvents();
                }
            }
            Assert.True(asked);
            Assert.Equal(yes, m_form.IsDisposed);
            // After Yes the unit has been closed, so CanClose is false; after No it is still open.
            Assert.Equal(!yes, DeviceMgr.Current.CanClose);
            if (!yes)
            {
                // The unit is closed as the program does it, letting its thread call back.
                IAsyncResult closing = DeviceMgr.Current.BeginClose(null, null);
                // Pumping lets the close's callbacks, posted to this thread, run until the
                // operation completes.
                while (!closing.IsCompleted)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Acts on the first open window that match accepts, looking ten times a second while the
        /// program waits in a dialog; disposing stops looking.
        /// </summary>
        private static Timer WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // FirstOrDefault returns the first open form that match accepts; with none, the
                // timer keeps ticking.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form != null)
                {
                    // Stopping before act keeps further ticks from firing while act runs,
                    // including inside a nested dialog, so act runs at most once.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        private static bool Shows(Control control, Type screen)
        {
            return Find(control, screen) != null;
        }

        private static Control Find(Control control, Type type)
        {
            // A depth-first search that checks the control itself before its children; it returns
            // null when nothing matches.
            return type.IsInstanceOfType(control) ? control : control.Controls.Cast<Control>().Select(c => Find(c, type)).FirstOrDefault(c => c != null);
        }

        private static Button[] ResultButtons(Form form)
        {
            // Takes the buttons that carry a result under the box's first child, in Controls
            // order, which is what the tests' indexes count.
            return form.Controls[0].Controls.OfType<Button>().Where(b => b.DialogResult != DialogResult.None).ToArray();
        }

        /// <summary>
        /// The main window without its first-activation dialogs (language, then device selection);
        /// it takes the system menu's message and the keyboard as Windows would pass them on.
        /// </summary>
        private sealed class Window : MainForm
        {
            /// <summary>
            /// Left empty so the first-activation dialogs never open during tests.
            /// </summary>
            protected override void OnActivated(EventArgs e)
            {
            }

            public void SysCommand(int id)
            {
                // Needs the handle that Show created; the menu id travels in WParam, as in a
                // WM_SYSCOMMAND message.
                Message m = Message.Create(Handle, WM_SYSCOMMAND, (IntPtr)id, IntPtr.Zero);
                WndProc(ref m);
            }

            /// <summary>
            /// Presses Shift, Ctrl and key through the key filter that Load installed (the same
            /// class); true when the filter took the key.
            /// </summary>
            public bool Keys(Keys key)
            {
                // A new instance of the private nested MessageFilter, built with this window, is
                // the same class Load installed.
                IMessageFilter filter = (IMessageFilter)Activator.CreateInstance(typeof(MainForm).GetNestedType("MessageFilter", BindingFlags.NonPublic),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null);
                bool taken = false;
                foreach (Keys k in new[] { System.Windows.Forms.Keys.ShiftKey, System.Windows.Forms.Keys.ControlKey, key })
                {
                    // 0x100 is WM_KEYDOWN; Shift, Ctrl and the key are pressed in that order, and
                    // taken is overwritten each time, so only the last key's answer is returned.
                    Message m = Message.Create(Handle, 0x100, (IntPtr)(int)k, IntPtr.Zero);
                    taken = filter.PreFilterMessage(ref m);
                }
                return taken;
            }
        }
    }
}
