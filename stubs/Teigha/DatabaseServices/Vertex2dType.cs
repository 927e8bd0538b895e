// Stand-in for Teigha.DatabaseServices.Vertex2dType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum Vertex2dType
  {
    SimpleVertex,
    FitVertex,
    SplineVertex,
    SplineControlVertex,
    CurveFitVertex,
    QuadSplineCPoint,
    PolylineVertex,
  }
}
