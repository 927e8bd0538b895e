namespace LanriLix
{
    /// <summary>심볼 테이블 레코드(레이어, 선종류, 블록 …)의 기반: 이름, 핸들, 라벨</summary>
    public class HmSymbolTableRecord
    {
        public HmSymbolTableRecord(string i_name)
        {
            Name = i_name;
        }

        public string Name { get; set; }

        public long Handle { get; set; }

        public string Label { get; set; }
    }
}
