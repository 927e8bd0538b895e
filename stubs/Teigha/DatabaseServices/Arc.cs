// Stand-in for Teigha.DatabaseServices.Arc (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Arc : Curve
  {
  }
}
