/*
 * Lists the network-class devices that are currently present, removes one by instance ID, and maps
 * a device to its network connection name, all through SetupAPI P/Invoke. Each SetupAPI-based
 * method opens its own device information set with SetupDiGetClassDevs, walks it with
 * SetupDiEnumDeviceInfo until that call fails, and destroys the set in a finally block, so no
 * handle is shared between calls. Remove first tries class-installer removal and then checks the
 * result with a fresh enumeration. Only if the device is still listed does it run pnputil, and a
 * second enumeration decides the outcome. GetConnectionName reads the device's NetCfgInstanceId
 * from its driver key and uses it to build the registry path of the connection name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace BrabeVo
{
    // Enumerates and removes network adapters through SetupAPI.
    //
    // pnputil.exe only gained a /remove-device verb in Windows 10 version
    // 2004; on older builds it prints its usage banner. SetupAPI removal is
    // therefore tried first and pnputil is only the fallback.
    internal static class NetDevices
    {
        static readonly Guid GUID_DEVCLASS_NET = new Guid("4d36e972-e325-11ce-bfc1-08002be10318");

        /// <summary>
        /// DIGCF_PRESENT limits every set to devices present right now, so a device that Remove
        /// takes away drops out of the next enumeration, which StillPresent relies on.
        /// </summary>
        const int DIGCF_PRESENT = 0x02;
        const int SPDRP_DEVICEDESC = 0;
        const int SPDRP_HARDWAREID = 1;
        const int DIF_REMOVE = 0x00000005;
        const int ERROR_INSUFFICIENT_BUFFER = 122;
        const int ERROR_NO_MORE_ITEMS = 259;

        // Registry key access for reading the NetCfgInstanceId (= connection GUID)
        const int DICS_FLAG_GLOBAL = 0x00000001;
        const int DIREG_DRV = 0x00000002;
        const int KEY_READ = 0x20019;

        /// <summary>
        /// Managed mirror of the native SP_DEVINFO_DATA: field order and sequential layout must
        /// match it, and cbSize must hold Marshal.SizeOf of this struct, which is 4 + 16 + 4 bytes
        /// plus Reserved aligned to 8, giving 32 in a 64-bit process and 28 in a 32-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid ClassGuid;
            public uint DevInst;
            public IntPtr Reserved;
        }

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, string enumerator, IntPtr hwndParent, int flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData,
            int property, out int propertyRegDataType, byte[] propertyBuffer, int propertyBufferSize, out int requiredSize);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SetupDiGetDeviceInstanceId(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData,
            StringBuilder deviceInstanceId, int deviceInstanceIdSize, out int requiredSize);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiCallClassInstaller(int installFunction, IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr SetupDiOpenDevRegKey(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData,
            int scope, int hwProfile, int keyType, int samDesired);

        [DllImport("advapi32.dll")]
        static extern int RegCloseKey(IntPtr hKey);

        // Wraps a raw device-key handle without taking ownership of it, so a
        // RegistryKey can be built on top; the handle itself is closed by
        // RegCloseKey in the caller.
        sealed class SafeRegistryHandleWrapper : IDisposable
        {
            public Microsoft.Win32.SafeHandles.SafeRegistryHandle Handle { get; }
            public SafeRegistryHandleWrapper(IntPtr h) => Handle = new Microsoft.Win32.SafeHandles.SafeRegistryHandle(h, false);
            public void Dispose() => Handle.Dispose();
        }

        /// <summary>All present network devices, with instance ID, description and hardware IDs.</summary>
        public static List<NetDevice> EnumerateNet()
        {
            var list = new List<NetDevice>();
            var cls = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref cls, null, IntPtr.Zero, DIGCF_PRESENT);
            // Both NULL and INVALID_HANDLE_VALUE (-1) count as failure; the error is logged and an
            // empty list is returned, so callers see no devices rather than an exception.
            if (set == IntPtr.Zero || set == new IntPtr(-1))
            {
                Log.Line("  SetupDiGetClassDevs failed (err=" + Marshal.GetLastWin32Error() + ")");
                return list;
            }

            try
            {
                var data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));

                // The loop ends at the first index for which SetupDiEnumDeviceInfo returns false,
                // and the same data struct is reused for every index.
                for (int idx = 0; SetupDiEnumDeviceInfo(set, idx, ref data); idx++)
                {
                    var d = new NetDevice
                    {
                        InstanceId = GetInstanceId(set, ref data),
                        Description = GetStringProperty(set, ref data, SPDRP_DEVICEDESC),
                        HardwareIds = GetMultiStringProperty(set, ref data, SPDRP_HARDWAREID)
                    };
                    // A device whose instance ID could not be read is dropped, because every later
                    // lookup (StillPresent, RemoveViaSetupApi, GetNetCfgInstanceId) matches on
                    // that ID.
                    if (!string.IsNullOrEmpty(d.InstanceId))
                        list.Add(d);

                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
                // The failed enumeration call is the last P/Invoke with SetLastError, so this
                // reads its error; ERROR_NO_MORE_ITEMS is the normal end of the list and is not
                // logged.
                int err = Marshal.GetLastWin32Error();
                if (err != ERROR_NO_MORE_ITEMS && err != 0)
                    Log.Line("  SetupDiEnumDeviceInfo ended with err=" + err);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return list;
        }

        /// <summary>Devices whose hardware ID list contains the given hardware ID.</summary>
        public static List<NetDevice> FindElrivexAdapters(string hardwareId)
        {
            var found = new List<NetDevice>();
            foreach (var d in EnumerateNet())
            {
                // Matches by case-insensitive substring against the ';'-joined hardware ID string,
                // so a hardwareId of "ROOT\Foo" also matches a device whose list holds
                // "root\foobar".
                if (d.HardwareIds.IndexOf(hardwareId, StringComparison.OrdinalIgnoreCase) >= 0)
                    found.Add(d);
            }
            return found;
        }

        /// <summary>
        /// Removes one device and its driver package. Returns true when the device is
        /// gone, false when it is still present after every method tried.
        /// </summary>
        public static bool Remove(NetDevice dev, string hardwareId)
        {
            Log.Line("  removing " + dev);

            if (RemoveViaSetupApi(dev))
                Log.Line("    SetupDiCallClassInstaller(DIF_REMOVE) reported success");
            else
                Log.Line("    SetupAPI removal did not succeed; trying pnputil");

            // Presence is checked whatever SetupAPI reported: a device missing from a fresh
            // enumeration counts as removed, even if DIF_REMOVE returned false.
            if (!StillPresent(dev.InstanceId, hardwareId))
            {
                Log.Line("    removed OK");
                return true;
            }

            // Windows 10 2004+ (build 19041) only. Harmless on 1909, which
            // prints pnputil's usage banner and moves on.
            var pn = Proc.Run("pnputil.exe", "/remove-device \"" + dev.InstanceId + "\"", 120, log: true);
            // The pnputil exit code is not used; the banner check only adds a log line, and the
            // presence check below alone decides the result.
            if (pn.LooksLikeUsageBanner)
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
        /// Walks a fresh set and calls the class installer with DIF_REMOVE on the first device
        /// whose instance ID matches, ignoring case. It returns false when no device matches, when
        /// the set cannot be opened, or when a call throws.
        /// </summary>
        static bool RemoveViaSetupApi(NetDevice target)
        {
            var cls = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref cls, null, IntPtr.Zero, DIGCF_PRESENT);
            if (set == IntPtr.Zero || set == new IntPtr(-1))
                return false;
            try
            {
                var data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                for (int idx = 0; SetupDiEnumDeviceInfo(set, idx, ref data); idx++)
                {
                    if (string.Equals(GetInstanceId(set, ref data), target.InstanceId, StringComparison.OrdinalIgnoreCase))
                    {
                        // DIF_REMOVE takes the set together with an SP_DEVINFO_DATA taken from
                        // that same set, which is why the device is located again here rather than
                        // reusing anything from EnumerateNet.
                        bool ok = SetupDiCallClassInstaller(DIF_REMOVE, set, ref data);
                        if (!ok) Log.Line("    DIF_REMOVE failed err=" + Marshal.GetLastWin32Error());
                        return ok;
                    }
                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
            }
            catch (Exception ex)
            {
                Log.Line("    SetupAPI removal threw: " + ex.Message);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return false;
        }

        /// <summary>
        /// Runs a full EnumerateNet pass and compares instance IDs case-insensitively. If the
        /// enumeration itself fails it returns an empty list, and the device is then reported as
        /// not present.
        /// </summary>
        static bool StillPresent(string instanceId, string hardwareId)
        {
            foreach (var d in EnumerateNet())
            {
                if (string.Equals(d.InstanceId, instanceId, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the DisplayName (Connection\Name) for the network connection backed by
        /// this device. The device's NetCfgInstanceId is the connection GUID; the
        /// DisplayName lives at
        /// SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\{GUID}\Connection\Name
        /// Returns null if not found.
        /// </summary>
        public static string GetConnectionName(NetDevice dev)
        {
            // A null or empty NetCfgInstanceId (device not found, driver key not opened, or value
            // missing) ends the lookup with null.
            string netCfgInstanceId = GetNetCfgInstanceId(dev);
            if (string.IsNullOrEmpty(netCfgInstanceId))
                return null;

            try
            {
                string path = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\"
                              + netCfgInstanceId + @"\Connection";
                // The 64-bit view is requested explicitly, whatever the process bitness. A missing
                // subkey makes OpenSubKey return null, and a missing or non-string Name value also
                // comes back as null through key? and the as cast.
                using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                                              .OpenSubKey(path))
                {
                    return key?.GetValue("Name") as string;
                }
            }
            catch (Exception ex)
            {
                Log.Line("  GetConnectionName failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Gets the NetCfgInstanceId registry value (the connection GUID) from the device's
        /// driver key, opened via SetupDiOpenDevRegKey with DICS_FLAG_GLOBAL | DIREG_DRV.
        /// </summary>
        static string GetNetCfgInstanceId(NetDevice dev)
        {
            var cls = GUID_DEVCLASS_NET;
            IntPtr set = SetupDiGetClassDevs(ref cls, null, IntPtr.Zero, DIGCF_PRESENT);
            if (set == IntPtr.Zero || set == new IntPtr(-1))
                return null;

            try
            {
                var data = new SP_DEVINFO_DATA();
                data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                // Same fresh-set walk as RemoveViaSetupApi, because SetupDiOpenDevRegKey needs an
                // SP_DEVINFO_DATA from an open set.
                for (int idx = 0; SetupDiEnumDeviceInfo(set, idx, ref data); idx++)
                {
                    if (string.Equals(GetInstanceId(set, ref data), dev.InstanceId, StringComparison.OrdinalIgnoreCase))
                    {
                        IntPtr hKey = SetupDiOpenDevRegKey(set, ref data, DICS_FLAG_GLOBAL, 0, DIREG_DRV, KEY_READ);
                        // A device that matches but whose driver key cannot be opened returns null
                        // at once; the outer finally still destroys the set.
                        if (hKey == IntPtr.Zero || hKey == new IntPtr(-1))
                            return null;

                        try
                        {
                            // Both disposals run before the finally. Because the
                            // SafeRegistryHandle was built with ownsHandle false, neither of them
                            // releases hKey, which leaves RegCloseKey as its only close.
                            using (var h = new SafeRegistryHandleWrapper(hKey))
                            using (var key = RegistryKey.FromHandle(h.Handle))
                            {
                                return key.GetValue("NetCfgInstanceId") as string;
                            }
                        }
                        finally
                        {
                            RegCloseKey(hKey);
                        }
                    }

                    data.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                }
            }
            catch (Exception ex)
            {
                Log.Line("  GetNetCfgInstanceId failed: " + ex.Message);
            }
            finally
            {
                SetupDiDestroyDeviceInfoList(set);
            }
            return null;
        }

        /// <summary>
        /// Reads the instance ID into a 512-character buffer and ignores the reported required
        /// size. On any failure it returns an empty string rather than null, which EnumerateNet
        /// treats as no ID.
        /// </summary>
        static string GetInstanceId(IntPtr set, ref SP_DEVINFO_DATA data)
        {
            int needed;
            var sb = new StringBuilder(512);
            if (SetupDiGetDeviceInstanceId(set, ref data, sb, sb.Capacity, out needed))
                return sb.ToString();
            return "";
        }

        /// <summary>
        /// Decodes the buffer as UTF-16LE and strips trailing NULs, so a stored "Adapter\0" becomes
        /// "Adapter"; a missing property yields "".
        /// </summary>
        static string GetStringProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            byte[] buf = GetProperty(set, ref data, prop);
            if (buf == null) return "";
            return Encoding.Unicode.GetString(buf).TrimEnd('\0');
        }

        static string GetMultiStringProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            byte[] buf = GetProperty(set, ref data, prop);
            if (buf == null) return "";
            // REG_MULTI_SZ: UTF-16LE strings separated by NUL, terminated by double NUL
            string s = Encoding.Unicode.GetString(buf);
            // For example, the buffer "PCI\A\0ROOT\B\0\0" splits into "PCI\A" and "ROOT\B", with
            // the empty pieces from the double NUL dropped, and comes back as "PCI\A;ROOT\B", the
            // form FindElrivexAdapters searches.
            return string.Join(";", s.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Uses the two-call pattern: the first call, with a null buffer and size 0, only reports
        /// the byte count needed, and the second fills a buffer of exactly that size. A required
        /// size of 0 or less, or a failing second call, gives null.
        /// </summary>
        static byte[] GetProperty(IntPtr set, ref SP_DEVINFO_DATA data, int prop)
        {
            int regType, required;
            SetupDiGetDeviceRegistryProperty(set, ref data, prop, out regType, null, 0, out required);
            if (required <= 0) { Marshal.GetLastWin32Error(); return null; } // 122 when the property exists
            var buf = new byte[required];
            if (!SetupDiGetDeviceRegistryProperty(set, ref data, prop, out regType, buf, buf.Length, out required))
                return null;
            return buf;
        }
    }
}
