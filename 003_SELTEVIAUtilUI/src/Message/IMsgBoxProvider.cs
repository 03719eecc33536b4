namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// ShowMsgBoxEventHandler 대리자의 구현(동일한 시그니쳐) 메서드를 강제하기 위한
    /// 인터페이스
    /// </summary>
    public interface IMsgBoxProvider
    {
        /// <summary>
        /// 메시지 상자를 표시한다
        /// </summary>
        /// <param name="e">표시할 인수들</param>
        /// <returns>어떤 버튼이 눌렀는지를 나타낸다</returns>
        MsgBoxResult ShowMsgBox(MsgBoxEventArgs e);
    }
}
