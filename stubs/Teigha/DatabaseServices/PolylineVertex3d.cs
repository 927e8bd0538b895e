// Stand-in for Teigha.DatabaseServices.PolylineVertex3d (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class PolylineVertex3d : Vertex
  {
    public PolylineVertex3d(Point3d position) { Position = position; }

    public Point3d Position { get; set; }

    public override void TransformBy(Matrix3d transform) => Position = transform * Position;
  }
}
