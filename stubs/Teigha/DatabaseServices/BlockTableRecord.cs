// Stand-in for Teigha.DatabaseServices.BlockTableRecord (ODA Teigha .NET API); not the real product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  /// <summary>A block: the entities appended to it, in order; erased ones are skipped.</summary>
  public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
  {
    public const string ModelSpace = "*Model_Space";
    public const string PaperSpace = "*Paper_Space";

    readonly List<ObjectId> m_entities = new List<ObjectId>();

    public ObjectId AppendEntity(Entity entity)
    {
      ObjectId id = Database.AddDBObject(entity, ObjectId);
      m_entities.Add(id);
      (entity as BlockReference)?.AttributeCollection.AppendPending();
      return id;
    }

    public IEnumerator<ObjectId> GetEnumerator() => m_entities.Where(id => !id.IsErased).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
