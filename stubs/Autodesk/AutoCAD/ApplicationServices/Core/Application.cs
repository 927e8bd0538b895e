// Stand-in for Autodesk.AutoCAD.ApplicationServices.Core.Application (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
  /// <summary>The AutoCAD-style view of the running host: its system variables and documents are the LanlaZa host's.</summary>
  public static partial class Application
  {
    /// <summary>
    /// An unset name gives null here; AutoCAD throws instead.
    /// </summary>
    public static object GetSystemVariable(string name) => LanlaZa.ApplicationServices.Core.Application.GetSystemVariable(name);

    public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
  }
}
