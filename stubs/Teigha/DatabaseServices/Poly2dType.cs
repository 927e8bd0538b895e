// Stand-in for Teigha.DatabaseServices.Poly2dType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum Poly2dType
  {
    SimplePoly,
    FitCurvePoly,
    QuadSplinePoly,
    CubicSplinePoly,
  }
}
