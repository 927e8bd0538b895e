// Stand-in for Teigha.DatabaseServices.Polyline3d (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A polyline whose vertices are database objects (PolylineVertex3d) owned by it; enumerating gives their ids.</summary>
  public partial class Polyline3d : Curve, IEnumerable<ObjectId>
  {
    internal readonly List<ObjectId> VertexIds = new List<ObjectId>();

    public IEnumerator<ObjectId> GetEnumerator() => VertexIds.Where(id => !id.IsErased).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
