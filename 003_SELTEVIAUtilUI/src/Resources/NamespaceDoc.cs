namespace SELTEVIA.UtilUI.Resources
{
    // 이 클래스의 목적은 UtilUI.Resources 네임 스페이스에 있는
    // 모든 파일에 대한 설명을 제공하기 위한 것이다.
    // 즉, 이 클래스는 다른 어떤 용도로도 쓰이지 않는다.
    // 오로지 오브젝트 브라우저의 개체 설명을 위해서만 쓰인다.
    class NamespaceDoc
    {
    }
}
