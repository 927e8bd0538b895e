// Stand-in for Autodesk.AutoCAD.Runtime.LispDataType (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.Runtime
{
  /// <summary>The type codes of LISP values in a result buffer.</summary>
  public enum LispDataType
  {
    T_atom = 5021,
  }
}
