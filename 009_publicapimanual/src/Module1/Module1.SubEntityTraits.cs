partial class Module1 {
    /// <summary>
    /// Initializes a reallocator record in place. The flag goes into the first byte and the 32-bit
    /// field at offset 4 is zeroed. The same pointer is returned so calls can chain.
    /// </summary>
    internal static unsafe bjo.reallocator* ConstructReallocator(bjo.reallocator* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool may_use_realloc) {
        *(bool*)self = may_use_realloc;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Reports that line type elements can be moved with a raw reallocation. Together with
    /// ConstructLineType's byte copy and the empty DestroyLineTypes, this treats a line type as
    /// plain 4-byte data.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool LineTypesUseRealloc() {
        return true;
    }
    internal static unsafe void ConstructLineType(OdGiEdgeStyle.LineType* pElement, OdGiEdgeStyle.LineType* value) {
        // Copies exactly 4 bytes, which is the whole element. memmove tolerates overlapping source
        // and destination.
        memmove((void*)pElement, (void*)value, 4u);
    }
    /// <summary>
    /// Resizes to len + d and ignores logicalLength. With len 10 and d 5, nsr gets 15. With d -3
    /// the uint conversion wraps, but the sum wraps back and gives 7. The trailing true is passed
    /// through unchanged.
    /// </summary>
    internal static unsafe void GrowLineTypeBuffer(bjo* self, uint logicalLength, uint len, int d) {
        nsr(self, len + (uint)d, true);
    }
    /// <summary>
    /// Returns the address it was given, with no adjustment.
    /// </summary>
    internal static unsafe OdGiEdgeStyle.LineType* AddressOfLineType(OdGiEdgeStyle.LineType* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Does nothing for any count, so releasing line type storage runs no per-element loop.
    /// </summary>
    internal static unsafe void DestroyLineTypes(OdGiEdgeStyle.LineType* pDestination, uint numElements) {
    }
    /// <summary>
    /// Each placement-new overload returns _Where unchanged and ignores both size and the tag. The
    /// memory passed in must therefore already be allocated and large enough.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, cu.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void* @new(uint size, void* _Where, pz.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void* @new(uint size, void* _Where, iy.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// The matching placement delete does nothing, so the storage stays with whoever supplied it.
    /// </summary>
    internal static unsafe void delete(void* ptr, void* place, iy.__clr_placement_new_t tag) {
    }
    /// <summary>
    /// Stores the blend factor as a double at offset 8 of the material map.
    /// </summary>
    internal static unsafe void SetBlendFactor(OdGiMaterialMap* self, double blendFactor) {
        *(double*)((nint)self + 8) = blendFactor;
    }
    internal static unsafe void* @new(uint size, void* _Where, it.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void* @new(uint size, void* _Where, qp.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void* @new(uint size, void* _Where, fj.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// Default-initializes a 40-byte shadow block. Bytes 0 and 1 become 1 and byte 2 becomes 0. The
    /// shadow type at offset 4 becomes 0 and the map size at offset 8 becomes 256. The 16-bit field
    /// at offset 10 becomes 16 and the light shape at offset 12 becomes 4. The three doubles at
    /// offsets 16, 24 and 32 are zeroed, and byte 3 is never written. The default size 256 is one
    /// that SetShadowMapSize accepts.
    /// </summary>
    internal static unsafe OdGiShadowParameters* ConstructShadowParameters(OdGiShadowParameters* self) {
        *(sbyte*)self = 1;
        *(sbyte*)((nint)self + 1) = 1;
        *(sbyte*)((nint)self + 2) = 0;
        *(int*)((nint)self + 4) = 0;
        *(short*)((nint)self + 8) = 256;
        *(short*)((nint)self + 10) = 16;
        *(int*)((nint)self + 12) = 4;
        *(double*)((nint)self + 16) = 0d;
        *(double*)((nint)self + 24) = 0d;
        *(double*)((nint)self + 32) = 0d;
        return self;
    }
    /// <summary>
    /// Writes the flag into byte 0, which AreShadowsOn reads back.
    /// </summary>
    internal static unsafe void SetShadowsOn(OdGiShadowParameters* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool on) {
        *(bool*)self = on;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreShadowsOn(OdGiShadowParameters* self) {
        // Any nonzero byte counts as on, not only 1.
        return *(byte*)self != 0;
    }
    /// <summary>
    /// The shadow type is a 32-bit int at offset 4. There is no range check, so any enum value,
    /// even an undefined one, is stored and returned as is.
    /// </summary>
    internal static unsafe void SetShadowType(OdGiShadowParameters* self, OdGiShadowParameters.ShadowType typ) {
        *(int*)((nint)self + 4) = (int)typ;
    }
    internal static unsafe OdGiShadowParameters.ShadowType GetShadowType(OdGiShadowParameters* self) {
        return (OdGiShadowParameters.ShadowType)(*(int*)((nint)self + 4));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetShadowMapSize(OdGiShadowParameters* self, ushort sz) {
        // Accepts only powers of two from 64 to 4096. The test (sz - 1 & sz) == 0 holds for zero
        // and for powers of two. Adding 65472 and truncating to 16 bits subtracts 64 modulo 65536,
        // so values below 64 wrap high. For 256 the result is 192, which is ≤ 4032, so it is
        // stored. For 4096 the result is 4032, so it is stored. For 32 the result wraps to 65504
        // and is rejected. For 8192 the result is 8128 and is rejected. For 0 the first test
        // passes, but the value wraps to 65472 and is rejected.
        if ((sz - 1 & sz) == 0 && (ushort)(sz + 65472) <= 4032u) {
            *(ushort*)((nint)self + 8) = sz;
            return true;
        }
        // On rejection the stored size stays unchanged.
        return false;
    }
    internal static unsafe ushort GetShadowMapSize(OdGiShadowParameters* self) {
        return *(ushort*)((nint)self + 8);
    }
    /// <summary>
    /// Stores any softness byte without a range check and always reports success, unlike
    /// SetShadowMapSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetShadowSoftness(OdGiShadowParameters* self, byte soft) {
        *(byte*)((nint)self + 1) = soft;
        return true;
    }
    internal static unsafe byte GetShadowSoftness(OdGiShadowParameters* self) {
        return *(byte*)((nint)self + 1);
    }
    /// <summary>
    /// The light shape is a 32-bit int at offset 12, and it is 4 after default construction.
    /// </summary>
    internal static unsafe void SetExtendedLightShape(OdGiShadowParameters* self, OdGiShadowParameters.ExtendedLightShape lightShape) {
        *(int*)((nint)self + 12) = (int)lightShape;
    }
    internal static unsafe OdGiShadowParameters.ExtendedLightShape GetExtendedLightShape(OdGiShadowParameters* self) {
        return (OdGiShadowParameters.ExtendedLightShape)(*(int*)((nint)self + 12));
    }
    internal static unsafe void* @new(uint size, void* _Where, qz.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// Copy constructor that copies every field at the same offsets the default constructor writes.
    /// Byte 3 is skipped here too.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe OdGiShadowParameters* ConstructShadowParameters(OdGiShadowParameters* self, OdGiShadowParameters* parms) {
        *(byte*)self = *(byte*)parms;
        *(byte*)((nint)self + 1) = *(byte*)((nint)parms + 1);
        *(byte*)((nint)self + 2) = *(byte*)((nint)parms + 2);
        *(int*)((nint)self + 4) = *(int*)((nint)parms + 4);
        *(ushort*)((nint)self + 8) = *(ushort*)((nint)parms + 8);
        *(ushort*)((nint)self + 10) = *(ushort*)((nint)parms + 10);
        *(int*)((nint)self + 12) = *(int*)((nint)parms + 12);
        *(double*)((nint)self + 16) = *(double*)((nint)parms + 16);
        *(double*)((nint)self + 24) = *(double*)((nint)parms + 24);
        *(double*)((nint)self + 32) = *(double*)((nint)parms + 32);
        return self;
    }
    /// <summary>
    /// The first 32 bits of the slot hold the raw object address, which is returned without a null
    /// check.
    /// </summary>
    internal static unsafe OdGiStandardLightTraits* GetStandardLightTraits(ava* self) {
        return (OdGiStandardLightTraits*)(*(int*)self);
    }
    /// <summary>
    /// The slot is zeroed first so ntm starts from an empty pointer. ntm then receives the address
    /// read from the first 32 bits of pObject.
    /// </summary>
    internal static unsafe ava* ConstructStandardLightTraitsPointer(ava* self, OdRxObjectPtr* pObject) {
        *(int*)self = 0;
        ntm(self, (OdRxObject*)(*(int*)pObject));
        return self;
    }
    internal static unsafe void* @new(uint size, void* _Where, bs.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// Sets the whole 32-bit value to zero.
    /// </summary>
    internal static unsafe OdCmTransparency* ConstructTransparency(OdCmTransparency* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Puts the method in the top byte, clears the low 24 bits and discards any earlier value.
    /// Method 2 yields 0x02000000.
    /// </summary>
    internal static unsafe void SetTransparencyMethod(OdCmTransparency* self, OdCmTransparency.transparencyMethod method) {
        *(int*)self = (int)method << 24;
    }
    /// <summary>
    /// Overwrites all 32 bits with the serialized value, including the method byte.
    /// </summary>
    internal static unsafe void SetSerializedTransparency(OdCmTransparency* self, uint transparency) {
        *(int*)self = (int)transparency;
    }
    /// <summary>
    /// Each OdMgSubEntityTraits accessor reaches its managed SubEntityTraits through the handle
    /// slot at offset 4 and forwards to one property. The color crosses as ushort natively and as
    /// short on the managed side, keeping the bits. So 65535 is stored as -1, and GetTraitsColor
    /// turns it back into 65535.
    /// </summary>
    internal static unsafe void SetTraitsColor(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, ushort color) {
        GetSubEntityTraits((bjt*)((nint)self + 4)).Color = (short)color;
    }
    internal static unsafe void SetTraitsTrueColor(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, OdCmEntityColor* color) {
        // Wraps the native color in a managed EntityColor before assigning it.
        Teigha.Colors.EntityColor trueColor = new Teigha.Colors.EntityColor(color);
        GetSubEntityTraits((bjt*)((nint)self + 4)).TrueColor = trueColor;
    }
    internal static unsafe void SetTraitsSelectionMarker(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, int selectionMarker) {
        // Widens the 32-bit marker to a native-sized integer, so negative markers stay negative.
        nint marker = (System.IntPtr)selectionMarker;
        GetSubEntityTraits((bjt*)((nint)self + 4)).SetSelectionMarker(marker);
    }
    internal static unsafe void SetTraitsFillType(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, OdGiFillType fillType) {
        // The fill type here, and the line weight below, convert by numeric value, so the native
        // and managed enums must share values.
        GetSubEntityTraits((bjt*)((nint)self + 4)).FillType = (Teigha.GraphicsInterface.FillType)fillType;
    }
    internal static unsafe void SetTraitsLineWeight(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, OdDb.LineWeight lineWeight) {
        GetSubEntityTraits((bjt*)((nint)self + 4)).LineWeight = (Teigha.DatabaseServices.LineWeight)lineWeight;
    }
    internal static unsafe void SetTraitsLineTypeScale(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, double lineTypeScale) {
        GetSubEntityTraits((bjt*)((nint)self + 4)).LineTypeScale = lineTypeScale;
    }
    internal static unsafe void SetTraitsThickness(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, double thickness) {
        GetSubEntityTraits((bjt*)((nint)self + 4)).Thickness = thickness;
    }
    internal static unsafe void SetTraitsMapper(Teigha.GraphicsInterface.OdMgSubEntityTraits* self, OdGiMapper* pMapper) {
        Teigha.GraphicsInterface.Mapper mapper;
        // A null native mapper becomes a null managed Mapper. Any other pointer is wrapped by
        // adrk.
        if (pMapper != null) {
            mapper = Teigha.GraphicsInterface.Mapper.adrk(pMapper);
        } else {
            mapper = null;
        }
        GetSubEntityTraits((bjt*)((nint)self + 4)).Mapper = mapper;
    }
    internal static unsafe ushort GetTraitsColor(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        return (ushort)GetSubEntityTraits((bjt*)((nint)self + 4)).Color;
    }
    internal static unsafe OdDbStub* GetTraitsLayer(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.ObjectId layerId = GetSubEntityTraits((bjt*)((nint)self + 4)).Layer;
        // Object ids cross back as a native stub pointer by truncating m_id to 32 bits. The same
        // holds for the line type, plot style, material and visual style getters.
        return (OdDbStub*)(int)layerId.m_id;
    }
    internal static unsafe OdDbStub* GetTraitsLineType(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.ObjectId lineTypeId = GetSubEntityTraits((bjt*)((nint)self + 4)).LineType;
        return (OdDbStub*)(int)lineTypeId.m_id;
    }
    internal static unsafe OdGiFillType GetTraitsFillType(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        return (OdGiFillType)GetSubEntityTraits((bjt*)((nint)self + 4)).FillType;
    }
    internal static unsafe OdDb.LineWeight GetTraitsLineWeight(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        return (OdDb.LineWeight)GetSubEntityTraits((bjt*)((nint)self + 4)).LineWeight;
    }
    internal static unsafe double GetTraitsLineTypeScale(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        return GetSubEntityTraits((bjt*)((nint)self + 4)).LineTypeScale;
    }
    internal static unsafe double GetTraitsThickness(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        return GetSubEntityTraits((bjt*)((nint)self + 4)).Thickness;
    }
    internal static unsafe OdDb.PlotStyleNameType GetTraitsPlotStyleNameType(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.PlotStyleDescriptor descriptor = GetSubEntityTraits((bjt*)((nint)self + 4)).PlotStyleDescriptor;
        // The plot style type converts by numeric value.
        return (OdDb.PlotStyleNameType)descriptor.PlotStyleType;
    }
    internal static unsafe OdDbStub* GetTraitsPlotStyleNameId(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.ObjectId plotId;
        Teigha.DatabaseServices.PlotStyleDescriptor descriptor = GetSubEntityTraits((bjt*)((nint)self + 4)).PlotStyleDescriptor;
        plotId = descriptor.PlotId;
        return (OdDbStub*)(int)plotId.m_id;
    }
    internal static unsafe OdDbStub* GetTraitsMaterial(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.ObjectId materialId = GetSubEntityTraits((bjt*)((nint)self + 4)).Material;
        return (OdDbStub*)(int)materialId.m_id;
    }
    internal static unsafe OdDbStub* GetTraitsVisualStyle(Teigha.GraphicsInterface.OdMgSubEntityTraits* self) {
        Teigha.DatabaseServices.ObjectId visualStyleId = GetSubEntityTraits((bjt*)((nint)self + 4)).VisualStyle;
        return (OdDbStub*)(int)visualStyleId.m_id;
    }
    /// <summary>
    /// Returns the raw pointer held in the first 32 bits of the slot.
    /// </summary>
    internal static unsafe Teigha.GraphicsInterface.OdMgSubEntityTraits* GetTraitsPointer(bjr* self) {
        return (Teigha.GraphicsInterface.OdMgSubEntityTraits*)(*(int*)self);
    }
    /// <summary>
    /// The reference counter sits at offset 8 of the wrapper. xre here and xrf in
    /// ReleaseTraitsReference both act on that same counter.
    /// </summary>
    internal static unsafe int TraitsReferenceCount(bjs* self) {
        return xre((OdRefCounter*)((nint)self + 8));
    }
    internal static unsafe void ReleaseTraitsReference(bjs* self) {
        xrf((OdRefCounter*)((nint)self + 8));
    }
    /// <summary>
    /// Recovers the GCHandle from the 32-bit value at self and casts its target. A target of
    /// another type throws InvalidCastException, while a null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Teigha.GraphicsInterface.SubEntityTraits GetSubEntityTraits(bjt* self) {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Teigha.GraphicsInterface.SubEntityTraits)handle.Target;
    }
    /// <summary>
    /// Replaces the target of the existing handle rather than allocating one, so
    /// AllocateTraitsHandle must have run first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe bjt* SetSubEntityTraits(bjt* self, Teigha.GraphicsInterface.SubEntityTraits t) {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }
    /// <summary>
    /// Stores the raw pointer and ignores mode, so no reference is added here.
    /// </summary>
    internal static unsafe bjr* ConstructTraitsPointer(bjr* self, Teigha.GraphicsInterface.OdMgSubEntityTraits* pObject, OdRxObjMod mode) {
        *(int*)self = (int)pObject;
        return self;
    }
    internal static unsafe void FreeTraitsWrapper(void* p) {
        odrxFree(p);
    }
    /// <summary>
    /// Hands the traits object to xri.
    /// </summary>
    internal static unsafe void ReleaseSubEntityTraits(OdGiSubEntityTraits* self) {
        xri((OdRxObject*)self);
    }
    internal static unsafe void FreeSubEntityTraits(void* p) {
        odrxFree(p);
    }
    /// <summary>
    /// Frees the handle and zeroes the slot. Afterwards the slot must not reach GetSubEntityTraits
    /// or SetSubEntityTraits until AllocateTraitsHandle runs again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeTraitsHandle(bjt* self) {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)self = 0;
    }
    /// <summary>
    /// Allocates a handle with a null target and stores it as a 32-bit value. GCHandle.Alloc
    /// without a type gives a normal handle, so the target stays alive until freed. The expected
    /// order is allocate, then SetSubEntityTraits, then any number of GetSubEntityTraits calls,
    /// then FreeTraitsHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe bjt* AllocateTraitsHandle(bjt* self) {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)self = (int)pointer.ToPointer();
        return self;
    }
    internal static unsafe void* @new(uint size, void* _Where, na.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void delete(void* ptr, void* place, na.__clr_placement_new_t tag) {
    }
    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetDefaultContextOption(OdGiDefaultContext* self) {
        return false;
    }
    internal static unsafe void SetFontFilePath(OdGiTextStyle* self, OdString* fontFilePath) {
        // Assigns through qwq into the string embedded at offset 24.
        qwq((OdString*)((nint)self + 24), fontFilePath);
    }
    /// <summary>
    /// Each HasTextStyleFlag method tests one bit of the 16-bit word at offset 72, and the number
    /// in its name is the bit position. For flags 0x0086, bits 1, 2 and 7 are set. So Flag1, Flag2
    /// and Flag7 return true, while Flag3, Flag4 and Flag6 return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag7(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 7) & 1) != 0;
        return isSet;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag1(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 1) & 1) != 0;
        return isSet;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag2(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 2) & 1) != 0;
        return isSet;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag3(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 3) & 1) != 0;
        return isSet;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag4(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 4) & 1) != 0;
        return isSet;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasTextStyleFlag6(OdGiTextStyle* self) {
        bool isSet = ((byte)(*(ushort*)((nint)self + 72) >>> 6) & 1) != 0;
        return isSet;
    }
    /// <summary>
    /// The font pointer is stored as 32 bits at offset 16.
    /// </summary>
    internal static unsafe OdFont* GetTextStyleFont(OdGiTextStyle* self) {
        return (OdFont*)(*(int*)((nint)self + 16));
    }
    /// <summary>
    /// Returns the address of the string embedded at offset 32, not a copy, so changes made through
    /// it affect the style itself.
    /// </summary>
    internal static unsafe OdString* GetBigFontFilePath(OdGiTextStyle* self) {
        return (OdString*)((nint)self + 32);
    }
    /// <summary>
    /// Four doubles sit at offsets 40, 48, 56 and 64, between the big font path and the flag word.
    /// </summary>
    internal static unsafe double GetTextStyleValue1(OdGiTextStyle* self) {
        return *(double*)((nint)self + 40);
    }
    internal static unsafe double GetTextStyleValue2(OdGiTextStyle* self) {
        return *(double*)((nint)self + 48);
    }
    internal static unsafe double GetTextStyleValue3(OdGiTextStyle* self) {
        return *(double*)((nint)self + 56);
    }
    internal static unsafe double GetTextStyleValue4(OdGiTextStyle* self) {
        return *(double*)((nint)self + 64);
    }
    /// <summary>
    /// The name string is embedded at offset 80. The getter returns its address and
    /// SetTextStyleName assigns through qwq.
    /// </summary>
    internal static unsafe OdString* GetTextStyleName(OdGiTextStyle* self) {
        return (OdString*)((nint)self + 80);
    }
    internal static unsafe void SetTextStyleName(OdGiTextStyle* self, OdString* name) {
        qwq((OdString*)((nint)self + 80), name);
    }
    /// <summary>
    /// An id is null exactly when its first 32-bit word is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullObjectId(OdDbObjectId* self) {
        return (byte)(*(int*)self == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// The background is stored as an int at offset 16 and returned with its bits reinterpreted as
    /// uint. SetPaletteBackground is the inverse, so 0xFFFFFFFF round-trips.
    /// </summary>
    internal static unsafe uint GetPaletteBackground(OdGiContextForDbDatabase* self) {
        return (uint)(*(int*)((nint)self + 16));
    }
    internal static unsafe void SetPaletteBackground(OdGiContextForDbDatabase* self, uint paletteBackground) {
        *(int*)((nint)self + 16) = (int)paletteBackground;
    }
    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetDatabaseContextOption(OdGiContextForDbDatabase* self) {
        return false;
    }
    /// <summary>
    /// Treats bjv as the database context and passes it to aacd.
    /// </summary>
    internal static unsafe void DestroyDatabaseContext(bjv* self) {
        aacd((OdGiContextForDbDatabase*)self);
    }
    /// <summary>
    /// AddRef here and Release below do nothing, so reference counting does not govern this
    /// context's lifetime; DestroyDatabaseContext does.
    /// </summary>
    internal static unsafe void AddRefDatabaseContext(bjv* self) {
    }
    internal static unsafe void ReleaseDatabaseContext(bjv* self) {
    }
    internal static unsafe OdDbTextStyleTable* GetTextStyleTable(awh* self) {
        return (OdDbTextStyleTable*)(*(int*)self);
    }
    /// <summary>
    /// Uses the same pattern as the light traits pointer: the slot is zeroed, then nwt receives the
    /// address.
    /// </summary>
    internal static unsafe awh* ConstructTextStyleTablePointer(awh* self, OdBaseObjectPtr* pObject) {
        *(int*)self = 0;
        nwt(self, (OdRxObject*)(*(int*)pObject));
        return self;
    }
    internal static unsafe OdFont* GetFont(vs* self) {
        return (OdFont*)(*(int*)self);
    }
    internal static unsafe void* @new(uint size, void* _Where, jc.__clr_placement_new_t tag) {
        return _Where;
    }
    internal static unsafe void delete(void* ptr, void* place, jc.__clr_placement_new_t tag) {
    }
    /// <summary>
    /// Returns the address of element index. nxt receives the index and nxv runs next, and only
    /// then is the data pointer read. So the address reflects the buffer held after both calls.
    /// Index 3 yields data + 12.
    /// </summary>
    internal static unsafe uint* GetUIntElementAt(acm* self, uint index) {
        nxt(self, index);
        nxv(self);
        return (uint*)((int)(index * 4u) + *(int*)self);
    }
    internal static unsafe OdDbViewportTableRecord* GetViewportTableRecord(awq* self) {
        return (OdDbViewportTableRecord*)(*(int*)self);
    }
    internal static unsafe OdDbViewportTableRecord* ViewportTableRecordPointer(awq* self) {
        return (OdDbViewportTableRecord*)(*(int*)self);
    }
    /// <summary>
    /// Stores the raw record pointer and ignores mode; the DbViewport constructor below does the
    /// same.
    /// </summary>
    internal static unsafe awq* ConstructViewportTableRecordPointer(awq* self, OdDbViewportTableRecord* pObject, OdRxObjMod mode) {
        *(int*)self = (int)pObject;
        return self;
    }
    internal static unsafe OdDbViewport* GetDbViewport(ati* self) {
        return (OdDbViewport*)(*(int*)self);
    }
    internal static unsafe OdDbViewport* DbViewportPointer(ati* self) {
        return (OdDbViewport*)(*(int*)self);
    }
    internal static unsafe ati* ConstructDbViewportPointer(ati* self, OdDbViewport* pObject, OdRxObjMod mode) {
        *(int*)self = (int)pObject;
        return self;
    }
    internal static unsafe OdGiTransientManager* GetTransientManager(bjz* self) {
        return (OdGiTransientManager*)(*(int*)self);
    }
    /// <summary>
    /// Releases through the counter at the start of the buffer header.
    /// </summary>
    internal static unsafe void ReleaseUIntBuffer(acm.Buffer* self) {
        xrf((OdRefCounter*)self);
    }
    /// <summary>
    /// Element data begins 16 bytes after the header. GetUIntBuffer subtracts the same 16 from the
    /// data pointer, so the two functions are inverses.
    /// </summary>
    internal static unsafe uint* UIntBufferData(acm.Buffer* self) {
        return (uint*)((nint)self + 16);
    }
    /// <summary>
    /// The array counts as shared when the header's reference count exceeds 1. A count of 1 means
    /// sole ownership.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsUIntArrayShared(acm* self) {
        return (byte)(xre((OdRefCounter*)(*(int*)self - 16)) > 1 ? 1 : 0) != 0;
    }
    internal static unsafe acm.Buffer* GetUIntBuffer(acm* self) {
        return (acm.Buffer*)(*(int*)self - 16);
    }
    /// <summary>
    /// Does nothing for any count, which matches UIntsUseRealloc treating elements as plain values.
    /// </summary>
    internal static unsafe void DestroyUInts(uint* objects, uint numObjects) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool UIntsUseRealloc() {
        return true;
    }
    /// <summary>
    /// Uses the same arithmetic as GrowLineTypeBuffer: nyn receives len + d and logicalLength is
    /// ignored.
    /// </summary>
    internal static unsafe void GrowUIntBuffer(acm* self, uint logicalLength, uint len, int d) {
        nyn(self, len + (uint)d, true);
    }
    internal static unsafe void DestroyUIntElements(uint* pDestination, uint numElements) {
    }
    internal static unsafe void* @new(uint size, void* _Where, qm.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// Zeroes the packed 32-bit color before knf writes the method, so the color channels start at
    /// zero.
    /// </summary>
    internal static unsafe OdCmEntityColor* ConstructEntityColor(OdCmEntityColor* self, OdCmEntityColor.ColorMethod colorMethod) {
        *(int*)self = 0;
        knf((uint*)self, colorMethod);
        return self;
    }
    /// <summary>
    /// The packed color word keeps blue in byte 0, green in byte 1, red in byte 2 and the method in
    /// byte 3, read by byte address. For the value 0x11223344 this gives blue 0x44, green 0x33, red
    /// 0x22 and method 0x11.
    /// </summary>
    internal static unsafe OdCmEntityColor.ColorMethod GetColorMethod(OdCmEntityColor* self) {
        return (OdCmEntityColor.ColorMethod)(*(byte*)((nint)self + 3));
    }
    internal static unsafe void SetColorIndex(OdCmEntityColor* self, short colorIndex) {
        nyr((uint*)self, colorIndex);
    }
    internal static unsafe short GetColorIndex(OdCmEntityColor* self) {
        return nys((uint*)self);
    }
    internal static unsafe byte GetRed(OdCmEntityColor* self) {
        return *(byte*)((nint)self + 2);
    }
    internal static unsafe byte GetGreen(OdCmEntityColor* self) {
        return *(byte*)((nint)self + 1);
    }
    internal static unsafe byte GetBlue(OdCmEntityColor* self) {
        // Truncating the whole word to a byte keeps only its low byte, which is blue.
        return (byte)(*(int*)self);
    }
    /// <summary>
    /// Compares the method byte, byte 3, with 195.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsByAci(OdCmEntityColor* self) {
        return (byte)(*(byte*)((nint)self + 3) == 195 ? 1 : 0) != 0;
    }
    /// <summary>
    /// These overloads apply the same byte layout to a bare packed uint instead of an
    /// OdCmEntityColor.
    /// </summary>
    internal static unsafe OdCmEntityColor.ColorMethod GetColorMethod(uint* pRGBM) {
        return (OdCmEntityColor.ColorMethod)(*(byte*)((nint)pRGBM + 3));
    }
    internal static unsafe byte GetRed(uint* pRGBM) {
        return *(byte*)((nint)pRGBM + 2);
    }
    internal static unsafe byte GetGreen(uint* pRGBM) {
        return *(byte*)((nint)pRGBM + 1);
    }
    internal static unsafe byte GetBlue(uint* pRGBM) {
        return (byte)(*(int*)pRGBM);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsByAci(uint* pRGBM) {
        return (byte)(*(byte*)((nint)pRGBM + 3) == 195 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Zeroes the slot, then nyy receives the address read from pObject.
    /// </summary>
    internal static unsafe zn* ConstructObjectPointer(zn* self, OdRxObjectPtr* pObject) {
        *(int*)self = 0;
        nyy(self, (OdRxObject*)(*(int*)pObject));
        return self;
    }
    /// <summary>
    /// Converts by numeric value, so both enums must share values.
    /// </summary>
    internal static unsafe Teigha.GraphicsInterface.VariantType ToVariantType(OdGiVariant.EnumType* self) {
        return (Teigha.GraphicsInterface.VariantType)(*(int*)self);
    }
    internal static unsafe void* @new(uint size, void* _Where, lx.__clr_placement_new_t tag) {
        return _Where;
    }
    /// <summary>
    /// Returns null for every viewport, as GetViewportObjectStub does below.
    /// </summary>
    internal static unsafe OdGiContextualColors* GetContextualColors(OdGiViewport* self) {
        return null;
    }
    internal static unsafe OdDbStub* GetViewportObjectStub(OdGiViewport* self) {
        return null;
    }
    /// <summary>
    /// Each transform getter reads a managed Matrix3d property and writes it into the caller's
    /// buffer through Matrix3d.ToNative. It returns that same result pointer.
    /// </summary>
    internal static unsafe OdGeMatrix3d* GetModelToEyeTransform(Teigha.GraphicsInterface.OdMgViewport* self, OdGeMatrix3d* result) {
        Teigha.Geometry.Matrix3d matrix = GetManagedViewport((bkd*)((nint)self + 4)).ModelToEyeTransform;
        Teigha.Geometry.Matrix3d.ToNative(result, matrix);
        return result;
    }
    internal static unsafe OdGeMatrix3d* GetEyeToModelTransform(Teigha.GraphicsInterface.OdMgViewport* self, OdGeMatrix3d* result) {
        Teigha.Geometry.Matrix3d matrix = GetManagedViewport((bkd*)((nint)self + 4)).EyeToModelTransform;
        Teigha.Geometry.Matrix3d.ToNative(result, matrix);
        return result;
    }
    internal static unsafe OdGeMatrix3d* GetWorldToEyeTransform(Teigha.GraphicsInterface.OdMgViewport* self, OdGeMatrix3d* result) {
        Teigha.Geometry.Matrix3d matrix = GetManagedViewport((bkd*)((nint)self + 4)).WorldToEyeTransform;
        Teigha.Geometry.Matrix3d.ToNative(result, matrix);
        return result;
    }
    internal static unsafe OdGeMatrix3d* GetEyeToWorldTransform(Teigha.GraphicsInterface.OdMgViewport* self, OdGeMatrix3d* result) {
        Teigha.Geometry.Matrix3d matrix = GetManagedViewport((bkd*)((nint)self + 4)).EyeToWorldTransform;
        Teigha.Geometry.Matrix3d.ToNative(result, matrix);
        return result;
    }
    /// <summary>
    /// Reads IsPerspective from the managed viewport reached through the handle at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPerspective(Teigha.GraphicsInterface.OdMgViewport* self) {
        return GetManagedViewport((bkd*)((nint)self + 4)).IsPerspective;
    }
    /// <summary>
    /// Each coordinate comes from a separate read of CameraLocation. x comes from the third read, y
    /// from the second and z from the first, written at offsets 0, 8 and 16. The target, up vector
    /// and view direction getters below follow the same pattern.
    /// </summary>
    internal static unsafe OdGePoint3d* GetCameraLocation(Teigha.GraphicsInterface.OdMgViewport* self, OdGePoint3d* result) {
        Teigha.GraphicsInterface.OdMgViewport* wrapper = (Teigha.GraphicsInterface.OdMgViewport*)((nint)self + 4);
        Teigha.Geometry.Point3d forX, forY;
        Teigha.Geometry.Point3d forZ = GetManagedViewport((bkd*)wrapper).CameraLocation;
        forY = GetManagedViewport((bkd*)wrapper).CameraLocation;
        forX = GetManagedViewport((bkd*)wrapper).CameraLocation;
        *(double*)result = forX.x;
        *(double*)((nint)result + 8) = forY.y;
        *(double*)((nint)result + 16) = forZ.z;
        return result;
    }
    internal static unsafe OdGePoint3d* GetCameraTarget(Teigha.GraphicsInterface.OdMgViewport* self, OdGePoint3d* result) {
        Teigha.GraphicsInterface.OdMgViewport* wrapper = (Teigha.GraphicsInterface.OdMgViewport*)((nint)self + 4);
        Teigha.Geometry.Point3d forX, forY;
        Teigha.Geometry.Point3d forZ = GetManagedViewport((bkd*)wrapper).CameraTarget;
        forY = GetManagedViewport((bkd*)wrapper).CameraTarget;
        forX = GetManagedViewport((bkd*)wrapper).CameraTarget;
        *(double*)result = forX.x;
        *(double*)((nint)result + 8) = forY.y;
        *(double*)((nint)result + 16) = forZ.z;
        return result;
    }
    internal static unsafe OdGeVector3d* GetCameraUpVector(Teigha.GraphicsInterface.OdMgViewport* self, OdGeVector3d* result) {
        Teigha.GraphicsInterface.OdMgViewport* wrapper = (Teigha.GraphicsInterface.OdMgViewport*)((nint)self + 4);
        Teigha.Geometry.Vector3d forX, forY;
        Teigha.Geometry.Vector3d forZ = GetManagedViewport((bkd*)wrapper).CameraUpVector;
        forY = GetManagedViewport((bkd*)wrapper).CameraUpVector;
        forX = GetManagedViewport((bkd*)wrapper).CameraUpVector;
        *(double*)result = forX.m_x;
        *(double*)((nint)result + 8) = forY.m_y;
        *(double*)((nint)result + 16) = forZ.m_z;
        return result;
    }
    internal static unsafe OdGeVector3d* GetViewDirection(Teigha.GraphicsInterface.OdMgViewport* self, OdGeVector3d* result) {
        Teigha.GraphicsInterface.OdMgViewport* wrapper = (Teigha.GraphicsInterface.OdMgViewport*)((nint)self + 4);
        Teigha.Geometry.Vector3d forX, forY;
        Teigha.Geometry.Vector3d forZ = GetManagedViewport((bkd*)wrapper).ViewDirection;
        forY = GetManagedViewport((bkd*)wrapper).ViewDirection;
        forX = GetManagedViewport((bkd*)wrapper).ViewDirection;
        *(double*)result = forX.m_x;
        *(double*)((nint)result + 8) = forY.m_y;
        *(double*)((nint)result + 16) = forZ.m_z;
        return result;
    }
    /// <summary>
    /// The IntPtr id is narrowed to int and then reinterpreted as uint, so an id of -1 returns
    /// 0xFFFFFFFF.
    /// </summary>
    internal static unsafe uint GetViewportId(Teigha.GraphicsInterface.OdMgViewport* self) {
        return (uint)(int)(System.IntPtr)GetManagedViewport((bkd*)((nint)self + 4)).ViewportId;
    }
    /// <summary>
    /// Narrows the id to short, which keeps only the low 16 bits.
    /// </summary>
    internal static unsafe short GetAcadWindowId(Teigha.GraphicsInterface.OdMgViewport* self) {
        return (short)GetManagedViewport((bkd*)((nint)self + 4)).AcadWindowId;
    }
    /// <summary>
    /// Copies all four clipping values out through the pointers, then returns true when either flag
    /// byte is nonzero. The distances are written even when both flags are off.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetFrontAndBackClipping(Teigha.GraphicsInterface.OdMgViewport* self, bool* clipFront, bool* clipBack, double* front, double* back) {
        int anyClipping;
        Teigha.GraphicsInterface.FrontAndBackClipping clipping = GetManagedViewport((bkd*)((nint)self + 4)).FrontAndBackClipping;
        *clipFront = clipping.m_clipFront;
        *clipBack = clipping.m_clipBack;
        *front = clipping.m_front;
        *back = clipping.m_back;
        if (*(byte*)clipFront == 0 && *(byte*)clipBack == 0) {
            anyClipping = 0;
        } else {
            anyClipping = 1;
        }
        return (byte)anyClipping != 0;
    }
    internal static unsafe double GetLinetypeScaleMultiplier(Teigha.GraphicsInterface.OdMgViewport* self) {
        return GetManagedViewport((bkd*)((nint)self + 4)).LinetypeScaleMultiplier;
    }
    internal static unsafe double GetLinetypeGenerationCriteria(Teigha.GraphicsInterface.OdMgViewport* self) {
        return GetManagedViewport((bkd*)((nint)self + 4)).LinetypeGenerationCriteria;
    }
    /// <summary>
    /// Returns the raw pointer held in the first 32 bits of the slot.
    /// </summary>
    internal static unsafe Teigha.GraphicsInterface.OdMgViewport* GetViewportPointer(bkb* self) {
        return (Teigha.GraphicsInterface.OdMgViewport*)(*(int*)self);
    }
    /// <summary>
    /// The counter sits at offset 8, as it does for the traits wrapper.
    /// </summary>
    internal static unsafe int ViewportReferenceCount(bkc* self) {
        return xre((OdRefCounter*)((nint)self + 8));
    }
    internal static unsafe void ReleaseViewportReference(bkc* self) {
        xrf((OdRefCounter*)((nint)self + 8));
    }
    /// <summary>
    /// Uses the same handle pattern as GetSubEntityTraits, with a managed Viewport as the target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Teigha.GraphicsInterface.Viewport GetManagedViewport(bkd* self) {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Teigha.GraphicsInterface.Viewport)handle.Target;
    }
    /// <summary>
    /// Retargets the existing handle, so the handle must already be allocated.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe bkd* SetManagedViewport(bkd* self, Teigha.GraphicsInterface.Viewport t) {
        nint pointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = (object)t;
        return self;
    }
    /// <summary>
    /// Stores the raw pointer and ignores mode.
    /// </summary>
    internal static unsafe bkb* ConstructGiViewportPointer(bkb* self, Teigha.GraphicsInterface.OdMgViewport* pObject, OdRxObjMod mode) {
        *(int*)self = (int)pObject;
        return self;
    }
    internal static unsafe void FreeViewportWrapper(void* p) {
        odrxFree(p);
    }
    internal static unsafe void ReleaseGiViewport(OdGiViewport* self) {
        xri((OdRxObject*)self);
    }
    internal static unsafe void FreeGiViewport(void* p) {
        odrxFree(p);
    }
}
