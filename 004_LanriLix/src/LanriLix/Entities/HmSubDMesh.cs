using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>
    /// 분할 메시. FaceArray는 Teigha 형식(면마다 정점 수 n 다음에 정점 번호 n개)이다. 형상은 삼각형 메시.
    /// </summary>
    public class HmSubDMesh : HmEntity
    {
        public HmSubDMesh() { }

        public HmSubDMesh(HmMesh i_mesh)
        {
            Vertices.AddRange(i_mesh.Vertices);
            foreach (var tri in i_mesh.Triangles)
                FaceArray.AddRange(new[] { 3, tri.V0, tri.V1, tri.V2 });
        }

        public List<HmPoint3D> Vertices { get; } = new List<HmPoint3D>();

        public List<int> FaceArray { get; } = new List<int>();

        /// <summary>정점별 ACI 색</summary>
        public List<short> VertexColorArray { get; } = new List<short>();

        public override HmGEntity Geometry
        {
            get
            {
                var mesh = new HmMesh { Vertices = Vertices };
                // 면(정점 n개)을 첫 정점 기준 부채꼴 삼각형으로 나눈다.
                for (int i = 0; i < FaceArray.Count; i += FaceArray[i] + 1)
                    for (int k = 2; k < FaceArray[i]; k++)
                        mesh.Triangles.Add(new HmTriangle(FaceArray[i + 1], FaceArray[i + k], FaceArray[i + k + 1]));
                return mesh;
            }
            set { }
        }
    }
}
