/*
 * Translates between the message box button sets and WinForms DialogResult values.
 * GetDialogResults lists the results that a button set can produce. The two GetMsgBoxResult
 * overloads map a DialogResult back to the MsgBoxResult of the same name. They differ only for
 * DialogResult.None or any other value that has no case: one overload throws, and the other
 * returns the fallback the caller passes in.
 */
using System;
using System.Windows.Forms;

namespace SELTEVIA.UtilUI.Message
{
    public static class MsgBoxHelper
    {
        /// <summary>
        /// The results of the buttons a message box shows, in the order of the buttons' name.
        /// </summary>
        public static DialogResult[] GetDialogResults(MsgBoxButtons buttons)
        {
            switch (buttons)
            {
                case MsgBoxButtons.OKCancel:
                    return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MsgBoxButtons.AbortRetryIgnore:
                    return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MsgBoxButtons.YesNoCancel:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MsgBoxButtons.YesNo:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MsgBoxButtons.RetryCancel:
                    return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                // Any MsgBoxButtons value not matched above falls back to a single OK result.
                default:
                    return new DialogResult[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// This is the strict mapping: seven named results pass through, and anything else throws.
        /// </summary>
        public static MsgBoxResult GetMsgBoxResult(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Retry:
                    return MsgBoxResult.Retry;

                case DialogResult.Cancel:
                    return MsgBoxResult.Cancel;

                case DialogResult.No:
                    return MsgBoxResult.No;

                case DialogResult.Yes:
                    return MsgBoxResult.Yes;

                case DialogResult.OK:
                    return MsgBoxResult.OK;

                case DialogResult.Abort:
                    return MsgBoxResult.Abort;

                case DialogResult.Ignore:
                    return MsgBoxResult.Ignore;

                default:
                    // For example, DialogResult.None produces the message "Unhandled DialogResult:
                    // None".
                    throw new ArgumentException(String.Format("Unhandled DialogResult: {0}", result));
            }
        }

        /// <summary>
        /// Uses the same mapping as the strict overload but never throws; for example, None with a
        /// fallback of Cancel returns MsgBoxResult.Cancel.
        /// </summary>
        public static MsgBoxResult GetMsgBoxResult(DialogResult result, MsgBoxResult @default)
        {
            switch (result)
            {
                case DialogResult.Retry:
                    return MsgBoxResult.Retry;

                case DialogResult.Cancel:
                    return MsgBoxResult.Cancel;

                case DialogResult.No:
                    return MsgBoxResult.No;

                case DialogResult.Yes:
                    return MsgBoxResult.Yes;

                case DialogResult.OK:
                    return MsgBoxResult.OK;

                case DialogResult.Abort:
                    return MsgBoxResult.Abort;

                case DialogResult.Ignore:
                    return MsgBoxResult.Ignore;

                default:
                    return @default;
            }
        }
    }
}
