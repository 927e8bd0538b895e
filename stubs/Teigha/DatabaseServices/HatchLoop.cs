// Stand-in for Teigha.DatabaseServices.HatchLoop (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class HatchLoop
  {
  }
}
