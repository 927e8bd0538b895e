// Stand-in for Teigha.GraphicsInterface.Drawable (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.GraphicsInterface
{
  public abstract partial class Drawable : Teigha.Runtime.RXObject
  {
    protected Drawable() { }

    protected internal Drawable(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    public int SubRegenSupportFlags() { throw new System.NotImplementedException(); }
    public void SubViewportDraw(ImpViewportDraw p0) { throw new System.NotImplementedException(); }
    public uint SubViewportDrawLogicalFlags(ImpViewportDraw p0) { throw new System.NotImplementedException(); }
    public bool SubWorldDraw(ImpWorldDraw p0) { throw new System.NotImplementedException(); }
  }
}
