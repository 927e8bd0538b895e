using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
    /// <summary>
    /// 메시: 정점과 (TIN이면) 정점 번호로 된 삼각형 (SubDMesh, TIN)
    /// </summary>
    public class HmMesh : HmGEntity
    {
        public List<HmPoint3D> Vertices { get; set; } = new List<HmPoint3D>();
        /// <summary>삼각형 면 (TIN)</summary>
        public List<HmTriangle> Triangles { get; set; } = new List<HmTriangle>();

        public override HmGEntityType Get_Type() => HmGEntityType.SubDMesh;

        public override HmBounds2D Get_Bounds2D()
        {
            var b = new HmBounds2D(Vertices[0].ToPoint2D, Vertices[0].ToPoint2D);
            foreach (var v in Vertices)
                b.Add(v);
            return b;
        }

        public override HmGEntity BaseClone()
            => new HmMesh { Vertices = Vertices.Select(p => p.Clone()).ToList(), Triangles = Triangles.ToList() };
    }

    /// <summary>
    /// 메시 정점 번호 셋으로 된 삼각형
    /// </summary>
    public struct HmTriangle
    {
        public int V0, V1, V2;
        public HmTriangle(int i_v0, int i_v1, int i_v2) { V0 = i_v0; V1 = i_v1; V2 = i_v2; }
    }
}
