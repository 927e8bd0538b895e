// Stand-in for Teigha.Runtime.DynamicLinker (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public partial class DynamicLinker : RXObject
  {
  }
}
