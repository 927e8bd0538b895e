// Stand-in for Teigha.DatabaseServices.Group (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A named set of entities.</summary>
  public partial class Group : DBObject
  {
    readonly List<ObjectId> m_ids = new List<ObjectId>();

    public Group(string grpDesc, bool selectable)
    {
      Description = grpDesc;
      Selectable = selectable;
    }

    public string Description { get; set; } = "";
    public bool Selectable { get; set; } = true;

    /// <summary>The key of the group in the group dictionary.</summary>
    public string Name
    {
      get
      {
        var dict = OwnerId.Object as DBDictionary;
        return dict?.Cast<DBDictionaryEntry>().FirstOrDefault(e => e.Value == ObjectId).Key ?? "";
      }
    }

    /// <summary>Adds the entity; the entity keeps the group among its persistent reactors, as the engine does.</summary>
    public void Append(ObjectId id)
    {
      if (!m_ids.Contains(id)) m_ids.Add(id);
      (id.Object as Entity)?.AddPersistentReactor(ObjectId);
    }

    public void Remove(ObjectId id)
    {
      m_ids.Remove(id);
      (id.Object as Entity)?.RemovePersistentReactor(ObjectId);
    }

    public void Clear() { foreach (ObjectId id in m_ids.ToArray()) Remove(id); }

    public ObjectId[] GetAllEntityIds() => m_ids.Where(id => !id.IsErased).ToArray();
  }
}
