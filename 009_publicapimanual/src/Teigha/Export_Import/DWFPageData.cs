/*
 * Exposes native page records and 3D export parameter blocks by reading and writing fields at
 * fixed byte offsets from each wrapper's unmanaged pointer. Each accessor calls GetImpObj for the
 * raw pointer, touches memory at an offset, then calls GC.KeepAlive so the wrapper is not
 * finalized during the access. Page images come back as wrappers that point into the page itself,
 * and assigning an image copies a 16-byte record field by field. Colors are packed into one 32-bit
 * word, with red in the low byte and alpha in the high byte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Teigha.Runtime;
using TD_DWF_EXPORT;

namespace Teigha.Export_Import
{
    [Wrapper("DwfPageData")]
    public sealed class DWFPageData : DisposableWrapper
    {
        internal DWFPageData(IntPtr unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        internal unsafe DwfPageData* GetImpObj()
        {
            DwfPageData* ret = (DwfPageData*)this.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// The thumbnail record is the 16 bytes at offset 40. The getter wraps that address in
        /// place, passing false for autoDelete, so changes made through the returned wrapper land
        /// in this page.
        /// </summary>
        public unsafe DWFImageResource Thumbnail
        {
            get
            {
                DWFImageResource ret = new DWFImageResource(new IntPtr((byte*)GetImpObj() + 40), false);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // The string at the start of the source record is copied through AssignOdString,
                // then the three 32-bit fields at offsets 4, 8 and 12 are copied, matching the
                // 16-byte ImageResource size.
                ImageResource* val = value.GetImpObj();
                ImageResource* p = (ImageResource*)((byte*)GetImpObj() + 40);
                Module1.AssignOdString((OdString*)p, (OdString*)val);
                *(int*)((byte*)p + 4) = *(int*)((byte*)val + 4);
                *(int*)((byte*)p + 8) = *(int*)((byte*)val + 8);
                *(int*)((byte*)p + 12) = *(int*)((byte*)val + 12);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Preview is the next 16-byte record, at 56 = 40 + 16, and is read and written the same
        /// way as Thumbnail.
        /// </summary>
        public unsafe DWFImageResource Preview
        {
            get
            {
                DWFImageResource ret = new DWFImageResource(new IntPtr((byte*)GetImpObj() + 56), false);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                ImageResource* val = value.GetImpObj();
                ImageResource* p = (ImageResource*)((byte*)GetImpObj() + 56);
                Module1.AssignOdString((OdString*)p, (OdString*)val);
                *(int*)((byte*)p + 4) = *(int*)((byte*)val + 4);
                *(int*)((byte*)p + 8) = *(int*)((byte*)val + 8);
                *(int*)((byte*)p + 12) = *(int*)((byte*)val + 12);
                GC.KeepAlive(this);
            }
        }

        public unsafe List<String> Fonts
        {
            get
            {
                var Fonts = new List<String>();

                // The font names are a native string array at offset 72, just after the preview
                // record. The walk runs from the begin pointer to the end pointer, so an empty
                // array gives an empty list.
                OdString* pF = Module1.OdStringArrayBegin((OdStringArray*)((byte*)GetImpObj() + 72));
                while (pF != Module1.OdStringArrayEnd((OdStringArray*)((byte*)GetImpObj() + 72)))
                {
                    // Each element is taken as 4 bytes wide. Each name is copied into a new
                    // managed string, up to its terminating null character.
                    char* trsF = (char*)Module1.OdStringCStr(pF);
                    Fonts.Add(new string(trsF));
                    pF = (OdString*)((IntPtr)pF + 4);
                }
                GC.KeepAlive(this);

                return Fonts;
            }
        }
    }

    [Wrapper("Dwf3dExportParams")]
    public sealed partial class mDwf3dExportParams : DisposableWrapper
    {
        internal unsafe uint* pal;

        internal unsafe Dwf3dExportParams* GetImpObj()
        {
            Dwf3dExportParams* ret = (Dwf3dExportParams*)this.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe int Xsize
        {
            get
            {
                int ret = *(int*)((byte*)GetImpObj() + 8);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 8) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe int Ysize
        {
            get
            {
                int ret = *(int*)((byte*)GetImpObj() + 12);
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                *(int*)((byte*)GetImpObj() + 12) = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Teigha.DatabaseServices.Database Database
        {
            get
            {
                // Each read builds a new Database wrapper around the pointer stored at offset 0,
                // passing true for autoDelete. The setter stores the given database's raw native
                // pointer.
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
                uint color = *(uint*)((byte*)GetImpObj() + 16);
                // A comes from bits 24–31, R from bits 0–7, G from bits 8–15 and B from bits
                // 16–23. For example, 0xFF302010 reads as A=255, R=0x10, G=0x20, B=0x30, which is
                // the same word the setter builds from that color.
                Color ret = Color.FromArgb((int)(byte)(color >> 24), (int)(byte)color, (int)(byte)(color >> 8), (int)(byte)(color >> 16));
                GC.KeepAlive(this);

                return ret;
            }
            set
            {
                *(uint*)((byte*)GetImpObj() + 16) = value.R | (((uint)value.G | (((uint)value.B | (((uint)value.A) << 8)) << 8)) << 8);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color[] Palette
        {
            set
            {
                int len = value.Length;
                // Lengths above 0x3FFFFFFF would overflow len * 4, so they request 0xFFFFFFFF
                // bytes instead. For example, 256 colors request 1024 bytes.
                uint uLen = (len > 0x3FFFFFFF) ? 0xFFFFFFFF : ((uint)(len * 4));
                uint* colors = (uint*)Module1.AllocateMemory(uLen);
                for (int i = 0; i < value.Length; ++i)
                {
                    // Each color is packed like BackgroundColor. The block's pointer is then
                    // stored at offset 20, and there is no getter to read it back.
                    colors[i] = value[i].R | ((((value[i].G | (((uint)value[i].B | (((uint)value[i].A << 8))) << 8))) << 8));
                }
                *(uint**)((byte*)GetImpObj() + 20) = colors;
                GC.KeepAlive(this);
            }
        }
    }
}

namespace TD_DWF_EXPORT
{
    /// <summary>
    /// Stands for the 16-byte image record in pointer casts: a string field followed by three
    /// 32-bit fields, as the image setters copy them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ImageResource
    {
    }
}
