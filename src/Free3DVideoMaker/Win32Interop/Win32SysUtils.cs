/*
 * Exposes kernel32's LoadLibrary, GetProcAddress and FreeLibrary for loading a native module at
 * run time and resolving its exports by name.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Free3DVideoMaker.Win32Interop
{
    public class Win32SysUtils
    {
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);

        /// <summary>
        /// GetProcAddress accepts only ANSI names, hence ExactSpelling with CharSet.Ansi; a missing
        /// export yields IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr module, string procName);
    }
}
