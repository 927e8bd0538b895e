// Stand-in for Teigha.DatabaseServices.Group (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A named set of entities.</summary>
  public partial class Group : DBObject
  {
    readonly List<ObjectId> m_ids = new List<ObjectId>();

    public Group() { }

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

    public void Append(ObjectId id) { if (!m_ids.Contains(id)) m_ids.Add(id); }

    public void Remove(ObjectId id) => m_ids.Remove(id);

    public void Clear() => m_ids.Clear();

    public ObjectId[] GetAllEntityIds() => m_ids.Where(id => !id.IsErased).ToArray();
  }
}
