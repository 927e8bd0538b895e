using System.Collections.Generic;
using HmGeometry;
using LanriLix.Entities;

namespace LanriLix
{
    /// <summary>블록 정의: 기준점과 구성 객체. FilePath가 있으면 그 도면 파일을 블록으로 가져온다.</summary>
    public class HmBlock : HmSymbolTableRecord
    {
        public HmBlock(string i_name) : base(i_name) { }

        public HmPoint3D Origin { get; set; } = new HmPoint3D(0, 0, 0);

        public List<HmEntity> Entities { get; set; } = new List<HmEntity>();

        public string FilePath { get; set; }

        public bool IsExternalReference { get; set; }
    }
}
