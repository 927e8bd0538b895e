/*
 * Loads a CUI file into the native profile, or imports items from another file into it, by passing
 * the native handle and path to Module1. GC.KeepAlive keeps the wrapper alive until the native
 * call returns.
 */
namespace LanlaZa.Internal.Windows
{
    using System;

    public sealed partial class CuiProfile
    {
        public unsafe void Load(string cuiFilePath, bool menu)
        {
            this._menu = menu;
            Module1.CuiProfileLoad(this._CuiProfile, cuiFilePath);
            GC.KeepAlive(this);
        }

        public unsafe CuiItems Import(string srcFilePath, CuiItems option, bool loadPartialMenu)
        {
            CUI_ITEMS cuiitems = Module1.CuiProfileImport(this._CuiProfile, srcFilePath, (CUI_ITEMS) option);
            GC.KeepAlive(this);
            return (CuiItems) cuiitems;
        }
    }
}
