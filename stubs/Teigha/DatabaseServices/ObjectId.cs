// Stand-in for Teigha.DatabaseServices.ObjectId (ODA Teigha .NET API); not the real product.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>Identifies a database-resident object; in the stand-in it refers to the object itself.</summary>
  public partial struct ObjectId : IComparable<ObjectId>
  {
    readonly DBObject m_obj;

    internal ObjectId(DBObject obj) { m_obj = obj; }

    /// <summary>The id whose native stub pointer this is (see DBObject.StubPtr).</summary>
    public ObjectId(IntPtr stub) { m_obj = NativeObjects.Target(stub) as DBObject; }

    public IntPtr OldIdPtr => m_obj == null ? IntPtr.Zero : m_obj.StubPtr;

    internal DBObject Object => m_obj;

    public static ObjectId Null => default(ObjectId);

    public bool IsNull => m_obj == null;

    public bool IsValid => m_obj != null && m_obj.Database != null;

    public bool IsErased => m_obj != null && m_obj.IsErased;

    public Handle Handle => m_obj?.Handle ?? default(Handle);

    public Database Database => m_obj?.Database;

    public RXClass ObjectClass => m_obj == null ? null : RXObject.GetClass(m_obj.GetType());

    /// <summary>Opens the object through the database's top transaction, else on its own (the caller disposes it).</summary>
    /// <summary>Opens the object through the database's top transaction, or on its own when there is none.</summary>
    public DBObject GetObject(OpenMode mode) => GetObject(mode, false);

    public DBObject GetObject(OpenMode mode, bool openErased)
    {
      if (m_obj == null) throw new Teigha.Runtime.Exception(ErrorStatus.NullObjectId);
      Transaction tr = m_obj.Database?.TransactionManager.TopTransaction;
      if (tr != null) return tr.GetObject(this, mode, openErased);
      // No transaction: opened on its own (the wrapper closes it when disposed).
      if (IsErased && !openErased) throw new Teigha.Runtime.Exception(ErrorStatus.WasErased);
      m_obj.Open(mode);
      return m_obj;
    }

    public int CompareTo(ObjectId other) => Handle.Value.CompareTo(other.Handle.Value);

    public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.m_obj, b.m_obj);
    public static bool operator !=(ObjectId a, ObjectId b) => !ReferenceEquals(a.m_obj, b.m_obj);

    public override bool Equals(object obj) => obj is ObjectId id && id == this;

    public override int GetHashCode() => m_obj == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(m_obj);

    public override string ToString() => "(" + (m_obj == null ? "0" : Handle.Value.ToString()) + ")";

    internal unsafe ObjectId(OdDbStub* stub) : this(new IntPtr(stub)) { }

    internal unsafe ObjectId(OdDbObjectId* id) : this(*(IntPtr*)id) { }

    internal int m_id => (int)(long)OldIdPtr;
  }
}
