// Stand-in for Teigha.DatabaseServices.Poly3dType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum Poly3dType
  {
    SimplePoly,
    QuadSplinePoly,
    CubicSplinePoly,
  }
}
