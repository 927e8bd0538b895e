namespace LanriLix
{
    /// <summary>외부 참조: 블록 이름과 참조 파일 경로</summary>
    public class HmXref : HmSymbolTableRecord
    {
        public HmXref(string i_name) : base(i_name) { }

        public string FilePath { get; set; }
    }
}
