namespace LanriLix
{
    /// <summary>이름 있는 사전(DBDictionary) 항목의 기반: 그룹, 지시선 스타일, 재질, 래스터 변수</summary>
    public class HmDBDictionaryEntry
    {
        public HmDBDictionaryEntry(string i_name)
        {
            Name = i_name;
        }

        public string Name { get; set; }

        public long Handle { get; set; }
    }
}
