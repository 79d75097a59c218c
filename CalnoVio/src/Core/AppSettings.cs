/*
 * Reads and writes the close-to-tray preference as a DWORD under the current user's registry key.
 */
using System;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace CalnoVio.Core
{
    public static class AppSettings
    {
        const string REG_ROOT = @"Software\Elrivex\RemoteClient";

        const string VAL_CLOSE_ON_TRAY = "CloseOnTray";

        /// <summary>
        /// Defaults to true when the key or value is missing or reading throws; any non-zero value
        /// means true. The setter stores 1 or 0 and ignores write errors.
        /// </summary>
        public static bool CloseOnTray
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_ROOT))
                        if (key != null)
                            return Convert.ToInt32(
                                key.GetValue(VAL_CLOSE_ON_TRAY, 1)) != 0;
                }
                catch { }

                return true;
            }
            set
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_ROOT))
                        key?.SetValue(VAL_CLOSE_ON_TRAY,
                            value ? 1 : 0, RegistryValueKind.DWord);
                }
                catch { }
            }
        }
    }
}
