// Stand-in for Teigha.DatabaseServices.DBObject (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  public abstract partial class DBObject : Teigha.GraphicsInterface.Drawable
  {
    internal Database m_db;
    internal Handle m_handle;
    List<TypedValue> m_xdata;
    bool m_erased;
    OpenMode m_openMode = OpenMode.ForWrite;

    protected DBObject() { }

    protected internal DBObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    IntPtr m_stub;

    /// <summary>The object's native stub: a pointer that leads back to it (see NativeObjects).</summary>
    internal IntPtr StubPtr
    {
      get
      {
        if (m_stub == IntPtr.Zero)
        {
          m_stub = NativeObjects.NewHandle();
          NativeObjects.Bind(m_stub, this);
        }
        return m_stub;
      }
    }

    public ObjectId ObjectId => m_db == null ? ObjectId.Null : new ObjectId(this);

    public ObjectId Id => ObjectId;

    public Handle Handle => m_handle;

    public Database Database => m_db;

    public ObjectId OwnerId { get; internal set; }

    public bool IsErased => m_erased;

    public bool IsWriteEnabled => m_openMode == OpenMode.ForWrite;

    public void Erase() => Erase(true);

    public void Erase(bool erasing) => m_erased = erasing;

    internal void Open(OpenMode mode) => m_openMode = mode;

    public void UpgradeOpen() => m_openMode = OpenMode.ForWrite;

    public void DowngradeOpen() => m_openMode = OpenMode.ForRead;

    /// <summary>
    /// Extended data: reading gives every application's group (1001 name first); writing replaces the data of each
    /// application named in the buffer, and a name given with no data after it removes that application's data.
    /// </summary>
    public ResultBuffer XData
    {
      get => m_xdata == null || m_xdata.Count == 0 ? null : new ResultBuffer(m_xdata.ToArray());
      set
      {
        if (value == null) return;
        foreach (List<TypedValue> group in Groups(value.AsArray()))
        {
          string app = (string)group[0].Value;
          List<List<TypedValue>> kept = Groups(m_xdata ?? Enumerable.Empty<TypedValue>())
            .Where(g => !string.Equals((string)g[0].Value, app, StringComparison.OrdinalIgnoreCase)).ToList();
          if (group.Count > 1) kept.Add(group);
          m_xdata = kept.SelectMany(g => g).ToList();
        }
      }
    }

    static List<List<TypedValue>> Groups(IEnumerable<TypedValue> values)
    {
      var groups = new List<List<TypedValue>>();
      foreach (TypedValue tv in values)
      {
        if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName) groups.Add(new List<TypedValue>());
        if (groups.Count == 0) throw new Teigha.Runtime.Exception(ErrorStatus.InvalidInput, "Extended data must start with an application name (1001)");
        groups[groups.Count - 1].Add(tv);
      }
      return groups;
    }

    public ObjectId ExtensionDictionary { get; private set; }

    public void CreateExtensionDictionary()
    {
      if (!ExtensionDictionary.IsNull) return;
      var dict = new DBDictionary();
      ExtensionDictionary = m_db.AddDBObject(dict, ObjectId);
    }

    /// <summary>A copy that is not in any database.</summary>
    public override object Clone()
    {
      var copy = (DBObject)base.Clone();
      copy.m_db = null;
      copy.m_stub = IntPtr.Zero;
      copy.m_handle = default(Handle);
      copy.OwnerId = ObjectId.Null;
      copy.ExtensionDictionary = ObjectId.Null;
      copy.m_erased = false;
      copy.m_xdata = m_xdata == null ? null : new List<TypedValue>(m_xdata);
      return copy;
    }
  }
}
