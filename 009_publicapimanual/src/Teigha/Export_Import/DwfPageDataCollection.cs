/*
 * Keeps an ordered, typed list of page wrappers on top of CollectionBase and can append their
 * native pointers to a native page array. The typed members work on InnerList directly, which does
 * not run the OnValidate hook. That hook runs only on CollectionBase's own IList paths, where any
 * value that is not a DWFPageData, including null, raises InvalidCastException.
 */
using System;
using Teigha.Runtime;
using System.Collections;
using TD_DWF_EXPORT;

namespace Teigha.Export_Import
{
    public class DwfPageDataCollection : CollectionBase, IList
    {
        public DwfPageDataCollection()
        {
        }

        /// <summary>
        /// Appends in list order after whatever the native array already holds. Each item's native
        /// pointer is read at the moment it is appended.
        /// </summary>
        internal unsafe void GetArray(DwfPageDataArray* verts)
        {
            foreach (DWFPageData item in InnerList)
            {
                DwfPageData* rawItem = item.GetImpObj();
                Module1.DwfPageDataArrayAppend(verts, rawItem);
            }
        }

        public int Add(DWFPageData value)
        {
            int ret = InnerList.Add((object)value);
            GC.KeepAlive(this);
            return ret;
        }

        public bool Contains(DWFPageData value)
        {
            bool ret = InnerList.Contains((object)value);
            GC.KeepAlive(this);
            return ret;
        }

        public void CopyTo(DWFPageData[] array, int index)
        {
            InnerList.CopyTo(array, index);
        }

        public int IndexOf(DWFPageData value)
        {
            int ret = InnerList.IndexOf((object)value);
            GC.KeepAlive(this);
            return ret;
        }

        public void Insert(int index, DWFPageData value)
        {
            InnerList.Insert(index, (object)value);
        }

        protected override void OnValidate(object value)
        {
            if (((value as DWFPageData) == null))
            {
                throw new System.InvalidCastException();
            }
        }

        public void Remove(DWFPageData value)
        {
            InnerList.Remove((object)value);
        }

        public DWFPageData this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if the slot holds an object of another
                // type.
                DWFPageData ret = (DWFPageData)InnerList[index];
                GC.KeepAlive(this);
                return ret;
            }
            set { InnerList[index] = value; }
        }

    #region IList Members
        object IList.this[int index]
        {
            get
            {
                object ret = InnerList[index];
                GC.KeepAlive(this);
                return ret;
            }
            set { InnerList[index] = value; }
        }
    #endregion
    }
}
