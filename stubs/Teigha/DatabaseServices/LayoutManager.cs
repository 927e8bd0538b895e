// Stand-in for Teigha.DatabaseServices.LayoutManager (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class LayoutManager : Teigha.Runtime.RXObject
  {
  }
}
