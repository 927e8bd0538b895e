using LanriLix;

namespace DBRecord
{
    /// <summary>재질 (지형 메시의 텍스처): 이름과 이미지 파일</summary>
    public class HmMaterial : HmDBDictionaryEntry
    {
        public HmMaterial(string i_name) : base(i_name) { }
    }
}
