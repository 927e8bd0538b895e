/*
 * A terrain triangle network: a mesh geometry plus per-vertex colors and a material.
 */
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>지형 삼각망(TIN): 메시와 정점 색, 재질(텍스처)</summary>
    public class HmTin : HmEntity
    {
        public HmTin(HmMesh i_mesh)
        {
            base.Geometry = i_mesh;
        }

        /// <summary>
        /// Hides the base property with a mesh-typed one. Reading it throws InvalidCastException if
        /// the base geometry holds a non-mesh value.
        /// </summary>
        public new HmMesh Geometry
        {
            get => (HmMesh)base.Geometry;
            set => base.Geometry = value;
        }

        public List<System.Drawing.Color> VertexColorList { get; } = new List<System.Drawing.Color>();

        public DBRecord.HmMaterial Material { get; set; }
    }
}
