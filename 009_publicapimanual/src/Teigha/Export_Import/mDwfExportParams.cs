/*
 * Exposes a native export parameter block to managed code by reading and writing its fields at
 * fixed byte offsets from the wrapper's unmanaged pointer. Every accessor gets that pointer
 * through GetImpObj, touches one field, then calls GC.KeepAlive so the wrapper is not finalized
 * mid-access. Flags are single bytes, sizes and enums are 32-bit integers, and colors are packed
 * words. The palette and page list are built from managed arrays and collections. The database
 * pointer is at 0, sizes at 16 and 20, format and version at 24 and 28, background at 32, palette
 * pointer at 36, flags at 40–47 and 80–81, counts at 52 and 56, and the page array at 76.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Teigha.Runtime;
using TD_DWF_EXPORT;

namespace Teigha.Export_Import
{
    [Wrapper("DwExportParams")]
    public sealed partial class mDwfExportParams : DisposableWrapper
    {
        /// <summary>
        /// Holds the block most recently allocated by the Palette setter. The same pointer is also
        /// written into the native block at offset 36.
        /// </summary>
        internal unsafe uint* pal;

        internal unsafe DwExportParams* GetImpObj()
        {
            DwExportParams* ret = (DwExportParams*)this.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe bool UseHLR
        {
            get
            {
                // Flag getters treat any nonzero byte as true, and setters write a single bool
                // byte. UseHLR is at 47, the last of the eight flag bytes that start at 40.
                bool ret = *((byte*)GetImpObj() + 47) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 47) = value;
                GC.KeepAlive(this);
            }
        }
        public unsafe bool ExportInvisibleLayers
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 40) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 40) = value;
                GC.KeepAlive(this);
            }
        }
        public unsafe bool ForceInitialViewToExtents
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 41) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 41) = value;
                GC.KeepAlive(this);
            }
        }
        public unsafe bool SkipLayerInfo
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 42) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 42) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool SkipNamedViewsInfo
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 43) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 43) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool InkedArea
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 44) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 44) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool ColorMapOptimize
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 45) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 45) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool RGBToJpeg
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 46) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 46) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool ExportInvisibleText
        {
            get
            {
                // The two remaining flags sit at 80 and 81, after the page array field at 76.
                bool ret = *((byte*)GetImpObj() + 80) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 80) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool EmbedAllFonts
        {
            get
            {
                bool ret = *((byte*)GetImpObj() + 81) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(bool*)((byte*)GetImpObj() + 81) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe int Xsize
        {
            get
            {
                int ret = *(int*)((byte*)GetImpObj() + 16);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 16) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe int Ysize
        {
            get
            {
                int ret = *(int*)((byte*)GetImpObj() + 20);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 20) = value;
                GC.KeepAlive(this);
            }
        }
        
        public unsafe ushort MaxRasterResolution
        {
            get
            {
                // This is a 16-bit field at 56, following the 32-bit MaxPointsInPolygon at 52, so
                // writing it changes only two bytes.
                ushort ret = *(ushort*)((byte*)GetImpObj() + 56);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(ushort*)((byte*)GetImpObj() + 56) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe uint MaxPointsInPolygon
        {
            get
            {
                uint ret = *(uint*)((byte*)GetImpObj() + 52);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(uint*)((byte*)GetImpObj() + 52) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Teigha.DatabaseServices.Database Database
        {
            get
            {
                // Every read wraps the stored pointer in a new Database object, passing true for
                // autoDelete. The setter stores the given database's raw native pointer at offset
                // 0.
                Teigha.DatabaseServices.Database ret = new Teigha.DatabaseServices.Database(new IntPtr(*(void**)GetImpObj()), true);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(OdRxObject**)GetImpObj() = (OdRxObject*)value.GetImpObj();
                GC.KeepAlive(this);
            }
        }

        public unsafe Color BackgroundColor
        {
            get
            {
                uint color = *(uint*)((byte*)GetImpObj() + 32);
                // Packing is the same as in the 3D parameter block. For example, A=128, R=1, G=2,
                // B=3 is stored as 0x80030201 and reads back as the same color.
                Color ret = Color.FromArgb((int)(byte)(color >> 24), (int)(byte)color, (int)(byte)(color >> 8), (int)(byte)(color >> 16));
                GC.KeepAlive(this);

                return ret;
            }
            set
            {
                *(uint*)((byte*)GetImpObj() + 32) = value.R | (((uint)value.G | (((uint)value.B | (((uint)value.A) << 8)) << 8)) << 8);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color[] Palette
        {
            set
            {
                int len = value.Length;
                // Clamps lengths whose byte count would overflow an int. For example, 16 colors
                // request 64 bytes.
                uint uLen = (len > 0x3FFFFFFF) ? 0xFFFFFFFF : ((uint)(len * 4));
                // Every assignment allocates a new block, packs each color like BackgroundColor,
                // and points offset 36 at it. With no getter, the palette cannot be read back
                // through this wrapper.
                pal = (uint*)Module1.AllocateMemory(uLen);
                for (int i = 0; i < value.Length; ++i)
                {
                    pal[i] = value[i].R | ((((value[i].G | (((uint)value[i].B | (((uint)value[i].A << 8))) << 8))) << 8));
                }
                *(uint**)((byte*)GetImpObj() + 36) = pal;
                GC.KeepAlive(this);
            }
        }

        public unsafe DwfFormat Format
        {
            get
            {
                // The stored int is cast straight to the enum, so a value with no named member
                // comes back without error. Version at 28 behaves the same way.
                DwfFormat ret = (DwfFormat)(*(int*)((byte*)GetImpObj() + 24));
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 24) = (int)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe DwfVersion Version
        {
            get
            {
                DwfVersion ret = (DwfVersion)(*(int*)((byte*)GetImpObj() + 28));
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 28) = (int)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe DwfPageDataCollection PageData
        {
            get
            {
                DwfPageDataCollection list = new DwfPageDataCollection();
                // The native page array starts at offset 76. The loop steps 76 bytes per element
                // from begin to end and wraps each element in place with false for autoDelete. The
                // result is a new list of views into this block, so adding to that list does not
                // change the native array.
                DwfPageData* pPage = Module1.DwfPageDataArrayBegin((DwfPageDataArray*)((byte*)GetImpObj() + 76));
                while (pPage != Module1.DwfPageDataArrayEnd((DwfPageDataArray*)((byte*)GetImpObj() + 76)))
                {
                    list.Add(new DWFPageData(new IntPtr(pPage), false));
                    pPage = (DwfPageData*)((IntPtr)(void*)pPage + 76);
                }
                GC.KeepAlive(this);

                return list;
            }
            set
            {
                // Each entry is appended after whatever the native array already holds, and
                // nothing clears it first, so assigning twice accumulates pages. A null collection
                // throws on GetEnumerator, and an element that is not a DWFPageData fails the
                // cast.
                System.Collections.IEnumerator enumerator = value.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        DWFPageData _entry = (DWFPageData)enumerator.Current;
                        Module1.DwfPageDataArrayAppend((DwfPageDataArray*)((byte*)GetImpObj() + 76), _entry.GetImpObj());
                    }
                } finally {
                    // Disposes the enumerator when it supports IDisposable, as foreach would, even
                    // if the loop throws.
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                GC.KeepAlive(this);
            }
        }
    }
}
