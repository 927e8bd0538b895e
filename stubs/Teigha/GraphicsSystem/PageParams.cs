// Stand-in for Teigha.GraphicsSystem.PageParams (ODA Teigha .NET API); not the real product.
using System;
using System.Runtime.InteropServices;

namespace Teigha.GraphicsSystem
{
  /// <summary>Paper size and margins of one exported page (millimetres), in a native block of its own.</summary>
  public partial class PageParams : Teigha.Runtime.DisposableWrapper
  {
    public PageParams() : base(Marshal.AllocHGlobal(Marshal.SizeOf<OdGsPageParams>()), true)
    {
      Marshal.StructureToPtr(new OdGsPageParams { m_dPaperWidth = 210, m_dPaperHeight = 297 }, UnmanagedObject, false);
    }

    /// <summary>A copy of the page parameters at the pointer.</summary>
    internal PageParams(IntPtr unmanagedPointer, bool autoDelete) : this()
    {
      Marshal.StructureToPtr(Marshal.PtrToStructure<OdGsPageParams>(unmanagedPointer), UnmanagedObject, false);
    }

    internal unsafe OdGsPageParams* GetImpObj() => (OdGsPageParams*)UnmanagedObject.ToPointer();

    public unsafe void setParams(double paperWidth, double paperHeight)
    {
      GetImpObj()->m_dPaperWidth = paperWidth;
      GetImpObj()->m_dPaperHeight = paperHeight;
    }

    protected override void DeleteUnmanagedObject() => Marshal.FreeHGlobal(UnmanagedObject);
  }
}
