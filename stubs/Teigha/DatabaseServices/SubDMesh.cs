// Stand-in for Teigha.DatabaseServices.SubDMesh (ODA Teigha .NET API); not the real product.
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A mesh: vertices and faces (for each face its vertex count, then the vertex indices).</summary>
  public partial class SubDMesh : Entity
  {
    public Point3dCollection Vertices { get; private set; } = new Point3dCollection();
    public Int32Collection FaceArray { get; private set; } = new Int32Collection();
    public int SmoothLevel { get; private set; }
    public EntityColor[] VertexColorArray { get; set; } = new EntityColor[0];
    public Point3dCollection VertexTextureArray { get; set; } = new Point3dCollection();
    public ObjectId MaterialId { get; set; }

    public void SetSubDMesh(Point3dCollection vertexArray, Int32Collection indexArray, int smoothLevel)
    {
      Vertices = new Point3dCollection(vertexArray.ToArray());
      FaceArray = new Int32Collection(indexArray.ToArray());
      SmoothLevel = smoothLevel;
    }

    public override Extents3d GeometricExtents
    {
      get
      {
        if (Vertices.Count == 0) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidExtents);
        var ext = new Extents3d(Vertices[0], Vertices[0]);
        foreach (Point3d p in Vertices) ext.AddPoint(p);
        return ext;
      }
    }

    public override void TransformBy(Matrix3d transform) => Vertices = new Point3dCollection(Vertices.ToArray().Select(p => transform * p).ToArray());
  }
}
