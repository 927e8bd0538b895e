// Stand-in for Teigha.DatabaseServices.IdMapping (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>The ids of cloned objects: source id → pair (source, clone).</summary>
  public unsafe partial class IdMapping : Teigha.Runtime.RXObject
  {
    public IdMapping() { }

    internal IdMapping(System.IntPtr p0, bool p1) { }

    readonly Dictionary<ObjectId, IdPair> m_pairs = new Dictionary<ObjectId, IdPair>();

    public IdPair this[ObjectId key] => m_pairs[key];

    internal void Add(ObjectId key, ObjectId value) => m_pairs[key] = new IdPair(key, value, true);
  }
}
