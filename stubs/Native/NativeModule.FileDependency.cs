// Stand-in for the ODA engine's file dependency list (ODA Teigha .NET API); not the real product.
internal static unsafe partial class NativeModule
{
  /// <summary>The stand-in engine loads no fonts, images or xrefs from files, so it lists no file dependency.</summary>
  internal static OdFileDependencyInfo* FileDependencyEntry(OdFileDependencyManager* manager, string feature, string fullFileName) => null;

  internal static OdFileDependencyInfo* FileDependencyEntry(OdFileDependencyManager* manager, int index) => null;
}
