using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

namespace LordaLix
{
    internal class AxRegistrationManager
    {
        private const string AxClsid = "{50477337-58FE-4898-8FFC-6F6199CEAE09}";
        private const string AxDllName = "garvaVioAxT.dll";

        private const string ClsidKeyPath = @"Software\Classes\CLSID\" + AxClsid;
        private const string InprocServerKeyPath = ClsidKeyPath + @"\InprocServer32";

        internal string OwnDllPath => Path.Combine(Application.StartupPath, AxDllName);

        /// <summary>
        /// Matches the registry view to the process bitness so a 64-bit process reads the 64-bit
        /// CLSID keys and a 32-bit process reads the WOW64 view; reading the other view would
        /// report a registration COM activation here never uses.
        /// </summary>
        private static RegistryView ProcessView =>
            Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;

        /// <summary>CurrentUser hive'ındaki InprocServer32 yolu.</summary>
        internal string GetUserRegisteredPath() => ReadInprocServerPath(RegistryHive.CurrentUser);

        /// <summary>LocalMachine hive'ındaki InprocServer32 yolu.</summary>
        internal string GetMachineRegisteredPath() => ReadInprocServerPath(RegistryHive.LocalMachine);

        /// <summary>
        /// COM aktivasyonunun kullanacağı kayıt (HKCU kazanır, sonra HKLM) kendimize işaret ediyorsa sağlıklı.
        /// </summary>
        internal bool IsHealthy()
        {
            try
            {
                // The CurrentUser entry takes precedence over LocalMachine, so a stale per-user
                // path makes this false even when the machine entry is correct.
                string effective = GetUserRegisteredPath() ?? GetMachineRegisteredPath();
                return IsOwnDll(effective) && File.Exists(OwnDllPath);
            }
            catch (Exception)
            {
                // Any registry or path failure counts as unhealthy, so callers fall through to
                // cleanup or re-registration rather than crash.
                return false;
            }
        }

        /// <summary>
        /// HKCU'daki CLSID anahtarı (ve altındaki her şey) silinir.
        /// </summary>
        internal bool CleanUserRegistration()
        {
            try
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, ProcessView))
                {
                    // Removes the whole per-user CLSID tree, not just InprocServer32; passing
                    // false makes a missing key a no-op instead of an exception.
                    hklm.DeleteSubKeyTree(ClsidKeyPath, false);
                }
                // Success is judged by re-reading, so a key that survives deletion returns false.
                return GetUserRegisteredPath() == null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>HKLM'deki InprocServer32 yolu kendimizi göstermiyorsa (ya da dll eksikse) yenilenmesi gerekir.</summary>
        internal bool MachineRegistrationNeedsRenew() => !IsOwnDll(GetMachineRegisteredPath()) || !File.Exists(OwnDllPath);

        /// <summary>
        /// Kendi AX dll'ine HKLM InprocServer32 kayıt komutu verir (regsvr32); UAC diyaloğu gösterilir.
        /// </summary>
        internal bool TryRegisterMachineAsAdmin()
        {
            try
            {
                if (!File.Exists(OwnDllPath)) return false;
                Process p = new Process();
                p.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "regsvr32.exe");
                p.StartInfo.Arguments = "/s \"" + OwnDllPath + "\"";
                // The runas verb needs UseShellExecute true; the UAC prompt can be declined, which
                // throws and returns false.
                p.StartInfo.Verb = "runas";
                p.StartInfo.UseShellExecute = true;
                p.Start();
                // Waits up to 30 seconds, including time the user spends on the UAC prompt; on
                // timeout the child keeps running and false is returned.
                if (!p.WaitForExit(30000)) return false;
                return p.ExitCode == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsOwnDll(string registeredPath)
        {
            if (string.IsNullOrEmpty(registeredPath)) return false;
            try
            {
                // Both paths are normalised before an ordinal, case-insensitive comparison, so
                // "C:\App\x.dll" and "c:\app\.\x.dll" match.
                return string.Compare(Path.GetFullPath(registeredPath), Path.GetFullPath(OwnDllPath), StringComparison.OrdinalIgnoreCase) == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ReadInprocServerPath(RegistryHive hive)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, ProcessView))
            using (RegistryKey key = baseKey.OpenSubKey(InprocServerKeyPath))
            {
                string path = key?.GetValue(null) as string;
                // An empty or whitespace default value is treated the same as no registration.
                if (string.IsNullOrWhiteSpace(path)) return null;
                // Surrounding quotes are stripped and variables such as %ProgramFiles% expanded so
                // the value compares against a real file path.
                return Environment.ExpandEnvironmentVariables(path.Trim().Trim('"'));
            }
        }
    }
}
