/*
 * Wraps a native multiline text entity: the constructor hands the raw handle and ownership flag to
 * the Entity base, and GetImpObj casts that stored handle back to a typed native pointer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// <para>
  /// OdDbMText defines the persistent representation for AutoCAD multiline text.
  /// </para>
  /// </summary>
  [Teigha.Runtime.Wrapper("AcDbMText")]
  [TypeDescriptionProvider(typeof(Teigha.ComponentModel.TypeDescriptionProvider<Teigha.DatabaseServices.MText>))]
  public partial class MText : Entity
  {
    internal unsafe OdDbMText * GetImpObj()
    {
      System.IntPtr ptr = UnmanagedObject;
      void * ret = ptr.ToPointer();
      // Keeps this wrapper reachable until the handle has been read, so it is not collected
      // partway through the call.
      GC.KeepAlive(this);
      return (OdDbMText *)ret;
    }
    protected internal MText(System.IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedObjPtr, autoDelete)
    {

    }
  }
}
