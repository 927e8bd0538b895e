// Stand-in for Teigha.DatabaseServices.Line (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Line : Curve
  {
  }
}
