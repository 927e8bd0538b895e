// Stand-in for Teigha.DatabaseServices.Leader (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Leader : Curve
  {
  }
}
