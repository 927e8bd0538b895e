// Stand-in for Teigha.DatabaseServices.IdMapping (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class IdMapping : Teigha.Runtime.DisposableWrapper
  {
  }
}
