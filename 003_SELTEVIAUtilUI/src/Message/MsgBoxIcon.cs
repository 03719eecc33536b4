namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// 메시지 상자에 표시할 아이콘을 나타낸다
    /// </summary>
    public enum MsgBoxIcon
    {
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }
}
