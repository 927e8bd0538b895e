// Stand-in for Teigha.Runtime.Services (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public partial class Services : DisposableWrapper
  {
  }
}
