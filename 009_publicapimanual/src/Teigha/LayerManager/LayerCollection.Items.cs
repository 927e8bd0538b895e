/*
 * Wraps a native ObjectId array held for a layer group. Count and the indexer read the native data
 * pointer on every call, the indexer turns the raw pointer at a position into an ObjectId, and the
 * enumerator walks the positions in order.
 */
using System;
using System.Collections;

namespace Teigha.LayerManager
{
    using Teigha.DatabaseServices;

    public sealed partial class LayerCollection
    {
        unsafe internal LayerCollection(IntPtr pCol, LayerGroup group)
        {
            m_coll = (AcArrayObjectIds*)pCol.ToPointer();
            m_pLyGroup = group;
        }

        public unsafe int Count
        {
            get
            {
                int ret = NativeArray.Length(GetImpObj()->m_pData);
                // Keeps this wrapper reachable until the native read has finished.
                GC.KeepAlive(this);
                return ret;
            }
        }

        public unsafe ObjectId this[int index]
        {
            get
            {
                // Count is read again here, so index 3 on a three-element array throws before
                // native memory is touched.
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");
                ObjectId ret = new ObjectId(((IntPtr*)GetImpObj()->m_pData)[index]);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }
}
