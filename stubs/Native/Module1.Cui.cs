// Stand-in for the LanlaZa host's native CUI profile, string and context-menu functions that 002 calls; not the real product.
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A CUI profile of the stand-in host is a record kept under the profile's native address: the items added to it,
/// the workspaces it saved to, whether it changed since the last clear, and the file it was loaded from.
/// </summary>
internal partial class Module1
{
  sealed class CuiProfileRecord
  {
    internal readonly List<IntPtr> Items = new List<IntPtr>();
    internal readonly List<IntPtr> Workspaces = new List<IntPtr>();
    internal IntPtr Qat, AppButton;
    internal bool Modified;
    internal string LoadedFrom;
  }

  static readonly Dictionary<IntPtr, CuiProfileRecord> s_cuiProfiles = new Dictionary<IntPtr, CuiProfileRecord>();

  static unsafe CuiProfileRecord Cui(IcCuiProfile* profile)
  {
    lock (s_cuiProfiles)
    {
      if (!s_cuiProfiles.TryGetValue(new IntPtr(profile), out CuiProfileRecord r))
        s_cuiProfiles[new IntPtr(profile)] = r = new CuiProfileRecord();
      return r;
    }
  }

  static unsafe void CuiAdd(IcCuiProfile* profile, void* item)
  {
    CuiProfileRecord r = Cui(profile);
    r.Items.Add(new IntPtr(item));
    r.Modified = true;
  }

  internal static unsafe IcQuickAccessToolbar* ezm(IcCuiProfile* profile) => (IcQuickAccessToolbar*)Cui(profile).Qat;
  internal static unsafe IcAppButton* eyz(IcCuiProfile* profile) => (IcAppButton*)Cui(profile).AppButton;
  /// <summary>No menu of the stand-in host has a key combination.</summary>
  internal static unsafe IcMenu* fce(IcCuiProfile* profile, uint keyCombo) => null;
  /// <summary>The stand-in host does not record which tab holds a panel.</summary>
  internal static unsafe IcRibbonTab* faq(IcCuiProfile* profile, IcRibbonPanel* panel) => null;

  internal static unsafe bool fbp(IcCuiProfile* profile, IcWorkspace* workspace)
  {
    if (!Cui(profile).Workspaces.Contains(new IntPtr(workspace))) Cui(profile).Workspaces.Add(new IntPtr(workspace));
    return true;
  }

  internal static unsafe bool fbo(IcCuiProfile* profile) => true;

  internal static unsafe bool fbm(IcCuiProfile* profile, IcWorkspace* workspace)
  {
    if (Cui(profile).Workspaces.Contains(new IntPtr(workspace))) return false;
    Cui(profile).Workspaces.Add(new IntPtr(workspace));
    Cui(profile).Modified = true;
    return true;
  }

  internal static unsafe void fcd(IcCuiProfile* profile, IcMenuMacro* item) => CuiAdd(profile, item);
  internal static unsafe void fcc(IcCuiProfile* profile, IcMenu* item) => CuiAdd(profile, item);
  internal static unsafe void fbu(IcCuiProfile* profile, IcToolbar* item) => CuiAdd(profile, item);
  internal static unsafe void faj(IcCuiProfile* profile, IcRibbonTab* item) => CuiAdd(profile, item);
  internal static unsafe void fai(IcCuiProfile* profile, IcRibbonTabSelector* item) => CuiAdd(profile, item);

  internal static unsafe void eyw(IcCuiProfile* profile, IcAppButton* item)
  {
    CuiAdd(profile, item);
    Cui(profile).AppButton = new IntPtr(item);
  }

  internal static unsafe void ezk(IcCuiProfile* profile, IcQuickAccessToolbar* item)
  {
    CuiAdd(profile, item);
    Cui(profile).Qat = new IntPtr(item);
  }

  /// <summary>The stand-in host loads no MNL files.</summary>
  internal static unsafe short fcj(IcCuiProfile* profile) => 0;

  internal static unsafe void fbb(IcCuiProfile* profile, IcCuiProfile* source)
  {
    CuiProfileRecord from = Cui(source), to = Cui(profile);
    to.Items.AddRange(from.Items);
    to.Qat = from.Qat;
    to.AppButton = from.AppButton;
    to.Modified = true;
  }

  internal static unsafe void ezf(IcCuiProfile* profile, IcCuiVersioned* element) => Cui(profile).Modified = true;
  internal static unsafe int ezf(IcCuiProfile* profile, CUI_VERSION version) => (int)version;
  internal static unsafe void ezd(IcCuiProfile* profile) => Cui(profile).Modified = true;
  internal static unsafe CUI_ITEMS ezc(IcCuiProfile* profile) => Cui(profile).Modified ? (CUI_ITEMS)LanlaZa.Internal.Windows.CuiItems.ALL : 0;
  internal static unsafe void ezb(IcCuiProfile* profile) => Cui(profile).Modified = false;
  internal static unsafe bool fba(IcCuiProfile* profile) => Cui(profile).LoadedFrom != null;
  internal static unsafe bool faz(IcCuiProfile* profile) => false;

  internal static unsafe void CuiProfileLoad(IcCuiProfile* profile, string path)
  {
    if (!File.Exists(path)) throw new FileNotFoundException("CUI file not found", path);
    Cui(profile).LoadedFrom = path;
  }

  internal static unsafe CUI_ITEMS CuiProfileImport(IcCuiProfile* profile, string path, CUI_ITEMS items)
  {
    if (!File.Exists(path)) throw new FileNotFoundException("CUI file not found", path);
    Cui(profile).Modified = true;
    return items;
  }

  internal static unsafe void exv(IcString* target, IcString* source) => NativeStrings.Set(target, new string(NativeStrings.Buffer(source)));
  internal static unsafe void exw(IcString* target) => NativeStrings.Release(target);
  internal static unsafe void fde(OdString* target) => NativeStrings.Release(target);

  /// <summary>The stand-in host keeps no context menus of its own to remove.</summary>
  internal static unsafe void icedRemoveObjectContextMenu(OdRxClass* runtimeClass, IcEdUIContext* context) { }
}
