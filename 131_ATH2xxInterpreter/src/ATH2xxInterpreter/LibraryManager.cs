using System;
using System.Runtime.InteropServices;

namespace ATH2xxInterpreter
{
    /// <summary>
    /// Loads the native wrapper library from its path and finds its exports by name.
    /// </summary>
    public static class LibraryManager
    {
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr module);

        [DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddressNative(IntPtr module, string procName);

        /// <summary>
        /// Handle of the library loaded, IntPtr.Zero when it could not be loaded.
        /// </summary>
        public static IntPtr LibraryLoader(string libraryPath)
        {
            return LoadLibrary(libraryPath);
        }

        public static bool LibraryUnLoader(IntPtr libraryHandle)
        {
            return FreeLibrary(libraryHandle);
        }

        /// <summary>
        /// Address of the export, IntPtr.Zero when the library has none of that name.
        /// </summary>
        public static IntPtr GetProcAddress(IntPtr libraryHandle, string functionName)
        {
            return GetProcAddressNative(libraryHandle, functionName);
        }
    }
}
