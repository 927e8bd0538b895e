// Stand-in for Teigha.Geometry.SplineEntity3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public abstract partial class SplineEntity3d : Curve3d
  {
  }
}
