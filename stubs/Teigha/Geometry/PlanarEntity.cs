// Stand-in for Teigha.Geometry.PlanarEntity (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A plane given by a point and a unit normal.</summary>
  public abstract partial class PlanarEntity : Entity3d
  {
    protected PlanarEntity(Point3d origin, Vector3d normal)
    {
      PointOnPlane = origin;
      Normal = normal.GetNormal();
    }

    public Point3d PointOnPlane { get; }
    public Vector3d Normal { get; }
  }
}
