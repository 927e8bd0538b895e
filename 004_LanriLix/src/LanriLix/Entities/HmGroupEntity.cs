using System.Collections.Generic;

namespace LanriLix.Entities
{
    /// <summary>그룹: 이름, 선택 가능 여부, 구성 객체</summary>
    public class HmGroupEntity : HmDBDictionaryEntry
    {
        public HmGroupEntity(string i_name) : base(i_name) { }

        public bool Selectable { get; set; } = true;

        public List<HmEntity> Entities { get; set; } = new List<HmEntity>();
    }
}
