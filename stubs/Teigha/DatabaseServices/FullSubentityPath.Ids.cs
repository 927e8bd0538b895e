// Stand-in for Teigha.DatabaseServices.FullSubentityPath (ODA Teigha .NET API), its object ids; not the real product.
namespace Teigha.DatabaseServices
{
  /// <summary>The path of object ids (outermost first) to an entity, and the sub-entity within it.</summary>
  public partial class FullSubentityPath
  {
    ObjectId[] m_ids = new ObjectId[0];

    public FullSubentityPath(ObjectId[] objectIds, SubentityId subentId)
    {
      m_ids = (ObjectId[])objectIds.Clone();
      SubentId = subentId;
    }

    public SubentityId SubentId { get; }

    public ObjectId[] GetObjectIds() => (ObjectId[])m_ids.Clone();
  }
}
