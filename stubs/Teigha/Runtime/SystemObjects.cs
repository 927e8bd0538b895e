// Stand-in for Teigha.Runtime.SystemObjects (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public static partial class SystemObjects
  {
    public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
  }
}
