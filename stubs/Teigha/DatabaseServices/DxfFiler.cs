// Stand-in for Teigha.DatabaseServices.DxfFiler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class DxfFiler : Teigha.Runtime.RXObject
  {
  }
}
