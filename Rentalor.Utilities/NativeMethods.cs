/*
 * Declares two Win32 imports, with their BOOL returns and out value marshalled as managed bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Rentalor.Utilities
{
    /// <summary>
    /// The Windows functions that Rentalor calls directly.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error after a
        /// false return.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWow64Process(IntPtr hProcess, [MarshalAs(UnmanagedType.Bool)] out bool wow64Process);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
    }
}
