// Stand-in for Teigha.Runtime.Services (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  /// <summary>The running engine (the stand-in needs no start-up work).</summary>
  public partial class Services : DisposableWrapper
  {
    public Services() { }
  }
}
