// Stand-in for Teigha.Runtime.Dictionary (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public partial class Dictionary : RXObject
  {
  }
}
