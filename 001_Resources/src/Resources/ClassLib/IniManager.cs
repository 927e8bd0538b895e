/*
 * Exposes the Win32 Unicode INI file functions so managed code can read and write key values in
 * profile files.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace CalreNo
{
    public static class IniManager
    {
        /// <summary>
        /// Copies the value into lpReturnString, up to nSize characters, and returns the count
        /// copied.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnString,
        int nSize, string lpFilename);

        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);
    }
}
