// Stand-in for Teigha.Geometry.CurveCurveIntersector3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class CurveCurveIntersector3d : Teigha.Runtime.DisposableWrapper
  {
  }
}
