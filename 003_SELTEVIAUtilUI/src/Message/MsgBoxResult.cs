namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// 메시지 상자가 반환할 값으로 어떤 버튼이 눌렸는지 나타낸다
    /// </summary>
    public enum MsgBoxResult
    {
        OK = 0,
        Cancel = 1,
        Retry = 2,
        Ignore = 3,
        Abort = 4,
        Yes = 5,
        No = 6     
    }
}
