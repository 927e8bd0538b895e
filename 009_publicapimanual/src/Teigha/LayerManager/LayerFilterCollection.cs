/*
 * Presents a native array of layer filters, held together with the filter it came from, as a
 * non-generic ICollection filled through the class's indexer.
 */
using System;

using System.Collections;
using System.Collections.Generic;

namespace Teigha.LayerManager
{
    using Teigha.Runtime;
    using System.Runtime.InteropServices;
    using Teigha.DatabaseServices;

    using OdString = Teigha.Core.OdString;
    
    [Wrapper("AcArray<AcLyLayerFilter*>")]
    public sealed partial class LayerFilterCollection : ICollection
    {
        unsafe AcArrayFilter* m_coll;

        LayerFilter m_pLayerFilter;

        /// <summary>
        /// Casts the handle to the native array pointer and keeps the filter passed alongside it.
        /// </summary>
        unsafe internal LayerFilterCollection(IntPtr pCol,LayerFilter filter)
        {
            m_coll = (AcArrayFilter*)pCol.ToPointer();
            m_pLayerFilter = filter;
        }

        unsafe internal AcArrayFilter* GetImpObj()
        {
            return m_coll;
        }

        /// <summary>
        /// Writes Count elements into arr from position index onward; an array too short throws
        /// from SetValue after the earlier elements are copied.
        /// </summary>
        void ICollection.CopyTo(Array arr, int index)
        {
            int _0val;
            int len = Count;
            _0val = 0;
            if ((_0val < len))
            {
                do
                {
                    arr.SetValue(this[_0val], index);
                    _0val = _0val + 1;
                    index = index + 1;
                }
                while ((_0val < len));
            }

            GC.KeepAlive(this);
        }

        bool ICollection.IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        /// <summary>
        /// Returns null, so callers have no object to lock on for this unsynchronized collection.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { return null; }
        }
    }
}
