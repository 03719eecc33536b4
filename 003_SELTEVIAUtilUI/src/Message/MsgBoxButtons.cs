namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// 메시지 상자가 표시할 버튼을 나타낸다
    /// </summary>
    public enum MsgBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5
    }
}
