/*
 * Exposes a native array of layer filter pointers as a read-only collection that can be indexed
 * and enumerated. Each read uses the current native length, and each element becomes a managed
 * LayerFilter through RXObject.Create.
 */
using System;
using System.Collections;

namespace Teigha.LayerManager
{
    using Teigha.Runtime;

    public sealed partial class LayerFilterCollection
    {
        public unsafe int Count
        {
            get
            {
                int ret = NativeArray.Length(GetImpObj()->m_pData);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public unsafe LayerFilter this[int index]
        {
            get
            {
                // A negative index, or one equal to Count, throws before the pointer is read.
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");
                IntPtr pFilter = ((IntPtr*)GetImpObj()->m_pData)[index];
                LayerFilter ret = (LayerFilter)RXObject.Create(pFilter, false);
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
