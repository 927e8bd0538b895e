/*
 * Managed wrappers over native menu, ribbon, status-bar and customization-profile objects, each
 * holding a raw pointer to its native counterpart and handing it out through GetImpObj. CuiProfile
 * forwards each operation to a Module1 routine with its own pointer and the pointers of any
 * wrapper arguments, and wraps any non-null native result in a new managed object. Menus are plain
 * managed trees: every MenuItem takes a process-wide numeric ID, and command IDs coming back from
 * native code are routed down the tree to the item whose ID matches, which raises its Click event.
 * Status-bar and tray types wrap native pointers through a disposable base class and expose mouse,
 * deletion and close events.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaZa.Internal.Windows
{
    using System;

    public sealed partial class CuiProfile : IDisposable
    {
        /// <summary>
        /// Native profile this wrapper forwards to; set to null on disposal, after which every
        /// method below passes null to Module1.
        /// </summary>
        private unsafe IcCuiProfile* _CuiProfile;
        /// <summary>
        /// Not read or written anywhere in this part of the class.
        /// </summary>
        private bool _menu;

        /// <summary>
        /// Only drops the managed reference; no native release call is made here.
        /// </summary>
        private unsafe void ReleaseImpObj()
        {
            this._CuiProfile = null;
        }

        internal unsafe IcCuiProfile* GetImpObj()
        {
            return this._CuiProfile;
        }

        /// <summary>
        /// Maps a row-item interface to the native row-item pointer by testing concrete wrapper
        /// types in the listed order and casting the first match's pointer. A null argument fails
        /// every "as" test and returns null, as does any type not listed.
        /// </summary>
        internal static unsafe IcRibbonRowItem* GetIRibbonRowItemUnMdg(IRibbonRowItem pointer)
        {
            RibbonRowPanel panel = pointer as RibbonRowPanel;
            if (panel != null)
            {
                return (IcRibbonRowItem*) panel.GetImpObj();
            }
            RibbonSeparator separator = pointer as RibbonSeparator;
            if (separator != null)
            {
                return (IcRibbonRowItem*) separator.GetImpObj();
            }
            RibbonCommandItem item = pointer as RibbonCommandItem;
            if (item != null)
            {
                return (IcRibbonRowItem*) item.GetImpObj();
            }
            RibbonButton button = pointer as RibbonButton;
            if (button != null)
            {
                return (IcRibbonRowItem*) button.GetImpObj();
            }
            RibbonControl control = pointer as RibbonControl;
            if (control != null)
            {
                return (IcRibbonRowItem*) control.GetImpObj();
            }
            RibbonMenuButton button2 = pointer as RibbonMenuButton;
            if (button2 != null)
            {
                return (IcRibbonRowItem*) button2.GetImpObj();
            }
            RibbonSplitButton button3 = pointer as RibbonSplitButton;
            if (button3 != null)
            {
                return (IcRibbonRowItem*) button3.GetImpObj();
            }
            return null;
        }

        /// <summary>
        /// Same type-probing scheme as the ribbon variant, limited to the two QAT wrapper types;
        /// null or any other implementation yields null.
        /// </summary>
        internal static unsafe IcQatItem* GetIQatItemUnMdg(IQatItem pointer)
        {
            QatCommandItem item = pointer as QatCommandItem;
            if (item != null)
            {
                return (IcQatItem*) item.GetImpObj();
            }
            QatControl control = pointer as QatControl;
            if (control != null)
            {
                return (IcQatItem*) control.GetImpObj();
            }
            return null;
        }

        /// <summary>
        /// Tries the pop-up item before the command item; both derive from MenuMacro, and null or
        /// any other type yields null.
        /// </summary>
        internal static unsafe IcAppButtonItem* GetIAppButtonItemUnMdg(IAppButtonItem pointer)
        {
            AppButtonPopItem item = pointer as AppButtonPopItem;
            if (item != null)
            {
                return (IcAppButtonItem*) item.GetImpObj();
            }
            AppButtonCommandItem item2 = pointer as AppButtonCommandItem;
            if (item2 != null)
            {
                return (IcAppButtonItem*) item2.GetImpObj();
            }
            return null;
        }

        /// <summary>
        /// Returns a fresh wrapper on each call, so two calls give two distinct managed objects
        /// around the same native toolbar; null means Module1.ezm returned no toolbar.
        /// </summary>
        public unsafe QuickAccessToolbar GetActiveQuickAccessToolbar()
        {
            IcQuickAccessToolbar* toolbarPtr = Module1.ezm(this._CuiProfile);
            if (toolbarPtr != null)
            {
                // Keeps this wrapper reachable until the native call has returned, so it cannot be
                // collected while its raw pointer is in use; the same pattern closes every method
                // below.
                GC.KeepAlive(this);
                return new QuickAccessToolbar(toolbarPtr);
            }
            GC.KeepAlive(this);
            return null;
        }

        public unsafe AppButton GetActiveAppButton()
        {
            IcAppButton* buttonPtr = Module1.eyz(this._CuiProfile);
            if (buttonPtr != null)
            {
                GC.KeepAlive(this);
                return new AppButton(buttonPtr);
            }
            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// The signed key combination is reinterpreted bit for bit, so -1 reaches native code as
        /// 4294967295; a null native result becomes a null Menu.
        /// </summary>
        public unsafe Menu GetMenuByKeyCombo(int nKeyCombo)
        {
            IcMenu* menuPtr = Module1.fce(this._CuiProfile, unchecked((uint) nKeyCombo));
            if (menuPtr != null)
            {
                GC.KeepAlive(this);
                return new Menu(menuPtr);
            }
            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Resolves the panel's native pointer first, so a null pPanel throws
        /// NullReferenceException before any native call; a null native tab result is returned as
        /// null.
        /// </summary>
        public unsafe RibbonTab GetHolderOf(RibbonPanel pPanel)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcRibbonPanel* panelPtr = pPanel.GetImpObj();
            IcRibbonTab* tabPtr = Module1.faq(profilePtr, panelPtr);
            if (tabPtr != null)
            {
                GC.KeepAlive(this);
                return new RibbonTab(tabPtr);
            }
            GC.KeepAlive(this);
            return null;
        }

        public void SetRibbonTabs(System.Collections.Generic.List<RibbonTab> tabs)
        {
        }

        public void SetRibbonTabSelectors(System.Collections.Generic.List<RibbonTabSelector> tabSelectors)
        {
        }

        /// <summary>
        /// The boolean result is whatever Module1.fbp reports; a null workspace throws before the
        /// native call is made.
        /// </summary>
        public unsafe bool SaveToWorkspace(Workspace workspace)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcWorkspace* workspacePtr = workspace.GetImpObj();
            // Result passed through unchanged.
            bool flag = Module1.fbp(profilePtr, workspacePtr);
            GC.KeepAlive(this);
            return flag;
        }

        public unsafe bool SaveToDefaultWorkspace()
        {
            // Uses only this profile's pointer; no workspace argument is involved.
            bool flag = Module1.fbo(this._CuiProfile);
            GC.KeepAlive(this);
            return flag;
        }

        /// <summary>
        /// A null workspace throws NullReferenceException when its pointer is read, before
        /// Module1.fbm runs.
        /// </summary>
        public unsafe bool AddWorkspace(Workspace workspace)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcWorkspace* workspacePtr = workspace.GetImpObj();
            bool flag = Module1.fbm(profilePtr, workspacePtr);
            GC.KeepAlive(this);
            return flag;
        }

        /// <summary>
        /// Each Add method below follows one shape: read this profile's pointer, read the
        /// argument's native pointer, hand both to Module1; a null argument throws before the
        /// native call.
        /// </summary>
        public unsafe void AddMenuMacro(MenuMacro newMenuMacro)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcMenuMacro* newMenuMacroPtr = newMenuMacro.GetImpObj();
            Module1.fcd(profilePtr, newMenuMacroPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddMenu(Menu newMenu)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcMenu* menuPtr = newMenu.GetImpObj();
            Module1.fcc(profilePtr, menuPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddToolbar(Toolbar newToolbar)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcToolbar* toolbarPtr = newToolbar.GetImpObj();
            Module1.fbu(profilePtr, toolbarPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddRibbonTab(RibbonTab newTab)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcRibbonTab* tabPtr = newTab.GetImpObj();
            Module1.faj(profilePtr, tabPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddRibbonTabSelector(RibbonTabSelector newTabSel)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcRibbonTabSelector* tabSelPtr = newTabSel.GetImpObj();
            Module1.fai(profilePtr, tabSelPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddAppButton(AppButton newAppBtn)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcAppButton* appBtnPtr = newAppBtn.GetImpObj();
            Module1.eyw(profilePtr, appBtnPtr);
            GC.KeepAlive(this);
        }

        public unsafe void AddQat(QuickAccessToolbar newQat)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcQuickAccessToolbar* toolbarPtr = newQat.GetImpObj();
            Module1.ezk(profilePtr, toolbarPtr);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns Module1.fcj's short result unchanged.
        /// </summary>
        public unsafe short LoadMenuMnlFiles()
        {
            short num = Module1.fcj(this._CuiProfile);
            GC.KeepAlive(this);
            return num;
        }

        /// <summary>
        /// Convenience overload that calls the two-argument Load with false.
        /// </summary>
        public void Load(string cuiFilePath)
        {
            this.Load(cuiFilePath, false);
        }

        /// <summary>
        /// Defaults the item selection to CuiItems.ALL and the third argument to true.
        /// </summary>
        public CuiItems Import(string srcFilePath)
        {
            return this.Import(srcFilePath, CuiItems.ALL, true);
        }

        /// <summary>
        /// Keeps the caller's item selection but still passes true as the third argument.
        /// </summary>
        public CuiItems Import(string srcFilePath, CuiItems option)
        {
            return this.Import(srcFilePath, option, true);
        }

        /// <summary>
        /// Reads the source profile's field directly, so a null srcProfile throws
        /// NullReferenceException; only this wrapper is kept alive for the call.
        /// </summary>
        public unsafe void UpdateFrom(CuiProfile srcProfile)
        {
            Module1.fbb(this._CuiProfile, srcProfile._CuiProfile);
            GC.KeepAlive(this);
        }

        public unsafe void UpdateVersion(CuiVersioned pElem)
        {
            IcCuiProfile* profilePtr = this._CuiProfile;
            IcCuiVersioned* versionedPtr = pElem.GetImpObj();
            Module1.ezf(profilePtr, versionedPtr);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The enum passes through sbyte, keeping only its low 8 bits; a value of 1 arrives as
        /// CUI_VERSION 1.
        /// </summary>
        public unsafe int UpdateVersion(CuiVersion verType)
        {
            int num = Module1.ezf(this._CuiProfile, (CUI_VERSION) ((sbyte) verType));
            GC.KeepAlive(this);
            return num;
        }

        public unsafe void OnWorkspaceModified()
        {
            Module1.ezd(this._CuiProfile);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The native flags are cast straight to CuiItems, so both enums share one bit layout.
        /// </summary>
        public unsafe CuiItems GetModified()
        {
            CUI_ITEMS cuiitems = Module1.ezc(this._CuiProfile);
            GC.KeepAlive(this);
            return (CuiItems) cuiitems;
        }

        public unsafe void ClearModifiedState()
        {
            Module1.ezb(this._CuiProfile);
            GC.KeepAlive(this);
        }

        public unsafe bool IsFullyLoaded()
        {
            bool flag = Module1.fba(this._CuiProfile);
            GC.KeepAlive(this);
            return flag;
        }

        public unsafe bool CheckUserVersionChanged()
        {
            bool flag = Module1.faz(this._CuiProfile);
            GC.KeepAlive(this);
            return flag;
        }

        /// <summary>
        /// Only the disposing path clears the pointer; a call with false does nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseImpObj();
            }
        }

        /// <summary>
        /// Clears the pointer, then suppresses finalization so Dispose(false) will not run for this
        /// instance later.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal struct IcString
{
    private long _storage;

    /// <summary>
    /// Skips the copy when the target is null; the source pointer is passed on unchecked.
    /// </summary>
    public static unsafe void CopyFrom(IcString* target, IcString* source)
    {
        if (target != null)
        {
            Module1.exv(target, source);
        }
    }

    /// <summary>
    /// Forwards the pointer unconditionally, including null.
    /// </summary>
    public static unsafe void Destroy(IcString* target)
    {
        Module1.exw(target);
    }
}

/// <summary>
/// Another opaque 8-byte native layout, released only through Module1.fde.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal struct OdString
{
    private long _storage;

    public static unsafe void Release(OdString* target)
    {
        Module1.fde(target);
    }
}

namespace NativeLayouts
{
    using System;

    [NativeCppClass]
    internal struct NativeAssignable
    {
        public static unsafe void Assign(NativeAssignable* target, NativeAssignable* source)
        {
        }
    }
}

namespace LanlaZa.Internal.Windows
{
    using System;

    public class AppButtonCommandItem : MenuMacro, IAppButtonItem
    {
        /// <summary>
        /// Native command-item pointer for this wrapper, cleared when disposed with disposing set
        /// to true.
        /// </summary>
        private unsafe IcAppButtonCommandItem* _AppButtonCommandItem;

        private unsafe void ReleaseImpObj()
        {
            this._AppButtonCommandItem = null;
        }

        internal unsafe IcAppButtonCommandItem* GetImpObj()
        {
            return this._AppButtonCommandItem;
        }

        /// <summary>
        /// The finally block guarantees base.Dispose(true) runs even if clearing the field throws;
        /// the finalizer path forwards false without touching the field.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this._AppButtonCommandItem = null;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public class AppButtonPopItem : MenuMacro, IAppButtonItem
    {
        /// <summary>
        /// Native pop-up item pointer, handled exactly like the command item's pointer.
        /// </summary>
        private unsafe IcAppButtonPopItem* _AppButtonPopItem;

        private unsafe void ReleaseImpObj()
        {
            this._AppButtonPopItem = null;
        }

        internal unsafe IcAppButtonPopItem* GetImpObj()
        {
            return this._AppButtonPopItem;
        }

        /// <summary>
        /// Mirrors the command item's disposal: clear the field, then always chain to the base with
        /// the same flag.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this._AppButtonPopItem = null;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

namespace LanlaZa.Windows
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using Teigha.Runtime;

    /// <summary>
    /// Root of the managed menu tree; each node owns an untyped list of child items.
    /// </summary>
    public abstract class Menu
    {
        /// <summary>
        /// Shared backing store for every MenuItemCollection built over this menu; code reading it
        /// casts each entry to MenuItem, so other types placed here cause InvalidCastException
        /// there.
        /// </summary>
        internal ArrayList m_menuItems;

        protected Menu()
        {
            this.m_menuItems = new ArrayList();
        }

        /// <summary>
        /// Builds a new view on every read; all views share m_menuItems, so changes through one
        /// show in every other.
        /// </summary>
        public MenuItemCollection MenuItems =>
            new MenuItemCollection(this);
    }

    /// <summary>
    /// A menu node that is also a menu; an item with children acts as a submenu and forwards
    /// commands instead of handling them.
    /// </summary>
    public class MenuItem : Menu
    {
        /// <summary>
        /// Unique ID handed out at construction, matched against command IDs from native code.
        /// </summary>
        private uint m_id;
        private bool m_checked;
        private bool m_enabled;
        private Icon m_icon;
        private EventHandler m_pClickEvent;
        private string m_text;
        private string m_value;
        private bool m_visible;
        /// <summary>
        /// Process-wide counter shared by all items; incremented before use, so the first item gets
        /// 1.
        /// </summary>
        private static uint m_menuID;

        /// <summary>
        /// Routes a command ID depth-first: any item with children only forwards to each child, and
        /// only a leaf whose ID matches raises Click. A submenu's own handler never fires through
        /// this path, and every child is visited even after a match.
        /// </summary>
        internal void OnCommand(uint id)
        {
            if (base.m_menuItems.Count != 0)
            {
                foreach (MenuItem current in base.m_menuItems)
                {
                    current.OnCommand(id);
                }
            }
            else if ((id == this.m_id) && (this.m_pClickEvent != null))
            {
                this.m_pClickEvent(this, EventArgs.Empty);
            }
        }

        public MenuItem(string value)
        {
            this.m_text = value;
            this.m_visible = true;
            this.m_enabled = true;
            this.m_checked = false;
            this.m_value = string.Empty;
            // Three items built in a row receive IDs 1, 2 and 3; nothing resets the counter.
            m_menuID++;
            this.m_id = m_menuID;
        }

        /// <summary>
        /// Read-only; the constructor sets it false and no member here changes it.
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.m_checked;
            }
        }

        /// <summary>
        /// Constructor default is true and nothing here changes it.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.m_enabled;
            }
        }

        /// <summary>
        /// Constructor default is true and nothing here changes it.
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.m_visible;
            }
        }

        /// <summary>
        /// Never assigned in the code shown, so it reads as null.
        /// </summary>
        public Icon Icon
        {
            get
            {
                return this.m_icon;
            }
        }

        public string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
            }
        }

        public event EventHandler Click
        {
            add
            {
                this.m_pClickEvent = (EventHandler) Delegate.Combine(this.m_pClickEvent, value);
            }
            remove
            {
                this.m_pClickEvent = (EventHandler) Delegate.Remove(this.m_pClickEvent, value);
            }
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// check and the call cannot lead to invoking null.
        /// </summary>
        public void raise_Click(object sender, EventArgs e)
        {
            EventHandler handler = this.m_pClickEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Used by the context-menu dispatcher to find the clicked item.
        /// </summary>
        internal uint ID
        {
            get
            {
                return this.m_id;
            }
        }
    }

    /// <summary>
    /// A live view over the owner's list rather than a copy; every member forwards to
    /// m_owner.m_menuItems.
    /// </summary>
    public sealed class MenuItemCollection : IList
    {
        private protected Menu m_owner;

        public MenuItemCollection(Menu owner)
        {
            this.m_owner = owner;
        }

        /// <summary>
        /// Accepts any object, including non-MenuItem values that later make the typed indexer and
        /// the dispatch loops throw InvalidCastException.
        /// </summary>
        int IList.Add(object value) =>
            this.m_owner.m_menuItems.Add(value);

        public int Add(MenuItem value) =>
            this.m_owner.m_menuItems.Add(value);

        bool IList.Contains(object value) =>
            this.m_owner.m_menuItems.Contains(value);

        public bool Contains(MenuItem value) =>
            this.m_owner.m_menuItems.Contains(value);

        int IList.IndexOf(object value) =>
            this.m_owner.m_menuItems.IndexOf(value);

        public int IndexOf(MenuItem value) =>
            this.m_owner.m_menuItems.IndexOf(value);

        void IList.Insert(int index, object value)
        {
            this.m_owner.m_menuItems.Insert(index, value);
        }

        public void Insert(int index, MenuItem value)
        {
            this.m_owner.m_menuItems.Insert(index, value);
        }

        void IList.Remove(object value)
        {
            this.m_owner.m_menuItems.Remove(value);
        }

        public void Remove(MenuItem value)
        {
            this.m_owner.m_menuItems.Remove(value);
        }

        void ICollection.CopyTo(Array arr, int index)
        {
            this.m_owner.m_menuItems.CopyTo(arr, index);
        }

        public void CopyTo(MenuItem[] arr, int index)
        {
            this.m_owner.m_menuItems.CopyTo(arr, index);
        }

        public void Clear()
        {
            this.m_owner.m_menuItems.Clear();
        }

        public void RemoveAt(int index)
        {
            this.m_owner.m_menuItems.RemoveAt(index);
        }

        public IEnumerator GetEnumerator() =>
            this.m_owner.m_menuItems.GetEnumerator();

        public int Count =>
            this.m_owner.m_menuItems.Count;

        public bool IsFixedSize =>
            false;

        public bool IsReadOnly =>
            false;

        /// <summary>
        /// The getter casts, so an entry added through the untyped interface that is not a MenuItem
        /// throws InvalidCastException here.
        /// </summary>
        public MenuItem this[int index]
        {
            get
            {
                return (MenuItem) this.m_owner.m_menuItems[index];
            }
            set
            {
                this.m_owner.m_menuItems[index] = value;
            }
        }

        object IList.this[int index]
        {
            get
            {
                return this.m_owner.m_menuItems[index];
            }
            set
            {
                this.m_owner.m_menuItems[index] = value;
            }
        }

        bool ICollection.IsSynchronized =>
            false;

        /// <summary>
        /// No synchronization object is offered; callers that lock on it would lock on null and get
        /// ArgumentNullException.
        /// </summary>
        object ICollection.SyncRoot =>
            null;
    }

    public class ContextMenuExtension : Menu
    {
        /// <summary>
        /// Registration handle; Unregister requires it to be non-null and clears it afterwards.
        /// </summary>
        private ContextMenuExtensionImpl m_impl = null;
        private System.EventHandler m_pPopupEvent;
        private string m_title;

        public ContextMenuExtension()
        {
            this.m_title = string.Empty;
        }

        public string Title
        {
            get
            {
                return this.m_title;
            }
            set
            {
                this.m_title = value;
            }
        }

        public event EventHandler Popup
        {
            add
            {
                this.m_pPopupEvent = (System.EventHandler) Delegate.Combine(this.m_pPopupEvent, value);
            }
            remove
            {
                this.m_pPopupEvent = (System.EventHandler) Delegate.Remove(this.m_pPopupEvent, value);
            }
        }

        /// <summary>
        /// Invokes the field directly after the null check rather than through a local copy.
        /// </summary>
        public void raise_Popup(object sender, EventArgs e)
        {
            if (this.m_pPopupEvent != null)
            {
                this.m_pPopupEvent(sender, e);
            }
        }

        /// <summary>
        /// Detaches this extension from the runtime class's native context-menu list, then drops
        /// the handle, so a second call throws InvalidOperationException.
        /// </summary>
        public unsafe void Unregister(RXClass runtimeClass)
        {
            if (null == m_impl)
                throw new InvalidOperationException("Context menu extension not registered");

            // The runtime class's unmanaged pointer and this extension's native context are both
            // reinterpreted as the native types icedRemoveObjectContextMenu expects.
            global::Module1.icedRemoveObjectContextMenu((OdRxClass*)runtimeClass.UnmanagedObject.ToPointer(), (IcEdUIContext*)m_impl.GetImpObj());
            m_impl = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Bridge that receives menu commands from native code through IIcMgdMenuProvider and maps
        /// them onto the owner's MenuItem tree.
        /// </summary>
        private sealed class ContextMenuExtensionImpl : RXObject, global::IIcMgdMenuProvider
        {
            private unsafe HMENU__* m_menu;

            /// <summary>
            /// Owning extension whose MenuItems are searched; must be set before onCommand runs or
            /// that call throws.
            /// </summary>
            public ContextMenuExtension m_owner;

            internal unsafe IcMgdMenuContext* GetImpObj()
            {
                return (IcMgdMenuContext*)UnmanagedObject.ToPointer();
            }

            /// <summary>
            /// Depth-first search that stops at the first match: an item's own ID is checked before
            /// its children, so for IDs 5 with child 7, command 7 skips item 5, descends, raises
            /// 7's Click and unwinds with true. Returns false if no item matches.
            /// </summary>
            private bool FireClickEvent(uint menuItemId, MenuItemCollection menuItems)
            {
                bool done = false;

                foreach (MenuItem item in menuItems)
                {
                    if (menuItemId == item.ID)
                    {
                        item.raise_Click(item, EventArgs.Empty);
                        done = true;
                        break;
                    }

                    // A failed subtree search leaves done false, so the loop carries on with the
                    // next sibling.
                    if (0 < item.MenuItems.Count)
                        done = FireClickEvent(menuItemId, item.MenuItems);

                    if (done)
                        break;
                }

                return done;
            }

            /// <summary>
            /// Entry point for native command notifications; the search result is discarded, so
            /// unmatched IDs are silently ignored.
            /// </summary>
            public void onCommand(uint menuItemId)
            {
                FireClickEvent(menuItemId, m_owner.MenuItems);
            }
        }
    }

    public sealed class StatusBarMouseDownEventArgs : EventArgs
    {
        private bool m_doubleClick;
        private int m_x;
        private int m_y;
        private MouseButtons m_button;

        /// <summary>
        /// The bool is marshalled as one byte to match the native caller's layout; all values are
        /// fixed at construction.
        /// </summary>
        internal StatusBarMouseDownEventArgs([MarshalAs(UnmanagedType.U1)] bool doubleclick, int x, int y, MouseButtons button)
        {
            this.m_doubleClick = doubleclick;
            this.m_x = x;
            this.m_y = y;
            this.m_button = button;
        }

        public int X =>
            this.m_x;

        public int Y =>
            this.m_y;

        public bool DoubleClick =>
            this.m_doubleClick;

        public MouseButtons Button =>
            this.m_button;
    }

    /// <summary>
    /// Base for status-bar entries; the raw pointer comes from the wrapper base and events are
    /// raised by callers through the raise_ methods.
    /// </summary>
    public abstract class StatusBarItem : DisposableWrapper
    {
        private StatusBarMouseDownEventHandler m_mouseDownEvent;
        private EventHandler m_deletedEvent;

        public event StatusBarMouseDownEventHandler MouseDown
        {
            add
            {
                this.m_mouseDownEvent = (StatusBarMouseDownEventHandler) Delegate.Combine(this.m_mouseDownEvent, value);
            }
            remove
            {
                this.m_mouseDownEvent = (StatusBarMouseDownEventHandler) Delegate.Remove(this.m_mouseDownEvent, value);
            }
        }

        /// <summary>
        /// Reads the delegate once into a local so concurrent removal cannot turn it null between
        /// the test and the call.
        /// </summary>
        public void raise_MouseDown(object sender, StatusBarMouseDownEventArgs e)
        {
            StatusBarMouseDownEventHandler handler = this.m_mouseDownEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler Deleted
        {
            add
            {
                this.m_deletedEvent = (EventHandler) Delegate.Combine(this.m_deletedEvent, value);
            }
            remove
            {
                this.m_deletedEvent = (EventHandler) Delegate.Remove(this.m_deletedEvent, value);
            }
        }

        public void raise_Deleted(object sender, EventArgs e)
        {
            EventHandler handler = this.m_deletedEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Passes the pointer and auto-delete flag straight to the wrapper base.
        /// </summary>
        protected StatusBarItem(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// Reinterprets the stored pointer; with the IntPtr.Zero used by Pane and TrayItem this
        /// yields null.
        /// </summary>
        internal unsafe IcUiStatusBarItem* GetImpObj()
        {
            return (IcUiStatusBarItem*) base.UnmanagedObject.ToPointer();
        }

        protected override void DeleteUnmanagedObject()
        {
        }
    }

    public sealed class Pane : StatusBarItem
    {
        /// <summary>
        /// Starts with no native object and auto-delete off.
        /// </summary>
        public Pane() : base(IntPtr.Zero, false)
        {
        }

        /// <summary>
        /// Same pointer as the base returns, typed as a pane.
        /// </summary>
        internal unsafe IcUiPane* GetImpObj()
        {
            return (IcUiPane*) base.UnmanagedObject.ToPointer();
        }
    }

    public sealed partial class PaneCollection : IList
    {
        /// <summary>
        /// Native status-bar manager the collection reads panes from.
        /// </summary>
        private unsafe CStatusBarManager* m_statusBar;

        /// <summary>
        /// Each call returns a new enumerator positioned before the first pane.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new PaneEnumerator(this);
        }

        /// <summary>
        /// Each explicit IList member casts to Pane, so a non-Pane argument throws
        /// InvalidCastException while null passes through as a null Pane.
        /// </summary>
        int IList.Add(object value)
        {
            return this.Add((Pane) value);
        }

        bool IList.Contains(object value)
        {
            return this.Contains((Pane) value);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf((Pane) value);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (Pane) value);
        }

        void IList.Remove(object value)
        {
            this.Remove((Pane) value);
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return null;
            }
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (Pane) value;
            }
        }

        /// <summary>
        /// Index-based enumerator that reads panes through the collection's indexer instead of a
        /// snapshot.
        /// </summary>
        private class PaneEnumerator : IEnumerator
        {
            public PaneCollection m_panes;
            /// <summary>
            /// Starts at -1, meaning before the first pane.
            /// </summary>
            public int m_pos;

            public PaneEnumerator(PaneCollection panes)
            {
                this.m_panes = panes;
                // Fields are set before the null check, but the exception still prevents use of
                // the instance.
                this.m_pos = -1;
                if (null == panes)
                {
                    throw new ArgumentNullException("panes");
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Count is read on every call, so panes added or removed mid-walk move the stop
                // point. With 3 panes the positions go 0, 1, 2 and the fourth call returns false;
                // with none, -1 is not below -1 and the first call returns false.
                int last = this.m_panes.Count - 1;
                int pos = this.m_pos;
                if (pos < last)
                {
                    this.m_pos = pos + 1;
                    return true;
                }
                return false;
            }

            public virtual void Reset()
            {
                // Back to before the first pane; Current must not be read until MoveNext has
                // returned true again.
                this.m_pos = -1;
            }

            public virtual object Current
            {
                get
                {
                    return this.m_panes[this.m_pos];
                }
            }
        }
    }

    public sealed class TrayItem : StatusBarItem
    {
        /// <summary>
        /// Like Pane, created without a native object and with auto-delete off.
        /// </summary>
        public TrayItem() : base(IntPtr.Zero, false)
        {
        }

        /// <summary>
        /// Returned untyped; callers cast it to whatever native tray type they need.
        /// </summary>
        internal unsafe void* GetImpObj()
        {
            return base.UnmanagedObject.ToPointer();
        }
    }

    public sealed class TrayItemBubbleWindowClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Reason passed in by the code that closes the bubble window; fixed for the life of the
        /// arguments.
        /// </summary>
        private TrayItemBubbleWindowCloseReason m_closeReason;

        internal TrayItemBubbleWindowClosedEventArgs(TrayItemBubbleWindowCloseReason closereason)
        {
            this.m_closeReason = closereason;
        }

        public TrayItemBubbleWindowCloseReason CloseReason =>
            this.m_closeReason;
    }

    /// <summary>
    /// Disposable wrapper for a tray bubble that exposes a single Closed event.
    /// </summary>
    public class TrayItemBubbleWindow : DisposableWrapper
    {
        private TrayItemBubbleWindowClosedEventHandler m_closedEvent;

        public TrayItemBubbleWindow()
        {
        }

        protected override void DeleteUnmanagedObject()
        {
        }

        public event TrayItemBubbleWindowClosedEventHandler Closed
        {
            add
            {
                this.m_closedEvent = (TrayItemBubbleWindowClosedEventHandler) Delegate.Combine(this.m_closedEvent, value);
            }
            remove
            {
                this.m_closedEvent = (TrayItemBubbleWindowClosedEventHandler) Delegate.Remove(this.m_closedEvent, value);
            }
        }

        /// <summary>
        /// Reads the handler into a local before the null test, like the status-bar item events.
        /// </summary>
        public void raise_Closed(object sender, TrayItemBubbleWindowClosedEventArgs e)
        {
            TrayItemBubbleWindowClosedEventHandler handler = this.m_closedEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
