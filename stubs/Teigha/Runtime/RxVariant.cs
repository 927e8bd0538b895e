// Stand-in for Teigha.Runtime.RxVariant (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  /// <summary>A value of a property (int, bool, string …).</summary>
  public partial class RxVariant : DisposableWrapper
  {
    public RxVariant(int value) { Value = value; }

    public RxVariant(bool value) { Value = value; }

    public object Value { get; }
  }
}
