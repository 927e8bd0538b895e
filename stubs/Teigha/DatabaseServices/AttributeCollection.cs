// Stand-in for Teigha.DatabaseServices.AttributeCollection (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>The attribute references of a block reference, in order; erased ones are skipped.</summary>
  public partial class AttributeCollection : IEnumerable
  {
    readonly BlockReference m_owner;
    internal readonly List<ObjectId> Ids = new List<ObjectId>();

    internal AttributeCollection(BlockReference owner) { m_owner = owner; }

    public int Count => Ids.Count(id => !id.IsErased);

    readonly List<AttributeReference> m_pending = new List<AttributeReference>();

    /// <summary>Makes the attribute resident, owned by the block reference; if the reference is not in a database yet, when it is appended.</summary>
    public ObjectId AppendAttribute(AttributeReference attribute)
    {
      if (m_owner.Database == null) { m_pending.Add(attribute); return ObjectId.Null; }
      ObjectId id = m_owner.Database.AddDBObject(attribute, m_owner.ObjectId);
      Ids.Add(id);
      return id;
    }

    /// <summary>The owner became resident: the attributes appended before follow it.</summary>
    internal void AppendPending()
    {
      foreach (var attribute in m_pending) AppendAttribute(attribute);
      m_pending.Clear();
    }

    /// <summary>Gives the ids (boxed), as the wrapper's collection does.</summary>
    public IEnumerator GetEnumerator() => Ids.Where(id => !id.IsErased).ToList().GetEnumerator();
  }
}
