/*
 * Exposes a native PDF export parameter block as managed properties, reading and writing its
 * fields in place through the pointer returned by GetImpObj rather than keeping managed copies.
 * Several booleans share one flag word, and three PRC compression settings share one packed
 * integer. Some setters clamp their input or silently ignore it. Some settings depend on each
 * other, so the order of assignment matters: the image DPI limits depend on the vector DPI, and
 * choosing a PRC mode rewrites the flags and version. Layouts and page parameters are copied
 * element by element between managed collections and native arrays.
 */
using System;
using System.Collections.Generic;


namespace Teigha.Export_Import
{
    using Teigha.GraphicsSystem;
    using System.Runtime.InteropServices;
    using Teigha.Runtime;
    using System.Drawing;
    using System.Collections.Specialized;
    using Teigha.DatabaseServices;

    using OdString = Teigha.Core.OdString;

    [Wrapper("PDFExportParams")]
    public sealed partial class mPDFExportParams : DisposableWrapper
    {
        /// <summary>
        /// Holds the native buffer most recently allocated by the Palette setter, which is also
        /// stored into the native palette field.
        /// </summary>
        internal unsafe uint* pal;

        /// <summary>
        /// Turns the wrapper's UnmanagedObject handle into a typed pointer to the native parameter
        /// struct; all property reads and writes go through this pointer.
        /// </summary>
        unsafe internal TD_PDF_2D_EXPORT.PDFExportParams* GetImpObj()
        {
            IntPtr p = UnmanagedObject;
            void* ptr = p.ToPointer();
            GC.KeepAlive(this);
            return (TD_PDF_2D_EXPORT.PDFExportParams*)ptr;
        }

        /// <summary>
        /// Maps to bit 7 (mask 128) of the native flag word; the PRCMode setter also clears this
        /// bit when a non-disabled mode is chosen.
        /// </summary>
        public unsafe bool UseHLR
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Shifts the flag word right by 7 and tests the low bit; for example, flags 0x80
                // gives true and 0x100 gives false.
                bool ret = (((int)(GetImpObj()->m_flags) >> 7) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 128);
                }
                else
                {
                    // The mask -129 is ~128 as a signed int, so only bit 7 is cleared and every
                    // other flag stays as it was.
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -129);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 8 (mask 256) of the flag word, read and written the same way as UseHLR.
        /// </summary>
        public unsafe bool FlateCompression
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 8) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 256);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -257);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 9 (mask 512) of the flag word.
        /// </summary>
        public unsafe bool ASCIIHEXEncodeStream
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 9) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 512);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -513);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 6 (mask 64) of the flag word.
        /// </summary>
        public unsafe bool EmbeddedOptimizedTTF
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 6) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 64);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -65);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 10 (mask 1024) of the flag word.
        /// </summary>
        public unsafe bool ExportHyperlinks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 10) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 1024);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -1025);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 12 (mask 4096) of the flag word.
        /// </summary>
        public unsafe bool Linearized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 12) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 4096);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -4097);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 13 (mask 8192) of the flag word.
        /// </summary>
        public unsafe bool MergeLines
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 13) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 8192);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -8193);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Bit 14 (mask 16384) of the flag word.
        /// </summary>
        public unsafe bool Measuring
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = (((int)(GetImpObj()->m_flags) >> 14) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags | 16384);
                }
                else
                {
                    GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)GetImpObj()->m_flags & -16385);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Converts between the managed and native enums by numeric value, with no check that the
        /// value is defined.
        /// </summary>
        public unsafe PDF_A_mode Archived
        {
            get
            {
                PDF_A_mode ret = (PDF_A_mode)GetImpObj()->m_archived;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_archived = (TD_PDF_2D_EXPORT.PDFExportParams.PDF_A_mode)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe uint hatchDPI
        {
            get
            {
                uint ret = GetImpObj()->m_uHatchDPI;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // Truncates to 16 bits with no range check; for example, 70000 is stored as 4464.
                GetImpObj()->m_uHatchDPI = (ushort)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe uint vectorDPI
        {
            get
            {
                uint ret = GetImpObj()->m_uVectorDPI;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // The value is truncated to 16 bits before it is checked, so the range test
                // applies to the truncated number.
                ushort a2val = (ushort)(value);
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                // Unsigned wraparound turns the single comparison into a 72..40000 range check.
                // For example, 300 gives 228, which is within 39928, so it is stored. A value of
                // 50 wraps to 65514 and is rejected. A rejected value leaves the old DPI in place,
                // and no error is raised.
                if ((((ushort)(a2val - 72)) <= (ushort)(40000 - 72)))
                    pImpObj->m_uVectorDPI = a2val;
                GC.KeepAlive(this);
            }
        }

        public unsafe uint colorImagesDPI
        {
            get
            {
                uint ret = GetImpObj()->m_uColorImagesDPI;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                ushort a2val = (ushort)(value);
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                // Accepts only values from 72 up to the current vector DPI; anything else is
                // dropped silently. Set vectorDPI first: with vector DPI at 300, a value of 600 is
                // ignored until the vector DPI is raised.
                if ((a2val >= 72 && a2val <= pImpObj->m_uVectorDPI))
                    pImpObj->m_uColorImagesDPI = a2val;
                GC.KeepAlive(this);
            }
        }

        public unsafe uint bwImagesDPI
        {
            get
            {
                uint ret = GetImpObj()->m_uBWImagesDPI;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                ushort a2val = (ushort)(value);
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                // Same rule as colorImagesDPI: the value must lie between 72 and the current
                // vector DPI, or the assignment has no effect.
                if ((a2val >= 72 && a2val <= pImpObj->m_uVectorDPI))
                    pImpObj->m_uBWImagesDPI = a2val;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// A plain native boolean field, not a bit in the flag word.
        /// </summary>
        public unsafe bool CropImages
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = GetImpObj()->m_bCropImages;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                GetImpObj()->m_bCropImages = value;
                GC.KeepAlive(this);
            }
        }

        public unsafe bool DCTCompression
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = GetImpObj()->m_bImageDCTCompression;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                GetImpObj()->m_bImageDCTCompression = value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Stored as a 16-bit native field and widened to uint when read.
        /// </summary>
        public unsafe uint DCTQuality
        {
            get
            {
                uint ret = (uint)GetImpObj()->m_uImageDCTQuality;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj;
                ushort a2val = (ushort)(value);
                pImpObj = GetImpObj();
                // Clamps the truncated value to the range 10..100 instead of rejecting it: 5
                // becomes 10, 150 becomes 100 and 75 is kept.
                if ((a2val <= 100))
                {
                    if ((a2val >= 10))
                    {
                        pImpObj->m_uImageDCTQuality = a2val;
                    }
                    else
                    {
                        pImpObj->m_uImageDCTQuality = 10;
                    }
                }
                else
                {
                    pImpObj->m_uImageDCTQuality = 100;
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passes the enum through by numeric value, unlike the other two hatch setters, which
        /// reduce their input to two native values.
        /// </summary>
        public unsafe ExportHatchesType SolidHatchesExportType
        {
            get
            {
                ExportHatchesType ret = (ExportHatchesType)GetImpObj()->m_eSolidHatchesExportType;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_eSolidHatchesExportType = (TD_PDF_2D_EXPORT.PDFExportParams.ExportHatchesType)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe ExportHatchesType OtherHatchesExportType
        {
            get
            {
                ExportHatchesType ret = (ExportHatchesType)GetImpObj()->m_eOtherHatchesExportType;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                int _3val;
                // Collapses the input to two native values: Bitmap is stored as 0 and every other
                // member as 1. The getter casts the stored number back, so a value read back may
                // differ from the one assigned.
                if (value != ExportHatchesType.Bitmap)
                {
                    _3val = 1;
                }
                else
                {
                    _3val = 0;
                }
                TD_PDF_2D_EXPORT.PDFExportParams.ExportHatchesType typedValue = (TD_PDF_2D_EXPORT.PDFExportParams.ExportHatchesType)_3val;
                pImpObj->m_eOtherHatchesExportType = typedValue;
                GC.KeepAlive(this);
            }
        }

        public unsafe ExportHatchesType GradientHatchesExportType
        {
            get
            {
                ExportHatchesType ret = (ExportHatchesType)GetImpObj()->m_eGradientHatchesExportType;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                int _3val;
                // Uses the same two-value reduction as OtherHatchesExportType: Bitmap becomes 0
                // and anything else becomes 1.
                if (value != ExportHatchesType.Bitmap)
                {
                    _3val = 1;
                }
                else
                {
                    _3val = 0;
                }
                TD_PDF_2D_EXPORT.PDFExportParams.ExportHatchesType typedValue = (TD_PDF_2D_EXPORT.PDFExportParams.ExportHatchesType)_3val;
                pImpObj->m_eGradientHatchesExportType = typedValue;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Numeric enum cast in both directions, with no validation.
        /// </summary>
        public unsafe SearchableTextType SearchTextType
        {
            get
            {
                SearchableTextType ret = (SearchableTextType)GetImpObj()->m_eSearchTextType;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_eSearchTextType = (TD_PDF_2D_EXPORT.PDFExportParams.SearchableTextType)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Numeric enum cast in both directions, with no validation.
        /// </summary>
        public unsafe ColorPolicy Color_Policy
        {
            get
            {
                ColorPolicy ret = (ColorPolicy)GetImpObj()->m_ePolicy;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_ePolicy = (TD_PDF_2D_EXPORT.PDFExportParams.ColorPolicy)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads the native 3D PDF mode field directly.
        /// </summary>
        public unsafe PRCSupport PRCMode
        {
            get
            {
                PRCSupport ret = (PRCSupport)GetImpObj()->m_eUse3DPdfMode;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                TD_PDF_2D_EXPORT.PDFExportParams* pImpObj = GetImpObj();
                // Any mode other than Disabled also clears bit 7 of the flag word, which turns
                // UseHLR off, and overwrites Versions with PDFv17. These side effects run before
                // the mode is stored. Setting UseHLR or Versions afterwards undoes them, so assign
                // PRCMode before those two.
                if (PRCSupport.Disabled != value)
                {
                    pImpObj->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)((int)pImpObj->m_flags & -129);
                    pImpObj->m_versions = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportVersions)PDFExportVersions.PDFv17;
                }
                pImpObj->m_eUse3DPdfMode = (TD_PDF_2D_EXPORT.PDFExportParams.PRCSupport)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Teigha.DatabaseServices.Database Database
        {
            get
            {
                // Wraps the stored native pointer in a new Database object on every read, so two
                // reads return two distinct managed instances.
                IntPtr ret = new IntPtr(GetImpObj()->pDb);
                Teigha.DatabaseServices.Database tmp = new Teigha.DatabaseServices.Database(ret, true);
                GC.KeepAlive(this);
                return tmp;
            }
            set
            {
                // Stores the native pointer of the given database as the struct's database
                // pointer.
                OdRxObject* _2ptr = (OdRxObject*)value.GetImpObj();
                GetImpObj()->pDb = _2ptr;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Exposes the whole flag word. Assigning it replaces every bit at once, including those
        /// behind UseHLR, FlateCompression and the other boolean properties.
        /// </summary>
        public unsafe PDFExportFlags Flags
        {
            get
            {
                PDFExportFlags ret = (PDFExportFlags)GetImpObj()->m_flags;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_flags = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportFlags)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Numeric enum cast in both directions; the PRCMode setter also writes this field.
        /// </summary>
        public unsafe PDFExportVersions Versions
        {
            get
            {
                PDFExportVersions ret = (PDFExportVersions)GetImpObj()->m_versions;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                GetImpObj()->m_versions = (TD_PDF_2D_EXPORT.PDFExportParams.PDFExportVersions)value;
                GC.KeepAlive(this);
            }
        }

        public unsafe Color BackgroundColor
        {
            get
            {
                // The stored word holds R in bits 0-7, G in bits 8-15, B in bits 16-23 and A in
                // bits 24-31, and each byte is extracted back into Color.FromArgb order.
                uint alpha = GetImpObj()->m_BackgroundColor;
                Color ret = Color.FromArgb((int)(byte)(alpha >> 24), (int)(byte)alpha, (int)(byte)((alpha & 65535) >> 8), (int)(byte)(alpha >> 16));
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                uint rgb;
                // Builds the packed word by shifting in A, then B, then G, then R, so R ends up in
                // the low byte. For example, A=255, R=0x10, G=0x20, B=0x30 gives 0xFF302010, which
                // the getter turns back into the same colour.
                uint a = (uint)(value.A);
                uint b = (a << 8) | (uint)(value.B);
                uint g = (b << 8) | (uint)(value.G);
                uint r = (g << 8) | (uint)(value.R);
                rgb = r;

                GetImpObj()->m_BackgroundColor = rgb;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Write-only; each assignment allocates a new native buffer, fills it and points the
        /// native palette field at it.
        /// </summary>
        public unsafe Color[] Palette
        {
            set
            {
                int idx;
                int _1len = value.Length;
                uint _1numBytes1;
                // Above 1073741823 entries, length*4 would overflow an int, so the byte count is
                // pinned to uint.MaxValue instead of being computed.
                if (_1len <= 1073741823)
                {
                    _1numBytes1 = (uint)(_1len * 4);
                }
                else
                {
                    _1numBytes1 = 4294967295;
                }
                // An empty array asks for a zero-byte buffer and skips the copy loop, but the
                // resulting pointer is still assigned to the native field.
                pal = (uint*)(NativeModule.AllocateBuffer(_1numBytes1));
                idx = 0;
                if ((idx < _1len))
                {
                    do
                    {
                        // Each entry is packed the same way as BackgroundColor, with R in the low
                        // byte and A in the high byte.
                        uint a = (uint)(value[idx].A);
                        uint b = (a << 8) | (uint)(value[idx].B);
                        uint g = (b << 8) | (uint)(value[idx].G);
                        uint r = (g << 8) | (uint)(value[idx].R);
                        uint rgb;
                        rgb = r;

                        pal[idx] = rgb;
                        idx = idx + 1;
                    }
                    while ((idx < _1len));
                }
                GetImpObj()->m_Palette = pal;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// m_prcBRepCompressionLevel packs three settings: bits 0-1 hold the level, bit 2 the B-rep
        /// compression switch and bit 3 the tessellation compression switch. For example, 14
        /// (binary 1110) means level 2 with both switches on.
        /// </summary>
        public unsafe bool UsePrcBrepCompression
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret = ((GetImpObj()->m_prcBRepCompressionLevel >> 2) & 1) != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                PDF3D_ENUMS.PRCCompressionLevel typedLevel;
                uint v1 = GetImpObj()->m_prcBRepCompressionLevel;
                // When bit 2 is clear, the level bits are ignored and the default level is used.
                if (((v1 & 4) == 0))
                {
                    typedLevel = default(PDF3D_ENUMS.PRCCompressionLevel);
                }
                else
                {
                    typedLevel = (PDF3D_ENUMS.PRCCompressionLevel)(v1 & 3);
                }
                bool typedUseTessellationCompression = ((GetImpObj()->m_prcBRepCompressionLevel >> 3) & 1) != 0;
                // All three settings are passed back together to NativeModule.SetPrcCompression,
                // so only the B-rep switch changes and the current level and tessellation flag are
                // carried over.
                NativeModule.SetPrcCompression(GetImpObj(), typedLevel, value, typedUseTessellationCompression);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reports the default level whenever bit 2 (B-rep compression) is off, whatever is in the
        /// level bits.
        /// </summary>
        public unsafe PRCCompressionLevel PrcBrepCompressionLevel
        {
            get
            {
                uint v1 = GetImpObj()->m_prcBRepCompressionLevel;
                PDF3D_ENUMS.PRCCompressionLevel result = default(PDF3D_ENUMS.PRCCompressionLevel);
                if ((v1 & 4) != 0)
                    result = (PDF3D_ENUMS.PRCCompressionLevel)(v1 & 3);
                GC.KeepAlive(this);
                return (PRCCompressionLevel)result;
            }
            set
            {
                bool typedUseTessellationCompression = ((GetImpObj()->m_prcBRepCompressionLevel >> 3) & 1) != 0;
                // Always passes true for the B-rep switch, so assigning a level also turns B-rep
                // compression on; the tessellation bit is preserved.
                NativeModule.SetPrcCompression(GetImpObj(), (PDF3D_ENUMS.PRCCompressionLevel)value, true, typedUseTessellationCompression);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool UsePrcTessellationCompression
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = ((GetImpObj()->m_prcBRepCompressionLevel >> 3) & 1) != 0;
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bool typedUseTessellationCompression;
                uint v1 = GetImpObj()->m_prcBRepCompressionLevel;
                PDF3D_ENUMS.PRCCompressionLevel typedLevel = default(PDF3D_ENUMS.PRCCompressionLevel);
                // The B-rep switch and level are rebuilt from bits 2 and 0-1, and the new value
                // replaces only the tessellation switch.
                if (((v1 & 4) != 0))
                {
                    typedLevel = (PDF3D_ENUMS.PRCCompressionLevel)(v1 & 3);
                    typedUseTessellationCompression = true;
                }
                else
                {
                    typedUseTessellationCompression = false;
                }
                NativeModule.SetPrcCompression(GetImpObj(), typedLevel, typedUseTessellationCompression, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool UsePrcViewBackground
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Stored natively as an integer; any nonzero value reads as true.
                bool ret = GetImpObj()->m_bIsUsePrcViewBackground != 0;
                GC.KeepAlive(this);
                return ret;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (!value)
                {
                    // Turning the option off only zeroes the switch and leaves the stored
                    // background colour untouched.
                    GetImpObj()->m_bIsUsePrcViewBackground = 0;
                }
                else
                {
                    // Turning it on sets the switch to 1 and writes the already stored colour back
                    // unchanged.
                    uint __tmp_prcViewBackgroundColor = GetImpObj()->m_prcViewBackgroundColor;
                    TD_PDF_2D_EXPORT.PDFExportParams* ptr = GetImpObj();
                    ptr->m_bIsUsePrcViewBackground = 1;
                    ptr->m_prcViewBackgroundColor = __tmp_prcViewBackgroundColor;
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Uses the same byte layout as BackgroundColor: R in the low byte, then G, B and A.
        /// </summary>
        public unsafe Color PrcViewBackgroundColor
        {
            get
            {
                uint alpha = GetImpObj()->m_prcViewBackgroundColor;
                Color ret = Color.FromArgb((int)(byte)(alpha >> 24), (int)(byte)alpha, (int)(byte)((alpha & 65535) >> 8), (int)(byte)(alpha >> 16));
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                uint newValue;
                uint a = (uint)(value.A);
                uint b = (a << 8) | (uint)(value.B);
                uint g = (b << 8) | (uint)(value.G);
                uint r = (g << 8) | (uint)(value.R);
                newValue = r;

                TD_PDF_2D_EXPORT.PDFExportParams* ptr = GetImpObj();
                // Assigning a colour also sets the use-background switch to 1, so
                // UsePrcViewBackground reads true afterwards.
                ptr->m_bIsUsePrcViewBackground = 1;
                ptr->m_prcViewBackgroundColor = newValue;
                GC.KeepAlive(this);
            }
        }

        public unsafe StringCollection Layouts
        {
            get
            {
                // Builds a new StringCollection from the native name array on each read, so
                // editing the returned collection does not change the parameters.
                StringCollection ret = new StringCollection();
                OdString* sit = NativeModule.StringArrayBegin(&GetImpObj()->m_Layouts._NameArr);
                if ((sit != NativeModule.StringArrayEnd(&GetImpObj()->m_Layouts._NameArr)))
                {
                    do
                    {
                        ret.Add(new string(NativeHelpers.GetStringBuffer(sit)));
                        // Advances by sizeof(OdString) until the native end pointer is reached; an
                        // empty array skips the loop and returns an empty collection.
                        sit = (OdString*)((byte*)(sit) + (long)sizeof(OdString));
                    }
                    while ((sit != NativeModule.StringArrayEnd(&GetImpObj()->m_Layouts._NameArr)));
                }
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // Clears the native name array first, then appends each string in enumeration
                // order, so the native list ends up matching the given collection exactly.
                NativeModule.StringArrayClear(&GetImpObj()->m_Layouts._NameArr);
                foreach (string layout in value)
                    NativeModule.StringArrayAppend(&GetImpObj()->m_Layouts._NameArr, layout);
                GC.KeepAlive(this);
            }
        }

        public unsafe PageParamsCollection PageParams
        {
            get
            {
                // Creates a new managed collection on each read, holding one PageParams wrapper
                // per native element.
                PageParamsCollection ret = new PageParamsCollection();
                OdGsPageParams* sit = NativeModule.PageParamsBegin(&GetImpObj()->m_PageParams);
                if ((!(sit == NativeModule.PageParamsEnd(&GetImpObj()->m_PageParams))))
                {
                    do
                    {
                        IntPtr p = new IntPtr(sit);
                        // Each wrapper is built on a pointer into the native array itself, not on
                        // a copy of the element.
                        ret.Add(new Teigha.GraphicsSystem.PageParams(p, true));
                        // Steps through the native array with a fixed 48-byte stride between
                        // elements, stopping at the native end pointer.
                        sit = (OdGsPageParams*)((byte*)(sit) + (long)48);
                    }
                    while ((!(sit == NativeModule.PageParamsEnd(&GetImpObj()->m_PageParams))));
                }
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // Empties the native page-parameter array before appending each item's native
                // pointer in enumeration order.
                NativeModule.PageParamsClear(&GetImpObj()->m_PageParams);
                System.Collections.IEnumerator it = value.GetEnumerator();
                try
                {
                    while ((it.MoveNext()))
                    {

                        // Each item must be a Teigha.GraphicsSystem.PageParams; any other element
                        // type makes this cast throw InvalidCastException, leaving the native
                        // array holding only the items appended before it.
                        Teigha.GraphicsSystem.PageParams iobj = (Teigha.GraphicsSystem.PageParams)(it.Current);
                        NativeModule.PageParamsAppend(&GetImpObj()->m_PageParams, iobj.GetImpObj());
                    }
                }
                finally
                {
                    // Disposes the enumerator if it implements IDisposable, as a foreach loop
                    // would, even when an append or cast throws.
                    IDisposable disposable = it as IDisposable;
                    if (disposable != null) disposable.Dispose();
                }
                GC.KeepAlive(this);
            }
        }

        public unsafe Teigha.Runtime.RXObject PRCContext
        {
            get
            {
                // Wraps the raw pointer held in the native context holder with RXObject.Create on
                // each read.
                IntPtr ret = new IntPtr(GetImpObj()->m_prcExportContext.m_pRawPtr);
                Teigha.Runtime.RXObject tmp = Teigha.Runtime.RXObject.Create(ret, true);
                GC.KeepAlive(this);
                return tmp;
            }
            set
            {
                OdRxObject* pVal;
                pVal = value.GetImpObj();
                // Stores the new context through NativeModule.AssignRxObject instead of writing
                // the raw pointer field directly.
                NativeModule.AssignRxObject(&GetImpObj()->m_prcExportContext, pVal);
                GC.KeepAlive(this);
            }
        }
    }

}
