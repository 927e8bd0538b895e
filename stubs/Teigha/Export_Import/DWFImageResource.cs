// Stand-in for Teigha.Export_Import.DWFImageResource (ODA Teigha .NET API); not the real product.
using System;
using TD_DWF_EXPORT;

namespace Teigha.Export_Import
{
  /// <summary>An image of a DWF page (thumbnail or preview), a view on 16 bytes inside the page's native block.</summary>
  public partial class DWFImageResource : Teigha.Runtime.DisposableWrapper
  {
    internal DWFImageResource(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

    internal unsafe ImageResource* GetImpObj() => (ImageResource*)UnmanagedObject.ToPointer();
  }
}
