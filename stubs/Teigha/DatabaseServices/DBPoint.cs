// Stand-in for Teigha.DatabaseServices.DBPoint (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class DBPoint : Entity
  {
    public DBPoint(Point3d position) { Position = position; }

    public Point3d Position { get; set; }

    public override Extents3d GeometricExtents => new Extents3d(Position, Position);

    public override void TransformBy(Matrix3d transform) => Position = transform * Position;
  }
}
