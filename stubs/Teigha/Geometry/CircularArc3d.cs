// Stand-in for Teigha.Geometry.CircularArc3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial class CircularArc3d : Curve3d
  {
  }
}
