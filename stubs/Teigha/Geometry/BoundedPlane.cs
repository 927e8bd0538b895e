// Stand-in for Teigha.Geometry.BoundedPlane (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>A bounded plane; the default one is the XY plane.</summary>
  public partial class BoundedPlane : PlanarEntity
  {
    public BoundedPlane() : base(Point3d.Origin, Vector3d.ZAxis) { }
  }
}
