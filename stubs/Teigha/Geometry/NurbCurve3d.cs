// Stand-in for Teigha.Geometry.NurbCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class NurbCurve3d : SplineEntity3d
  {
  }
}
