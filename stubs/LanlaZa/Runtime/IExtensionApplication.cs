// Stand-in for LanlaZa.Runtime.IExtensionApplication (the CAD host's API); not the real product.
namespace LanlaZa.Runtime
{
  /// <summary>The entry of a plug-in: the host creates the class and calls Initialize when it loads the assembly.</summary>
  public partial interface IExtensionApplication
  {
    void Initialize();
  }
}
