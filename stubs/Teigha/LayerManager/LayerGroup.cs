// Stand-in for Teigha.LayerManager.LayerGroup (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;
using Teigha.DatabaseServices;

namespace Teigha.LayerManager
{
  /// <summary>A layer filter that lists its layers; they are a native array of object id stubs.</summary>
  public partial class LayerGroup : LayerFilter
  {
    readonly IntPtr m_layers = Marshal.AllocHGlobal(IntPtr.Size);

    public LayerGroup() { Marshal.WriteIntPtr(m_layers, IntPtr.Zero); }

    public LayerCollection LayerIds => new LayerCollection(m_layers, this);

    internal unsafe void AddLayerId(ObjectId layerId)
    {
      IntPtr stub = layerId.OldIdPtr;
      var array = (AcArrayObjectIds*)m_layers;
      array->m_pData = NativeArray.Append(array->m_pData, &stub, IntPtr.Size);
    }

    protected override unsafe void DeleteUnmanagedObject()
    {
      NativeArray.Free(((AcArrayObjectIds*)m_layers)->m_pData);
      Marshal.FreeHGlobal(m_layers);
      base.DeleteUnmanagedObject();
    }
  }
}
