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

    /// <summary>Makes the attribute resident, owned by the block reference.</summary>
    public ObjectId AppendAttribute(AttributeReference attribute)
    {
      ObjectId id = m_owner.Database.AddDBObject(attribute, m_owner.ObjectId);
      Ids.Add(id);
      return id;
    }

    /// <summary>Gives the ids (boxed), as the wrapper's collection does.</summary>
    public IEnumerator GetEnumerator() => Ids.Where(id => !id.IsErased).ToList().GetEnumerator();
  }
}
