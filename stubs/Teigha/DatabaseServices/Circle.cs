// Stand-in for Teigha.DatabaseServices.Circle (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Circle : Curve
  {
  }
}
