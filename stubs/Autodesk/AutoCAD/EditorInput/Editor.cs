// Stand-in for Autodesk.AutoCAD.EditorInput.Editor (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.EditorInput
{
  public sealed partial class Editor
  {
    /// <summary>
    /// No members here; AutoCAD's Editor writes messages and prompts for input.
    /// </summary>
    internal Editor() { }
  }
}
