using System.Collections.Generic;
using System.Linq;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>
    /// 분할 메시. FaceArray는 Teigha 형식(면마다 정점 수 n 다음에 정점 번호 n개)이다.
    /// </summary>
    public class HmSubDMesh : HmEntity
    {
        public HmSubDMesh() { }

        public HmSubDMesh(HmMesh i_mesh)
        {
            Vertices.AddRange(i_mesh.Vertices);
            foreach (var face in i_mesh.Faces)
            {
                FaceArray.Add(face.Length);
                FaceArray.AddRange(face);
            }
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
                for (int i = 0; i < FaceArray.Count; i += FaceArray[i] + 1)
                    mesh.Faces.Add(FaceArray.Skip(i + 1).Take(FaceArray[i]).ToArray());
                return mesh;
            }
            set { }
        }
    }
}
