/*
 * Presents a native array of object ids, held together with a layer group, as a non-generic
 * ICollection whose CopyTo reads elements through the class's indexer.
 */
using System;

using System.Collections;
using System.Collections.Generic;

namespace Teigha.LayerManager
{
    using Teigha.Runtime;
    using Teigha.Core;
    using System.Runtime.InteropServices;
    using Teigha.DatabaseServices;

    using OdString = Teigha.Core.OdString;

    [Wrapper("AcArray<AcDbObjectId>")]
    public sealed partial class LayerCollection : ICollection
    {
        LayerGroup m_pLyGroup;
        unsafe AcArrayObjectIds* m_coll;

        unsafe internal AcArrayObjectIds* GetImpObj()
        {
            return m_coll;
        }

        /// <summary>
        /// Copies Count ids starting at arr[index], boxing each one through SetValue; there is no
        /// length check first, so a short array throws partway after earlier elements are written.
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
                    ObjectId objId = this[_0val];
                    arr.SetValue(objId,index);
                    _0val = _0val + 1;
                    index = index + 1;
                }
                while ((_0val < len));
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// The collection reports itself as unsynchronized, and SyncRoot returns null, so callers
        /// get no object to lock on.
        /// </summary>
        bool ICollection.IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return null;}
        }
    }
}
