// Stand-in for the ODA B-rep modeller's topology traversal (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  /// <summary>
  /// The elements of kind T that a B-rep or mesh object holds, in traversal order. The stand-in engine has no solid
  /// modeller: no B-rep is ever built from an entity, so every owner holds none.
  /// </summary>
  internal static class BrepTopology
  {
    internal static IList<T> Elements<T>(Teigha.Runtime.DisposableWrapper owner) where T : class => new List<T>();
  }
}
