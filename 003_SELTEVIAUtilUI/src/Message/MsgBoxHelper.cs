using System;
using System.Windows.Forms;

namespace SELTEVIA.UtilUI.Message
{
    public static class MsgBoxHelper
    {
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
                    throw new ArgumentException(String.Format("Unhandled DialogResult: {0}", result));
            }
        }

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
