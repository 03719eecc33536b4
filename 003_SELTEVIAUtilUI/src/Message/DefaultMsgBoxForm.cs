// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using System.Windows.Forms;
namespace SELTEVIA.UtilUI.Message
{
    internal static class DefaultMsgBoxForm
    {
        public static DialogResult ShowDialog(MsgBoxEventArgs e) { return DialogResult.None; }
    }
}
