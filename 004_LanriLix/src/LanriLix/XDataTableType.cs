namespace LanriLix
{
    /// <summary>심볼 테이블 레코드에 붙이는 XData의 등록 앱 이름</summary>
    public enum XDataTableType
    {
        Label,
    }
}
