// Stand-in for Teigha.DatabaseServices.AbstractViewPE (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class AbstractViewPE : Teigha.Runtime.RXObject
  {
  }
}
