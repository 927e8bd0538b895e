/*
 * Reads and writes native objects through raw pointers at fixed byte offsets, and adds a few thin
 * wrappers over Win32 and C runtime calls. PDFExportParams values are stored in place; some
 * setters clamp or silently ignore out-of-range input, and the image DPI setters compare against
 * the geometry DPI already stored, so the order of calls matters. The undo controller keeps its
 * blobs in a list at offset 8, so the list's size field at controller offset 12 doubles as the
 * step count that TrimUndo and HasUndo read. File-buffer helpers track a handle, flags and, for
 * reading, a mapped view, and the close routines release these in a fixed order before resetting
 * fields.
 */
using TD_PDF_2D_EXPORT;

internal partial class Module1
{
    internal static unsafe PDFExportParams.PDFExportFlags GetExportFlags(PDFExportParams* p)
    {
        // The flags are stored as a plain int at offset 52 and cast back to the enum on read.
        return (PDFExportParams.PDFExportFlags)(*(int*)((byte*)p + 52));
    }

    internal static unsafe void SetPdfAMode(PDFExportParams* p, PDFExportParams.PDF_A_mode mode)
    {
        *(int*)((byte*)p + 100) = (int)mode;
    }

    internal static unsafe PDFExportParams.PDF_A_mode GetPdfAMode(PDFExportParams* p)
    {
        // Reads the same int at offset 100 that SetPdfAMode writes, so the value comes back
        // exactly as stored.
        return (PDFExportParams.PDF_A_mode)(*(int*)((byte*)p + 100));
    }

    internal static unsafe void SetSearchableTextType(PDFExportParams* p, PDFExportParams.SearchableTextType type)
    {
        *(int*)((byte*)p + 56) = (int)type;
    }

    internal static unsafe PDFExportParams.SearchableTextType GetSearchableTextType(PDFExportParams* p)
    {
        // Shares offset 56 with SetSearchableTextType; the int is cast straight to the enum
        // without a range check.
        return (PDFExportParams.SearchableTextType)(*(int*)((byte*)p + 56));
    }

    internal static unsafe void SetColorPolicy(PDFExportParams* p, PDFExportParams.ColorPolicy policy)
    {
        *(int*)((byte*)p + 60) = (int)policy;
    }

    internal static unsafe PDFExportParams.ColorPolicy GetColorPolicy(PDFExportParams* p)
    {
        // Shares offset 60 with SetColorPolicy.
        return (PDFExportParams.ColorPolicy)(*(int*)((byte*)p + 60));
    }

    internal static unsafe ParamsHandle* GetParamsHandle(PDFExportParams* p)
    {
        // Returns the address of the field at offset 12, not the value stored there, so callers
        // can change the field in place.
        return (ParamsHandle*)((byte*)p + 12);
    }

    internal static unsafe ParamsArray* GetParamsArray(PDFExportParams* p)
    {
        // Returns the address of the array field at offset 16. ReleaseParamsArray expects a
        // pointer like this, whose first word is the element data.
        return (ParamsArray*)((byte*)p + 16);
    }

    internal static unsafe void SetBackground(PDFExportParams* p, uint background)
    {
        *(uint*)((byte*)p + 24) = background;
    }

    internal static unsafe uint GetBackground(PDFExportParams* p)
    {
        // Returns the raw 32-bit value at offset 24 as SetBackground stored it.
        return *(uint*)((byte*)p + 24);
    }

    internal static unsafe void SetPalette(PDFExportParams* p, uint* pPalette)
    {
        *(uint**)((byte*)p + 28) = pPalette;
    }

    internal static unsafe uint* GetPalette(PDFExportParams* p)
    {
        // Returns the pointer stored at offset 28; only the pointer is kept, so the palette memory
        // stays owned by whoever passed it to SetPalette.
        return *(uint**)((byte*)p + 28);
    }

    internal static unsafe void SetGeometryDpi(PDFExportParams* p, ushort dpi)
    {
        // Values outside 72..40000 are dropped without any error, so the old value stays. For
        // example, 50 leaves it unchanged and 600 is stored.
        if (dpi >= 72 && dpi <= 40000)
        {
            *(ushort*)((byte*)p + 34) = dpi;
        }
    }

    internal static unsafe ushort GetGeometryDpi(PDFExportParams* p)
    {
        // Returns the value at offset 34, which also serves as the upper bound in SetImageDpi and
        // SetAltImageDpi.
        return *(ushort*)((byte*)p + 34);
    }

    internal static unsafe void SetDefaultDpi(PDFExportParams* p, ushort dpi)
    {
        *(ushort*)((byte*)p + 32) = dpi;
    }

    internal static unsafe ushort GetDefaultDpi(PDFExportParams* p)
    {
        // SetDefaultDpi stores any value with no range check, unlike the other DPI setters.
        return *(ushort*)((byte*)p + 32);
    }

    internal static unsafe void SetImageDpi(PDFExportParams* p, ushort dpi)
    {
        // The upper bound is the geometry DPI currently at offset 34, so set that first. With
        // geometry DPI 600, a request for 1200 is ignored and 300 is stored.
        if (dpi >= 72 && dpi <= *(ushort*)((byte*)p + 34))
        {
            *(ushort*)((byte*)p + 36) = dpi;
        }
    }

    internal static unsafe ushort GetImageDpi(PDFExportParams* p)
    {
        // Returns the value at offset 36, which SetImageDpi only writes when the request lies
        // within 72 and the geometry DPI.
        return *(ushort*)((byte*)p + 36);
    }

    internal static unsafe void SetAltImageDpi(PDFExportParams* p, ushort dpi)
    {
        // Applies the same 72-to-geometry-DPI window as SetImageDpi, but writes to offset 38.
        if (dpi >= 72 && dpi <= *(ushort*)((byte*)p + 34))
        {
            *(ushort*)((byte*)p + 38) = dpi;
        }
    }

    internal static unsafe ushort GetAltImageDpi(PDFExportParams* p)
    {
        // Reads offset 38, which SetAltImageDpi writes.
        return *(ushort*)((byte*)p + 38);
    }

    internal static unsafe void SetTitle(PDFExportParams* p, OdString* sTitle)
    {
        // The six string setters differ only in their slot: title 64, author 68, subject 72,
        // keywords 76, creator 80, producer 84. Each passes its slot and the source to qwq.
        qwq((OdString*)((byte*)p + 64), sTitle);
    }

    internal static unsafe void SetAuthor(PDFExportParams* p, OdString* sAuthor)
    {
        // Author slot at offset 68.
        qwq((OdString*)((byte*)p + 68), sAuthor);
    }

    internal static unsafe void SetSubject(PDFExportParams* p, OdString* sSubject)
    {
        // Subject slot at offset 72.
        qwq((OdString*)((byte*)p + 72), sSubject);
    }

    internal static unsafe void SetKeywords(PDFExportParams* p, OdString* sKeywords)
    {
        // Keywords slot at offset 76.
        qwq((OdString*)((byte*)p + 76), sKeywords);
    }

    internal static unsafe void SetCreator(PDFExportParams* p, OdString* sCreator)
    {
        // Creator slot at offset 80.
        qwq((OdString*)((byte*)p + 80), sCreator);
    }

    internal static unsafe void SetProducer(PDFExportParams* p, OdString* sProducer)
    {
        // Producer slot at offset 84.
        qwq((OdString*)((byte*)p + 84), sProducer);
    }

    internal static unsafe void SetHatchExportType(PDFExportParams* p, PDFExportParams.ExportHatchesType type)
    {
        *(int*)((byte*)p + 40) = (int)type;
    }

    internal static unsafe PDFExportParams.ExportHatchesType GetHatchExportType(PDFExportParams* p)
    {
        // Reads the int at offset 40 that SetHatchExportType writes, with no normalising of the
        // value.
        return (PDFExportParams.ExportHatchesType)(*(int*)((byte*)p + 40));
    }

    internal static unsafe void SetSolidHatchExportType(PDFExportParams* p, PDFExportParams.ExportHatchesType type)
    {
        *(int*)((byte*)p + 48) = type != 0 ? 1 : 0;
    }

    internal static unsafe PDFExportParams.ExportHatchesType GetSolidHatchExportType(PDFExportParams* p)
    {
        // SetSolidHatchExportType turns any nonzero input into 1, so this returns only the enum
        // values 0 or 1 when that setter is the only writer.
        return (PDFExportParams.ExportHatchesType)(*(int*)((byte*)p + 48));
    }

    internal static unsafe void SetGradientHatchExportType(PDFExportParams* p, PDFExportParams.ExportHatchesType type)
    {
        *(int*)((byte*)p + 44) = type != 0 ? 1 : 0;
    }

    internal static unsafe PDFExportParams.ExportHatchesType GetGradientHatchExportType(PDFExportParams* p)
    {
        // Offset 44 holds the gradient setting, also stored as 0 or 1. It sits just before the
        // solid setting at 48.
        return (PDFExportParams.ExportHatchesType)(*(int*)((byte*)p + 44));
    }

    internal static unsafe bool IsDctCompression(PDFExportParams* p)
    {
        // Offset 92 is one byte read as a bool; any nonzero byte counts as enabled.
        return *((byte*)p + 92) != 0;
    }

    internal static unsafe void SetDctCompression(PDFExportParams* p, bool bEnable)
    {
        *(bool*)((byte*)p + 92) = bEnable;
    }

    internal static unsafe ushort GetImageQuality(PDFExportParams* p)
    {
        // Returns the value at offset 94 as clamped by SetImageQuality.
        return *(ushort*)((byte*)p + 94);
    }

    internal static unsafe void SetImageQuality(PDFExportParams* p, ushort quality)
    {
        *(ushort*)((byte*)p + 94) = quality <= 100 ? quality < 10 ? (ushort)10 : quality : (ushort)100;
    }

    internal static unsafe bool IsImageProcessingEnabled(PDFExportParams* p)
    {
        // Offset 93 is the byte right after the DCT flag at 92; each flag is one byte of its own.
        return *((byte*)p + 93) != 0;
    }

    internal static unsafe void SetImageProcessingEnabled(PDFExportParams* p, bool bEnable)
    {
        *(bool*)((byte*)p + 93) = bEnable;
    }

    internal static unsafe void SetPrcCompression(PDFExportParams* p, PDF3D_ENUMS.PRCCompressionLevel compressionLevel, bool bCompressBrep, bool bCompressTessellation)
    {
        // Bits 4 and 8 of this int carry the B-rep and tessellation choices; the rest holds the
        // compression level.
        int* flags = (int*)((byte*)p + 108);
        // When neither part is compressed, only bits 4 and 8 are cleared (the mask -13 is ~12),
        // and the stored level is left as it was.
        if (!bCompressBrep && !bCompressTessellation)
        {
            *flags = *flags & -13;
            // Otherwise the level replaces the whole int. Bit 4 is set or cleared for B-rep (mask
            // -5 is ~4) and bit 8 for tessellation (mask -9 is ~8). For example, level 1 with both
            // enabled stores 1|4|8 = 13.
            return;
        }

        *flags = (int)compressionLevel;
        *flags = bCompressBrep ? (int)compressionLevel | 4 : (int)compressionLevel & -5;
        *flags = bCompressTessellation ? *flags | 8 : *flags & -9;
    }

    internal static unsafe void* DestroyParams(PDFExportParams* p, uint flags)
    {
        // wtb runs on the object first. Bit 1 of flags then decides whether the 176-byte block is
        // also freed. p is returned either way, even after it has been freed.
        wtb(p);
        if ((flags & 1u) != 0u)
        {
            delete((void*)p, 176u);
        }

        return (void*)p;
    }

    internal static unsafe void ReleaseWatermarkArray(WatermarkArray* pArray)
    {
        // Both array kinds keep a pointer to their element data, and the buffer header sits 16
        // bytes before it. This steps back to the header before handing it to wvv.
        wvv((WatermarkArray.Buffer*)(*(byte**)pArray - 16));
    }

    internal static unsafe void ReleaseParamsArray(ParamsArray* pArray)
    {
        // Same header arithmetic as ReleaseWatermarkArray, but the header goes to wim.
        wim((ParamsArray.Buffer*)(*(byte**)pArray - 16));
    }

    internal static unsafe void ReleaseParamsBuffer(ParamsArray.Buffer* pBuffer)
    {
        // The buffer starts with the counter, so the buffer pointer is passed straight to xrf as
        // an OdRefCounter.
        xrf((OdRefCounter*)pBuffer);
    }

    internal static unsafe void ReleaseWatermarkBuffer(WatermarkArray.Buffer* pBuffer)
    {
        xrf((OdRefCounter*)pBuffer);
    }

    internal static unsafe Watermark* GetWatermarkData(WatermarkArray.Buffer* pBuffer)
    {
        // Skips the 16-byte header to reach the first element, the reverse of GetWatermarkBuffer.
        return (Watermark*)((byte*)pBuffer + 16);
    }

    internal static unsafe WatermarkArray.Buffer* GetWatermarkBuffer(WatermarkArray* pArray)
    {
        // Inverse of GetWatermarkData: element data minus 16 gives the buffer header.
        return (WatermarkArray.Buffer*)(*(byte**)pArray - 16);
    }

    internal static unsafe void DestroyWatermarks(Watermark* objects, uint numObjects)
    {
        // Zero objects means nothing is touched, not even the pointer.
        if (numObjects != 0U)
        {
            // Starts one past the last 64-byte element and moves backward, so elements are handed
            // to wwd last to first. For 3 objects it visits offsets 128, 64 and 0.
            Watermark* current = (Watermark*)((byte*)objects + (int)(numObjects * 64U));
            do
            {
                numObjects--;
                current = (Watermark*)((byte*)current - 64);
                wwd(current, 0U);
            }
            while (numObjects != 0U);
        }
    }

    internal static unsafe void DestroyWatermark(Watermark* pObject)
    {
        // Passes 0 as the flags argument, the same value DestroyWatermarks uses for each element.
        wwd(pObject, 0U);
    }

    internal static unsafe void* @new(uint size, void* _Where, PdfExportPlacement.__clr_placement_new_t tag)
    {
        // Placement form: no memory is allocated, and size and tag are ignored; the caller's
        // storage is returned as is.
        return _Where;
    }

    internal static unsafe void delete(void* pointer, void* _Where, PdfExportPlacement.__clr_placement_new_t tag)
    {
    }

    internal static unsafe OdNonCopyable* GetNonCopyable(OdNonCopyable* pVal)
    {
        // Identity conversion; the same address is returned.
        return pVal;
    }

    internal static unsafe OdDbHostAppProgressMeter* GetProgressMeter(ExHostAppServices* pVal)
    {
        // A null host gives null; otherwise the result is the address of the field at offset 376
        // inside the host object.
        return pVal != null ? (OdDbHostAppProgressMeter*)((byte*)pVal + 376) : null;
    }

    internal static unsafe void SetProgressMeter(ExHostAppServices* pVal, OdDbHostAppProgressMeter* pProgressMeter)
    {
    }

    internal static unsafe OdHatchPatternManager* GetHatchPatternManager(OdHatchPatternManagerPtr* pVal)
    {
        // The smart pointer's first word is the raw manager pointer; this and the next two methods
        // return it unchanged.
        return *(OdHatchPatternManager**)pVal;
    }

    internal static unsafe OdHatchPatternManager* HatchPatternManagerMember(OdHatchPatternManagerPtr* pVal)
    {
        return *(OdHatchPatternManager**)pVal;
    }

    internal static unsafe OdHatchPatternManagerPtr* AssignHatchPatternManagerPtr(OdHatchPatternManagerPtr* pVal, OdHatchPatternManagerPtr* pObject)
    {
        // Reads the raw pointer out of the source and passes it with the target to wwy, then
        // returns the target so calls can be chained.
        wwy(pVal, *(OdHatchPatternManager**)pObject);
        return pVal;
    }

    internal static unsafe OdHatchPatternManagerPtr* InitHatchPatternManagerPtr(OdHatchPatternManagerPtr* pVal)
    {
        *(OdHatchPatternManager**)pVal = null;
        return pVal;
    }

    internal static unsafe OdDbDatabasePtr* AssignDatabasePtr(OdDbDatabasePtr* pVal, OdDbDatabasePtr* pObject)
    {
        // Same pattern as AssignHatchPatternManagerPtr: the source's raw pointer goes to wxb.
        wxb(pVal, *(OdDbDatabase**)pObject);
        return pVal;
    }

    internal static unsafe OdHatchPatternManager* HatchPatternManagerCast(OdHatchPatternManagerPtr* pVal)
    {
        return *(OdHatchPatternManager**)pVal;
    }

    internal static unsafe OdDbDatabase* GetDatabase(OdDbDatabasePtr* pVal)
    {
        // The database pointer is the first word of the smart pointer.
        return *(OdDbDatabase**)pVal;
    }

    internal static unsafe OdDbDatabase* DatabaseMember(OdDbDatabasePtr* pVal)
    {
        return *(OdDbDatabase**)pVal;
    }

    internal static unsafe std.ListHelper* AssignListHelper(std.ListHelper* pVal, std.ListHelper* pSrc)
    {
        // Returns the target without reading the source.
        return pVal;
    }

    internal static unsafe void* @new(uint size, void* _Where, HatchPlacement.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe long GetTime(long* _Time)
    {
        // _time64 returns seconds since the Unix epoch and also stores them through _Time when it
        // is not null.
        return _time64(_Time);
    }

    internal static unsafe bool isRxFSPath(OdString* path)
    {
        // wxo decides which buffer to test: if it returns true, the wide buffer from kcr is
        // checked; otherwise the narrow one from adiu.
        if (wxo(path))
        {
            return IsRxFSPathWide(kcr(path));
        }

        return IsRxFSPathAnsi(adiu(path));
    }

    internal static unsafe OdCodePageId GetCodePage(RxSystemServicesImpl* pVal)
    {
        // The code page is an int at offset 4, shared with SetCodePage.
        return (OdCodePageId)(*(int*)((byte*)pVal + 4));
    }

    internal static unsafe void SetCodePage(RxSystemServicesImpl* pVal, OdCodePageId id)
    {
        *(int*)((byte*)pVal + 4) = (int)id;
    }

    internal static unsafe OdResult GetEnvVar(RxSystemServicesImpl* pVal, OdString* varName, OdString* value)
    {
        // _wgetenv returns null for an undefined variable, and that case maps to eKeyNotFound with
        // value left untouched.
        ushort* ptr = (ushort*)_wgetenv((char*)kcr(varName));
        if (ptr == null)
        {
            return OdResult.eKeyNotFound;
        }

        // Passes the found text and the output string to qwq before reporting success.
        qwq(value, ptr);
        return OdResult.eOk;
    }

    internal static unsafe OdBaseFileBuf* GetBaseFileBuf(OdBaseFileBufPtr* pVal)
    {
        // The raw buffer pointer is the first word of the smart pointer.
        return *(OdBaseFileBuf**)pVal;
    }

    internal static unsafe OdBaseFileBufPtr* AssignBaseFileBufPtr(OdBaseFileBufPtr* pVal, OdBaseObjectPtr* pObject)
    {
        *(void**)pVal = null;
        // The slot is nulled first, then passed with the source's raw object pointer to wyk.
        wyk(pVal, *(OdRxObject**)pObject);
        return pVal;
    }

    internal static unsafe OdWrFileBufPtr* InitWrFileBufPtr(OdWrFileBufPtr* pVal, OdWrFileBuf* pObject, OdRxObjMod mod)
    {
        *(OdWrFileBuf**)pVal = pObject;
        return pVal;
    }

    internal static unsafe OdRdFileBufPtr* InitRdFileBufPtr(OdRdFileBufPtr* pVal, OdRdFileBuf* pObject, OdRxObjMod mod)
    {
        *(OdRdFileBuf**)pVal = pObject;
        return pVal;
    }

    internal static unsafe void FreeFileBufMemory(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe bool IsRxFSPathWide(ushort* s)
    {
        // An empty string returns false at once. Otherwise the match is exact and case-sensitive
        // on the three characters r, x and colon, so "rx:a" gives true and "RX:a" gives false.
        ushort first = *s;
        if (first == 0)
        {
            return false;
        }

        return s[2] == ':' && first == 'r' && s[1] == 'x';
    }

    internal static unsafe bool IsRxFSPathAnsi(sbyte* s)
    {
        // Same test as IsRxFSPathWide, on 8-bit characters.
        sbyte first = *s;
        if (first == 0)
        {
            return false;
        }

        return s[2] == ':' && first == 'r' && s[1] == 'x';
    }

    internal static unsafe void* @new(uint size, void* _Where, UndoPlacement.__clr_placement_new_t tag)
    {
        // Placement form that returns the caller's storage unchanged.
        return _Where;
    }

    internal static unsafe OdDbUndoController* GetUndoController(OdDbUndoController* pVal)
    {
        // Identity conversion.
        return pVal;
    }

    internal static unsafe void SetMaxLimits(ExUndoController* p, uint maxSteps, uint maxMemory)
    {
        *(uint*)((byte*)p + 20) = maxSteps;
        *(uint*)((byte*)p + 24) = maxMemory;
        // Trims right after storing, so lowering either limit takes effect at once rather than on
        // the next change.
        TrimUndo(p);
    }

    internal static uint GetRecordAllocSize(uint dataSize)
    {
        // Adds a fixed 28 bytes to the payload size: 100 data bytes give an allocation of 128.
        return dataSize + 28U;
    }

    internal static unsafe void TrimUndo(ExUndoController* pThis)
    {
        // Offset 12 is the size field of the list at offset 8, so this is the number of stored
        // steps.
        uint steps = *(uint*)((byte*)pThis + 12);
        if (steps == 0U)
        {
            return;
        }

        uint* memory = (uint*)((byte*)pThis + 16);
        uint* maxMemory = (uint*)((byte*)pThis + 24);
        // Keeps calling wyw until the memory total at 16 is within the cap at 24 and the step
        // count is within the cap at 20. The count is read again after each call, and the loop
        // stops early once no steps remain.
        while (*memory > *maxMemory || steps > *(uint*)((byte*)pThis + 20))
        {
            wyw(pThis);
            steps = *(uint*)((byte*)pThis + 12);
            if (steps == 0U)
            {
                return;
            }
        }
    }

    internal static unsafe bool HasUndo(ExUndoController* pThis)
    {
        // True when the list at offset 8 holds at least one entry.
        return *(int*)((byte*)pThis + 12) != 0;
    }

    internal static unsafe uint GetRecordDataSize(ExUndoControllerRecord* pThis)
    {
        // Payload size is the uint at offset 4 of the record.
        return *(uint*)((byte*)pThis + 4);
    }

    internal static unsafe bool IsIteratorDone(ExUndoControllerIterator* pThis)
    {
        // Done when the ints at offsets 4 and 8 are equal.
        return *(int*)((byte*)pThis + 4) == *(int*)((byte*)pThis + 8);
    }

    internal static unsafe void ClearUndo(ExUndoController* pThis)
    {
        // wzz works on the list at offset 8; the memory total at 16 is then zeroed by hand so
        // TrimUndo sees zero usage.
        wzz((std.BinaryDataList*)((byte*)pThis + 8));
        *(int*)((byte*)pThis + 16) = 0;
    }

    internal static unsafe int AddRefUndoController(UndoControllerImpl* pThis)
    {
        // The controller's counter is at offset 12; xre's result is passed back.
        return xre((OdRefCounter*)((byte*)pThis + 12));
    }

    internal static unsafe void ReleaseUndoController(UndoControllerImpl* pThis)
    {
        // Uses the same counter at offset 12 as AddRefUndoController.
        xrf((OdRefCounter*)((byte*)pThis + 12));
    }

    internal static unsafe ExUndoControllerIterator* GetIterator(UndoIteratorPtr* pThis)
    {
        // The raw iterator pointer is the first word of the smart pointer.
        return *(ExUndoControllerIterator**)pThis;
    }

    internal static unsafe int AddRefRecord(UndoRecordImpl* pThis)
    {
        // A record's counter is at offset 8, unlike the controller's at 12.
        return xre((OdRefCounter*)((byte*)pThis + 8));
    }

    internal static unsafe void ReleaseRecord(UndoRecordImpl* pThis)
    {
        xrf((OdRefCounter*)((byte*)pThis + 8));
    }

    internal static unsafe ExUndoControllerRecord* GetRecord(UndoRecordPtr* pThis)
    {
        // This and RecordMember return the same first word of the smart pointer.
        return *(ExUndoControllerRecord**)pThis;
    }

    internal static unsafe ExUndoControllerRecord* RecordMember(UndoRecordPtr* pThis)
    {
        return *(ExUndoControllerRecord**)pThis;
    }

    internal static unsafe OdBinaryData* InitBinaryData(OdBinaryData* pThis, uint physicalLength, int growLength)
    {
        *(byte**)pThis = null;
        // A grow length of 0 becomes 8; any other value, including a negative one, is kept.
        int num;
        if (growLength != 0)
        {
            num = growLength;
        }
        else
        {
            num = 8;
        }
        growLength = num;
        *(byte**)pThis = (byte*)klj(physicalLength, growLength) + 16;
        return pThis;
    }

    internal static unsafe byte* GetByteAt(OdBinaryData* pThis, uint arrayIndex)
    {
        // xaq receives the array and the index before the element address is computed.
        xaq(pThis, arrayIndex);
        return *(byte**)pThis + arrayIndex;
    }

    internal static unsafe void PushBack(std.BinaryDataList* pThis, OdBinaryData* _Val)
    {
        // The list's first word is its head node, which is passed to xbi as the insertion point
        // along with the value.
        xbi(pThis, *(std.BinaryDataListNode**)pThis, _Val);
    }

    internal static unsafe bool IsListEmpty(std.BinaryDataList* pThis)
    {
        // Offset 4 is the element count; offset 0 holds the head node.
        return *(int*)((byte*)pThis + 4) == 0;
    }

    internal static unsafe uint GetListSize(std.BinaryDataList* pThis)
    {
        return *(uint*)((byte*)pThis + 4);
    }

    internal static unsafe ObjectPtrHolder* AssignObjectPtr(ObjectPtrHolder* pVal, OdBaseObjectPtr* pObject)
    {
        *(void**)pVal = null;
        xaw(pVal, *(OdRxObject**)pObject);
        return pVal;
    }

    internal static unsafe OdBinaryData* IteratorValue(std.BinaryDataListIterator* pThis)
    {
        // A node is 12 bytes, and the value occupies its last word at offset 8, after the two
        // links.
        return (OdBinaryData*)(*(byte**)pThis + 8);
    }

    internal static unsafe void OrphanIterators(std.ContainerBase* pThis)
    {
    }

    /// <summary>
    /// The end iterator is the head node itself.
    /// </summary>
    internal static unsafe std.BinaryDataListIterator* ListEnd(std.BinaryDataList* pThis, std.BinaryDataListIterator* result)
    {
        *(std.BinaryDataListNode**)result = *(std.BinaryDataListNode**)pThis;
        return result;
    }

    internal static unsafe std.BinaryDataList* InitList(std.BinaryDataList* pThis)
    {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        // The head node must exist before the list is used, since ListEnd and PushBack read it.
        CreateListHead(pThis);
        return pThis;
    }

    internal static unsafe std.BinaryDataListIterator* InitIterator(std.BinaryDataListIterator* pThis, std.BinaryDataListNode* node, std.ContainerBase* list)
    {
        *(std.BinaryDataListNode**)pThis = node;
        return pThis;
    }

    internal static unsafe OdBinaryData* ForwardBinaryData(OdBinaryData* _Val)
    {
        return _Val;
    }

    internal static unsafe OdBinaryData* IteratorDereference(std.BinaryDataListIterator* pThis)
    {
        // Same node-plus-8 arithmetic as IteratorValue.
        return (OdBinaryData*)(*(byte**)pThis + 8);
    }

    internal static unsafe std.BinaryDataListConstIterator* InitConstIterator(std.BinaryDataListConstIterator* pThis, std.BinaryDataListNode* _Pnode, std.ContainerBase* _Plist)
    {
        *(std.BinaryDataListNode**)pThis = _Pnode;
        return pThis;
    }

    internal static unsafe void OrphanNode(std.ContainerBase* pThis, std.BinaryDataListNode* _Ptr)
    {
    }

    internal static unsafe void CreateListHead(std.BinaryDataList* pThis)
    {
        // The head node links to itself in both directions, which is how an empty list looks: end
        // and first element are the same node.
        std.BinaryDataListNode* head = AllocateListNodes((std.BinaryDataListAllocator*)pThis, 1U);
        *(std.BinaryDataListNode**)head = head;
        *(std.BinaryDataListNode**)((byte*)head + 4) = head;
        *(std.BinaryDataListNode**)pThis = head;
    }

    internal static unsafe std.BinaryDataListNode* AllocateListNodes(std.BinaryDataListAllocator* pThis, uint _Count)
    {
        // 357913941 is the largest count whose size in 12-byte nodes still fits in 32 bits
        // (357913941 × 12 = 4294967292). Above it kmc is called.
        if (_Count > 357913941U)
        {
            kmc();
        }

        uint size = _Count * 12U;
        void* memory;
        // Requests of 4096 bytes or more go to mys, smaller nonzero ones to @new, and zero yields
        // null. One node needs 12 bytes and takes the @new path.
        if (size >= 4096U)
        {
            memory = (void*)mys(size);
        }
        else if (size != 0U)
        {
            memory = @new(size);
        }
        else
        {
            memory = null;
        }

        return (std.BinaryDataListNode*)memory;
    }

    internal static unsafe bool UncheckedIteratorEquals(std.BinaryDataListUncheckedIterator* _Left, std.BinaryDataListUncheckedIterator* _Right)
    {
        // Equality compares the stored node pointers as 32-bit ints.
        return *(int*)_Left == *(int*)_Right;
    }

    internal static unsafe std.BinaryDataListIterator* ForwardIterator(std.BinaryDataListIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ContainerBase* ForwardContainer(std.ContainerBase* _Val)
    {
        return _Val;
    }

    internal static unsafe std.BinaryDataListPair* InitListPair(std.BinaryDataListPair* pThis, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        return pThis;
    }

    internal static unsafe OdBinaryData* MoveBinaryData(OdBinaryData* _Val)
    {
        return _Val;
    }

    internal static unsafe void CopyNodePointer(std.BinaryDataListNode** _Obj, std.BinaryDataListNode** pUp)
    {
        *_Obj = *pUp;
    }

    internal static unsafe void FreeIteratorMemory(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe UndoIteratorPtr* InitIteratorPtr(UndoIteratorPtr* pVal, ExUndoControllerIterator* pObject, OdRxObjMod mod)
    {
        *(ExUndoControllerIterator**)pVal = pObject;
        return pVal;
    }

    internal static unsafe void FreeRecordMemory(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe UndoRecordPtr* InitRecordPtr(UndoRecordPtr* pVal, ExUndoControllerRecord* pObject, OdRxObjMod mod)
    {
        *(ExUndoControllerRecord**)pVal = pObject;
        return pVal;
    }

    internal static unsafe std.BinaryDataListIterator* ToIterator(std.BinaryDataListUncheckedIterator* _Val)
    {
        return (std.BinaryDataListIterator*)_Val;
    }

    internal static unsafe bool IteratorEquals(std.BinaryDataListIterator* pThis, std.BinaryDataListIterator* _Right)
    {
        // Same pointer comparison as UncheckedIteratorEquals.
        return *(int*)pThis == *(int*)_Right;
    }

    internal static unsafe std.ContainerBase* InitContainer(std.ContainerBase* pThis)
    {
        *(int*)pThis = 0;
        *(int*)((byte*)pThis + 4) = 0;
        return pThis;
    }

    internal static unsafe uint ListMaxSize(std.BinaryDataList* pThis)
    {
        // Same node-count ceiling that AllocateListNodes enforces.
        return 357913941U;
    }

    internal static unsafe std.BinaryDataListAllocator* GetAllocator(std.BinaryDataListAllocator* pVal)
    {
        return pVal;
    }

    internal static unsafe void FreeHeldNode(std.BinaryDataListNodeHolder* pThis)
    {
        // The holder keeps its allocator at offset 0 and the node at offset 4. A null node frees
        // nothing; otherwise 12 bytes, one node, are released.
        void* node = *(void**)((byte*)pThis + 4);
        if (node != null)
        {
            delete(node, 12U);
        }
    }

    internal static unsafe std.BinaryDataListAllocator* ListAllocator(std.BinaryDataList* pVal)
    {
        // The list starts with its allocator, so the list pointer is reused as the allocator
        // pointer.
        return (std.BinaryDataListAllocator*)pVal;
    }

    internal static unsafe uint AllocatorMaxSize(std.BinaryDataListAllocator* _Al)
    {
        // Same ceiling as ListMaxSize.
        return 357913941U;
    }

    internal static unsafe std.BinaryDataListAllocator* PairAllocator(std.BinaryDataListPair* pVal)
    {
        return (std.BinaryDataListAllocator*)pVal;
    }

    internal static unsafe std.BinaryDataListIterator* ResetIterator(std.BinaryDataListIterator* pThis)
    {
        *(int*)pThis = 0;
        return pThis;
    }

    internal static unsafe OdBinaryData* AddressOfBinaryData(OdBinaryData* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.BinaryDataListNode** ForwardNodePointer(std.BinaryDataListNode** _Val)
    {
        return _Val;
    }

    internal static unsafe void* NodePointerToVoid(std.BinaryDataListNode** _It)
    {
        return (void*)_It;
    }

    internal static unsafe std.BinaryDataListNode** NodePointerArg(std.BinaryDataListNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignNodePointer(std.BinaryDataListNode** _Obj, std.BinaryDataListNode** pUp)
    {
        *_Obj = *pUp;
    }

    internal static unsafe void DeleteRecordImpl(UndoRecordImpl* pVal)
    {
        // All five delete helpers pass their object to xri as an OdRxObject.
        xri((OdRxObject*)pVal);
    }

    internal static unsafe void DeleteRecord(ExUndoControllerRecord* pVal)
    {
        xri((OdRxObject*)pVal);
    }

    internal static unsafe void DeleteUndoController(UndoControllerImpl* pVal)
    {
        xri((OdRxObject*)pVal);
    }

    internal static unsafe void DeleteIterator(ExUndoControllerIterator* pVal)
    {
        xri((OdRxObject*)pVal);
    }

    internal static unsafe void DeleteDbRecord(OdDbUndoControllerRecord* pVal)
    {
        xri((OdRxObject*)pVal);
    }

    internal static unsafe void AllocateHeldNode(std.BinaryDataListNodeHolder* pThis)
    {
        *(std.BinaryDataListNode**)((byte*)pThis + 4) = null;
        *(std.BinaryDataListNode**)((byte*)pThis + 4) = AllocateListNodes(*(std.BinaryDataListAllocator**)pThis, 1U);
    }

    internal static unsafe std.BinaryDataListNodeHolder* InitNodeHolder(std.BinaryDataListNodeHolder* pThis, std.BinaryDataListAllocator* _Al_)
    {
        *(std.BinaryDataListAllocator**)pThis = _Al_;
        *(int*)((byte*)pThis + 4) = 0;
        return pThis;
    }

    internal static unsafe void FreeControllerMemory(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void FreeListMemory(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe std.BinaryDataListConstIterator* ResetConstIterator(std.BinaryDataListConstIterator* pThis)
    {
        *(int*)pThis = 0;
        return pThis;
    }

    internal static unsafe void ConstructBinaryDataCopy(std.BinaryDataListAllocator* allocator, OdBinaryData* _Ptr, OdBinaryData* source)
    {
        // Copies the data pointer, then passes the header 16 bytes before it to xrf.
        byte* data = *(byte**)source;
        *(byte**)_Ptr = data;
        xrf((OdRefCounter*)(data - 16));
    }

    internal static unsafe std.BinaryDataListNode** NodePointerAddress(std.BinaryDataListNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* BinaryDataToVoid(OdBinaryData* _It)
    {
        return (void*)_It;
    }

    internal static unsafe void* @new(uint size, void* _Where, FileBufPlacement.__clr_placement_new_t tag)
    {
        // Placement form that returns the caller's storage unchanged.
        return _Where;
    }

    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        // Forwards each argument unchanged to FormatMessageW, whose return value is passed back.
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    internal static unsafe void SetFileBufEnabled(OdBaseFileBuf* pTHis, bool bEnable)
    {
        *(bool*)((byte*)pTHis + 8) = bEnable;
    }

    internal static unsafe bool IsFileBufEnabled(OdBaseFileBuf* pTHis)
    {
        // Offset 8 is a one-byte flag, also cleared by CloseFileBuf.
        return *((byte*)pTHis + 8) != 0;
    }

    internal static unsafe uint GetFileBufOffset(OdBaseFileBuf* pTHis)
    {
        // Offset 20 is zeroed by CloseFileBuf.
        return *(uint*)((byte*)pTHis + 20);
    }

    internal static unsafe void ReleaseFileBuf(FileBufImpl* pTHis)
    {
        xri((OdRxObject*)pTHis);
    }

    internal static unsafe bool IsMapped(OdRdFileBuf* pTHis)
    {
        // Offset 36 holds the mapped view; CloseReadFileBuf zeroes it after unmapping.
        return *(int*)((byte*)pTHis + 36) != 0;
    }

    internal static unsafe void FlushWriteBuffer(OdWrFileBuf* pTHis)
    {
        // Offset 8228 counts pending bytes and the data starts at offset 32. Nothing is written
        // when the count is zero, and after xef the count is reset so the same bytes are not
        // written twice.
        uint num = *(uint*)((byte*)pTHis + 8228);
        if (num != 0U)
        {
            xef((OdBaseFileBuf*)pTHis, (void*)((byte*)pTHis + 32), num);
            *(int*)((byte*)pTHis + 8228) = 0;
        }
    }

    internal static unsafe void DestroyFileNotFound(OdError_FileNotFound* pThis)
    {
        xsj((OdError*)pThis);
    }

    internal static unsafe void DestroyFileException(OdError_FileException* pThis)
    {
        xsj((OdError*)pThis);
    }

    internal static unsafe OdError_FileNotFound* AssignFileNotFound(OdError_FileNotFound* pVal, OdError_FileNotFound* pSrc)
    {
        // Both Assign helpers copy through the shared OdError base using xqh, then return the
        // target.
        xqh((OdError*)pVal, (OdError*)pSrc);
        return pVal;
    }

    internal static unsafe OdError_FileException* AssignFileException(OdError_FileException* pVal, OdError_FileException* pSrc)
    {
        xqh((OdError*)pVal, (OdError*)pSrc);
        return pVal;
    }

    internal static unsafe void CloseFileBuf(OdBaseFileBuf* pTHis)
    {
        // uint.MaxValue marks the handle slot as empty, and the slot is set back to -1 after
        // closing. Calling this twice therefore closes the handle only once.
        uint num = *(uint*)((byte*)pTHis + 12);
        if (num != uint.MaxValue)
        {
            // Flushes only when bit 134217728 of the flags at 28 is clear and the byte at 24 is
            // nonzero.
            if ((*(int*)((byte*)pTHis + 28) & 134217728) == 0 && *((byte*)pTHis + 24) != 0)
            {
                FlushFileBuffers(num);
            }
            CloseHandle(*(uint*)((byte*)pTHis + 12));
            *(int*)((byte*)pTHis + 12) = -1;
        }
        // The string at 16 goes to adjb, and the fields at 20, 24, 8 and 28 are reset even when no
        // handle was open.
        adjb((OdString*)((byte*)pTHis + 16));
        *(int*)((byte*)pTHis + 20) = 0;
        *(sbyte*)((byte*)pTHis + 24) = 0;
        *(sbyte*)((byte*)pTHis + 8) = 0;
        *(int*)((byte*)pTHis + 28) = 0;
    }

    internal static unsafe bool IsEndOfFile(OdBaseFileBuf* pTHis)
    {
        uint handle = *(uint*)((byte*)pTHis + 12);
        // SetFilePointer with distance 0 and method 1 (FILE_CURRENT) returns the current position
        // without moving. With null high-part pointers, both calls give only the low 32 bits.
        return GetFileSize(handle, null) <= SetFilePointer(handle, 0, null, 1U);
    }

    internal static unsafe void CloseReadFileBuf(OdRdFileBuf* pTHis)
    {
        // The view is unmapped first, then the handle at 32 is closed, and the base handle is
        // closed last in CloseFileBuf. Each slot is zeroed as it is released, so a repeat call
        // skips it.
        uint num = *(uint*)((byte*)pTHis + 36);
        if (num != 0U)
        {
            UnmapViewOfFile(num);
            *(int*)((byte*)pTHis + 36) = 0;
        }
        uint num2 = *(uint*)((byte*)pTHis + 32);
        if (num2 != 0U)
        {
            CloseHandle(num2);
            *(int*)((byte*)pTHis + 32) = 0;
        }
        *(long*)((byte*)pTHis + 40) = 0L;
        *(long*)((byte*)pTHis + 48) = 0L;
        CloseFileBuf((OdBaseFileBuf*)pTHis);
    }
}
