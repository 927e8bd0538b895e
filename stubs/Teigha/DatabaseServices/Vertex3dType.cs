// Stand-in for Teigha.DatabaseServices.Vertex3dType (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum Vertex3dType
  {
    SimpleVertex,
    ControlVertex,
    FitVertex,
    SplineControlVertex,
    PolylineVertex,
  }
}
