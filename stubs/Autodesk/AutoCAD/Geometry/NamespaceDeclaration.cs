// Stand-in for the Autodesk.AutoCAD.Geometry namespace (Autodesk AutoCAD .NET API, as called by CalreNo); not the real product.
namespace Autodesk.AutoCAD.Geometry
{
  // CalreNo names this namespace in a using directive and calls nothing in it: the stand-in only declares it.
  internal static class NamespaceDeclaration { }
}
