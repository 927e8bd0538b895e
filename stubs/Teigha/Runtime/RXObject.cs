// Stand-in for Teigha.Runtime.RXObject (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Runtime
{
  public abstract partial class RXObject : DisposableWrapper, ICloneable
  {
    protected RXObject() { }

    protected internal RXObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    public static RXClass GetClass(Type type) => RXClass.Of(type);

    /// <summary>The wrapper of a stand-in native object (see NativeObjects); null for a null pointer.</summary>
    public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete) => NativeObjects.Target(unmanagedPointer) as RXObject;

    internal unsafe OdRxObject* GetImpObj() => (OdRxObject*)UnmanagedObject.ToPointer();

    public virtual object Clone() => MemberwiseClone();

    internal static unsafe RXObject Create(OdRxObject* p0) { throw new System.NotImplementedException(); }
  }
}
