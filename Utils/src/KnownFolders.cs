using System;
using System.Runtime.InteropServices;

namespace Utils
{
    public static class KnownFolders
    {
        [DllImport("shell32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int SHGetKnownFolderPath(
           [In] ref Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        /// <summary>
        /// Downloads has no Environment.SpecialFolder value, so the shell known-folder API is used.
        /// This field is not readonly because it is passed by ref.
        /// </summary>
        private static Guid FOLDERID_Downloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        public static string GetDownloadsPath()
        {
            string downloadsPath;
            IntPtr pszPath;

            // A non-zero HRESULT or a null path means the lookup failed, and the profile-relative
            // guess below is used instead, as it is where the shell API does not exist.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && SHGetKnownFolderPath(ref FOLDERID_Downloads, 0, IntPtr.Zero, out pszPath) == 0 && pszPath != IntPtr.Zero)
            {
                try
                {
                    downloadsPath = Marshal.PtrToStringUni(pszPath);
                }
                finally
                {
                    // SHGetKnownFolderPath allocates the string with the COM task allocator, so it
                    // must be freed with FreeCoTaskMem even when the string conversion throws.
                    Marshal.FreeCoTaskMem(pszPath);
                }
            }
            else
            {
                downloadsPath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            }

            return downloadsPath;
        }
    }
}
