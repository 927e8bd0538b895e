// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An unbounded plane.</summary>
  public partial class Plane : PlanarEntity
  {
    public Plane() : base(Point3d.Origin, Vector3d.ZAxis) { }

    public Plane(Point3d origin, Vector3d normal) : base(origin, normal) { }
  }
}
