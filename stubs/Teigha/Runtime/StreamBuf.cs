// Stand-in for Teigha.Runtime.StreamBuf (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Runtime
{
  /// <summary>A byte stream of the stand-in engine; its native pointer reaches it again (see NativeObjects).</summary>
  public abstract partial class StreamBuf : RXObject
  {
    protected StreamBuf() : base(NativeObjects.NewHandle(), false) { NativeObjects.Bind(UnmanagedObject, this); }

    internal abstract System.IO.Stream Stream { get; }

    public uint ShareMode { get; set; }
  }
}
