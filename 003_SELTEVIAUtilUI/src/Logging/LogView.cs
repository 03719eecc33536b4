/*
 * Runs a single log view window on its own background STA thread and lets any thread show, raise
 * or close it. All shared state is guarded by m_syncObj, and m_starting stops a second Show from
 * starting another thread while the first is still building the form. Show and Close never touch
 * the form directly; they queue their work onto the form's thread with BeginInvoke. The thread
 * raises VisibleChanged once the form exists, and again after the form has been disposed and
 * cleared.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SELTEVIA.Util;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.UtilUI.Logging
{
    public static class LogView
    {
        private static readonly object m_syncObj = new object();
        private static LogViewForm m_logViewForm = null;
        /// <summary>
        /// True from the moment Show starts the thread until that thread takes the lock and builds
        /// the form; during that gap m_logViewForm is still null.
        /// </summary>
        private static bool m_starting = false;
        /// <summary>
        /// Read only when the form is created, so changing Text later does not retitle a window
        /// that is already open.
        /// </summary>
        private static string m_text = "Log View";
        public static event EventHandler VisibleChanged = null;

        public static string Text
        {
            get
            {
                lock (m_syncObj)
                {
                    return m_text;
                }
            }
            set
            {
                lock (m_syncObj)
                {
                    m_text = (value ?? String.Empty);
                }
            }
        }

        public static bool Visible
        {
            get
            {
                lock (m_syncObj)
                {
                    // Already true once the handle exists, before ShowDialog runs, and stays true
                    // until the form has been disposed.
                    return (m_logViewForm != null);
                }
            }
        }

        public static void Show()
        {
            lock (m_syncObj)
            {
                if (m_logViewForm == null)
                {
                    if (m_starting)
                        return;
                    m_starting = true;
                    // A background thread does not keep the process alive, and Windows Forms needs
                    // STA for its message loop.
                    var thread = new Thread(LogViewFormThread) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
                else
                {
                    m_logViewForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (m_logViewForm.WindowState == FormWindowState.Minimized)
                            m_logViewForm.WindowState = FormWindowState.Normal;
                        // Setting TopMost on and then off brings the window to the front without
                        // leaving it pinned above other windows.
                        m_logViewForm.TopMost = true;
                        m_logViewForm.TopMost = false;
                    }));
                }
            }
        }

        public static void Close()
        {
            lock (m_syncObj)
            {
                if (m_logViewForm != null)
                {
                    // Closing on the form's own thread makes ShowDialog return, and the thread
                    // then does the cleanup.
                    m_logViewForm.BeginInvoke(new MethodInvoker(() => m_logViewForm.Close()));
                }
            }
        }

        private static void LogViewFormThread()
        {
            lock (m_syncObj)
            {
                m_starting = false;
                var form = new LogViewForm();
                form.Text = m_text;
                // Reading Handle creates the window, so Show and Close can BeginInvoke on the
                // form before ShowDialog runs.
                var handle = form.Handle;
                m_logViewForm = form;
            }

            // The handler runs outside the lock, and a failing handler is only logged, so the
            // dialog still opens.
            try
            {
                if (VisibleChanged != null)
                    VisibleChanged(typeof(LogView), EventArgs.Empty);
            }
            catch (Exception e)
            {
                LogManager.GetLogger(typeof(LogView)).Error(
                    "Failed to raise the VisibleChanged event (pre)!", e);
            }

            try
            {
                // Blocks this thread in the form's modal message loop until the window is closed.
                m_logViewForm.ShowDialog();
            }
            catch (Exception e)
            {
                LogManager.GetLogger(typeof(LogView)).Error(
                    "Failed to show the Log View form!", e);
            }

            try
            {
                // Clearing the field under the lock lets the next Show start a fresh thread.
                lock(m_syncObj)
                {
                    m_logViewForm.Dispose();
                    m_logViewForm = null;
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(typeof(LogView)).Error(
                    "Failed to raise the VisibleChanged event (post)!", e);
            }
            finally
            {
                // Makes sure the field is cleared even if Dispose throws.
                m_logViewForm = null;
            }

            try
            {
                if (VisibleChanged != null)
                    VisibleChanged(typeof(LogView), EventArgs.Empty);
            }
            catch (Exception e)
            {
                LogManager.GetLogger(typeof(LogView)).Error(
                    "Failed to raise the VisibleChanged event (post)!", e);
            }
        }
    }
}
