// Stand-in for Teigha.LayerManager.LayerFilter (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;

namespace Teigha.LayerManager
{
  /// <summary>
  /// A named layer filter and the filters nested in it. Its native pointer leads back to it (see NativeObjects);
  /// the nested filters are a native array of those pointers.
  /// </summary>
  public partial class LayerFilter : Teigha.Runtime.RXObject
  {
    readonly IntPtr m_nested = Marshal.AllocHGlobal(IntPtr.Size);

    public LayerFilter() : base(NativeObjects.NewHandle(), true)
    {
      NativeObjects.Bind(UnmanagedObject, this);
      Marshal.WriteIntPtr(m_nested, IntPtr.Zero);
    }

    public string Name { get; set; } = "";

    public LayerFilterCollection NestedFilters => new LayerFilterCollection(m_nested, this);

    internal unsafe void AddNestedFilter(LayerFilter filter)
    {
      IntPtr item = filter.UnmanagedObject;
      var array = (AcArrayFilter*)m_nested;
      array->m_pData = NativeArray.Append(array->m_pData, &item, IntPtr.Size);
    }

    protected override unsafe void DeleteUnmanagedObject()
    {
      NativeArray.Free(((AcArrayFilter*)m_nested)->m_pData);
      Marshal.FreeHGlobal(m_nested);
    }
  }
}
