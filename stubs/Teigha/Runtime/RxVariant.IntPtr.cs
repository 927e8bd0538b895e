// Stand-in for Teigha.Runtime.RxVariant (ODA Teigha .NET API), a handle value; not the real product.
namespace Teigha.Runtime
{
  public partial class RxVariant
  {
    public RxVariant(System.IntPtr value) { Value = value; }
  }
}
