// Stand-in for the ODA engine's native types (ODA Teigha); not the real product.
// Opaque stand-ins generated mechanically from the compiler's errors over the Module1 slices of 009_publicapimanual:
// only their names, the nested types and the fields that the slices read through '->'.
#pragma warning disable CS0169, CS0649
public unsafe partial struct CAtlReleaseManagedClassFactories { }
public unsafe partial struct CAtlTransactionManager { }
public unsafe partial struct CComBSTR { }
public unsafe partial struct CComCriticalSection { }
public unsafe partial struct CComVariant { }
public unsafe partial struct CDatabaseReactorImpl { }
public unsafe partial struct CHandle { }
public unsafe partial struct CRegKey { }
public unsafe partial struct CUnMgdDatabaseEventImpl { }
public unsafe partial struct CopyEdgeData { }
public unsafe partial struct CopyFaceData { }
public unsafe partial struct CopyVertexData { }
public unsafe partial struct DatabaseEventRoot { }
public unsafe partial struct EHExceptionRecord { }
public unsafe partial struct ExHostAppServices { }
public unsafe partial struct ExUndoController { }
public unsafe partial struct ExUndoControllerIterator { }
public unsafe partial struct ExUndoControllerRecord { }
public unsafe partial struct FileBufImpl { }
public unsafe partial struct FileBufPlacement { public unsafe partial struct __clr_placement_new_t { } }
internal enum FileOpenMode { OpenForReadAndReadShare, OpenForReadAndWriteNoShare }
internal enum FileShareMode { kNone, kShareRead, kShareWrite, kShareReadWrite }
public unsafe partial struct HINSTANCE__ { }
public unsafe partial struct HKEY__ { }
public unsafe partial struct HatchPlacement { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct IAcadBaseDatabase { }
public unsafe partial struct IAcadObject { }
public unsafe partial struct IUnknown { }
public unsafe partial struct LanguageSupport { }
public unsafe partial struct LayerStateManagerReactorImpl { }
public unsafe partial struct LayoutManagerReactorImpl { }
public unsafe partial struct ManagedFactoryBase { }
public unsafe partial struct ManagedModuleBase { }
public unsafe partial struct MeshFaceterSettings { }
public unsafe partial struct MgHighlightOverrule { }
public unsafe partial struct MgObjectOverrule { }
public unsafe partial struct NativeObjectBase { }
public unsafe partial struct ObjectPtrHolder { }
public unsafe partial struct OdAbstractViewPE { }
public unsafe partial struct OdAnsiString { }
public unsafe partial struct OdAuditInfo { }
public unsafe partial struct OdBaseFileBuf { }
public unsafe partial struct OdBaseFileBufPtr { }
public unsafe partial struct OdBaseObjectPtr { internal OdRxObject* m_pObject; }
public unsafe partial struct OdBinaryData { }
public unsafe partial struct OdCellRange { }
public unsafe partial struct OdCmColor { }
public unsafe partial struct OdCmEntityColor { public enum ColorMethod { kByColor } }
public unsafe partial struct OdCmTransparency { public enum transparencyMethod {  } }
public enum OdCodePageId {  }
public unsafe partial struct OdDb2dPolyline { }
public unsafe partial struct OdDb2dVertex { }
public unsafe partial struct OdDb3PointAngularDimension { }
public unsafe partial struct OdDb3dPolyline { }
public unsafe partial struct OdDb3dPolylineVertex { }
public unsafe partial struct OdDb3dSolid { }
public unsafe partial struct OdDbAbstractViewportData { }
public unsafe partial struct OdDbAlignedDimension { }
public unsafe partial struct OdDbAnnotationScale { }
public unsafe partial struct OdDbAnnotativeObjectPE { }
public unsafe partial struct OdDbArc { }
public unsafe partial struct OdDbArcDimension { }
public unsafe partial struct OdDbAttribute { }
public unsafe partial struct OdDbAttributeDefinition { }
public unsafe partial struct OdDbAuditInfo { }
public unsafe partial struct OdDbBPTAuditError { public enum BPTAuditErrorType {  } }
public unsafe partial struct OdDbBaseFullSubentPath { }
public unsafe partial struct OdDbBlockBegin { }
public unsafe partial struct OdDbBlockEnd { }
public unsafe partial struct OdDbBlockReference { }
public unsafe partial struct OdDbBlockTableRecord { }
public unsafe partial struct OdDbCircle { }
public unsafe partial struct OdDbCommandContext { }
public unsafe partial struct OdDbCurve { }
public unsafe partial struct OdDbCurvePtr { }
public unsafe partial struct OdDbDataCell { }
public unsafe partial struct OdDbDataColumn { }
public unsafe partial struct OdDbDataTable { }
public unsafe partial struct OdDbDatabasePtr { }
public unsafe partial struct OdDbDatabaseReactor { }
public unsafe partial struct OdDbDate { }
public unsafe partial struct OdDbDgnDefinition { }
public unsafe partial struct OdDbDgnReference { }
public unsafe partial struct OdDbDgnUnderlayItem { }
public unsafe partial struct OdDbDiametricDimension { }
public unsafe partial struct OdDbDictionary { }
public unsafe partial struct OdDbDictionaryIterator { }
public unsafe partial struct OdDbDimAssoc { }
public unsafe partial struct OdDbDimData { }
public unsafe partial struct OdDbDimStyleTable { }
public unsafe partial struct OdDbDimStyleTableRecord { }
public unsafe partial struct OdDbDimension { }
public unsafe partial struct OdDbDwfDefinition { }
public unsafe partial struct OdDbDwfReference { }
public unsafe partial struct OdDbDwgFiler { }
public unsafe partial struct OdDbDxfFiler { }
public unsafe partial struct OdDbDynBlockReferenceProperty { }
public unsafe partial struct OdDbEllipse { }
public unsafe partial struct OdDbEntity { }
public unsafe partial struct OdDbEntityHyperlinkPE { }
public unsafe partial struct OdDbEvalExpr { }
public unsafe partial struct OdDbExtrudedSurface { }
public unsafe partial struct OdDbFace { }
public unsafe partial struct OdDbFaceRecord { }
public unsafe partial struct OdDbFcf { }
public unsafe partial struct OdDbField { }
public unsafe partial struct OdDbFiler { public unsafe partial struct FilerType { } }
public unsafe partial struct OdDbFilteredBlockIterator { }
public unsafe partial struct OdDbFormattedTableData { }
public unsafe partial struct OdDbFullSubentPath { }
public unsafe partial struct OdDbGeoData { }
public unsafe partial struct OdDbGeoPositionMarker { }
public unsafe partial struct OdDbGeometryOverrule { }
public unsafe partial struct OdDbGradientBackground { }
public unsafe partial struct OdDbGraphNode { }
public unsafe partial struct OdDbGripData { }
public unsafe partial struct OdDbGripOperations { public enum DrawType {  } public enum GripStatus {  } }
public unsafe partial struct OdDbGripOverrule { }
public unsafe partial struct OdDbGroundPlaneBackground { }
public unsafe partial struct OdDbGroup { }
public unsafe partial struct OdDbHandle { }
public unsafe partial struct OdDbHardOwnershipId { }
public unsafe partial struct OdDbHatch { }
public unsafe partial struct OdDbHelix { }
public unsafe partial struct OdDbHighlightOverrule { }
public unsafe partial struct OdDbHostAppProgressMeter { }
public unsafe partial struct OdDbHyperlinkCollection { }
public unsafe partial struct OdDbIdMapping { }
public unsafe partial struct OdDbIdMappingIter { }
public unsafe partial struct OdDbIdPair { }
public unsafe partial struct OdDbImageBackground { }
public unsafe partial struct OdDbLayerFilter { }
public unsafe partial struct OdDbLayerIndex { }
public unsafe partial struct OdDbLayerStateManagerReactor { }
public unsafe partial struct OdDbLayerTableRecord { }
public unsafe partial struct OdDbLayout { }
public unsafe partial struct OdDbLayoutManager { }
public unsafe partial struct OdDbLayoutManagerReactor { }
public unsafe partial struct OdDbLayoutPaperPE { }
public unsafe partial struct OdDbLoftOptions { }
public unsafe partial struct OdDbLongTransWorkSetIterator { }
public unsafe partial struct OdDbLongTransaction { }
public unsafe partial struct OdDbMInsertBlock { }
public unsafe partial struct OdDbMLeader { }
public unsafe partial struct OdDbMLeaderStyle { }
public unsafe partial struct OdDbMPolygon { }
public unsafe partial struct OdDbMaterial { }
public unsafe partial struct OdDbMentalRayRenderSettings { }
public unsafe partial struct OdDbMgdPointRef { }
public unsafe partial struct OdDbMline { }
public unsafe partial struct OdDbMlineStyle { }
public unsafe partial struct OdDbNurbSurface { }
public unsafe partial struct OdDbObject { }
public unsafe partial struct OdDbObjectContext { }
public unsafe partial struct OdDbObjectContextCollectionIterator { }
public unsafe partial struct OdDbObjectContextInterface { }
public unsafe partial struct OdDbObjectContextManager { }
public unsafe partial struct OdDbObjectId { }
public unsafe partial struct OdDbObjectIdArray { }
public unsafe partial struct OdDbObjectIterator { }
public unsafe partial struct OdDbObjectOverrule { }
public unsafe partial struct OdDbObjectReactor { }
public unsafe partial struct OdDbOle2Frame { }
public unsafe partial struct OdDbOrdinateDimension { }
public unsafe partial struct OdDbOsnapOverrule { }
public unsafe partial struct OdDbOsnapPointRef { }
public unsafe partial struct OdDbPaperOrientationPE { }
public unsafe partial struct OdDbPdfDefinition { }
public unsafe partial struct OdDbPdfReference { }
public unsafe partial struct OdDbPlaceHolder { }
public unsafe partial struct OdDbPlaneSurface { }
public unsafe partial struct OdDbPoint { }
public unsafe partial struct OdDbPointCloudDefEx { }
public unsafe partial struct OdDbPointCloudEx { }
public unsafe partial struct OdDbPointRef { }
public unsafe partial struct OdDbPolyFaceMesh { }
public unsafe partial struct OdDbPolyFaceMeshVertex { }
public unsafe partial struct OdDbPolygonMesh { }
public unsafe partial struct OdDbPolygonMeshVertex { }
public unsafe partial struct OdDbPolyline { }
public unsafe partial struct OdDbPropertiesOverrule { }
public unsafe partial struct OdDbRadialDimension { }
public unsafe partial struct OdDbRadialDimensionLarge { }
public unsafe partial struct OdDbRasterImage { }
public unsafe partial struct OdDbRasterImageDef { }
public unsafe partial struct OdDbRasterVariables { }
public unsafe partial struct OdDbRay { }
public unsafe partial struct OdDbRegAppTableRecord { }
public unsafe partial struct OdDbRegion { }
public unsafe partial struct OdDbRenderEnvironment { }
public unsafe partial struct OdDbRenderGlobal { }
public unsafe partial struct OdDbRenderSettings { }
public unsafe partial struct OdDbRevolveOptions { }
public unsafe partial struct OdDbRevolvedSurface { }
public unsafe partial struct OdDbRotatedDimension { }
public unsafe partial struct OdDbSection { }
public unsafe partial struct OdDbSectionManager { }
public unsafe partial struct OdDbSectionManagerIterator { }
public unsafe partial struct OdDbSectionSettings { }
public unsafe partial struct OdDbSelectionMethod { }
public unsafe partial struct OdDbSelectionSet { }
public unsafe partial struct OdDbSequenceEnd { }
public unsafe partial struct OdDbShape { }
public unsafe partial struct OdDbSkyBackground { }
public unsafe partial struct OdDbSoftOwnershipId { }
public unsafe partial struct OdDbSoftPointerId { }
public unsafe partial struct OdDbSolid { }
public unsafe partial struct OdDbSolidBackground { }
public unsafe partial struct OdDbSortentsTable { }
public unsafe partial struct OdDbSpatialFilter { }
public unsafe partial struct OdDbSpatialIndex { }
public unsafe partial struct OdDbSpline { }
public unsafe partial struct OdDbSplinePtr { }
public unsafe partial struct OdDbStub { }
public unsafe partial struct OdDbSubentId { }
public unsafe partial struct OdDbSubentityOverrule { }
public unsafe partial struct OdDbSurface { }
public unsafe partial struct OdDbSweptSurface { }
public unsafe partial struct OdDbSymbolTableIterator { }
public unsafe partial struct OdDbSymbolTableRecord { }
public unsafe partial struct OdDbTableContent { }
public unsafe partial struct OdDbText { }
public unsafe partial struct OdDbTextStyleTable { }
public unsafe partial struct OdDbTextStyleTableRecord { }
public unsafe partial struct OdDbTrace { }
public unsafe partial struct OdDbTransformOverrule { }
public unsafe partial struct OdDbTypedId { }
public unsafe partial struct OdDbUCSTableRecord { }
public unsafe partial struct OdDbUnderlayDefinition { }
public unsafe partial struct OdDbUnderlayFile { }
public unsafe partial struct OdDbUnderlayHostPE { }
public unsafe partial struct OdDbUnderlayItem { }
public unsafe partial struct OdDbUndoController { }
public unsafe partial struct OdDbUndoControllerRecord { }
public unsafe partial struct OdDbUserIO { }
public unsafe partial struct OdDbViewRepBlockReference { }
public unsafe partial struct OdDbViewTableRecord { }
public unsafe partial struct OdDbViewport { }
public unsafe partial struct OdDbViewportTable { }
public unsafe partial struct OdDbViewportTableRecord { }
public unsafe partial struct OdDbVisualSelection { }
public unsafe partial struct OdDbVisualStyle { }
public unsafe partial struct OdDbVpTableRecord { }
public unsafe partial struct OdDbWipeout { }
public unsafe partial struct OdDbXline { }
public unsafe partial struct OdDbXrecord { }
public unsafe partial struct OdDbXrefFullSubentPath { }
public unsafe partial struct OdDbXrefGraphNode { }
public unsafe partial struct OdDwfExport { }
public unsafe partial struct OdEdBaseIO { }
public unsafe partial struct OdEdBaseUserIO { }
public unsafe partial struct OdEdCancel { }
public unsafe partial struct OdEdCommand { }
public unsafe partial struct OdEdCommandContext { }
public unsafe partial struct OdEdCommandStack { }
public unsafe partial struct OdEdCommandStackReactor { }
public unsafe partial struct OdEdException { }
public unsafe partial struct OdEdFunctionIO { }
public unsafe partial struct OdEdOtherInput { }
public unsafe partial struct OdEdUserIO { }
public unsafe partial struct OdEditorReactor { }
public unsafe partial struct OdError { }
public unsafe partial struct OdError_FileException { }
public unsafe partial struct OdError_FileNotFound { }
public unsafe partial struct OdError_InvalidIndex { }
public unsafe partial struct OdFdFieldEngine { }
public unsafe partial struct OdFdFieldEvaluator { }
public unsafe partial struct OdFdFieldEvaluatorLoader { }
public unsafe partial struct OdFdFieldResult { }
public unsafe partial struct OdFieldValue { }
public unsafe partial struct OdFlatMemStream { }
public unsafe partial struct OdFont { }
public unsafe partial struct OdFontServices { }
public unsafe partial struct OdGeAugPolyline3d { }
public unsafe partial struct OdGeBoundBlock2d { }
public unsafe partial struct OdGeBoundBlock3d { }
public unsafe partial struct OdGeBoundedPlane { }
public unsafe partial struct OdGeCircArc2d { }
public unsafe partial struct OdGeCircArc3d { }
public unsafe partial struct OdGeClipBoundary2d { }
public unsafe partial struct OdGeCompositeCurve2d { }
public unsafe partial struct OdGeCompositeCurve3d { }
public unsafe partial struct OdGeCone { }
public unsafe partial struct OdGeCubicSplineCurve2d { }
public unsafe partial struct OdGeCubicSplineCurve3d { }
public unsafe partial struct OdGeCurve2d { }
public unsafe partial struct OdGeCurve3d { }
public unsafe partial struct OdGeCurveBoundary { }
public unsafe partial struct OdGeCurveCurveInt2d { }
public unsafe partial struct OdGeCurveCurveInt3d { }
public unsafe partial struct OdGeCylinder { }
public unsafe partial struct OdGeEllipArc2d { }
public unsafe partial struct OdGeEllipArc3d { }
public unsafe partial struct OdGeEllipCone { }
public unsafe partial struct OdGeEllipCylinder { }
public unsafe partial struct OdGeEntity2d { }
public unsafe partial struct OdGeEntity3d { }
public unsafe partial struct OdGeExtents3d { }
public unsafe partial struct OdGeExternalBoundedSurface { }
public unsafe partial struct OdGeExternalCurve2d { }
public unsafe partial struct OdGeExternalCurve3d { }
public unsafe partial struct OdGeExternalSurface { }
public unsafe partial struct OdGeInterval { }
public unsafe partial struct OdGeLine2d { }
public unsafe partial struct OdGeLine3d { }
public unsafe partial struct OdGeLineSeg2d { }
public unsafe partial struct OdGeLineSeg3d { }
public unsafe partial struct OdGeLinearEnt2d { }
public unsafe partial struct OdGeMatrix3d { }
public unsafe partial struct OdGeNurbCurve2d { }
public unsafe partial struct OdGeNurbCurve3d { }
public unsafe partial struct OdGeNurbSurface { }
public unsafe partial struct OdGeOffsetCurve2d { }
public unsafe partial struct OdGeOffsetCurve3d { }
public unsafe partial struct OdGePlane { }
public unsafe partial struct OdGePoint2d { }
public unsafe partial struct OdGePoint3d { public double x; public double y; public double z; }
public unsafe partial struct OdGePointEnt2d { }
public unsafe partial struct OdGePointEnt3d { }
public unsafe partial struct OdGePointOnCurve2d { }
public unsafe partial struct OdGePointOnCurve3d { }
public unsafe partial struct OdGePolyline3d { }
public unsafe partial struct OdGePosition3d { }
public unsafe partial struct OdGeScale3d { }
public unsafe partial struct OdGeSphere { }
public unsafe partial struct OdGeSplineEnt2d { }
public unsafe partial struct OdGeSplineEnt3d { }
public unsafe partial struct OdGeSurfSurfInt { }
public unsafe partial struct OdGeSurface { }
public unsafe partial struct OdGeSurfaceCurve2dTo3d { }
public unsafe partial struct OdGeTol { }
public unsafe partial struct OdGeTorus { }
public unsafe partial struct OdGeVector2d { }
public unsafe partial struct OdGeVector3d { }
public unsafe partial struct OdGiAbstractClipBoundary { public enum BoundaryType { kNormal } }
public enum OdGiArcType {  }
public unsafe partial struct OdGiAuxiliaryData { }
public unsafe partial struct OdGiClipBoundary { }
public unsafe partial struct OdGiCommonDraw { }
public unsafe partial struct OdGiContext { }
public unsafe partial struct OdGiContextForDbDatabase { }
public unsafe partial struct OdGiContextualColors { }
public unsafe partial struct OdGiDefaultContext { }
public enum OdGiDeviationType {  }
public unsafe partial struct OdGiDgLinetypeDash { }
public unsafe partial struct OdGiDgLinetypeItem { }
public unsafe partial struct OdGiDisplayStyle { }
public unsafe partial struct OdGiDistantLightTraits { }
public unsafe partial struct OdGiDrawable { public enum DrawableType {  } }
public unsafe partial struct OdGiDrawableDesc { }
public unsafe partial struct OdGiDrawableOverrule { }
public unsafe partial struct OdGiDrawableTraits { }
public unsafe partial struct OdGiEdgeData { }
public unsafe partial struct OdGiEdgeStyle { public unsafe partial struct LineType { } }
public unsafe partial struct OdGiFaceData { }
public unsafe partial struct OdGiFaceStyle { }
public enum OdGiFillType {  }
public unsafe partial struct OdGiGenericTexture { }
public unsafe partial struct OdGiGeometry { }
public unsafe partial struct OdGiGradientBackgroundTraits { }
public unsafe partial struct OdGiGroundPlaneBackgroundTraits { }
public unsafe partial struct OdGiImageBGRA32 { }
public unsafe partial struct OdGiImageBackgroundTraits { }
public unsafe partial struct OdGiImageFileTexture { }
public unsafe partial struct OdGiImageTexture { }
public unsafe partial struct OdGiLightAttenuation { public enum AttenuationType {  } }
public unsafe partial struct OdGiLightTraits { }
public unsafe partial struct OdGiMapper { public enum AutoTransform {  } public enum Projection {  } public enum Tiling {  } }
public unsafe partial struct OdGiMaterialColor { public enum Method {  } }
public unsafe partial struct OdGiMaterialColorNet { }
public unsafe partial struct OdGiMaterialMap { public enum Source {  } }
public unsafe partial struct OdGiMaterialMapNet { }
public unsafe partial struct OdGiMaterialTexture { }
public unsafe partial struct OdGiMetafile { }
public enum OdGiOrientationType {  }
public unsafe partial struct OdGiPathNode { }
public unsafe partial struct OdGiPixelBGRA32 { }
public unsafe partial struct OdGiPolyline { public unsafe partial struct SegType { } }
public unsafe partial struct OdGiPolylineImplForDbPolyline { }
public unsafe partial struct OdGiProceduralTexture { }
public unsafe partial struct OdGiRasterImage { public enum TransparencyMode {  } public unsafe partial struct tagPixelFormatInfo { } }
public unsafe partial struct OdGiRasterImageDesc { }
public unsafe partial struct OdGiRegenType { }
public unsafe partial struct OdGiSelfGdiDrawable { }
public unsafe partial struct OdGiShadowParameters { public enum ExtendedLightShape {  } public enum ShadowType {  } }
public unsafe partial struct OdGiStandardLightTraits { }
public unsafe partial struct OdGiSubEntityTraits { }
public unsafe partial struct OdGiTextStyle { }
public unsafe partial struct OdGiTransientManager { }
public unsafe partial struct OdGiVariant { public unsafe partial struct EnumType { } }
public unsafe partial struct OdGiVertexData { public unsafe partial struct MapChannel { } }
public unsafe partial struct OdGiViewport { }
public unsafe partial struct OdGiViewportDraw { }
public unsafe partial struct OdGiViewportGeometry { }
public unsafe partial struct OdGiViewportTraits { }
public unsafe partial struct OdGiVisualStyle { }
public unsafe partial struct OdGiWorldDraw { }
public unsafe partial struct OdGiWorldGeometry { }
public unsafe partial struct OdGsCache { }
public unsafe partial struct OdGsCullingBBox { }
public unsafe partial struct OdGsCullingBSphere { }
public unsafe partial struct OdGsCullingOBBox { }
public unsafe partial struct OdGsCullingPrimitive { public enum PrimitiveType { kPrimBBox, kPrimBSphere, kPrimOBBox } }
public unsafe partial struct OdGsDCPoint { }
public unsafe partial struct OdGsDCRect { }
public unsafe partial struct OdGsDCRectDouble { }
public unsafe partial struct OdGsDevice { }
public unsafe partial struct OdGsLayoutHelper { }
public unsafe partial struct OdGsModel { }
public unsafe partial struct OdGsModule { }
public unsafe partial struct OdGsReactor { }
public unsafe partial struct OdGsSelectionReactor { }
public unsafe partial struct OdGsSimpleParam { }
public unsafe partial struct OdGsView { }
public unsafe partial struct OdGsViewImpl { }
public unsafe partial struct OdHatchPatternManager { }
public unsafe partial struct OdHatchPatternManagerPtr { }
public unsafe partial struct OdLyAndExpr { }
public unsafe partial struct OdLyLayerFilter { }
public unsafe partial struct OdLyLayerFilterManager { }
public unsafe partial struct OdLyLayerGroup { }
public unsafe partial struct OdLyRelExpr { }
public unsafe partial struct OdMemoryStream { }
public unsafe partial struct OdMgDwgFiler { }
public unsafe partial struct OdMgDxfFiler { }
public unsafe partial struct OdMgDynamicLinkerReactor { }
public unsafe partial struct OdMgHostApplicationServices { }
public unsafe partial struct OdMgHyperlinkImpl { }
public unsafe partial struct OdMgLayoutPaperPE { }
public unsafe partial struct OdMgModule { }
public unsafe partial struct OdMgObjectReactor { }
public unsafe partial struct OdMgProgressMeter { }
public unsafe partial struct OdMgRxModule { }
public unsafe partial struct OdMgStreamBuf { }
public unsafe partial struct OdModelerGeometryCreator { }
public unsafe partial struct OdNonCopyable { }
public unsafe partial struct OdPdfExport { }
public unsafe partial struct OdPrcContextForPdfExport { }
public unsafe partial struct OdPsPlotStyle { }
public unsafe partial struct OdPsPlotStyleData { }
public unsafe partial struct OdPsPlotStyleTable { }
public unsafe partial struct OdRdFileBuf { public ulong m_nBufferEnd; public ulong m_nBufferPos; public int m_nInBuffer; }
public unsafe partial struct OdRdFileBufPtr { }
public unsafe partial struct OdRectangle3d { }
public unsafe partial struct OdResBuf { }
public enum OdResult { eOk, eKeyNotFound }
public unsafe partial struct OdRxDLinkerReactor { }
public unsafe partial struct OdRxDictionary { }
public unsafe partial struct OdRxDictionaryIterator { }
public unsafe partial struct OdRxEvent { }
public unsafe partial struct OdRxEventReactor { }
public unsafe partial struct OdRxIterator { }
public unsafe partial struct OdRxModule { }
public unsafe partial struct OdRxObjMod { }
public unsafe partial struct OdRxOverrule { }
public unsafe partial struct OdRxRasterServices { }
public unsafe partial struct OdRxSystemServices { }
public unsafe partial struct OdRxVariant { }
public unsafe partial struct OdSelectionSet { }
public unsafe partial struct OdSelectionSetIterator { }
public unsafe partial struct OdStreamBuf { }
public unsafe partial struct OdStringData { }
public unsafe partial struct OdStringDataA { }
public unsafe partial struct OdTimeStamp { }
public unsafe partial struct OdUnderlayLayer { }
public unsafe partial struct OdValue { }
public unsafe partial struct OdVariant { }
public unsafe partial struct OdWrFileBuf { public int m_bAlwaysFlush; public byte m_buffer; public uint m_uBufferPos; }
public unsafe partial struct OdWrFileBufPtr { }
public enum OdXrefSubCommand { kAttach, kBind, kDetach, kOverlay, kPath, kReload, kResolve, kUnload, kXBind }
public unsafe partial struct PdfExportPlacement { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct PlacementScopeA { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct PlacementScopeB { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct PlacementScopeC { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct RxSystemServicesImpl { }
public unsafe partial struct ToOdCellRange { }
public unsafe partial struct UndoControllerImpl { }
public unsafe partial struct UndoIteratorPtr { }
public unsafe partial struct UndoPlacement { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct UndoRecordImpl { }
public unsafe partial struct UndoRecordPtr { }
public unsafe partial struct UnmgdAuditInfo { }
public unsafe partial struct UserIO { }
public unsafe partial struct ViewProps { }
public unsafe partial struct ViewRefs { public unsafe partial struct const_iterator { } }
public unsafe partial struct Watermark { }
public unsafe partial struct WatermarkArray { public unsafe partial struct Buffer { } }
public unsafe partial struct _ATL_WIN_MODULE70 { }
public unsafe partial struct _EXCEPTION_POINTERS { public void* ContextRecord; public EHExceptionRecord* ExceptionRecord; }
public unsafe partial struct _GUID { }
public unsafe partial struct _One_then_variadic_args_t { }
public unsafe partial struct _RTL_CRITICAL_SECTION { }
public unsafe partial struct _SYSTEMTIME { }
public unsafe partial struct _Zero_then_variadic_args_t { }
public unsafe partial struct __clr_placement_new_t { }
public enum __scrt_native_startup_state { uninitialized }
public unsafe partial struct _variant_t { }
public unsafe partial struct aae { }
public unsafe partial struct aah { }
public unsafe partial struct aai { }
public unsafe partial struct aaj { }
public unsafe partial struct aak { }
public unsafe partial struct aam { }
public unsafe partial struct aan { }
public unsafe partial struct aao { internal OdDbDatabase* m_pDatabase; }
public unsafe partial struct aau { }
public unsafe partial struct aav { }
public unsafe partial struct aay { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct ab { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct abj { public unsafe partial struct Buffer { } }
public unsafe partial struct abk { public unsafe partial struct Buffer { } }
public unsafe partial struct abo { public unsafe partial struct Buffer { } }
public unsafe partial struct abp { public unsafe partial struct Buffer { } }
public unsafe partial struct abq { public unsafe partial struct Buffer { } }
public unsafe partial struct abr { }
public unsafe partial struct abu { }
public unsafe partial struct abw { }
public unsafe partial struct aca { }
public unsafe partial struct acb { }
public unsafe partial struct ace { }
public unsafe partial struct acg { }
public unsafe partial struct aci { }
public unsafe partial struct ack { }
public unsafe partial struct acm { public unsafe partial struct Buffer { } }
public unsafe partial struct acq { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct ad { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct adi { }
public unsafe partial struct adj { }
public unsafe partial struct adk { }
public unsafe partial struct adl { }
public unsafe partial struct adm { }
public unsafe partial struct adn { }
public unsafe partial struct ado { }
public unsafe partial struct adp { }
public unsafe partial struct adq { }
public unsafe partial struct adr { }
public unsafe partial struct ads { }
public unsafe partial struct adt { }
public unsafe partial struct adu { }
public unsafe partial struct adv { }
public unsafe partial struct adw { }
public unsafe partial struct adx { }
public unsafe partial struct ady { }
public unsafe partial struct adz { }
public unsafe partial struct ae { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct aea { }
public unsafe partial struct aeb { }
public unsafe partial struct aec { }
public unsafe partial struct aed { }
public unsafe partial struct aek { public OdDbSelectionSet* m_pObject; }
public unsafe partial struct ael { public unsafe partial struct Buffer { } }
public unsafe partial struct aem { }
public unsafe partial struct aen { }
public unsafe partial struct aeu { }
public unsafe partial struct aev { }
public unsafe partial struct aew { }
public unsafe partial struct af { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct afb { }
public unsafe partial struct aff { }
public unsafe partial struct afg { }
public unsafe partial struct afl { }
public unsafe partial struct afp { }
public unsafe partial struct afq { }
public unsafe partial struct afr { }
public unsafe partial struct afs { }
public unsafe partial struct aft { }
public unsafe partial struct afu { }
public unsafe partial struct afv { }
public unsafe partial struct afw { }
public unsafe partial struct afx { }
public unsafe partial struct afy { }
public unsafe partial struct afz { }
public unsafe partial struct ag { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct aga { }
public unsafe partial struct agc { }
public unsafe partial struct agd { }
public unsafe partial struct age { }
public unsafe partial struct agf { }
public unsafe partial struct agg { }
public unsafe partial struct agh { }
public unsafe partial struct agi { }
public unsafe partial struct agj { }
public unsafe partial struct agk { }
public unsafe partial struct agl { }
public unsafe partial struct agm { }
public unsafe partial struct agn { }
public unsafe partial struct agp { }
public unsafe partial struct ah { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ai { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct aj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct al { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct am { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct an { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct anm { }
public unsafe partial struct anp { }
public unsafe partial struct anq { }
public unsafe partial struct anw { }
public unsafe partial struct any { }
public unsafe partial struct anz { }
public unsafe partial struct ao { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct aoa { }
public unsafe partial struct aob { }
public unsafe partial struct aoc { }
public unsafe partial struct aod { }
public unsafe partial struct aoe { }
public unsafe partial struct aof { }
public unsafe partial struct aog { }
public unsafe partial struct aoh { }
public unsafe partial struct aoi { }
public unsafe partial struct aok { }
public unsafe partial struct api { }
public unsafe partial struct apk { }
public unsafe partial struct apl { }
public unsafe partial struct apm { }
public unsafe partial struct apn { }
public unsafe partial struct aps { }
public unsafe partial struct apt { }
public unsafe partial struct apv { }
public unsafe partial struct apw { }
public unsafe partial struct apx { }
public unsafe partial struct apz { }
public unsafe partial struct aqa { }
public unsafe partial struct aqb { }
public unsafe partial struct aqe { public OdEdCommandContext* m_pObject; }
public unsafe partial struct aqf { public OdEdUserIO* m_pObject; }
public unsafe partial struct aql { public void* m_pObject; }
public unsafe partial struct aqm { public OdSelectionSetIterator* m_pObject; }
public unsafe partial struct aqn { public OdDbVisualSelection* m_pObject; }
public unsafe partial struct aqo { public OdDbSelectionMethod* m_pObject; }
public unsafe partial struct aqp { public OdEdUserIO* m_pObject; }
public unsafe partial struct aqr { public void* m_pObject; }
public unsafe partial struct aqz { }
public unsafe partial struct ar { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct arh { }
public unsafe partial struct ari { }
public unsafe partial struct ark { }
public unsafe partial struct arl { }
public unsafe partial struct arq { }
public unsafe partial struct ars { }
public unsafe partial struct art { }
public unsafe partial struct arz { }
public unsafe partial struct asa { }
public unsafe partial struct asc { }
public unsafe partial struct asd { }
public unsafe partial struct asg { }
public unsafe partial struct ash { }
public unsafe partial struct asi { }
public unsafe partial struct asj { }
public unsafe partial struct ask { }
public unsafe partial struct asl { }
public unsafe partial struct asm { }
public unsafe partial struct asn { }
public unsafe partial struct aso { }
public unsafe partial struct asq { }
public unsafe partial struct asr { }
public unsafe partial struct ass { }
public unsafe partial struct ast { }
public unsafe partial struct asu { }
public unsafe partial struct asv { }
public unsafe partial struct asw { }
public unsafe partial struct asx { }
public unsafe partial struct at { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ata { }
public unsafe partial struct ath { }
public unsafe partial struct ati { }
public unsafe partial struct atj { }
public unsafe partial struct atm { }
public unsafe partial struct atn { }
public unsafe partial struct ato { }
public unsafe partial struct atp { }
public unsafe partial struct atq { }
public unsafe partial struct ats { }
public unsafe partial struct att { }
public unsafe partial struct atu { }
public unsafe partial struct atx { }
public unsafe partial struct atz { }
public unsafe partial struct au { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct aua { }
public unsafe partial struct aud { }
public unsafe partial struct auf { }
public unsafe partial struct aui { }
public unsafe partial struct aum { }
public unsafe partial struct aup { }
public unsafe partial struct auq { }
public unsafe partial struct aur { }
public unsafe partial struct aus { }
public unsafe partial struct auu { }
public unsafe partial struct aux { }
public unsafe partial struct av { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ava { }
public unsafe partial struct avg { }
public unsafe partial struct avh { }
public unsafe partial struct avi { }
public unsafe partial struct avj { }
public unsafe partial struct avo { }
public unsafe partial struct avp { }
public unsafe partial struct avq { }
public unsafe partial struct avr { }
public unsafe partial struct avs { }
public unsafe partial struct avt { }
public unsafe partial struct avu { }
public unsafe partial struct avv { }
public unsafe partial struct avw { }
public unsafe partial struct avy { }
public unsafe partial struct avz { }
public unsafe partial struct aw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct awa { }
public unsafe partial struct awb { }
public unsafe partial struct awc { }
public unsafe partial struct awd { }
public unsafe partial struct awe { }
public unsafe partial struct awg { }
public unsafe partial struct awh { }
public unsafe partial struct awi { }
public unsafe partial struct awm { }
public unsafe partial struct awo { }
public unsafe partial struct awq { }
public unsafe partial struct awr { }
public unsafe partial struct awt { }
public unsafe partial struct awu { }
public unsafe partial struct awy { }
public unsafe partial struct ax { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct axe { }
public unsafe partial struct axf { public OdLyLayerGroup* m_pObject; }
public unsafe partial struct axg { public OdLyLayerFilter* m_pObject; }
public unsafe partial struct axh { }
public unsafe partial struct axi { public OdDbLayerFilter* m_pObject; }
public unsafe partial struct axj { }
public unsafe partial struct axk { }
public unsafe partial struct axm { }
public unsafe partial struct axo { }
public unsafe partial struct axp { }
public unsafe partial struct axr { }
public unsafe partial struct axv { }
public unsafe partial struct axw { }
public unsafe partial struct axx { }
public unsafe partial struct ayb { }
public unsafe partial struct ayc { }
public unsafe partial struct aye { }
public unsafe partial struct ayf { }
public unsafe partial struct ayg { }
public unsafe partial struct ayh { }
public unsafe partial struct ayi { }
public unsafe partial struct ayj { }
public unsafe partial struct ayq { public OdEdCommandStack* m_pObject; }
public unsafe partial struct ays { public OdEdCommand* m_pObject; }
public unsafe partial struct az { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ba { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bav { internal OdRefCounter m_Counter; }
public unsafe partial struct bb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bbf { internal OdRefCounter m_Counter; }
public unsafe partial struct bbj { }
public unsafe partial struct bc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bcn { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct bco { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct bcp { }
public unsafe partial struct bcq { public unsafe partial struct Buffer { } }
public unsafe partial struct bcv { }
public unsafe partial struct bd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct be { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ben { }
public unsafe partial struct beo { }
public unsafe partial struct bep { }
public unsafe partial struct beq { }
public unsafe partial struct bey { }
public unsafe partial struct bf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bfw { public unsafe partial struct Buffer { } }
public unsafe partial struct bg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bin { }
public unsafe partial struct bip { }
public unsafe partial struct biq { }
public unsafe partial struct bir { }
public unsafe partial struct bit { }
public unsafe partial struct biu { }
public unsafe partial struct biv { }
public unsafe partial struct biy { }
public unsafe partial struct biz { }
public unsafe partial struct bj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bja { }
public unsafe partial struct bjc { }
public unsafe partial struct bjd { }
public unsafe partial struct bje { }
public unsafe partial struct bjf { }
public unsafe partial struct bjg { }
public unsafe partial struct bjh { }
public unsafe partial struct bji { }
public unsafe partial struct bjj { }
public unsafe partial struct bjk { }
public unsafe partial struct bjl { }
public unsafe partial struct bjm { }
public unsafe partial struct bjo { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct bjr { }
public unsafe partial struct bjs { }
public unsafe partial struct bjt { }
public unsafe partial struct bjv { }
public unsafe partial struct bjz { }
public unsafe partial struct bkb { }
public unsafe partial struct bkc { }
public unsafe partial struct bkd { }
public unsafe partial struct bke { public unsafe partial struct Buffer { } }
public unsafe partial struct bkf { }
public unsafe partial struct bkg { }
public unsafe partial struct bkh { }
public unsafe partial struct bki { }
public unsafe partial struct bkk { public unsafe partial struct Buffer { } }
public unsafe partial struct bkl { public unsafe partial struct Buffer { } }
public unsafe partial struct bkm { }
public unsafe partial struct bkn { }
public unsafe partial struct bko { }
public unsafe partial struct bkp { }
public unsafe partial struct bkq { }
public unsafe partial struct bks { public unsafe partial struct Buffer { } }
public unsafe partial struct bku { public unsafe partial struct Buffer { } }
public unsafe partial struct bkv { public unsafe partial struct Buffer { } }
public unsafe partial struct bkw { public unsafe partial struct Buffer { } }
public unsafe partial struct bkx { public unsafe partial struct Buffer { } }
public unsafe partial struct bky { }
public unsafe partial struct bln { }
public unsafe partial struct blo { }
public unsafe partial struct blp { }
public unsafe partial struct blq { }
public unsafe partial struct blr { }
public unsafe partial struct blt { }
public unsafe partial struct blu { }
public unsafe partial struct blv { }
public unsafe partial struct blw { }
public unsafe partial struct bly { }
public unsafe partial struct blz { }
public unsafe partial struct bm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bma { }
public unsafe partial struct bmb { }
public unsafe partial struct bmd { }
public unsafe partial struct bme { }
public unsafe partial struct bmf { }
public unsafe partial struct bmg { }
public unsafe partial struct bmh { public unsafe partial struct Buffer { } }
public unsafe partial struct bmj { }
public unsafe partial struct bmk { }
public unsafe partial struct bmm { }
public unsafe partial struct bmn { }
public unsafe partial struct bmo { }
public unsafe partial struct bmp { }
public unsafe partial struct bmq { }
public unsafe partial struct bmr { }
public unsafe partial struct bms { }
public unsafe partial struct bmt { }
public unsafe partial struct bmu { }
public unsafe partial struct bmv { }
public unsafe partial struct bmw { }
public unsafe partial struct bmx { }
public unsafe partial struct bmy { }
public unsafe partial struct bmz { }
public unsafe partial struct bn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bna { }
public unsafe partial struct bnb { }
public unsafe partial struct bnd { }
public unsafe partial struct bne { }
public unsafe partial struct bnf { }
public unsafe partial struct bng { }
public unsafe partial struct bnh { }
public unsafe partial struct bni { }
public unsafe partial struct bnj { }
public unsafe partial struct bnk { }
public unsafe partial struct bnl { }
public unsafe partial struct bnm { }
public unsafe partial struct bnn { }
public unsafe partial struct bno { }
public unsafe partial struct bnp { public unsafe partial struct Buffer { } public unsafe partial struct reallocator { } }
public unsafe partial struct bnr { }
public unsafe partial struct bns { }
public unsafe partial struct bnt { }
public unsafe partial struct bnu { }
public unsafe partial struct bnv { public unsafe partial struct Buffer { } }
public unsafe partial struct bnx { }
public unsafe partial struct bny { }
public unsafe partial struct bo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct boa { }
public unsafe partial struct bob { }
public unsafe partial struct boc { }
public unsafe partial struct bod { }
public unsafe partial struct boe { }
public unsafe partial struct bof { }
public unsafe partial struct bog { }
public unsafe partial struct boh { }
public unsafe partial struct boi { }
public unsafe partial struct boj { }
public unsafe partial struct bok { }
public unsafe partial struct bol { }
public unsafe partial struct boy { }
public unsafe partial struct bpa { }
public unsafe partial struct bpb { }
public unsafe partial struct bpc { }
public unsafe partial struct bpd { }
public unsafe partial struct bpe { }
public unsafe partial struct bpf { public unsafe partial struct Buffer { } }
public unsafe partial struct bph { public unsafe partial struct Buffer { } }
public unsafe partial struct bpi { }
public unsafe partial struct bpk { public unsafe partial struct Buffer { } }
public unsafe partial struct bpt { }
public unsafe partial struct bpu { }
public unsafe partial struct bpv { }
public unsafe partial struct bpw { }
public unsafe partial struct bpz { }
public unsafe partial struct bq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bqc { }
public unsafe partial struct bqx { }
public unsafe partial struct br { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bsf { }
public unsafe partial struct bsg { }
public unsafe partial struct bsi { }
public unsafe partial struct bsj { }
public unsafe partial struct bsk { }
public unsafe partial struct bsl { }
public unsafe partial struct bsm { }
public unsafe partial struct bsn { }
public unsafe partial struct bt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct btf { }
public unsafe partial struct btm { }
public unsafe partial struct btn { }
public unsafe partial struct bto { }
public unsafe partial struct btp { }
public unsafe partial struct btq { }
public unsafe partial struct bts { }
public unsafe partial struct btt { }
public unsafe partial struct btv { }
public unsafe partial struct btx { }
public unsafe partial struct btz { }
public unsafe partial struct bu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bub { }
public unsafe partial struct bud { }
public unsafe partial struct buf { }
public unsafe partial struct buh { }
public unsafe partial struct buj { }
public unsafe partial struct bul { }
public unsafe partial struct bun { }
public unsafe partial struct bup { }
public unsafe partial struct bur { }
public unsafe partial struct but { }
public unsafe partial struct buv { }
public unsafe partial struct bux { }
public unsafe partial struct buz { }
public unsafe partial struct bv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bvb { }
public unsafe partial struct bvd { }
public unsafe partial struct bvf { }
public unsafe partial struct bvh { }
public unsafe partial struct bvj { }
public unsafe partial struct bvl { }
public unsafe partial struct bvp { }
public unsafe partial struct bvq { }
public unsafe partial struct bvr { }
public unsafe partial struct bvs { }
public unsafe partial struct bvv { }
public unsafe partial struct bw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct bzz { }
public unsafe partial struct ca { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cac { public unsafe partial struct Buffer { } }
public unsafe partial struct cay { }
public unsafe partial struct caz { }
public unsafe partial struct cba { }
public unsafe partial struct cbb { public unsafe partial struct Buffer { } }
public unsafe partial struct cbc { public unsafe partial struct Buffer { } }
public unsafe partial struct cbe { public unsafe partial struct Buffer { } }
public unsafe partial struct cbh { }
public unsafe partial struct cbi { }
public unsafe partial struct cbj { }
public unsafe partial struct cbk { }
public unsafe partial struct cbl { }
public unsafe partial struct cbm { }
public unsafe partial struct cbo { public unsafe partial struct Buffer { } }
public unsafe partial struct cbt { }
public unsafe partial struct cbu { }
public unsafe partial struct cbv { }
public unsafe partial struct cbw { }
public unsafe partial struct cbx { }
public unsafe partial struct cby { }
public unsafe partial struct cbz { public unsafe partial struct Buffer { } }
public unsafe partial struct cc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ccb { }
public unsafe partial struct ccc { }
public unsafe partial struct ccd { }
public unsafe partial struct cce { }
public unsafe partial struct ccm { }
public unsafe partial struct cd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cdd { }
public unsafe partial struct ce { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ceo { public unsafe partial struct Buffer { } }
public unsafe partial struct cep { public unsafe partial struct Buffer { } }
public unsafe partial struct ces { }
public unsafe partial struct cet { }
public unsafe partial struct ceu { }
public unsafe partial struct cev { }
public unsafe partial struct cew { }
public unsafe partial struct cex { }
public unsafe partial struct cey { }
public unsafe partial struct cez { }
public unsafe partial struct cf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cfa { }
public unsafe partial struct cfb { }
public unsafe partial struct cfc { }
public unsafe partial struct cfd { }
public unsafe partial struct cfp { }
public unsafe partial struct cfq { }
public unsafe partial struct cfr { }
public unsafe partial struct cfs { }
public unsafe partial struct cft { }
public unsafe partial struct cfv { }
public unsafe partial struct cfw { }
public unsafe partial struct cfx { }
public unsafe partial struct cg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cga { public unsafe partial struct Buffer { } }
public unsafe partial struct cgc { }
public unsafe partial struct cgd { }
public unsafe partial struct cge { }
public unsafe partial struct cgf { }
public unsafe partial struct cgg { }
public unsafe partial struct cgh { }
public unsafe partial struct cgi { }
public unsafe partial struct cgj { }
public unsafe partial struct cgt { }
public unsafe partial struct cgu { }
public unsafe partial struct cgv { }
public unsafe partial struct cgw { }
public unsafe partial struct chs { }
public unsafe partial struct cht { }
public unsafe partial struct chu { }
public unsafe partial struct chv { }
public unsafe partial struct chw { public unsafe partial struct Buffer { } }
public unsafe partial struct chy { public unsafe partial struct Buffer { } }
public unsafe partial struct ci { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cib { }
public unsafe partial struct cie { }
public unsafe partial struct cif { }
public unsafe partial struct cig { public unsafe partial struct Buffer { } }
public unsafe partial struct cih { public unsafe partial struct Buffer { } }
public unsafe partial struct cim { }
public unsafe partial struct ck { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cmf { internal OdRefCounter m_Counter; }
public unsafe partial struct co { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ct { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct cz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct da { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dbd { }
public unsafe partial struct dbe { }
public unsafe partial struct dbf { }
public unsafe partial struct dbg { }
public unsafe partial struct dbh { }
public unsafe partial struct dbi { }
public unsafe partial struct dbk { }
public unsafe partial struct dbl { }
public unsafe partial struct dbm { }
public unsafe partial struct dbn { public unsafe partial struct Buffer { } }
public unsafe partial struct dbp { }
public unsafe partial struct dbs { }
public unsafe partial struct dbt { }
public unsafe partial struct dbx { }
public unsafe partial struct dby { }
public unsafe partial struct dbz { }
public unsafe partial struct dc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dcx { }
public unsafe partial struct dcy { }
public unsafe partial struct dcz { }
public unsafe partial struct dd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dde { public unsafe partial struct Buffer { } }
public unsafe partial struct ddh { public unsafe partial struct Buffer { } }
public unsafe partial struct ddj { }
public unsafe partial struct ddk { public unsafe partial struct Buffer { } }
public unsafe partial struct ddl { }
public unsafe partial struct ddm { }
public unsafe partial struct ddn { }
public unsafe partial struct ddo { public unsafe partial struct Buffer { } }
public unsafe partial struct ddp { }
public unsafe partial struct dds { public unsafe partial struct Buffer { } }
public unsafe partial struct ddu { }
public unsafe partial struct ddv { }
public unsafe partial struct ddx { }
public unsafe partial struct ddy { }
public unsafe partial struct ddz { }
public unsafe partial struct dea { }
public unsafe partial struct deb { }
public unsafe partial struct df { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dhw { public unsafe partial struct Buffer { } public axg* m_pData; }
public unsafe partial struct dhz { public void* m_pObject; }
public unsafe partial struct dia { public void* m_pObject; public void* m_pReference; }
public unsafe partial struct dib { internal OdRefCounter m_Counter; }
public unsafe partial struct dic { internal OdRefCounter m_Counter; }
public unsafe partial struct did { public void* m_handle; }
public unsafe partial struct dih { public unsafe partial struct Buffer { } public OdLyRelExpr** m_pData; }
public unsafe partial struct dii { public unsafe partial struct Buffer { } public System.IntPtr m_pData; }
public unsafe partial struct diq { public void* _pString; }
public unsafe partial struct dk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ds { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct du { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct dz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ea { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ed { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ee { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ef { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct eg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ej { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ek { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct el { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct en { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct eo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct eq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct er { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct et { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct eu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ew { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ey { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ez { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fa { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ff { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fi { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ft { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct fz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ga { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ge { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct go { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct gz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ha { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct he { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hi { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ho { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct hz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ia { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ib { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ig { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ih { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ii { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct il { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct im { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct io { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct iq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ir { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct it { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct iu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct iw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ix { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct iy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct iz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ja { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct je { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ji { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct jz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ka { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ki { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct km { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ko { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ku { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct kw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ky { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct la { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ld { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct le { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct li { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ll { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ly { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct lz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ma { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct me { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mi { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ml { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct mx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct na { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ne { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct no { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ns { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nt { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ny { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct nz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oa { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct od { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oe { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct of { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oi { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ok { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct om { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct os { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ot { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ou { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ov { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ox { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct oy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pe { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ph { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pi { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ps { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct px { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct py { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct pz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qd { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qe { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qf { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qk { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ql { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qo { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qu { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qy { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct qz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ra { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rb { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct re { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ri { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rp { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rq { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rr { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rs { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ru { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rv { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rw { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rx { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct ry { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct rz { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sc { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sg { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sh { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct si { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sj { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sl { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sm { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct sn { public unsafe partial struct __clr_placement_new_t { } }
public unsafe partial struct tagVARIANT { }
public unsafe partial struct va { }
public unsafe partial struct vb { }
public unsafe partial struct ve { }
public unsafe partial struct vh { }
public unsafe partial struct vi { }
public unsafe partial struct vj { }
public unsafe partial struct vq { }
public unsafe partial struct vs { }
public unsafe partial struct vu { }
public unsafe partial struct vv { }
public unsafe partial struct vw { }
public unsafe partial struct vx { }
public unsafe partial struct vz { }
public unsafe partial struct wb { }
public unsafe partial struct wrTriangulationParams { public int m_bEliminateRects; public int m_bFillHoles; public int m_bTriangulateAll; public double m_fAngle; public double m_fBorder; public double m_fDeviation; public double m_fTriangleSide; public int m_nVersion; public int m_raytrace_strategy; public int m_raytrace_strategy_maxdim; }
public unsafe partial struct xu { }
public unsafe partial struct yd { public void* m_pObject; }
public unsafe partial struct yf { public unsafe partial struct Buffer { } }
public unsafe partial struct yg { public unsafe partial struct Buffer { } }
public unsafe partial struct yh { public unsafe partial struct Buffer { } }
public unsafe partial struct yi { public unsafe partial struct Buffer { } }
public unsafe partial struct yj { }
public unsafe partial struct yk { }
public unsafe partial struct yl { }
public unsafe partial struct yu { }
public unsafe partial struct yv { }
public unsafe partial struct yw { }
public unsafe partial struct yx { }
public unsafe partial struct yz { }
public unsafe partial struct za { }
public unsafe partial struct zk { public unsafe partial struct Buffer { } }
public unsafe partial struct zm { }
public unsafe partial struct zn { }
public unsafe partial struct zo { }
public unsafe partial struct zt { }
public unsafe partial struct zv { }
public unsafe partial struct zw { }
public unsafe partial struct zy { }
namespace ATL
{
    public unsafe partial struct CAtlException { }
    public unsafe partial struct CComCriticalSection { }
    public unsafe partial struct cab { }
    public unsafe partial struct cad { }
    public unsafe partial struct cae { }
}
namespace OdDb
{
    public unsafe partial struct DwgVersion { }
    public enum FilerSeekType {  }
    public unsafe partial struct GripStat { }
    public enum Intersect {  }
    public enum LineWeight {  }
    public unsafe partial struct MaintReleaseVer { }
    public enum OpenMode {  }
    public enum OsnapMode {  }
    public unsafe partial struct PlotStyleNameType { }
    public enum ReferenceType {  }
    public enum SubentType {  }
    public enum XrefStatus {  }
}
namespace OdPs
{
    public enum FillStyle { kFsUseObject }
    public enum LineEndStyle { kLesUseObject }
    public enum LineJoinStyle { kLjsUseObject }
    public enum LineType { kLtpUseObject }
}
namespace PDF3D_ENUMS
{
}
namespace Qualenix
{
    public unsafe partial struct CAtlBaseModule { }
}
namespace System
{
    public unsafe partial struct __Placeholder { }
}
namespace TD_DWF_EXPORT
{
    public enum DW_FORMAT {  }
    public unsafe partial struct DwfExportModule { }
    public enum DwfVersion {  }
}
namespace TD_DWF_IMPORT
{
    public unsafe partial struct OdDwfImportModule { }
}
namespace TD_PDF_2D_EXPORT
{
    public unsafe partial struct PdfExportModule { }
}
namespace TD_STL_EXPORT
{
    public unsafe partial struct STLModule { }
}
namespace Teigha.Core
{
    public unsafe partial struct OdDb2LineAngularDimension { }
}
namespace Teigha.Core.Carriers
{
    public unsafe partial struct __Placeholder { }
}
namespace Teigha.Data
{
    public unsafe partial struct OdDbLeader { }
}
namespace Teigha.DatabaseServices
{
    public unsafe partial struct MgGeometryOverrule { }
    public unsafe partial struct MgGripOverrule { }
    public unsafe partial struct MgObjectOverrule { }
    public unsafe partial struct MgOsnapOverrule { }
    public unsafe partial struct MgPropertiesOverrule { }
    public unsafe partial struct MgSubentityOverrule { }
    public unsafe partial struct OdMgFieldEvaluator { }
    public unsafe partial struct OdMgFieldEvaluatorLoader { }
    public unsafe partial struct OdMgGripAppData { }
}
namespace Teigha.GraphSys
{
    public unsafe partial struct __Placeholder { }
}
namespace Teigha.GraphicsInterface
{
    public unsafe partial struct MgDrawableOverrule { }
    public unsafe partial struct OdGiPolylineImplForDbPolyline { }
    public unsafe partial struct OdMgContext { }
    public unsafe partial struct OdMgDrawableTraits { }
    public unsafe partial struct OdMgGiDrawable { }
    public unsafe partial struct OdMgLightTraits { }
    public unsafe partial struct OdMgSubEntityTraits { }
    public unsafe partial struct OdMgViewport { }
    public unsafe partial struct OdMgViewportDraw { }
    public unsafe partial struct OdMgViewportGeometry { }
    public unsafe partial struct OdMgWorldDraw { }
    public unsafe partial struct OdMgWorldGeometry { }
    public unsafe partial struct bko { }
    public unsafe partial struct bls { }
}
namespace Teigha.GraphicsSystem
{
    public unsafe partial struct EnumeratorConverter { }
    public unsafe partial struct OdMgDevice { }
    public unsafe partial struct OdMgGsReactor { }
    public unsafe partial struct OdMgSelectionReactor { }
}
namespace Teigha.Gs
{
    public unsafe partial struct OdDbLight { }
}
namespace Teigha.Gs.Runtime
{
    public unsafe partial struct OdDbLinetypeTableRecord { }
}
namespace Teigha.Hatches
{
    public unsafe partial struct __Placeholder { }
}
namespace Teigha.Trace
{
    public unsafe partial struct OdDbLinkedTableData { }
}
namespace aq
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace cr
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace cv
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace de
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace ep
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace gc
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace gs
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace hh
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace ht
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace hx
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace ie
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace ip
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace iv
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace lj
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace lk
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace mz
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace ng
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace np
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace nq
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace nr
{
    public unsafe partial struct MgTransformOverrule { }
}
namespace ow
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace oz
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace pk
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace pw
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace q
{
    public unsafe partial struct CommandContext { internal OdRxObject* m_pDataObj; public OdEdUserIO* m_pUserIO; }
}
namespace qb
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace qt
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace qw
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace rd
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace rg
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace sf
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace sk
{
    public unsafe partial struct __clr_placement_new_t { }
}
namespace std
{
    public unsafe partial struct BinaryDataList { }
    public unsafe partial struct BinaryDataListAllocator { }
    public unsafe partial struct BinaryDataListConstIterator { }
    public unsafe partial struct BinaryDataListIterator { }
    public unsafe partial struct BinaryDataListNode { }
    public unsafe partial struct BinaryDataListNodeHolder { }
    public unsafe partial struct BinaryDataListPair { }
    public unsafe partial struct BinaryDataListUncheckedIterator { }
    public unsafe partial struct ContainerBase { }
    public unsafe partial struct ListHelper { }
    public unsafe partial struct _Container_base0 { }
    public unsafe partial struct _Exact_args_t { }
    public unsafe partial struct _Fake_allocator { }
    public unsafe partial struct _Fake_proxy_ptr_impl { }
    public unsafe partial struct _Iterator_base0 { }
    public unsafe partial struct _Iterator_base12 { }
    public unsafe partial struct _One_then_variadic_args_t { }
    public unsafe partial struct _Zero_then_variadic_args_t { }
    public unsafe partial struct afn { }
    public unsafe partial struct avm { }
    public unsafe partial struct avn { }
    public unsafe partial struct ayn { }
    public unsafe partial struct ayo { }
    public unsafe partial struct ayt { }
    public unsafe partial struct ayu { }
    public unsafe partial struct ayx { }
    public unsafe partial struct ayy { }
    public unsafe partial struct azc { }
    public unsafe partial struct azf { }
    public unsafe partial struct azg { }
    public unsafe partial struct azh { }
    public unsafe partial struct azi { }
    public unsafe partial struct azj { }
    public unsafe partial struct azk { }
    public unsafe partial struct azm { }
    public unsafe partial struct azn { }
    public unsafe partial struct azs { }
    public unsafe partial struct azt { }
    public unsafe partial struct azu { }
    public unsafe partial struct bpl { }
    public unsafe partial struct bpm { }
    public unsafe partial struct bpo { }
    public unsafe partial struct bpp { }
    public unsafe partial struct bpq { }
    public unsafe partial struct bpr { }
    public unsafe partial struct bps { }
    public unsafe partial struct bpx { }
    public unsafe partial struct bpy { }
    public unsafe partial struct bqe { }
    public unsafe partial struct bqf { }
    public unsafe partial struct bqh { }
    public unsafe partial struct bqi { }
    public unsafe partial struct bqj { }
    public unsafe partial struct bqk { }
    public unsafe partial struct bql { }
    public unsafe partial struct bqm { }
    public unsafe partial struct bqn { }
    public unsafe partial struct bqo { }
    public unsafe partial struct bqp { }
    public unsafe partial struct bqt { }
    public unsafe partial struct bqu { }
    public unsafe partial struct cbf { }
    public unsafe partial struct ccw { }
    public unsafe partial struct ccy { }
    public unsafe partial struct ccz { }
    public unsafe partial struct cdb { }
    public unsafe partial struct cdc { }
    public unsafe partial struct cdf { }
    public unsafe partial struct cdg { }
    public unsafe partial struct cdh { }
    public unsafe partial struct cdi { }
    public unsafe partial struct cdm { }
    public unsafe partial struct cdn { }
    public unsafe partial struct cdr { }
    public unsafe partial struct cds { }
    public unsafe partial struct cdu { }
    public unsafe partial struct cdw { }
    public unsafe partial struct cea { }
    public unsafe partial struct cec { }
    public unsafe partial struct cee { }
    public unsafe partial struct cef { }
    public unsafe partial struct cei { }
    public unsafe partial struct cej { }
    public unsafe partial struct cel { }
    public unsafe partial struct cfg { }
    public unsafe partial struct cfh { }
    public unsafe partial struct cfi { }
    public unsafe partial struct cfj { }
    public unsafe partial struct exception_ptr { }
    public unsafe partial struct nothrow_t { }
    public unsafe partial struct piecewise_construct_t { }
    public unsafe partial struct zl { }
}
