// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// An in-memory drawing: its objects keyed by handle, its symbol tables and its named-objects dictionary.
  /// The drawing lives in a Store that the database's native pointer reaches (see NativeObjects), so a wrapper
  /// made from that pointer, new Database(pointer, autoDelete), is the same drawing.
  /// </summary>
  public sealed partial class Database : Teigha.Runtime.RXObject
  {
    internal sealed partial class Store
    {
      internal readonly Dictionary<long, DBObject> Objects = new Dictionary<long, DBObject>();
      internal long NextHandle = 1;
      internal TransactionManager TransactionManager;
      internal ObjectId BlockTableId, LayerTableId, TextStyleTableId, LinetypeTableId, RegAppTableId, DimStyleTableId, UcsTableId,
        ViewportTableId, NamedObjectsDictionaryId, CurrentSpaceId, ByLayerLinetype, ByBlockLinetype, ContinuousLinetype;
    }

    readonly Store m_store;

    public Database(bool buildDefaultDrawing, bool noDocument) : base(NativeObjects.NewHandle(), false)
    {
      m_store = new Store();
      NativeObjects.Bind(UnmanagedObject, m_store);
      m_store.TransactionManager = new TransactionManager(this);
      if (buildDefaultDrawing) BuildDefaultDrawing();
    }

    internal Database(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, false)
    {
      m_store = (Store)NativeObjects.Target(unmanagedPointer);
    }

    internal new IntPtr GetImpObj() => UnmanagedObject;

    public override bool Equals(object obj) => obj is Database db && db.m_store == m_store;

    public override int GetHashCode() => m_store.GetHashCode();

    /// <summary>
    /// A default Teigha drawing also holds the Standard dimension style, the *Active viewport
    /// record, the layouts and the standard dictionaries. This stub makes only the tables, the two
    /// spaces, the three special linetypes, layer 0, text style Standard and the ACAD application,
    /// and leaves the rest to the header getters that create them on first use.
    /// </summary>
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
      if (handle == 0) handle = m_store.NextHandle;
      if (handle >= m_store.NextHandle) m_store.NextHandle = handle + 1;
      obj.m_db = this;
      obj.m_handle = new Handle(handle);
      obj.OwnerId = ownerId;
      m_store.Objects[handle] = obj;
      return obj.ObjectId;
    }

    internal void RemoveDBObject(DBObject obj)
    {
      m_store.Objects.Remove(obj.Handle.Value);
      obj.Erase(true);
    }

    public TransactionManager TransactionManager => m_store.TransactionManager;

    public ObjectId BlockTableId { get => m_store.BlockTableId; internal set => m_store.BlockTableId = value; }
    public ObjectId LayerTableId { get => m_store.LayerTableId; internal set => m_store.LayerTableId = value; }
    public ObjectId TextStyleTableId { get => m_store.TextStyleTableId; internal set => m_store.TextStyleTableId = value; }
    public ObjectId LinetypeTableId { get => m_store.LinetypeTableId; internal set => m_store.LinetypeTableId = value; }
    public ObjectId RegAppTableId { get => m_store.RegAppTableId; internal set => m_store.RegAppTableId = value; }
    public ObjectId DimStyleTableId { get => m_store.DimStyleTableId; internal set => m_store.DimStyleTableId = value; }
    public ObjectId UcsTableId { get => m_store.UcsTableId; internal set => m_store.UcsTableId = value; }
    public ObjectId ViewportTableId { get => m_store.ViewportTableId; internal set => m_store.ViewportTableId = value; }
    public ObjectId NamedObjectsDictionaryId { get => m_store.NamedObjectsDictionaryId; internal set => m_store.NamedObjectsDictionaryId = value; }
    public ObjectId CurrentSpaceId { get => m_store.CurrentSpaceId; internal set => m_store.CurrentSpaceId = value; }
    public ObjectId ByLayerLinetype { get => m_store.ByLayerLinetype; internal set => m_store.ByLayerLinetype = value; }
    public ObjectId ByBlockLinetype { get => m_store.ByBlockLinetype; internal set => m_store.ByBlockLinetype = value; }
    public ObjectId ContinuousLinetype { get => m_store.ContinuousLinetype; internal set => m_store.ContinuousLinetype = value; }

    public bool TryGetObjectId(Handle handle, out ObjectId id)
    {
      id = m_store.Objects.TryGetValue(handle.Value, out DBObject obj) ? obj.ObjectId : ObjectId.Null;
      return !id.IsNull;
    }

    /// <summary>
    /// With createIfNotFound true and a handle that is not in the drawing, this stub returns
    /// ObjectId.Null and adds nothing, while Teigha makes an object id for that handle.
    /// </summary>
    public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
    {
      if (!TryGetObjectId(objHandle, out ObjectId id) && !createIfNotFound)
        throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.KeyNotFound, "Handle " + objHandle + " not found");
      return id;
    }
  }
}
