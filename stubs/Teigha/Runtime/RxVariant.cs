// Stand-in for Teigha.Runtime.RxVariant (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public partial class RxVariant : DisposableWrapper
  {
  }
}
