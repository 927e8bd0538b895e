// Stand-in for Teigha.Geometry.PointOnCurve3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class PointOnCurve3d : Teigha.Runtime.DisposableWrapper
  {
  }
}
