/*
 * Uses SetupAPI on the network-adapter device class to list present adapters, match them by
 * hardware ID, remove them, and look up the connection name Windows shows for one. Each routine
 * opens its own device information set of present network devices, walks it by index and destroys
 * it in a finally block; no handle is kept between calls. Devices are identified across calls by
 * instance ID. Remove therefore enumerates again after each removal attempt to confirm the device
 * is gone, and falls back to pnputil when SetupAPI leaves it present.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace BrabeVo
{
    /// <summary>
    /// Enumeration and removal of network-adapter device nodes through SetupAPI.
    /// </summary>
    internal static class NetDevices
    {
        private const int DIGCF_PRESENT = 0x00000002;
        private const int SPDRP_DEVICEDESC = 0x00000000;
        private const int SPDRP_HARDWAREID = 0x00000001;
        private const int DIF_REMOVE = 0x00000005;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_NO_MORE_ITEMS = 259;
        private const int DICS_FLAG_GLOBAL = 0x00000001;
        private const int DIREG_DRV = 0x00000002;
        private const int KEY_READ = 0x20019;

        /// <summary>
        /// Wraps a native registry key handle as a SafeRegistryHandle without taking ownership.
        /// Disposing the wrapper, or a RegistryKey built on it, leaves the handle open for the
        /// caller to close.
        /// </summary>
        private sealed class SafeRegistryHandleWrapper : IDisposable
        {
            public Microsoft.Win32.SafeHandles.SafeRegistryHandle Handle { get; }
            public SafeRegistryHandleWrapper(IntPtr h)
            {
                Handle = new Microsoft.Win32.SafeHandles.SafeRegistryHandle(h, false);
            }
            public void Dispose() { Handle.Dispose(); }
        }

        private static readonly Guid GUID_DEVCLASS_NET =
            new Guid("4d36e972-e325-11ce-bfc1-08002be10318");

        [StructLayout(LayoutKind.Sequential)]
        private struct SP_DEVINFO_DATA
        {
            /// <summary>
            /// SetupAPI accepts the struct only when cbSize equals its marshalled size, so every
            /// enumeration loop sets it before each call.
            /// </summary>
            public int cbSize;
            public Guid ClassGuid;
            public uint DevInst;
            public IntPtr Reserved;
        }

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr SetupDiGetClassDevs(
            ref Guid classGuid, string enumerator, IntPtr hwndParent, int flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInfo(
            IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetupDiGetDeviceRegistryProperty(
            IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, int property,
            out int propertyRegDataType, byte[] propertyBuffer,
            int propertyBufferSize, out int requiredSize);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetupDiGetDeviceInstanceId(
            IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData,
            StringBuilder deviceInstanceId, int deviceInstanceIdSize, out int requiredSize);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiCallClassInstaller(
            int installFunction, IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr SetupDiOpenDevRegKey(
            IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData,
            int scope, int hwProfile, int keyType, int samDesired);

        [DllImport("advapi32.dll")]
        private static extern int RegCloseKey(IntPtr hKey);

        public static List<NetDevice> EnumerateNet()
        {
            List<NetDevice> result = new List<NetDevice>();
            Guid guid = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref guid, null, IntPtr.Zero, DIGCF_PRESENT);
            // SetupDiGetClassDevs signals failure with INVALID_HANDLE_VALUE (-1); zero is rejected
            // as well.
            if (set == IntPtr.Zero || set == new IntPtr(-1))
            {
                Log.Line("  SetupDiGetClassDevs failed (err=" + Marshal.GetLastWin32Error() + ")");
                return result;
            }
            try
            {
                SP_DEVINFO_DATA data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                int index = 0;
                // Enumeration goes by increasing index until the call returns false; on a normal
                // end the last error is ERROR_NO_MORE_ITEMS.
                while (SetupDiEnumDeviceInfo(set, index, ref data))
                {
                    NetDevice dev = new NetDevice();
                    dev.InstanceId = GetInstanceId(set, ref data);
                    dev.Description = GetStringProperty(set, ref data, SPDRP_DEVICEDESC);
                    dev.HardwareIds = GetMultiStringProperty(set, ref data, SPDRP_HARDWAREID);
                    // GetInstanceId returns "" when the ID cannot be read, and such devices are
                    // dropped, so each returned entry has a nonempty ID; its description and
                    // hardware IDs may still be empty.
                    if (!string.IsNullOrEmpty(dev.InstanceId)) result.Add(dev);
                    index++;
                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
                // The error is read right after the loop exits, so it belongs to the failing
                // SetupDiEnumDeviceInfo call; the devices gathered so far are still returned.
                int err = Marshal.GetLastWin32Error();
                if (err != ERROR_NO_MORE_ITEMS && err != 0)
                    Log.Line("  SetupDiEnumDeviceInfo ended with err=" + err);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return result;
        }

        /// <summary>Adapters whose hardware id matches the given string.</summary>
        public static List<NetDevice> FindElrivexAdapters(string hardwareId)
        {
            List<NetDevice> result = new List<NetDevice>();
            foreach (NetDevice dev in EnumerateNet())
            {
                // HardwareIds holds all IDs joined with ';', and the test is a substring search
                // that ignores case: "abc" matches an ID "root\xabcx", and an empty hardwareId
                // matches every adapter.
                if (dev.HardwareIds.IndexOf(hardwareId, StringComparison.OrdinalIgnoreCase) >= 0)
                    result.Add(dev);
            }
            return result;
        }

        /// <summary>
        /// Success is judged only by enumerating again, not by what the removal calls report. The
        /// SetupAPI result is just logged and then StillPresent decides; if the device remains,
        /// pnputil is tried and a second check gives the return value. The check compares instance
        /// IDs only, and hardwareId is passed along but not compared.
        /// </summary>
        public static bool Remove(NetDevice dev, string hardwareId)
        {
            Log.Line("  removing " + dev);
            if (RemoveViaSetupApi(dev))
                Log.Line("    SetupDiCallClassInstaller(DIF_REMOVE) reported success");
            else
                Log.Line("    SetupAPI removal did not succeed; trying pnputil");

            if (!StillPresent(dev.InstanceId, hardwareId))
            {
                Log.Line("    removed OK");
                return true;
            }

            // The instance ID is quoted so it reaches pnputil as one argument.
            ProcResult r = Proc.Run("pnputil.exe", "/remove-device \"" + dev.InstanceId + "\"");
            // The banner check only adds a log line; the presence check below runs either way.
            if (r.LooksLikeUsageBanner)
                Log.Line("    pnputil does not support /remove-device on this Windows build (added in Win10 2004) — fallback unavailable");

            if (!StillPresent(dev.InstanceId, hardwareId))
            {
                Log.Line("    removed OK (pnputil)");
                return true;
            }
            Log.Line("    STILL PRESENT after SetupAPI and pnputil");
            return false;
        }

        /// <summary>
        /// DIF_REMOVE needs the SP_DEVINFO_DATA from a live device set, so a fresh set is built and
        /// searched for the first entry whose instance ID matches, ignoring case. The method
        /// returns false when the set cannot be opened, no entry matches, or anything throws. The
        /// finally block destroys the set even after the early return.
        /// </summary>
        private static bool RemoveViaSetupApi(NetDevice target)
        {
            Guid guid = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref guid, null, IntPtr.Zero, DIGCF_PRESENT);
            if (set == IntPtr.Zero || set == new IntPtr(-1)) return false;
            try
            {
                SP_DEVINFO_DATA data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                int index = 0;
                while (SetupDiEnumDeviceInfo(set, index, ref data))
                {
                    string id = GetInstanceId(set, ref data);
                    if (string.Equals(id, target.InstanceId, StringComparison.OrdinalIgnoreCase))
                    {
                        bool ok = SetupDiCallClassInstaller(DIF_REMOVE, set, ref data);
                        if (!ok)
                            Log.Line("    DIF_REMOVE failed err=" + Marshal.GetLastWin32Error());
                        return ok;
                    }
                    index++;
                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
            }
            catch (Exception e)
            {
                Log.Line("    SetupAPI removal threw: " + e.Message);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return false;
        }

        /// <summary>
        /// Each call builds a full new enumeration, so a device counts as gone only once SetupAPI
        /// stops listing it as present.
        /// </summary>
        private static bool StillPresent(string instanceId, string hardwareId)
        {
            foreach (NetDevice dev in EnumerateNet())
                if (string.Equals(dev.InstanceId, instanceId, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Connection name Windows uses for an adapter, read from the registry.
        /// </summary>
        public static string GetConnectionName(NetDevice dev)
        {
            // There are two lookups. The device's driver key gives its NetCfgInstanceId, which
            // names the subkey under the network class key (the same class GUID as
            // GUID_DEVCLASS_NET) holding the Connection\Name value. A null at either step, or any
            // exception, yields null.
            string netCfgId = GetNetCfgInstanceId(dev);
            if (string.IsNullOrEmpty(netCfgId)) return null;
            try
            {
                string path =
                    @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\" +
                    netCfgId + @"\Connection";
                // The key is opened in the 64-bit registry view whatever the bitness of the
                // process.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.RegistryKey.OpenBaseKey(
                    Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64)
                    .OpenSubKey(path))
                {
                    return key == null ? null : key.GetValue("Name") as string;
                }
            }
            catch (Exception e)
            {
                Log.Line("  GetConnectionName failed: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Repeats the search in RemoveViaSetupApi, but opens the matching entry's driver key
        /// (DIREG_DRV, global scope, read access) and reads its NetCfgInstanceId string. Returns
        /// null when no entry matches, the key cannot be opened, or the value is missing or not a
        /// string.
        /// </summary>
        private static string GetNetCfgInstanceId(NetDevice dev)
        {
            Guid guid = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref guid, null, IntPtr.Zero, DIGCF_PRESENT);
            if (set == IntPtr.Zero || set == new IntPtr(-1)) return null;
            try
            {
                SP_DEVINFO_DATA data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                int index = 0;
                while (SetupDiEnumDeviceInfo(set, index, ref data))
                {
                    string id = GetInstanceId(set, ref data);
                    if (string.Equals(id, dev.InstanceId, StringComparison.OrdinalIgnoreCase))
                    {
                        IntPtr key = SetupDiOpenDevRegKey(set, ref data,
                            DICS_FLAG_GLOBAL, 0, DIREG_DRV, KEY_READ);
                        if (key == IntPtr.Zero || key == new IntPtr(-1)) return null;
                        try
                        {
                            // The wrapper does not own the handle, so disposing it and the
                            // RegistryKey leaves the handle open. RegCloseKey in the finally then
                            // closes it exactly once, even after the return inside the using.
                            using (var safe = new SafeRegistryHandleWrapper(key))
                            using (Microsoft.Win32.RegistryKey regKey =
                                Microsoft.Win32.RegistryKey.FromHandle(safe.Handle))
                            {
                                return regKey.GetValue("NetCfgInstanceId") as string;
                            }
                        }
                        finally
                        {
                            RegCloseKey(key);
                        }
                    }
                    index++;
                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
            }
            catch (Exception e)
            {
                Log.Line("  GetNetCfgInstanceId failed: " + e.Message);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return null;
        }

        private static string GetInstanceId(IntPtr set, ref SP_DEVINFO_DATA data)
        {
            int required;
            // The buffer is a fixed 512 characters; if the ID does not fit, or the call fails for
            // any other reason, the result is "" with no retry at a larger size.
            StringBuilder sb = new StringBuilder(512);
            if (SetupDiGetDeviceInstanceId(set, ref data, sb, sb.Capacity, out required))
                return sb.ToString();
            return "";
        }

        private static string GetStringProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            byte[] buf = GetProperty(set, ref data, prop);
            if (buf == null) return "";
            // The property bytes are UTF-16 text ending in a NUL, which is trimmed off; a missing
            // property gives "".
            return Encoding.Unicode.GetString(buf).TrimEnd('\0');
        }

        private static string GetMultiStringProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            byte[] buf = GetProperty(set, ref data, prop);
            if (buf == null) return "";
            // A multi-string is NUL-separated and ends with an extra NUL; empty pieces are
            // dropped, so the bytes of "A\0B\0\0" become "A;B".
            string raw = Encoding.Unicode.GetString(buf);
            string[] parts = raw.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(";", parts);
        }

        private static byte[] GetProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            int type;
            int required;
            // The first call passes no buffer, only to learn the required size; its return value
            // is expected to be false and is ignored. A required size of zero or less means the
            // property is absent or unreadable, and null is returned.
            SetupDiGetDeviceRegistryProperty(set, ref data, prop, out type, null, 0, out required);
            if (required <= 0)
            {
                Marshal.GetLastWin32Error();
                return null;
            }
            byte[] buf = new byte[required];
            // The second call fills a buffer of exactly the reported size; a failure here also
            // yields null.
            if (!SetupDiGetDeviceRegistryProperty(set, ref data, prop, out type, buf, buf.Length, out required))
                return null;
            return buf;
        }
    }
}
