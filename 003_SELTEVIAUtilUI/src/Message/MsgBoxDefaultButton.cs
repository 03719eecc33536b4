namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// 메시지 상자의 기본 버튼을 나타낸다
    /// </summary>
    public enum MsgBoxDefaultButton
    {
        None = 0,
        Button1 = 1,
        Button2 = 2,
        Button3 = 3
    }
}
