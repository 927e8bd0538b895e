// Stand-in for Teigha.Runtime.RXObject (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Runtime
{
  public abstract partial class RXObject : DisposableWrapper, ICloneable
  {
    protected RXObject() { }

    protected internal RXObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    public static RXClass GetClass(Type type) => RXClass.Of(type);

    public virtual object Clone() => MemberwiseClone();
  }
}
