using System.Drawing;
using System.Reflection;
using Microsoft.Win32;

namespace Utils
{
    /// <summary>
    /// Display scaling: the program draws correctly only at 100 % or with the system scaling
    /// override that the updates window writes for its executable.
    /// </summary>
    public static class DpiManager
    {
        private const string LAYERS_PATH = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";

        /// <summary>
        /// True when the display is scaled above 100 % and no DPIUNAWARE override is stored for
        /// the running executable.
        /// </summary>
        public static bool OverrideScalingRequired()
        {
            using (var graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                if (graphics.DpiX <= 96f)
                    return false;
            }

            var exeFilePath = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            using (var key = Registry.CurrentUser.OpenSubKey(LAYERS_PATH))
            {
                var value = key?.GetValue(exeFilePath) as string;
                return value == null || !value.Contains("DPIUNAWARE");
            }
        }
    }
}
