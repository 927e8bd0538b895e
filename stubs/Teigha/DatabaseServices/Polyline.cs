// Stand-in for Teigha.DatabaseServices.Polyline (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Polyline : Curve
  {
  }
}
