/*
 * Declares kernel32 calls to load a native library at run time, look up an exported function by
 * name, and release it.
 */
using System;
using System.Runtime.InteropServices;

namespace CalreNo
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
