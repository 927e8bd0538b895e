using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 메시의 정점 (면 정보는 메시 개체가 가짐) (SubDMesh, TIN)
    /// </summary>
    public class HmMesh : HmGEntity
    {
        public List<HmPoint3D> Vertices { get; set; } = new List<HmPoint3D>();

        public override HmGEntityType Get_Type() => HmGEntityType.SubDMesh;

        public override HmBounds2D Get_Bounds2D()
        {
            var b = new HmBounds2D(Vertices[0].ToPoint2D, Vertices[0].ToPoint2D);
            foreach (var v in Vertices)
                b.Add(v);
            return b;
        }

        public override HmGEntity BaseClone()
            => new HmMesh { Vertices = Vertices.Select(p => p.Clone()).ToList() };
    }
}
