// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An unbounded plane.</summary>
  public partial class Plane : PlanarEntity
  {
    public Plane() : base(Point3d.Origin, Vector3d.ZAxis) { }

    public Plane(Point3d origin, Vector3d normal) : base(origin, normal) { }
  }
// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial class Plane { public static Teigha.Geometry.Point3dCollection Create(System.IntPtr p0) { throw new System.NotImplementedException(); } }
}
