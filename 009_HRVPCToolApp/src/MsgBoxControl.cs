// SKELETON: compile-only placeholder, to be replaced by the real implementation.
using Dorrevia.HRV.PCToolUI;
using SELTEVIA.UtilUI.Message;
namespace HRVPCToolApp
{
    public class MsgBoxControl : DialogControl
    {
        public MsgBoxControl(MsgBoxEventArgs e) { }
    }
}
