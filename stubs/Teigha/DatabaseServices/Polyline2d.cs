// Stand-in for Teigha.DatabaseServices.Polyline2d (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A polyline whose vertices are database objects (Vertex2d) owned by it; enumerating gives their ids.</summary>
  public partial class Polyline2d : Curve, IEnumerable<ObjectId>
  {
    internal readonly List<ObjectId> VertexIds = new List<ObjectId>();

    public IEnumerator<ObjectId> GetEnumerator() => VertexIds.Where(id => !id.IsErased).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
