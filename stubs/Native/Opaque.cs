// Stand-in for native types of the LanlaZa host and the ODA Teigha engine (ODA Teigha .NET API); not the real product.
// Opaque: the wrappers only pass pointers to them around.
using System.Runtime.CompilerServices;

/// <summary>
/// Each struct is empty, unlike the native classes it names, which hold their data in native
/// memory, so sizeof gives a useless value here and only pointers to these types carry meaning.
/// </summary>
[NativeCppClass] internal struct IcCuiProfile { }
[NativeCppClass] internal struct IcRibbonRowItem { }
[NativeCppClass] internal struct IcQatItem { }
[NativeCppClass] internal struct IcAppButtonItem { }
[NativeCppClass] internal struct IcQuickAccessToolbar { }
[NativeCppClass] internal struct IcAppButton { }
[NativeCppClass] internal struct IcMenu { }
[NativeCppClass] internal struct IcRibbonPanel { }
[NativeCppClass] internal struct IcRibbonTab { }
[NativeCppClass] internal struct IcWorkspace { }
[NativeCppClass] internal struct IcMenuMacro { }
[NativeCppClass] internal struct IcToolbar { }
[NativeCppClass] internal struct IcRibbonTabSelector { }
[NativeCppClass] internal struct IcCuiVersioned { }
[NativeCppClass] internal struct IcAppButtonCommandItem { }
[NativeCppClass] internal struct IcAppButtonPopItem { }
[NativeCppClass] internal struct IcEdUIContext { }
[NativeCppClass] internal struct IcMgdMenuContext { }
[NativeCppClass] internal struct IcUiStatusBarItem { }
[NativeCppClass] internal struct IcUiPane { }
[NativeCppClass] internal struct CStatusBarManager { }
[NativeCppClass] internal struct HMENU__ { }
[NativeCppClass] internal struct OdRxClass { }
[NativeCppClass] internal struct OdRxObject { }
[NativeCppClass] internal struct OdDbDatabase { }
[NativeCppClass] internal struct OdDbMText { }
[NativeCppClass] internal struct OdDbMTextFragment { }
[NativeCppClass] internal struct OdDbCompoundObjectId { }
[NativeCppClass] internal struct OdDbGraph { }
[NativeCppClass] internal struct OdDbXrefGraph { }
[NativeCppClass] internal struct OdFileDependencyManager { }
[NativeCppClass] internal struct OdSecurityParams { }
[NativeCppClass] internal struct OdRefCounter { }
[NativeCppClass] internal struct OdBrEntity { }
[NativeCppClass] internal struct OdBrBrep { }
[NativeCppClass] internal struct OdBrComplex { }
[NativeCppClass] internal struct OdBrEdge { }
[NativeCppClass] internal struct OdBrFace { }
[NativeCppClass] internal struct OdBrShell { }
[NativeCppClass] internal struct OdBrVertex { }
[NativeCppClass] internal struct OdBrHit { }
[NativeCppClass] internal struct OdBrLoop { }
[NativeCppClass] internal struct OdBrMeshEntity { }
[NativeCppClass] internal struct OdBrElement { }
[NativeCppClass] internal struct OdBrNode { }
[NativeCppClass] internal struct OdBrElement2d { }
[NativeCppClass] internal struct OdBrMesh { }
[NativeCppClass] internal struct OdBrMeshControl { }
[NativeCppClass] internal struct OdBrMesh2dControl { }
[NativeCppClass] internal struct OdBrMesh2dFilter { }

internal enum CUI_VERSION { }
internal enum CUI_ITEMS { }

internal interface IIcMgdMenuProvider
{
}
