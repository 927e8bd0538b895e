// Stand-in for Teigha.DatabaseServices.Xline (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Xline : Curve
  {
  }
}
