// Stand-in for the ODA engine's native types (ODA Teigha); not the real product.
// Opaque stand-ins generated mechanically from the compiler's errors over the Module1 slices of 009_publicapimanual:
// only their names, the nested types and the fields that the slices read through '->'.
#pragma warning disable CS0169, CS0649
public struct CAtlReleaseManagedClassFactories { }
public struct CAtlTransactionManager { }
public struct CComBSTR { }
public struct CComCriticalSection { }
public struct CComVariant { }
public struct CDatabaseReactorImpl { }
public struct CHandle { }
public struct CRegKey { }
public struct CUnMgdDatabaseEventImpl { }
public struct CopyEdgeData { }
public struct CopyFaceData { }
public struct CopyVertexData { }
public struct DatabaseEventRoot { }
public struct EHExceptionRecord { }
public struct ExHostAppServices { }
public struct ExUndoController { }
public struct ExUndoControllerIterator { }
public struct ExUndoControllerRecord { }
public struct FileBufImpl { }
public struct FileBufPlacement { public struct __clr_placement_new_t { } }
internal enum FileOpenMode { OpenForReadAndReadShare, OpenForReadAndWriteNoShare }
internal enum FileShareMode { kNone, kShareRead, kShareWrite, kShareReadWrite }
/// <summary>
/// Empty here. The Windows headers declare HINSTANCE__ as a handle struct with one int member named
/// unused.
/// </summary>
public struct HINSTANCE__ { }
/// <summary>
/// Empty here. The Windows headers declare HKEY__ with a single int member named unused, as they do
/// for every handle type.
/// </summary>
public struct HKEY__ { }
public struct HatchPlacement { public struct __clr_placement_new_t { } }
public struct IAcadBaseDatabase { }
public struct IAcadObject { }
public struct IUnknown { }
public struct LanguageSupport { }
public struct LayerStateManagerReactorImpl { }
public struct LayoutManagerReactorImpl { }
public struct ManagedFactoryBase { }
public struct ManagedModuleBase { }
public struct MeshFaceterSettings { }
public struct MgHighlightOverrule { }
public struct MgObjectOverrule { }
public struct NativeObjectBase { }
public struct ObjectPtrHolder { }
public struct OdAbstractViewPE { }
public struct OdAnsiString { }
public struct OdAuditInfo { }
public struct OdBaseFileBuf { }
public struct OdBaseFileBufPtr { }
public unsafe struct OdBaseObjectPtr { internal OdRxObject* m_pObject; }
public struct OdBinaryData { }
public struct OdCellRange { }
public struct OdCmColor { }
/// <summary>
/// ColorMethod lists only kByColor, and here it takes the value 0. In the engine's OdCmEntityColor,
/// kByColor is 0xC2 and sits among kByLayer, kByBlock, kByACI and the other methods, so a method
/// value stored by the engine never equals this member.
/// </summary>
public struct OdCmEntityColor { public enum ColorMethod { kByColor } }
/// <summary>
/// transparencyMethod has no members here, so a value can only be made by a cast. The engine's enum
/// names kByLayer, kByBlock, kByAlpha and kErrorValue.
/// </summary>
public struct OdCmTransparency { public enum transparencyMethod {  } }
/// <summary>
/// No code page is named in this stub. The engine's OdCodePageId enumerates its code pages,
/// beginning with CP_UNDEFINED, so here any value must be cast from an integer.
/// </summary>
public enum OdCodePageId {  }
public struct OdDb2dPolyline { }
public struct OdDb2dVertex { }
public struct OdDb3PointAngularDimension { }
public struct OdDb3dPolyline { }
public struct OdDb3dPolylineVertex { }
public struct OdDb3dSolid { }
public struct OdDbAbstractViewportData { }
public struct OdDbAlignedDimension { }
public struct OdDbAnnotationScale { }
public struct OdDbAnnotativeObjectPE { }
public struct OdDbArc { }
public struct OdDbArcDimension { }
public struct OdDbAttribute { }
public struct OdDbAttributeDefinition { }
public struct OdDbAuditInfo { }
public struct OdDbBPTAuditError { public enum BPTAuditErrorType {  } }
public struct OdDbBaseFullSubentPath { }
public struct OdDbBlockBegin { }
public struct OdDbBlockEnd { }
public struct OdDbBlockReference { }
public struct OdDbBlockTableRecord { }
public struct OdDbCircle { }
public struct OdDbCommandContext { }
public struct OdDbCurve { }
public struct OdDbCurvePtr { }
public struct OdDbDataCell { }
public struct OdDbDataColumn { }
public struct OdDbDataTable { }
public struct OdDbDatabasePtr { }
public struct OdDbDatabaseReactor { }
public struct OdDbDate { }
public struct OdDbDgnDefinition { }
public struct OdDbDgnReference { }
public struct OdDbDgnUnderlayItem { }
public struct OdDbDiametricDimension { }
public struct OdDbDictionary { }
public struct OdDbDictionaryIterator { }
public struct OdDbDimAssoc { }
public struct OdDbDimData { }
public struct OdDbDimStyleTable { }
public struct OdDbDimStyleTableRecord { }
public struct OdDbDimension { }
public struct OdDbDwfDefinition { }
public struct OdDbDwfReference { }
public struct OdDbDwgFiler { }
public struct OdDbDxfFiler { }
public struct OdDbDynBlockReferenceProperty { }
public struct OdDbEllipse { }
public struct OdDbEntity { }
public struct OdDbEntityHyperlinkPE { }
public struct OdDbEvalExpr { }
public struct OdDbExtrudedSurface { }
public struct OdDbFace { }
public struct OdDbFaceRecord { }
public struct OdDbFcf { }
public struct OdDbField { }
/// <summary>
/// FilerType is an empty struct here. In the engine, OdDbFiler::FilerType is an enumeration of
/// filer kinds, such as file, copy and undo filers, so no filer kind can be named or compared
/// through this type.
/// </summary>
public struct OdDbFiler { public struct FilerType { } }
public struct OdDbFilteredBlockIterator { }
public struct OdDbFormattedTableData { }
public struct OdDbFullSubentPath { }
public struct OdDbGeoData { }
public struct OdDbGeoPositionMarker { }
public struct OdDbGeometryOverrule { }
public struct OdDbGradientBackground { }
public struct OdDbGraphNode { }
public struct OdDbGripData { }
public struct OdDbGripOperations { public enum DrawType {  } public enum GripStatus {  } }
public struct OdDbGripOverrule { }
public struct OdDbGroundPlaneBackground { }
public struct OdDbGroup { }
public struct OdDbHandle { }
public struct OdDbHardOwnershipId { }
public struct OdDbHatch { }
public struct OdDbHelix { }
public struct OdDbHighlightOverrule { }
public struct OdDbHostAppProgressMeter { }
public struct OdDbHyperlinkCollection { }
public struct OdDbIdMapping { }
public struct OdDbIdMappingIter { }
public struct OdDbIdPair { }
public struct OdDbImageBackground { }
public struct OdDbLayerFilter { }
public struct OdDbLayerIndex { }
public struct OdDbLayerStateManagerReactor { }
public struct OdDbLayerTableRecord { }
public struct OdDbLayout { }
public struct OdDbLayoutManager { }
public struct OdDbLayoutManagerReactor { }
public struct OdDbLayoutPaperPE { }
public struct OdDbLoftOptions { }
public struct OdDbLongTransWorkSetIterator { }
public struct OdDbLongTransaction { }
public struct OdDbMInsertBlock { }
public struct OdDbMLeader { }
public struct OdDbMLeaderStyle { }
public struct OdDbMPolygon { }
public struct OdDbMaterial { }
public struct OdDbMentalRayRenderSettings { }
public struct OdDbMgdPointRef { }
public struct OdDbMline { }
public struct OdDbMlineStyle { }
public struct OdDbNurbSurface { }
public struct OdDbObject { }
public struct OdDbObjectContext { }
public struct OdDbObjectContextCollectionIterator { }
public struct OdDbObjectContextInterface { }
public struct OdDbObjectContextManager { }
/// <summary>
/// Empty here. The engine's OdDbObjectId holds a pointer to an OdDbStub, so the size of this struct
/// and any array stride over it differ from the engine's.
/// </summary>
public struct OdDbObjectId { }
public struct OdDbObjectIdArray { }
public struct OdDbObjectIterator { }
public struct OdDbObjectOverrule { }
public struct OdDbObjectReactor { }
public struct OdDbOle2Frame { }
public struct OdDbOrdinateDimension { }
public struct OdDbOsnapOverrule { }
public struct OdDbOsnapPointRef { }
public struct OdDbPaperOrientationPE { }
public struct OdDbPdfDefinition { }
public struct OdDbPdfReference { }
public struct OdDbPlaceHolder { }
public struct OdDbPlaneSurface { }
public struct OdDbPoint { }
public struct OdDbPointCloudDefEx { }
public struct OdDbPointCloudEx { }
public struct OdDbPointRef { }
public struct OdDbPolyFaceMesh { }
public struct OdDbPolyFaceMeshVertex { }
public struct OdDbPolygonMesh { }
public struct OdDbPolygonMeshVertex { }
public struct OdDbPolyline { }
public struct OdDbPropertiesOverrule { }
public struct OdDbRadialDimension { }
public struct OdDbRadialDimensionLarge { }
public struct OdDbRasterImage { }
public struct OdDbRasterImageDef { }
public struct OdDbRasterVariables { }
public struct OdDbRay { }
public struct OdDbRegAppTableRecord { }
public struct OdDbRegion { }
public struct OdDbRenderEnvironment { }
public struct OdDbRenderGlobal { }
public struct OdDbRenderSettings { }
public struct OdDbRevolveOptions { }
public struct OdDbRevolvedSurface { }
public struct OdDbRotatedDimension { }
public struct OdDbSection { }
public struct OdDbSectionManager { }
public struct OdDbSectionManagerIterator { }
public struct OdDbSectionSettings { }
public struct OdDbSelectionMethod { }
public struct OdDbSelectionSet { }
public struct OdDbSequenceEnd { }
public struct OdDbShape { }
public struct OdDbSkyBackground { }
public struct OdDbSoftOwnershipId { }
public struct OdDbSoftPointerId { }
public struct OdDbSolid { }
public struct OdDbSolidBackground { }
public struct OdDbSortentsTable { }
public struct OdDbSpatialFilter { }
public struct OdDbSpatialIndex { }
public struct OdDbSpline { }
public struct OdDbSplinePtr { }
public struct OdDbStub { }
public struct OdDbSubentId { }
public struct OdDbSubentityOverrule { }
public struct OdDbSurface { }
public struct OdDbSweptSurface { }
public struct OdDbSymbolTableIterator { }
public struct OdDbSymbolTableRecord { }
public struct OdDbTableContent { }
public struct OdDbText { }
public struct OdDbTextStyleTable { }
public struct OdDbTextStyleTableRecord { }
public struct OdDbTrace { }
public struct OdDbTransformOverrule { }
public struct OdDbTypedId { }
public struct OdDbUCSTableRecord { }
public struct OdDbUnderlayDefinition { }
public struct OdDbUnderlayFile { }
public struct OdDbUnderlayHostPE { }
public struct OdDbUnderlayItem { }
public struct OdDbUndoController { }
public struct OdDbUndoControllerRecord { }
public struct OdDbUserIO { }
public struct OdDbViewRepBlockReference { }
public struct OdDbViewTableRecord { }
public struct OdDbViewport { }
public struct OdDbViewportTable { }
public struct OdDbViewportTableRecord { }
public struct OdDbVisualSelection { }
public struct OdDbVisualStyle { }
public struct OdDbVpTableRecord { }
public struct OdDbWipeout { }
public struct OdDbXline { }
public struct OdDbXrecord { }
public struct OdDbXrefFullSubentPath { }
public struct OdDbXrefGraphNode { }
public struct OdDwfExport { }
public struct OdEdBaseIO { }
public struct OdEdBaseUserIO { }
public struct OdEdCancel { }
public struct OdEdCommand { }
public struct OdEdCommandContext { }
public struct OdEdCommandStack { }
public struct OdEdCommandStackReactor { }
public struct OdEdException { }
public struct OdEdFunctionIO { }
public struct OdEdOtherInput { }
public struct OdEdUserIO { }
public struct OdEditorReactor { }
public struct OdError { }
public struct OdError_FileException { }
public struct OdError_FileNotFound { }
public struct OdError_InvalidIndex { }
public struct OdFdFieldEngine { }
public struct OdFdFieldEvaluator { }
public struct OdFdFieldEvaluatorLoader { }
public struct OdFdFieldResult { }
public struct OdFieldValue { }
public struct OdFlatMemStream { }
public struct OdFont { }
public struct OdFontServices { }
public struct OdGeAugPolyline3d { }
public struct OdGeBoundBlock2d { }
public struct OdGeBoundBlock3d { }
public struct OdGeBoundedPlane { }
public struct OdGeCircArc2d { }
public struct OdGeCircArc3d { }
public struct OdGeClipBoundary2d { }
public struct OdGeCompositeCurve2d { }
public struct OdGeCompositeCurve3d { }
public struct OdGeCone { }
public struct OdGeCubicSplineCurve2d { }
public struct OdGeCubicSplineCurve3d { }
public struct OdGeCurve2d { }
public struct OdGeCurve3d { }
public struct OdGeCurveBoundary { }
public struct OdGeCurveCurveInt2d { }
public struct OdGeCurveCurveInt3d { }
public struct OdGeCylinder { }
public struct OdGeEllipArc2d { }
public struct OdGeEllipArc3d { }
public struct OdGeEllipCone { }
public struct OdGeEllipCylinder { }
public struct OdGeEntity2d { }
public struct OdGeEntity3d { }
public struct OdGeExtents3d { }
public struct OdGeExternalBoundedSurface { }
public struct OdGeExternalCurve2d { }
public struct OdGeExternalCurve3d { }
public struct OdGeExternalSurface { }
public struct OdGeInterval { }
public struct OdGeLine2d { }
public struct OdGeLine3d { }
public struct OdGeLineSeg2d { }
public struct OdGeLineSeg3d { }
public struct OdGeLinearEnt2d { }
/// <summary>
/// Empty here. The engine's OdGeMatrix3d stores a 4x4 array of doubles, so its size and layout
/// differ from the engine's.
/// </summary>
public struct OdGeMatrix3d { }
public struct OdGeNurbCurve2d { }
public struct OdGeNurbCurve3d { }
public struct OdGeNurbSurface { }
public struct OdGeOffsetCurve2d { }
public struct OdGeOffsetCurve3d { }
public struct OdGePlane { }
/// <summary>
/// Empty here. The engine's OdGePoint2d has public double fields x and y, unlike OdGePoint3d below,
/// whose x, y and z this stub does declare.
/// </summary>
public struct OdGePoint2d { }
public struct OdGePoint3d { public double x; public double y; public double z; }
public struct OdGePointEnt2d { }
public struct OdGePointEnt3d { }
public struct OdGePointOnCurve2d { }
public struct OdGePointOnCurve3d { }
public struct OdGePolyline3d { }
public struct OdGePosition3d { }
/// <summary>
/// Empty here. The engine's OdGeScale3d carries the three scale factors sx, sy and sz as doubles.
/// </summary>
public struct OdGeScale3d { }
public struct OdGeSphere { }
public struct OdGeSplineEnt2d { }
public struct OdGeSplineEnt3d { }
public struct OdGeSurfSurfInt { }
public struct OdGeSurface { }
public struct OdGeSurfaceCurve2dTo3d { }
public struct OdGeTol { }
public struct OdGeTorus { }
/// <summary>
/// Empty here. The engine's OdGeVector2d has public double fields x and y.
/// </summary>
public struct OdGeVector2d { }
/// <summary>
/// Empty here. The engine's OdGeVector3d has public double fields x, y and z, the same layout that
/// OdGePoint3d is given in this stub.
/// </summary>
public struct OdGeVector3d { }
public struct OdGiAbstractClipBoundary { public enum BoundaryType { kNormal } }
/// <summary>
/// No arc types are declared here. The engine's OdGiArcType names kOdGiArcSimple, kOdGiArcSector
/// and kOdGiArcChord.
/// </summary>
public enum OdGiArcType {  }
public struct OdGiAuxiliaryData { }
public struct OdGiClipBoundary { }
public struct OdGiCommonDraw { }
public struct OdGiContext { }
public struct OdGiContextForDbDatabase { }
public struct OdGiContextualColors { }
public struct OdGiDefaultContext { }
public enum OdGiDeviationType {  }
public struct OdGiDgLinetypeDash { }
public struct OdGiDgLinetypeItem { }
public struct OdGiDisplayStyle { }
public struct OdGiDistantLightTraits { }
public struct OdGiDrawable { public enum DrawableType {  } }
public struct OdGiDrawableDesc { }
public struct OdGiDrawableOverrule { }
public struct OdGiDrawableTraits { }
public struct OdGiEdgeData { }
public struct OdGiEdgeStyle { public struct LineType { } }
public struct OdGiFaceData { }
public struct OdGiFaceStyle { }
/// <summary>
/// No fill types are declared here. The engine's OdGiFillType has kOdGiFillAlways as 1 and
/// kOdGiFillNever as 2, so neither is the default 0 this empty enum yields.
/// </summary>
public enum OdGiFillType {  }
public struct OdGiGenericTexture { }
public struct OdGiGeometry { }
public struct OdGiGradientBackgroundTraits { }
public struct OdGiGroundPlaneBackgroundTraits { }
public struct OdGiImageBGRA32 { }
public struct OdGiImageBackgroundTraits { }
public struct OdGiImageFileTexture { }
public struct OdGiImageTexture { }
public struct OdGiLightAttenuation { public enum AttenuationType {  } }
public struct OdGiLightTraits { }
public struct OdGiMapper { public enum AutoTransform {  } public enum Projection {  } public enum Tiling {  } }
public struct OdGiMaterialColor { public enum Method {  } }
public struct OdGiMaterialColorNet { }
public struct OdGiMaterialMap { public enum Source {  } }
public struct OdGiMaterialMapNet { }
public struct OdGiMaterialTexture { }
public struct OdGiMetafile { }
/// <summary>
/// No orientations are declared here. The engine's OdGiOrientationType runs from
/// kOdGiCounterClockwise at -1 through kOdGiNoOrientation at 0 to kOdGiClockwise at 1.
/// </summary>
public enum OdGiOrientationType {  }
public struct OdGiPathNode { }
public struct OdGiPixelBGRA32 { }
/// <summary>
/// SegType is an empty struct here. In the engine, OdGiPolyline::SegType is an enumeration of
/// segment kinds (line, arc, coincident, point, empty).
/// </summary>
public struct OdGiPolyline { public struct SegType { } }
public struct OdGiPolylineImplForDbPolyline { }
public struct OdGiProceduralTexture { }
public struct OdGiRasterImage { public enum TransparencyMode {  } public struct tagPixelFormatInfo { } }
public struct OdGiRasterImageDesc { }
/// <summary>
/// An empty struct here. In the engine, OdGiRegenType is an enumeration of regeneration kinds, such
/// as standard display, hide or shade, render and explode, which drawables test when they draw
/// themselves.
/// </summary>
public struct OdGiRegenType { }
public struct OdGiSelfGdiDrawable { }
public struct OdGiShadowParameters { public enum ExtendedLightShape {  } public enum ShadowType {  } }
public struct OdGiStandardLightTraits { }
public struct OdGiSubEntityTraits { }
public struct OdGiTextStyle { }
public struct OdGiTransientManager { }
public struct OdGiVariant { public struct EnumType { } }
public struct OdGiVertexData { public struct MapChannel { } }
public struct OdGiViewport { }
public struct OdGiViewportDraw { }
public struct OdGiViewportGeometry { }
public struct OdGiViewportTraits { }
public struct OdGiVisualStyle { }
public struct OdGiWorldDraw { }
public struct OdGiWorldGeometry { }
public struct OdGsCache { }
public struct OdGsCullingBBox { }
public struct OdGsCullingBSphere { }
public struct OdGsCullingOBBox { }
public struct OdGsCullingPrimitive { public enum PrimitiveType { kPrimBBox, kPrimBSphere, kPrimOBBox } }
public struct OdGsDCPoint { }
public struct OdGsDCRect { }
public struct OdGsDCRectDouble { }
public struct OdGsDevice { }
public struct OdGsLayoutHelper { }
public struct OdGsModel { }
public struct OdGsModule { }
public struct OdGsReactor { }
public struct OdGsSelectionReactor { }
public struct OdGsSimpleParam { }
public struct OdGsView { }
public struct OdGsViewImpl { }
public struct OdHatchPatternManager { }
public struct OdHatchPatternManagerPtr { }
public struct OdLyAndExpr { }
public struct OdLyLayerFilter { }
public struct OdLyLayerFilterManager { }
public struct OdLyLayerGroup { }
public struct OdLyRelExpr { }
public struct OdMemoryStream { }
public struct OdMgDwgFiler { }
public struct OdMgDxfFiler { }
public struct OdMgDynamicLinkerReactor { }
public struct OdMgHostApplicationServices { }
public struct OdMgHyperlinkImpl { }
public struct OdMgLayoutPaperPE { }
public struct OdMgModule { }
public struct OdMgObjectReactor { }
public struct OdMgProgressMeter { }
public struct OdMgRxModule { }
public struct OdMgStreamBuf { }
public struct OdModelerGeometryCreator { }
public struct OdNonCopyable { }
public struct OdPdfExport { }
public struct OdPrcContextForPdfExport { }
public struct OdPsPlotStyle { }
public struct OdPsPlotStyleData { }
public struct OdPsPlotStyleTable { }
public struct OdRdFileBuf { public ulong m_nBufferEnd; public ulong m_nBufferPos; public int m_nInBuffer; }
public struct OdRdFileBufPtr { }
public struct OdRectangle3d { }
public struct OdResBuf { }
/// <summary>
/// Only two result codes are declared. Here eOk is 0, as in the engine, but eKeyNotFound is 1,
/// while the engine's OdResult places many other codes ahead of eKeyNotFound, so its number differs
/// from the engine's.
/// </summary>
public enum OdResult { eOk, eKeyNotFound }
public struct OdRxDLinkerReactor { }
public struct OdRxDictionary { }
public struct OdRxDictionaryIterator { }
public struct OdRxEvent { }
public struct OdRxEventReactor { }
public struct OdRxIterator { }
public struct OdRxModule { }
public struct OdRxObjMod { }
public struct OdRxOverrule { }
public struct OdRxRasterServices { }
public struct OdRxSystemServices { }
public struct OdRxVariant { }
public struct OdSelectionSet { }
public struct OdSelectionSetIterator { }
public struct OdStreamBuf { }
public struct OdStringData { }
public struct OdStringDataA { }
public struct OdTimeStamp { }
public struct OdUnderlayLayer { }
public struct OdValue { }
public struct OdVariant { }
public struct OdWrFileBuf { public int m_bAlwaysFlush; public byte m_buffer; public uint m_uBufferPos; }
public struct OdWrFileBufPtr { }
public enum OdXrefSubCommand { kAttach, kBind, kDetach, kOverlay, kPath, kReload, kResolve, kUnload, kXBind }
public struct PdfExportPlacement { public struct __clr_placement_new_t { } }
public struct PlacementScopeA { public struct __clr_placement_new_t { } }
public struct PlacementScopeB { public struct __clr_placement_new_t { } }
public struct PlacementScopeC { public struct __clr_placement_new_t { } }
public struct RxSystemServicesImpl { }
public struct ToOdCellRange { }
public struct UndoControllerImpl { }
public struct UndoIteratorPtr { }
public struct UndoPlacement { public struct __clr_placement_new_t { } }
public struct UndoRecordImpl { }
public struct UndoRecordPtr { }
public struct UnmgdAuditInfo { }
public struct UserIO { }
public struct ViewProps { }
public struct ViewRefs { public struct const_iterator { } }
public struct Watermark { }
public struct WatermarkArray { public struct Buffer { } }
public struct _ATL_WIN_MODULE70 { }
/// <summary>
/// The fields are declared with ContextRecord first. The Windows EXCEPTION_POINTERS struct holds
/// ExceptionRecord first and ContextRecord second, so with sequential layout each pointer here sits
/// in the other's slot.
/// </summary>
public unsafe struct _EXCEPTION_POINTERS { public void* ContextRecord; public EHExceptionRecord* ExceptionRecord; }
/// <summary>
/// Empty here. The Windows GUID is 16 bytes: a 32-bit Data1, two 16-bit fields Data2 and Data3, and
/// an 8-byte array Data4.
/// </summary>
public struct _GUID { }
public struct _One_then_variadic_args_t { }
public struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// Empty here. The Windows SYSTEMTIME struct holds eight 16-bit fields: year, month, day of week,
/// day, hour, minute, second and milliseconds.
/// </summary>
public struct _SYSTEMTIME { }
public struct _Zero_then_variadic_args_t { }
public struct __clr_placement_new_t { }
/// <summary>
/// Only uninitialized is declared, as 0. The C runtime's startup-state enum also has initializing
/// and initialized after it.
/// </summary>
public enum __scrt_native_startup_state { uninitialized }
public struct _variant_t { }
public struct aae { }
public struct aah { }
public struct aai { }
public struct aaj { }
public struct aak { }
public struct aam { }
public struct aan { }
public unsafe struct aao { internal OdDbDatabase* m_pDatabase; }
public struct aau { }
public struct aav { }
public struct aay { public struct Buffer { } public struct reallocator { } }
public struct ab { public struct __clr_placement_new_t { } }
public struct abj { public struct Buffer { } }
public struct abk { public struct Buffer { } }
public struct abo { public struct Buffer { } }
public struct abp { public struct Buffer { } }
public struct abq { public struct Buffer { } }
public struct abr { }
public struct abu { }
public struct abw { }
public struct aca { }
public struct acb { }
public struct ace { }
public struct acg { }
public struct aci { }
public struct ack { }
public struct acm { public struct Buffer { } }
public struct acq { public struct Buffer { } public struct reallocator { } }
public struct ad { public struct __clr_placement_new_t { } }
public struct adi { }
public struct adj { }
public struct adk { }
public struct adl { }
public struct adm { }
public struct adn { }
public struct ado { }
public struct adp { }
public struct adq { }
public struct adr { }
public struct ads { }
public struct adt { }
public struct adu { }
public struct adv { }
public struct adw { }
public struct adx { }
public struct ady { }
public struct adz { }
public struct ae { public struct __clr_placement_new_t { } }
public struct aea { }
public struct aeb { }
public struct aec { }
public struct aed { }
public unsafe struct aek { public OdDbSelectionSet* m_pObject; }
public struct ael { public struct Buffer { } }
public struct aem { }
public struct aen { }
public struct aeu { }
public struct aev { }
public struct aew { }
public struct af { public struct __clr_placement_new_t { } }
public struct afb { }
public struct aff { }
public struct afg { }
public struct afl { }
public struct afp { }
public struct afq { }
public struct afr { }
public struct afs { }
public struct aft { }
public struct afu { }
public struct afv { }
public struct afw { }
public struct afx { }
public struct afy { }
public struct afz { }
public struct ag { public struct __clr_placement_new_t { } }
public struct aga { }
public struct agc { }
public struct agd { }
public struct age { }
public struct agf { }
public struct agg { }
public struct agh { }
public struct agi { }
public struct agj { }
public struct agk { }
public struct agl { }
public struct agm { }
public struct agn { }
public struct agp { }
public struct ah { public struct __clr_placement_new_t { } }
public struct ai { public struct __clr_placement_new_t { } }
public struct aj { public struct __clr_placement_new_t { } }
public struct al { public struct __clr_placement_new_t { } }
public struct am { public struct __clr_placement_new_t { } }
public struct an { public struct __clr_placement_new_t { } }
public struct anm { }
public struct anp { }
public struct anq { }
public struct anw { }
public struct any { }
public struct anz { }
public struct ao { public struct __clr_placement_new_t { } }
public struct aoa { }
public struct aob { }
public struct aoc { }
public struct aod { }
public struct aoe { }
public struct aof { }
public struct aog { }
public struct aoh { }
public struct aoi { }
public struct aok { }
public struct api { }
public struct apk { }
public struct apl { }
public struct apm { }
public struct apn { }
public struct aps { }
public struct apt { }
public struct apv { }
public struct apw { }
public struct apx { }
public struct apz { }
public struct aqa { }
public struct aqb { }
public unsafe struct aqe { public OdEdCommandContext* m_pObject; }
public unsafe struct aqf { public OdEdUserIO* m_pObject; }
public unsafe struct aql { public void* m_pObject; }
public unsafe struct aqm { public OdSelectionSetIterator* m_pObject; }
public unsafe struct aqn { public OdDbVisualSelection* m_pObject; }
public unsafe struct aqo { public OdDbSelectionMethod* m_pObject; }
public unsafe struct aqp { public OdEdUserIO* m_pObject; }
public unsafe struct aqr { public void* m_pObject; }
public struct aqz { }
public struct ar { public struct __clr_placement_new_t { } }
public struct arh { }
public struct ari { }
public struct ark { }
public struct arl { }
public struct arq { }
public struct ars { }
public struct art { }
public struct arz { }
public struct asa { }
public struct asc { }
public struct asd { }
public struct asg { }
public struct ash { }
public struct asi { }
public struct asj { }
public struct ask { }
public struct asl { }
public struct asm { }
public struct asn { }
public struct aso { }
public struct asq { }
public struct asr { }
public struct ass { }
public struct ast { }
public struct asu { }
public struct asv { }
public struct asw { }
public struct asx { }
public struct at { public struct __clr_placement_new_t { } }
public struct ata { }
public struct ath { }
public struct ati { }
public struct atj { }
public struct atm { }
public struct atn { }
public struct ato { }
public struct atp { }
public struct atq { }
public struct ats { }
public struct att { }
public struct atu { }
public struct atx { }
public struct atz { }
public struct au { public struct __clr_placement_new_t { } }
public struct aua { }
public struct aud { }
public struct auf { }
public struct aui { }
public struct aum { }
public struct aup { }
public struct auq { }
public struct aur { }
public struct aus { }
public struct auu { }
public struct aux { }
public struct av { public struct __clr_placement_new_t { } }
public struct ava { }
public struct avg { }
public struct avh { }
public struct avi { }
public struct avj { }
public struct avo { }
public struct avp { }
public struct avq { }
public struct avr { }
public struct avs { }
public struct avt { }
public struct avu { }
public struct avv { }
public struct avw { }
public struct avy { }
public struct avz { }
public struct aw { public struct __clr_placement_new_t { } }
public struct awa { }
public struct awb { }
public struct awc { }
public struct awd { }
public struct awe { }
public struct awg { }
public struct awh { }
public struct awi { }
public struct awm { }
public struct awo { }
public struct awq { }
public struct awr { }
public struct awt { }
public struct awu { }
public struct awy { }
public struct ax { public struct __clr_placement_new_t { } }
public struct axe { }
public unsafe struct axf { public OdLyLayerGroup* m_pObject; }
public unsafe struct axg { public OdLyLayerFilter* m_pObject; }
public struct axh { }
public unsafe struct axi { public OdDbLayerFilter* m_pObject; }
public struct axj { }
public struct axk { }
public struct axm { }
public struct axo { }
public struct axp { }
public struct axr { }
public struct axv { }
public struct axw { }
public struct axx { }
public struct ayb { }
public struct ayc { }
public struct aye { }
public struct ayf { }
public struct ayg { }
public struct ayh { }
public struct ayi { }
public struct ayj { }
public unsafe struct ayq { public OdEdCommandStack* m_pObject; }
public unsafe struct ays { public OdEdCommand* m_pObject; }
public struct az { public struct __clr_placement_new_t { } }
public struct ba { public struct __clr_placement_new_t { } }
public struct bav { internal OdRefCounter m_Counter; }
public struct bb { public struct __clr_placement_new_t { } }
public struct bbf { internal OdRefCounter m_Counter; }
public struct bbj { }
public struct bc { public struct __clr_placement_new_t { } }
public struct bcn { public struct Buffer { } public struct reallocator { } }
public struct bco { public struct Buffer { } public struct reallocator { } }
public struct bcp { }
public struct bcq { public struct Buffer { } }
public struct bcv { }
public struct bd { public struct __clr_placement_new_t { } }
public struct be { public struct __clr_placement_new_t { } }
public struct ben { }
public struct beo { }
public struct bep { }
public struct beq { }
public struct bey { }
public struct bf { public struct __clr_placement_new_t { } }
public struct bfw { public struct Buffer { } }
public struct bg { public struct __clr_placement_new_t { } }
public struct bh { public struct __clr_placement_new_t { } }
public struct bin { }
public struct bip { }
public struct biq { }
public struct bir { }
public struct bit { }
public struct biu { }
public struct biv { }
public struct biy { }
public struct biz { }
public struct bj { public struct __clr_placement_new_t { } }
public struct bja { }
public struct bjc { }
public struct bjd { }
public struct bje { }
public struct bjf { }
public struct bjg { }
public struct bjh { }
public struct bji { }
public struct bjj { }
public struct bjk { }
public struct bjl { }
public struct bjm { }
public struct bjo { public struct Buffer { } public struct reallocator { } }
public struct bjr { }
public struct bjs { }
public struct bjt { }
public struct bjv { }
public struct bjz { }
public struct bkb { }
public struct bkc { }
public struct bkd { }
public struct bke { public struct Buffer { } }
public struct bkf { }
public struct bkg { }
public struct bkh { }
public struct bki { }
public struct bkk { public struct Buffer { } }
public struct bkl { public struct Buffer { } }
public struct bkm { }
public struct bkn { }
public struct bko { }
public struct bkp { }
public struct bkq { }
public struct bks { public struct Buffer { } }
public struct bku { public struct Buffer { } }
public struct bkv { public struct Buffer { } }
public struct bkw { public struct Buffer { } }
public struct bkx { public struct Buffer { } }
public struct bky { }
public struct bln { }
public struct blo { }
public struct blp { }
public struct blq { }
public struct blr { }
public struct blt { }
public struct blu { }
public struct blv { }
public struct blw { }
public struct bly { }
public struct blz { }
public struct bm { public struct __clr_placement_new_t { } }
public struct bma { }
public struct bmb { }
public struct bmd { }
public struct bme { }
public struct bmf { }
public struct bmg { }
public struct bmh { public struct Buffer { } }
public struct bmj { }
public struct bmk { }
public struct bmm { }
public struct bmn { }
public struct bmo { }
public struct bmp { }
public struct bmq { }
public struct bmr { }
public struct bms { }
public struct bmt { }
public struct bmu { }
public struct bmv { }
public struct bmw { }
public struct bmx { }
public struct bmy { }
public struct bmz { }
public struct bn { public struct __clr_placement_new_t { } }
public struct bna { }
public struct bnb { }
public struct bnd { }
public struct bne { }
public struct bnf { }
public struct bng { }
public struct bnh { }
public struct bni { }
public struct bnj { }
public struct bnk { }
public struct bnl { }
public struct bnm { }
public struct bnn { }
public struct bno { }
public struct bnp { public struct Buffer { } public struct reallocator { } }
public struct bnr { }
public struct bns { }
public struct bnt { }
public struct bnu { }
public struct bnv { public struct Buffer { } }
public struct bnx { }
public struct bny { }
public struct bo { public struct __clr_placement_new_t { } }
public struct boa { }
public struct bob { }
public struct boc { }
public struct bod { }
public struct boe { }
public struct bof { }
public struct bog { }
public struct boh { }
public struct boi { }
public struct boj { }
public struct bok { }
public struct bol { }
public struct boy { }
public struct bpa { }
public struct bpb { }
public struct bpc { }
public struct bpd { }
public struct bpe { }
public struct bpf { public struct Buffer { } }
public struct bph { public struct Buffer { } }
public struct bpi { }
public struct bpk { public struct Buffer { } }
public struct bpt { }
public struct bpu { }
public struct bpv { }
public struct bpw { }
public struct bpz { }
public struct bq { public struct __clr_placement_new_t { } }
public struct bqc { }
public struct bqx { }
public struct br { public struct __clr_placement_new_t { } }
public struct bs { public struct __clr_placement_new_t { } }
public struct bsf { }
public struct bsg { }
public struct bsi { }
public struct bsj { }
public struct bsk { }
public struct bsl { }
public struct bsm { }
public struct bsn { }
public struct bt { public struct __clr_placement_new_t { } }
public struct btf { }
public struct btm { }
public struct btn { }
public struct bto { }
public struct btp { }
public struct btq { }
public struct bts { }
public struct btt { }
public struct btv { }
public struct btx { }
public struct btz { }
public struct bu { public struct __clr_placement_new_t { } }
public struct bub { }
public struct bud { }
public struct buf { }
public struct buh { }
public struct buj { }
public struct bul { }
public struct bun { }
public struct bup { }
public struct bur { }
public struct but { }
public struct buv { }
public struct bux { }
public struct buz { }
public struct bv { public struct __clr_placement_new_t { } }
public struct bvb { }
public struct bvd { }
public struct bvf { }
public struct bvh { }
public struct bvj { }
public struct bvl { }
public struct bvp { }
public struct bvq { }
public struct bvr { }
public struct bvs { }
public struct bvv { }
public struct bw { public struct __clr_placement_new_t { } }
public struct bzz { }
public struct ca { public struct __clr_placement_new_t { } }
public struct cac { public struct Buffer { } }
public struct cay { }
public struct caz { }
public struct cba { }
public struct cbb { public struct Buffer { } }
public struct cbc { public struct Buffer { } }
public struct cbe { public struct Buffer { } }
public struct cbh { }
public struct cbi { }
public struct cbj { }
public struct cbk { }
public struct cbl { }
public struct cbm { }
public struct cbo { public struct Buffer { } }
public struct cbt { }
public struct cbu { }
public struct cbv { }
public struct cbw { }
public struct cbx { }
public struct cby { }
public struct cbz { public struct Buffer { } }
public struct cc { public struct __clr_placement_new_t { } }
public struct ccb { }
public struct ccc { }
public struct ccd { }
public struct cce { }
public struct ccm { }
public struct cd { public struct __clr_placement_new_t { } }
public struct cdd { }
public struct ce { public struct __clr_placement_new_t { } }
public struct ceo { public struct Buffer { } }
public struct cep { public struct Buffer { } }
public struct ces { }
public struct cet { }
public struct ceu { }
public struct cev { }
public struct cew { }
public struct cex { }
public struct cey { }
public struct cez { }
public struct cf { public struct __clr_placement_new_t { } }
public struct cfa { }
public struct cfb { }
public struct cfc { }
public struct cfd { }
public struct cfp { }
public struct cfq { }
public struct cfr { }
public struct cfs { }
public struct cft { }
public struct cfv { }
public struct cfw { }
public struct cfx { }
public struct cg { public struct __clr_placement_new_t { } }
public struct cga { public struct Buffer { } }
public struct cgc { }
public struct cgd { }
public struct cge { }
public struct cgf { }
public struct cgg { }
public struct cgh { }
public struct cgi { }
public struct cgj { }
public struct cgt { }
public struct cgu { }
public struct cgv { }
public struct cgw { }
public struct chs { }
public struct cht { }
public struct chu { }
public struct chv { }
public struct chw { public struct Buffer { } }
public struct chy { public struct Buffer { } }
public struct ci { public struct __clr_placement_new_t { } }
public struct cib { }
public struct cie { }
public struct cif { }
public struct cig { public struct Buffer { } }
public struct cih { public struct Buffer { } }
public struct cim { }
public struct ck { public struct __clr_placement_new_t { } }
public struct cmf { internal OdRefCounter m_Counter; }
public struct co { public struct __clr_placement_new_t { } }
public struct cp { public struct __clr_placement_new_t { } }
public struct cq { public struct __clr_placement_new_t { } }
public struct cs { public struct __clr_placement_new_t { } }
public struct ct { public struct __clr_placement_new_t { } }
public struct cu { public struct __clr_placement_new_t { } }
public struct cw { public struct __clr_placement_new_t { } }
public struct cx { public struct __clr_placement_new_t { } }
public struct cy { public struct __clr_placement_new_t { } }
public struct cz { public struct __clr_placement_new_t { } }
public struct da { public struct __clr_placement_new_t { } }
public struct dbd { }
public struct dbe { }
public struct dbf { }
public struct dbg { }
public struct dbh { }
public struct dbi { }
public struct dbk { }
public struct dbl { }
public struct dbm { }
public struct dbn { public struct Buffer { } }
public struct dbp { }
public struct dbs { }
public struct dbt { }
public struct dbx { }
public struct dby { }
public struct dbz { }
public struct dc { public struct __clr_placement_new_t { } }
public struct dcx { }
public struct dcy { }
public struct dcz { }
public struct dd { public struct __clr_placement_new_t { } }
public struct dde { public struct Buffer { } }
public struct ddh { public struct Buffer { } }
public struct ddj { }
public struct ddk { public struct Buffer { } }
public struct ddl { }
public struct ddm { }
public struct ddn { }
public struct ddo { public struct Buffer { } }
public struct ddp { }
public struct dds { public struct Buffer { } }
public struct ddu { }
public struct ddv { }
public struct ddx { }
public struct ddy { }
public struct ddz { }
public struct dea { }
public struct deb { }
public struct df { public struct __clr_placement_new_t { } }
public struct dh { public struct __clr_placement_new_t { } }
public unsafe struct dhw { public struct Buffer { } public axg* m_pData; }
public unsafe struct dhz { public void* m_pObject; }
public unsafe struct dia { public void* m_pObject; public void* m_pReference; }
public struct dib { internal OdRefCounter m_Counter; }
public struct dic { internal OdRefCounter m_Counter; }
public unsafe struct did { public void* m_handle; }
public unsafe struct dih { public struct Buffer { } public OdLyRelExpr** m_pData; }
public struct dii { public struct Buffer { } public System.IntPtr m_pData; }
public unsafe struct diq { public void* _pString; }
public struct dk { public struct __clr_placement_new_t { } }
public struct dl { public struct __clr_placement_new_t { } }
public struct dm { public struct __clr_placement_new_t { } }
public struct dq { public struct __clr_placement_new_t { } }
public struct dr { public struct __clr_placement_new_t { } }
public struct ds { public struct __clr_placement_new_t { } }
public struct du { public struct __clr_placement_new_t { } }
public struct dv { public struct __clr_placement_new_t { } }
public struct dw { public struct __clr_placement_new_t { } }
public struct dx { public struct __clr_placement_new_t { } }
public struct dy { public struct __clr_placement_new_t { } }
public struct dz { public struct __clr_placement_new_t { } }
public struct ea { public struct __clr_placement_new_t { } }
public struct ed { public struct __clr_placement_new_t { } }
public struct ee { public struct __clr_placement_new_t { } }
public struct ef { public struct __clr_placement_new_t { } }
public struct eg { public struct __clr_placement_new_t { } }
public struct ej { public struct __clr_placement_new_t { } }
public struct ek { public struct __clr_placement_new_t { } }
public struct el { public struct __clr_placement_new_t { } }
public struct en { public struct __clr_placement_new_t { } }
public struct eo { public struct __clr_placement_new_t { } }
public struct eq { public struct __clr_placement_new_t { } }
public struct er { public struct __clr_placement_new_t { } }
public struct et { public struct __clr_placement_new_t { } }
public struct eu { public struct __clr_placement_new_t { } }
public struct ew { public struct __clr_placement_new_t { } }
public struct ey { public struct __clr_placement_new_t { } }
public struct ez { public struct __clr_placement_new_t { } }
public struct fa { public struct __clr_placement_new_t { } }
public struct fb { public struct __clr_placement_new_t { } }
public struct fc { public struct __clr_placement_new_t { } }
public struct fd { public struct __clr_placement_new_t { } }
public struct ff { public struct __clr_placement_new_t { } }
public struct fh { public struct __clr_placement_new_t { } }
public struct fi { public struct __clr_placement_new_t { } }
public struct fj { public struct __clr_placement_new_t { } }
public struct fk { public struct __clr_placement_new_t { } }
public struct fm { public struct __clr_placement_new_t { } }
public struct fo { public struct __clr_placement_new_t { } }
public struct fp { public struct __clr_placement_new_t { } }
public struct fq { public struct __clr_placement_new_t { } }
public struct fs { public struct __clr_placement_new_t { } }
public struct ft { public struct __clr_placement_new_t { } }
public struct fu { public struct __clr_placement_new_t { } }
public struct fv { public struct __clr_placement_new_t { } }
public struct fw { public struct __clr_placement_new_t { } }
public struct fx { public struct __clr_placement_new_t { } }
public struct fz { public struct __clr_placement_new_t { } }
public struct ga { public struct __clr_placement_new_t { } }
public struct gb { public struct __clr_placement_new_t { } }
public struct gd { public struct __clr_placement_new_t { } }
public struct ge { public struct __clr_placement_new_t { } }
public struct gf { public struct __clr_placement_new_t { } }
public struct gg { public struct __clr_placement_new_t { } }
public struct gh { public struct __clr_placement_new_t { } }
public struct gj { public struct __clr_placement_new_t { } }
public struct gk { public struct __clr_placement_new_t { } }
public struct gn { public struct __clr_placement_new_t { } }
public struct go { public struct __clr_placement_new_t { } }
public struct gp { public struct __clr_placement_new_t { } }
public struct gq { public struct __clr_placement_new_t { } }
public struct gr { public struct __clr_placement_new_t { } }
public struct gt { public struct __clr_placement_new_t { } }
public struct gu { public struct __clr_placement_new_t { } }
public struct gw { public struct __clr_placement_new_t { } }
public struct gx { public struct __clr_placement_new_t { } }
public struct gz { public struct __clr_placement_new_t { } }
public struct ha { public struct __clr_placement_new_t { } }
public struct hb { public struct __clr_placement_new_t { } }
public struct hd { public struct __clr_placement_new_t { } }
public struct he { public struct __clr_placement_new_t { } }
public struct hf { public struct __clr_placement_new_t { } }
public struct hg { public struct __clr_placement_new_t { } }
public struct hi { public struct __clr_placement_new_t { } }
public struct hj { public struct __clr_placement_new_t { } }
public struct hk { public struct __clr_placement_new_t { } }
public struct hl { public struct __clr_placement_new_t { } }
public struct hm { public struct __clr_placement_new_t { } }
public struct hn { public struct __clr_placement_new_t { } }
public struct ho { public struct __clr_placement_new_t { } }
public struct hp { public struct __clr_placement_new_t { } }
public struct hq { public struct __clr_placement_new_t { } }
public struct hs { public struct __clr_placement_new_t { } }
public struct hu { public struct __clr_placement_new_t { } }
public struct hv { public struct __clr_placement_new_t { } }
public struct hw { public struct __clr_placement_new_t { } }
public struct hy { public struct __clr_placement_new_t { } }
public struct hz { public struct __clr_placement_new_t { } }
public struct ia { public struct __clr_placement_new_t { } }
public struct ib { public struct __clr_placement_new_t { } }
public struct ig { public struct __clr_placement_new_t { } }
public struct ih { public struct __clr_placement_new_t { } }
public struct ii { public struct __clr_placement_new_t { } }
public struct il { public struct __clr_placement_new_t { } }
public struct im { public struct __clr_placement_new_t { } }
public struct io { public struct __clr_placement_new_t { } }
public struct iq { public struct __clr_placement_new_t { } }
public struct ir { public struct __clr_placement_new_t { } }
public struct it { public struct __clr_placement_new_t { } }
public struct iu { public struct __clr_placement_new_t { } }
public struct iw { public struct __clr_placement_new_t { } }
public struct ix { public struct __clr_placement_new_t { } }
public struct iy { public struct __clr_placement_new_t { } }
public struct iz { public struct __clr_placement_new_t { } }
public struct ja { public struct __clr_placement_new_t { } }
public struct jb { public struct __clr_placement_new_t { } }
public struct jc { public struct __clr_placement_new_t { } }
public struct je { public struct __clr_placement_new_t { } }
public struct jf { public struct __clr_placement_new_t { } }
public struct jg { public struct __clr_placement_new_t { } }
public struct ji { public struct __clr_placement_new_t { } }
public struct jk { public struct __clr_placement_new_t { } }
public struct jn { public struct __clr_placement_new_t { } }
public struct jo { public struct __clr_placement_new_t { } }
public struct jp { public struct __clr_placement_new_t { } }
public struct jq { public struct __clr_placement_new_t { } }
public struct jr { public struct __clr_placement_new_t { } }
public struct jt { public struct __clr_placement_new_t { } }
public struct jv { public struct __clr_placement_new_t { } }
public struct jw { public struct __clr_placement_new_t { } }
public struct jx { public struct __clr_placement_new_t { } }
public struct jy { public struct __clr_placement_new_t { } }
public struct jz { public struct __clr_placement_new_t { } }
public struct ka { public struct __clr_placement_new_t { } }
public struct kb { public struct __clr_placement_new_t { } }
public struct kd { public struct __clr_placement_new_t { } }
public struct kf { public struct __clr_placement_new_t { } }
public struct kg { public struct __clr_placement_new_t { } }
public struct kh { public struct __clr_placement_new_t { } }
public struct ki { public struct __clr_placement_new_t { } }
public struct kl { public struct __clr_placement_new_t { } }
public struct km { public struct __clr_placement_new_t { } }
public struct ko { public struct __clr_placement_new_t { } }
public struct kp { public struct __clr_placement_new_t { } }
public struct kt { public struct __clr_placement_new_t { } }
public struct ku { public struct __clr_placement_new_t { } }
public struct kv { public struct __clr_placement_new_t { } }
public struct kw { public struct __clr_placement_new_t { } }
public struct ky { public struct __clr_placement_new_t { } }
public struct la { public struct __clr_placement_new_t { } }
public struct lb { public struct __clr_placement_new_t { } }
public struct lc { public struct __clr_placement_new_t { } }
public struct ld { public struct __clr_placement_new_t { } }
public struct le { public struct __clr_placement_new_t { } }
public struct lf { public struct __clr_placement_new_t { } }
public struct lg { public struct __clr_placement_new_t { } }
public struct lh { public struct __clr_placement_new_t { } }
public struct li { public struct __clr_placement_new_t { } }
public struct ll { public struct __clr_placement_new_t { } }
public struct lm { public struct __clr_placement_new_t { } }
public struct lo { public struct __clr_placement_new_t { } }
public struct lq { public struct __clr_placement_new_t { } }
public struct lr { public struct __clr_placement_new_t { } }
public struct lt { public struct __clr_placement_new_t { } }
public struct lu { public struct __clr_placement_new_t { } }
public struct lv { public struct __clr_placement_new_t { } }
public struct lx { public struct __clr_placement_new_t { } }
public struct ly { public struct __clr_placement_new_t { } }
public struct lz { public struct __clr_placement_new_t { } }
public struct ma { public struct __clr_placement_new_t { } }
public struct mb { public struct __clr_placement_new_t { } }
public struct mc { public struct __clr_placement_new_t { } }
public struct me { public struct __clr_placement_new_t { } }
public struct mf { public struct __clr_placement_new_t { } }
public struct mh { public struct __clr_placement_new_t { } }
public struct mi { public struct __clr_placement_new_t { } }
public struct mj { public struct __clr_placement_new_t { } }
public struct mk { public struct __clr_placement_new_t { } }
public struct ml { public struct __clr_placement_new_t { } }
public struct mm { public struct __clr_placement_new_t { } }
public struct mn { public struct __clr_placement_new_t { } }
public struct mo { public struct __clr_placement_new_t { } }
public struct mp { public struct __clr_placement_new_t { } }
public struct mr { public struct __clr_placement_new_t { } }
public struct mt { public struct __clr_placement_new_t { } }
public struct mu { public struct __clr_placement_new_t { } }
public struct mv { public struct __clr_placement_new_t { } }
public struct mx { public struct __clr_placement_new_t { } }
public struct na { public struct __clr_placement_new_t { } }
public struct nb { public struct __clr_placement_new_t { } }
public struct nd { public struct __clr_placement_new_t { } }
public struct ne { public struct __clr_placement_new_t { } }
public struct nh { public struct __clr_placement_new_t { } }
public struct nj { public struct __clr_placement_new_t { } }
public struct nk { public struct __clr_placement_new_t { } }
public struct nl { public struct __clr_placement_new_t { } }
public struct nm { public struct __clr_placement_new_t { } }
public struct nn { public struct __clr_placement_new_t { } }
public struct no { public struct __clr_placement_new_t { } }
public struct ns { public struct __clr_placement_new_t { } }
public struct nt { public struct __clr_placement_new_t { } }
public struct nu { public struct __clr_placement_new_t { } }
public struct nv { public struct __clr_placement_new_t { } }
public struct nw { public struct __clr_placement_new_t { } }
public struct nx { public struct __clr_placement_new_t { } }
public struct ny { public struct __clr_placement_new_t { } }
public struct nz { public struct __clr_placement_new_t { } }
public struct oa { public struct __clr_placement_new_t { } }
public struct oc { public struct __clr_placement_new_t { } }
public struct od { public struct __clr_placement_new_t { } }
public struct oe { public struct __clr_placement_new_t { } }
public struct of { public struct __clr_placement_new_t { } }
public struct oh { public struct __clr_placement_new_t { } }
public struct oi { public struct __clr_placement_new_t { } }
public struct oj { public struct __clr_placement_new_t { } }
public struct ok { public struct __clr_placement_new_t { } }
public struct om { public struct __clr_placement_new_t { } }
public struct oo { public struct __clr_placement_new_t { } }
public struct oq { public struct __clr_placement_new_t { } }
public struct os { public struct __clr_placement_new_t { } }
public struct ot { public struct __clr_placement_new_t { } }
public struct ou { public struct __clr_placement_new_t { } }
public struct ov { public struct __clr_placement_new_t { } }
public struct ox { public struct __clr_placement_new_t { } }
public struct oy { public struct __clr_placement_new_t { } }
public struct pb { public struct __clr_placement_new_t { } }
public struct pc { public struct __clr_placement_new_t { } }
public struct pd { public struct __clr_placement_new_t { } }
public struct pe { public struct __clr_placement_new_t { } }
public struct ph { public struct __clr_placement_new_t { } }
public struct pi { public struct __clr_placement_new_t { } }
public struct pj { public struct __clr_placement_new_t { } }
public struct pl { public struct __clr_placement_new_t { } }
public struct pm { public struct __clr_placement_new_t { } }
public struct pn { public struct __clr_placement_new_t { } }
public struct pq { public struct __clr_placement_new_t { } }
public struct pr { public struct __clr_placement_new_t { } }
public struct ps { public struct __clr_placement_new_t { } }
public struct pu { public struct __clr_placement_new_t { } }
public struct pv { public struct __clr_placement_new_t { } }
public struct px { public struct __clr_placement_new_t { } }
public struct py { public struct __clr_placement_new_t { } }
public struct pz { public struct __clr_placement_new_t { } }
public struct qc { public struct __clr_placement_new_t { } }
public struct qd { public struct __clr_placement_new_t { } }
public struct qe { public struct __clr_placement_new_t { } }
public struct qf { public struct __clr_placement_new_t { } }
public struct qg { public struct __clr_placement_new_t { } }
public struct qh { public struct __clr_placement_new_t { } }
public struct qj { public struct __clr_placement_new_t { } }
public struct qk { public struct __clr_placement_new_t { } }
public struct ql { public struct __clr_placement_new_t { } }
public struct qm { public struct __clr_placement_new_t { } }
public struct qo { public struct __clr_placement_new_t { } }
public struct qp { public struct __clr_placement_new_t { } }
public struct qq { public struct __clr_placement_new_t { } }
public struct qs { public struct __clr_placement_new_t { } }
public struct qu { public struct __clr_placement_new_t { } }
public struct qv { public struct __clr_placement_new_t { } }
public struct qx { public struct __clr_placement_new_t { } }
public struct qy { public struct __clr_placement_new_t { } }
public struct qz { public struct __clr_placement_new_t { } }
public struct ra { public struct __clr_placement_new_t { } }
public struct rb { public struct __clr_placement_new_t { } }
public struct rc { public struct __clr_placement_new_t { } }
public struct re { public struct __clr_placement_new_t { } }
public struct ri { public struct __clr_placement_new_t { } }
public struct rl { public struct __clr_placement_new_t { } }
public struct rm { public struct __clr_placement_new_t { } }
public struct rp { public struct __clr_placement_new_t { } }
public struct rq { public struct __clr_placement_new_t { } }
public struct rr { public struct __clr_placement_new_t { } }
public struct rs { public struct __clr_placement_new_t { } }
public struct ru { public struct __clr_placement_new_t { } }
public struct rv { public struct __clr_placement_new_t { } }
public struct rw { public struct __clr_placement_new_t { } }
public struct rx { public struct __clr_placement_new_t { } }
public struct ry { public struct __clr_placement_new_t { } }
public struct rz { public struct __clr_placement_new_t { } }
public struct sc { public struct __clr_placement_new_t { } }
public struct sg { public struct __clr_placement_new_t { } }
public struct sh { public struct __clr_placement_new_t { } }
public struct si { public struct __clr_placement_new_t { } }
public struct sj { public struct __clr_placement_new_t { } }
public struct sl { public struct __clr_placement_new_t { } }
public struct sm { public struct __clr_placement_new_t { } }
public struct sn { public struct __clr_placement_new_t { } }
public struct tagVARIANT { }
public struct va { }
public struct vb { }
public struct ve { }
public struct vh { }
public struct vi { }
public struct vj { }
public struct vq { }
public struct vs { }
public struct vu { }
public struct vv { }
public struct vw { }
public struct vx { }
public struct vz { }
public struct wb { }
public struct wrTriangulationParams { public int m_bEliminateRects; public int m_bFillHoles; public int m_bTriangulateAll; public double m_fAngle; public double m_fBorder; public double m_fDeviation; public double m_fTriangleSide; public int m_nVersion; public int m_raytrace_strategy; public int m_raytrace_strategy_maxdim; }
public struct xu { }
public unsafe struct yd { public void* m_pObject; }
public struct yf { public struct Buffer { } }
public struct yg { public struct Buffer { } }
public struct yh { public struct Buffer { } }
public struct yi { public struct Buffer { } }
public struct yj { }
public struct yk { }
public struct yl { }
public struct yu { }
public struct yv { }
public struct yw { }
public struct yx { }
public struct yz { }
public struct za { }
public struct zk { public struct Buffer { } }
public struct zm { }
public struct zn { }
public struct zo { }
public struct zt { }
public struct zv { }
public struct zw { }
public struct zy { }
namespace ATL
{
    public struct CAtlException { }
    public struct CComCriticalSection { }
    public struct cab { }
    public struct cad { }
    public struct cae { }
}
namespace OdDb
{
    /// <summary>
    /// An empty struct here. In the engine, OdDb::DwgVersion is an enumeration of drawing file
    /// versions, so versions cannot be compared or passed as numbers through this type.
    /// </summary>
    public struct DwgVersion { }
    /// <summary>
    /// No seek types are declared here. The engine's OdDb::FilerSeekType names kSeekFromStart,
    /// kSeekFromCurrent and kSeekFromEnd.
    /// </summary>
    public enum FilerSeekType {  }
    /// <summary>
    /// An empty struct here. In the engine, OdDb::GripStat is an enumeration with kGripsDone,
    /// kGripsToBeDeleted and kDimDataToBeDeleted.
    /// </summary>
    public struct GripStat { }
    /// <summary>
    /// No members here. The engine's OdDb::Intersect names kOnBothOperands, kExtendThis, kExtendArg
    /// and kExtendBoth.
    /// </summary>
    public enum Intersect {  }
    /// <summary>
    /// No lineweights are declared here. The engine's OdDb::LineWeight has kLnWt000 at 0, fixed
    /// weights in hundredths of a millimetre (kLnWt005 is 5), and the negative values kLnWtByLayer
    /// (-1), kLnWtByBlock (-2) and kLnWtByLwDefault (-3).
    /// </summary>
    public enum LineWeight {  }
    /// <summary>
    /// An empty struct here. In the engine, OdDb::MaintReleaseVer is an enumeration of maintenance
    /// release numbers.
    /// </summary>
    public struct MaintReleaseVer { }
    /// <summary>
    /// No modes are declared here. The engine's OdDb::OpenMode has kNotOpen at -1, kForRead at 0,
    /// kForWrite at 1 and kForNotify at 2, so a default value of this type matches the engine's
    /// kForRead.
    /// </summary>
    public enum OpenMode {  }
    /// <summary>
    /// No object snap modes are declared here. The engine's OdDb::OsnapMode starts with kOsModeEnd
    /// at 1, so the default 0 of this empty enum is not an engine snap mode.
    /// </summary>
    public enum OsnapMode {  }
    /// <summary>
    /// An empty struct here. In the engine, OdDb::PlotStyleNameType is an enumeration: by layer, by
    /// block, dictionary default and by id.
    /// </summary>
    public struct PlotStyleNameType { }
    /// <summary>
    /// No members here. The engine's OdDb::ReferenceType names the soft and hard pointer and
    /// ownership reference kinds.
    /// </summary>
    public enum ReferenceType {  }
    /// <summary>
    /// No members here. The engine's OdDb::SubentType starts with kNullSubentType at 0, followed by
    /// face, edge and vertex subentity types and others.
    /// </summary>
    public enum SubentType {  }
    /// <summary>
    /// No statuses are declared here. The engine's OdDb::XrefStatus names kXrfNotAnXref,
    /// kXrfResolved, kXrfUnloaded, kXrfUnreferenced and the not-found and unresolved states.
    /// </summary>
    public enum XrefStatus {  }
}
namespace OdPs
{
    /// <summary>
    /// kFsUseObject is 0 here. In the engine's OdPs::FillStyle, kFsSolid begins the styles at 64
    /// and kFsUseObject follows the others, so the numbers differ.
    /// </summary>
    public enum FillStyle { kFsUseObject }
    /// <summary>
    /// kLesUseObject is 0 here. In the engine's OdPs::LineEndStyle, kLesButt is 0 and kLesUseObject
    /// comes after the square, round and diamond ends.
    /// </summary>
    public enum LineEndStyle { kLesUseObject }
    /// <summary>
    /// kLjsUseObject is 0 here. In the engine's OdPs::LineJoinStyle, kLjsMiter is 0 and
    /// kLjsUseObject follows bevel, round and diamond joins.
    /// </summary>
    public enum LineJoinStyle { kLjsUseObject }
    /// <summary>
    /// kLtpUseObject is 0 here. In the engine's OdPs::LineType, kLtpSolid is 0 and kLtpUseObject
    /// comes after every named plot line type.
    /// </summary>
    public enum LineType { kLtpUseObject }
}
namespace PDF3D_ENUMS
{
}
namespace Qualenix
{
    public struct CAtlBaseModule { }
}
namespace System
{
}
namespace TD_DWF_EXPORT
{
    public enum DW_FORMAT {  }
    public struct DwfExportModule { }
    public enum DwfVersion {  }
}
namespace TD_DWF_IMPORT
{
    public struct OdDwfImportModule { }
}
namespace TD_PDF_2D_EXPORT
{
    public struct PdfExportModule { }
}
namespace TD_STL_EXPORT
{
    public struct STLModule { }
}
namespace Teigha.Core
{
    public struct OdDb2LineAngularDimension { }
}
namespace Teigha.Core.Carriers
{
}
namespace Teigha.Data
{
    public struct OdDbLeader { }
}
namespace Teigha.DatabaseServices
{
    public struct MgGeometryOverrule { }
    public struct MgGripOverrule { }
    public struct MgObjectOverrule { }
    public struct MgOsnapOverrule { }
    public struct MgPropertiesOverrule { }
    public struct MgSubentityOverrule { }
    public struct OdMgFieldEvaluator { }
    public struct OdMgFieldEvaluatorLoader { }
    public struct OdMgGripAppData { }
}
namespace Teigha.GraphSys
{
}
namespace Teigha.GraphicsInterface
{
    public struct MgDrawableOverrule { }
    public struct OdGiPolylineImplForDbPolyline { }
    public struct OdMgContext { }
    public struct OdMgDrawableTraits { }
    public struct OdMgGiDrawable { }
    public struct OdMgLightTraits { }
    public struct OdMgSubEntityTraits { }
    public struct OdMgViewport { }
    public struct OdMgViewportDraw { }
    public struct OdMgViewportGeometry { }
    public struct OdMgWorldDraw { }
    public struct OdMgWorldGeometry { }
    public struct bko { }
    public struct bls { }
}
namespace Teigha.GraphicsSystem
{
    public struct EnumeratorConverter { }
    public struct OdMgDevice { }
    public struct OdMgGsReactor { }
    public struct OdMgSelectionReactor { }
}
namespace Teigha.Gs
{
    public struct OdDbLight { }
}
namespace Teigha.Gs.Runtime
{
    public struct OdDbLinetypeTableRecord { }
}
namespace Teigha.Hatches
{
}
namespace Teigha.Trace
{
    public struct OdDbLinkedTableData { }
}
namespace aq
{
    public struct __clr_placement_new_t { }
}
namespace cr
{
    public struct __clr_placement_new_t { }
}
namespace cv
{
    public struct __clr_placement_new_t { }
}
namespace de
{
    public struct __clr_placement_new_t { }
}
namespace ep
{
    public struct __clr_placement_new_t { }
}
namespace gc
{
    public struct __clr_placement_new_t { }
}
namespace gs
{
    public struct __clr_placement_new_t { }
}
namespace hh
{
    public struct __clr_placement_new_t { }
}
namespace ht
{
    public struct __clr_placement_new_t { }
}
namespace hx
{
    public struct __clr_placement_new_t { }
}
namespace ie
{
    public struct __clr_placement_new_t { }
}
namespace ip
{
    public struct __clr_placement_new_t { }
}
namespace iv
{
    public struct __clr_placement_new_t { }
}
namespace lj
{
    public struct __clr_placement_new_t { }
}
namespace lk
{
    public struct __clr_placement_new_t { }
}
namespace mz
{
    public struct __clr_placement_new_t { }
}
namespace ng
{
    public struct __clr_placement_new_t { }
}
namespace np
{
    public struct __clr_placement_new_t { }
}
namespace nq
{
    public struct __clr_placement_new_t { }
}
namespace nr
{
    public struct MgTransformOverrule { }
}
namespace ow
{
    public struct __clr_placement_new_t { }
}
namespace oz
{
    public struct __clr_placement_new_t { }
}
namespace pk
{
    public struct __clr_placement_new_t { }
}
namespace pw
{
    public struct __clr_placement_new_t { }
}
namespace q
{
    public unsafe struct CommandContext { internal OdRxObject* m_pDataObj; public OdEdUserIO* m_pUserIO; }
}
namespace qb
{
    public struct __clr_placement_new_t { }
}
namespace qt
{
    public struct __clr_placement_new_t { }
}
namespace qw
{
    public struct __clr_placement_new_t { }
}
namespace rd
{
    public struct __clr_placement_new_t { }
}
namespace rg
{
    public struct __clr_placement_new_t { }
}
namespace sf
{
    public struct __clr_placement_new_t { }
}
namespace sk
{
    public struct __clr_placement_new_t { }
}
namespace std
{
    public struct BinaryDataList { }
    public struct BinaryDataListAllocator { }
    public struct BinaryDataListConstIterator { }
    public struct BinaryDataListIterator { }
    public struct BinaryDataListNode { }
    public struct BinaryDataListNodeHolder { }
    public struct BinaryDataListPair { }
    public struct BinaryDataListUncheckedIterator { }
    public struct ContainerBase { }
    public struct ListHelper { }
    public struct _Container_base0 { }
    public struct _Exact_args_t { }
    public struct _Fake_allocator { }
    public struct _Fake_proxy_ptr_impl { }
    public struct _Iterator_base0 { }
    public struct _Iterator_base12 { }
    public struct _One_then_variadic_args_t { }
    public struct _Zero_then_variadic_args_t { }
    public struct afn { }
    public struct avm { }
    public struct avn { }
    public struct ayn { }
    public struct ayo { }
    public struct ayt { }
    public struct ayu { }
    public struct ayx { }
    public struct ayy { }
    public struct azc { }
    public struct azf { }
    public struct azg { }
    public struct azh { }
    public struct azi { }
    public struct azj { }
    public struct azk { }
    public struct azm { }
    public struct azn { }
    public struct azs { }
    public struct azt { }
    public struct azu { }
    public struct bpl { }
    public struct bpm { }
    public struct bpo { }
    public struct bpp { }
    public struct bpq { }
    public struct bpr { }
    public struct bps { }
    public struct bpx { }
    public struct bpy { }
    public struct bqe { }
    public struct bqf { }
    public struct bqh { }
    public struct bqi { }
    public struct bqj { }
    public struct bqk { }
    public struct bql { }
    public struct bqm { }
    public struct bqn { }
    public struct bqo { }
    public struct bqp { }
    public struct bqt { }
    public struct bqu { }
    public struct cbf { }
    public struct ccw { }
    public struct ccy { }
    public struct ccz { }
    public struct cdb { }
    public struct cdc { }
    public struct cdf { }
    public struct cdg { }
    public struct cdh { }
    public struct cdi { }
    public struct cdm { }
    public struct cdn { }
    public struct cdr { }
    public struct cds { }
    public struct cdu { }
    public struct cdw { }
    public struct cea { }
    public struct cec { }
    public struct cee { }
    public struct cef { }
    public struct cei { }
    public struct cej { }
    public struct cel { }
    public struct cfg { }
    public struct cfh { }
    public struct cfi { }
    public struct cfj { }
    public struct exception_ptr { }
    public struct nothrow_t { }
    public struct piecewise_construct_t { }
    public struct zl { }
}
