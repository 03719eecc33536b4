namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// CMsgBoxHelper 클래스 내부에 있는 Show 관련 메서드들을 호출할 때 참고하는 대리자
    /// </summary>
    /// <param name="e">표시할 정보가 들어 있는 인수</param>
    /// <returns>
    /// 어떤 버튼이 눌렀는지를 나타낸다
    /// </returns>
    /// <remarks>
    /// 일단 ShowMsgBoxEventHandler 대리자가 구현하는 메서드를 참조하도록 설정한 다음,
    /// 호출을 해도 이 참조를 통해 호출이 일어나므로, 결국 CMsgBoxHelper 클래스의 Show 관련
    /// 메서드들에 의해 표시하는 메시지 상자의 모양도 바꿀 수 있다<br />
    /// 이 기법은 피해 갈 수 없는 곳에서만 사용해야 한다
    /// </remarks>
    public delegate MsgBoxResult ShowMsgBoxEventHandler(MsgBoxEventArgs e);
}
