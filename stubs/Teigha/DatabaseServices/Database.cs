// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>An in-memory drawing: its objects keyed by handle, its symbol tables and its named-objects dictionary.</summary>
  public sealed partial class Database : Teigha.Runtime.DisposableWrapper
  {
    readonly Dictionary<long, DBObject> m_objects = new Dictionary<long, DBObject>();
    long m_nextHandle = 1;

    public Database(bool buildDefaultDrawing, bool noDocument)
    {
      TransactionManager = new TransactionManager(this);
      if (buildDefaultDrawing) BuildDefaultDrawing();
    }

    void BuildDefaultDrawing()
    {
      BlockTableId = AddDBObject(new BlockTable(), ObjectId.Null);
      LayerTableId = AddDBObject(new LayerTable(), ObjectId.Null);
      TextStyleTableId = AddDBObject(new TextStyleTable(), ObjectId.Null);
      LinetypeTableId = AddDBObject(new LinetypeTable(), ObjectId.Null);
      RegAppTableId = AddDBObject(new RegAppTable(), ObjectId.Null);
      DimStyleTableId = AddDBObject(new DimStyleTable(), ObjectId.Null);
      UcsTableId = AddDBObject(new UcsTable(), ObjectId.Null);
      ViewportTableId = AddDBObject(new ViewportTable(), ObjectId.Null);
      NamedObjectsDictionaryId = AddDBObject(new DBDictionary(), ObjectId.Null);

      var blocks = (BlockTable)BlockTableId.Object;
      CurrentSpaceId = blocks.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
      blocks.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
      var linetypes = (LinetypeTable)LinetypeTableId.Object;
      ByBlockLinetype = linetypes.Add(new LinetypeTableRecord { Name = "ByBlock" });
      ByLayerLinetype = linetypes.Add(new LinetypeTableRecord { Name = "ByLayer" });
      ContinuousLinetype = linetypes.Add(new LinetypeTableRecord { Name = "Continuous" });
      ((LayerTable)LayerTableId.Object).Add(new LayerTableRecord { Name = "0" });
      ((TextStyleTable)TextStyleTableId.Object).Add(new TextStyleTableRecord { Name = "Standard" });
      ((RegAppTable)RegAppTableId.Object).Add(new RegAppTableRecord { Name = "ACAD" });
    }

    /// <summary>Makes obj resident: gives it the next handle (or the given one) and its owner.</summary>
    internal ObjectId AddDBObject(DBObject obj, ObjectId ownerId, long handle = 0)
    {
      if (handle == 0) handle = m_nextHandle;
      if (handle >= m_nextHandle) m_nextHandle = handle + 1;
      obj.m_db = this;
      obj.m_handle = new Handle(handle);
      obj.OwnerId = ownerId;
      m_objects[handle] = obj;
      return obj.ObjectId;
    }

    internal void RemoveDBObject(DBObject obj)
    {
      m_objects.Remove(obj.Handle.Value);
      obj.Erase(true);
    }

    internal IEnumerable<DBObject> Objects => m_objects.Values;

    public TransactionManager TransactionManager { get; }

    public ObjectId BlockTableId { get; internal set; }
    public ObjectId LayerTableId { get; internal set; }
    public ObjectId TextStyleTableId { get; internal set; }
    public ObjectId LinetypeTableId { get; internal set; }
    public ObjectId RegAppTableId { get; internal set; }
    public ObjectId DimStyleTableId { get; internal set; }
    public ObjectId UcsTableId { get; internal set; }
    public ObjectId ViewportTableId { get; internal set; }
    public ObjectId NamedObjectsDictionaryId { get; internal set; }
    public ObjectId CurrentSpaceId { get; internal set; }
    public ObjectId ByLayerLinetype { get; internal set; }
    public ObjectId ByBlockLinetype { get; internal set; }
    public ObjectId ContinuousLinetype { get; internal set; }

    public bool TryGetObjectId(Handle handle, out ObjectId id)
    {
      id = m_objects.TryGetValue(handle.Value, out DBObject obj) ? obj.ObjectId : ObjectId.Null;
      return !id.IsNull;
    }

    public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
    {
      if (!TryGetObjectId(objHandle, out ObjectId id) && !createIfNotFound)
        throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.KeyNotFound, "Handle " + objHandle + " not found");
      return id;
    }
  }
}
