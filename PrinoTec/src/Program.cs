/*
 * Runs as a helper for an installer in one of two modes, chosen by the first argument. With an
 * uninstall keyword, it stops related processes and services, deletes known install folders, and
 * then removes each parent folder that is left empty. With a version string, it stops the same
 * processes and silently uninstalls each Windows Installer product under the upgrade code whose
 * version is lower. It then deletes leftover folders and drops Add/Remove Programs entries for
 * older copies of the bundle. Main returns 0 on each of its paths, and most steps log their own
 * errors rather than stopping.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace PrinoTec
{
    internal static class Program
    {
        /// <summary>
        /// Upgrade code passed to the Windows Installer enumeration; each product registered under
        /// it is checked by version and may be removed.
        /// </summary>
        private const string ProductUpgradeCode =
            "{A3196537-8B89-401B-92E4-38598F2E3088}";

        /// <summary>
        /// Display name matched, ignoring case, against each Add/Remove Programs entry in
        /// RemoveStaleBundleArpEntries.
        /// </summary>
        private const string BundleDisplayName = "Elrivex UP Configurator (P+T)";

        /// <summary>
        /// Win32 return codes: 0 means success, and 259 marks the normal end of an index-based
        /// enumeration, which EnumerateRelatedProducts treats as its stop signal.
        /// </summary>
        private const int ErrorSuccess = 0;
        private const int ErrorNoMoreItems = 259;

        /// <summary>
        /// Fills the buffer with the product code at the given zero-based index among products
        /// registered under the upgrade code.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiEnumRelatedProducts(
            string lpUpgradeCode,
            int dwReserved,
            int iProductIndex,
            StringBuilder lpProductBuf);

        /// <summary>
        /// Reads one named property of an installed product into the buffer; the count is passed by
        /// reference, carrying the buffer size in and the value length out.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiGetProductInfo(
            string szProduct,
            string szProperty,
            StringBuilder lpValueBuf,
            ref int pcchValueBuf);

        private static int Main(string[] args)
        {
            // Trimmed so an argument with stray spaces still matches; with no arguments arg0 is
            // null, which fails every mode test below and the version parse too.
            string arg0 = args.Length > 0 ? args[0].Trim() : null;

            // Three spellings are accepted, compared ignoring case, so "/UNINSTALL" also selects
            // the cleanup path.
            if (string.Equals(arg0, "uninstall", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg0, "--uninstall", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg0, "/uninstall", StringComparison.OrdinalIgnoreCase))
            {
                // This mode does no version checks and touches no installer or registry records;
                // it only stops processes and services and deletes folders.
                Log("Elrivex post-uninstall cleanup starting...");

                // 1. Disconnect any active VPN connections and stop services
                TerminateProcessesAndStopServices();

                // 2. Wipe uninstalled standard directories
                CleanUpStandardInstallDirectories();

                // 3. Clean up stale parent directory (e.g. C:\Program Files (x86)\Elrivex)
                CleanUpStaleParentDirectories();

                Log("Elrivex post-uninstall cleanup finished.");
                return ErrorSuccess;
            }

            Version currentVersion;
            if (!Version.TryParse(arg0, out currentVersion))
            {
                Log("ERROR: expected the version currently being installed as argv[0], got '" + arg0 + "'. Nothing removed.");
                // Returns 0 here as well, so a caller running this as a step sees no failure code.
                return ErrorSuccess;
            }

            Log(string.Format("Prinotec starting. Version being installed: {0}.", currentVersion));

            // 1. Disconnect any active VPN connections and stop services so locked files are released.
            TerminateProcessesAndStopServices();

            // 2. Uninstall older MSI products that share the bundle's UpgradeCode.
            UninstallExistingMsiProducts(currentVersion);

            // 3. Any stale bundle ARP registry entries with a lower version.
            RemoveStaleBundleArpEntries(currentVersion);

            Log("Prinotec finished.");
            return ErrorSuccess;
        }

        /// <summary>
        /// Queries vpncmd to find and disconnect any active VPN sessions, ensuring drivers are not locked in use.
        /// </summary>
        private static void DisconnectActiveVpnConnections()
        {
            // Failures such as a failed launch are logged and swallowed here, so the surrounding
            // uninstall or upgrade goes on.
            try
            {
                // Folders are probed in list order, and the first one holding the command tool
                // wins; if none has it, no sessions are touched.
                var candidateFolders = new List<string>();

                // ProgramW6432 names the 64-bit Program Files folder even from a 32-bit process,
                // where ProgramFiles would point at the x86 folder.
                string programW6432 = Environment.GetEnvironmentVariable("ProgramW6432");
                if (!string.IsNullOrEmpty(programW6432))
                {
                    candidateFolders.Add(Path.Combine(programW6432, "Elrivex\\Elrivex Remote Toolset"));
                    candidateFolders.Add(Path.Combine(programW6432, "Elrivex\\SoftEther VPN Client"));
                    candidateFolders.Add(Path.Combine(programW6432, "Elrivex VPN client"));
                    candidateFolders.Add(Path.Combine(programW6432, "SoftEther VPN Client"));
                }

                string programFilesX64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                if (!string.IsNullOrEmpty(programFilesX64))
                {
                    candidateFolders.Add(Path.Combine(programFilesX64, "Elrivex\\Elrivex Remote Toolset"));
                    candidateFolders.Add(Path.Combine(programFilesX64, "Elrivex\\SoftEther VPN Client"));
                    candidateFolders.Add(Path.Combine(programFilesX64, "Elrivex VPN client"));
                    candidateFolders.Add(Path.Combine(programFilesX64, "SoftEther VPN Client"));
                }

                string programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                if (!string.IsNullOrEmpty(programFilesX86))
                {
                    candidateFolders.Add(Path.Combine(programFilesX86, "Elrivex\\Elrivex Remote Toolset"));
                    candidateFolders.Add(Path.Combine(programFilesX86, "Elrivex\\SoftEther VPN Client"));
                    candidateFolders.Add(Path.Combine(programFilesX86, "Elrivex VPN client"));
                    candidateFolders.Add(Path.Combine(programFilesX86, "SoftEther VPN Client"));
                }

                string vpncmdPath = null;
                foreach (string folder in candidateFolders)
                {
                    string testPath = Path.Combine(folder, "vpncmd.exe");
                    if (File.Exists(testPath))
                    {
                        vpncmdPath = testPath;
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(vpncmdPath))
                {
                    Log("  Disconnecting active VPN sessions via vpncmd...");
                    // The account list is requested in CSV form; the parsing below takes the first
                    // comma-separated field of each output line as an account name.
                    var psi = new ProcessStartInfo
                    {
                        FileName = vpncmdPath,
                        Arguments = "localhost /CLIENT /CSV /CMD AccountList",
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        EnvironmentVariables = { ["LANG"] = "C", ["LC_ALL"] = "C" }
                    };

                    // Process.Start can return null, in which case nothing is parsed and no
                    // account is disconnected.
                    using (var p = Process.Start(psi))
                    {
                        if (p != null)
                        {
                            // Output is read to the end before waiting, so the child cannot stall
                            // on a full output pipe while this process waits; the wait itself is
                            // capped at five seconds.
                            string csvOutput = p.StandardOutput.ReadToEnd();
                            p.WaitForExit(5000);

                            var lines = csvOutput.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var line in lines)
                            {
                                if (line.IndexOf(',') >= 0)
                                {
                                    // Quotes around the first field are trimmed. Rows whose name
                                    // matches either literal label, is empty, or still holds a
                                    // quote are skipped, since a quote would break the quoted
                                    // argument built below. Example: the line "Office",x,y gives
                                    // Office.
                                    string accountName = line.Split(',')[0].Trim().Trim('\"');
                                    if (!accountName.Equals("VPN Connection Setting Name", StringComparison.OrdinalIgnoreCase) &&
                                        !accountName.Equals("Item", StringComparison.OrdinalIgnoreCase) &&
                                        !string.IsNullOrEmpty(accountName) &&
                                        accountName.IndexOf('\"') < 0)
                                    {
                                        Log("    Disconnecting VPN account '" + accountName + "'...");
                                        var disconnectPsi = new ProcessStartInfo
                                        {
                                            FileName = vpncmdPath,
                                            Arguments = "localhost /CLIENT /CMD AccountDisconnect \"" + accountName + "\"",
                                            UseShellExecute = false,
                                            CreateNoWindow = true
                                        };
                                        // Each disconnect gets up to three seconds; its result is
                                        // not checked, and the loop moves on to the next account.
                                        using (var dp = Process.Start(disconnectPsi))
                                        {
                                            dp?.WaitForExit(3000);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log("  VPN disconnect check failed (non-fatal): " + e.Message);
            }
        }

        /// <summary>
        /// Terminates any background processes and stops services belonging to Elrivex and
        /// SoftEther VPN to release any file locks before uninstallation.
        /// </summary>
        private static void TerminateProcessesAndStopServices()
        {
            // Sessions are disconnected first, before the client processes below are killed.
            DisconnectActiveVpnConnections();

            // The helper's own process id is excluded, so it cannot kill itself if its name
            // matches one in the list.
            int ownPid = Process.GetCurrentProcess().Id;

            // Names without the .exe extension, as GetProcessesByName expects; each name can match
            // several running instances.
            string[] processNames = new[]
            {
                "CalnoVio",
                "ElrivexRemoteSupport",
                "GarvaVioConfigurator",
                "vpnclient",
                "vpncmd",
                "driver_installer_x64",
                "ElrivexRemoteToolset",
                "BrabeVo"
            };

            foreach (string pName in processNames)
            {
                try
                {
                    // Each instance is handled in its own try, so one that has already exited or
                    // refuses termination does not stop the rest; the outer catch covers a failed
                    // lookup.
                    foreach (var p in Process.GetProcessesByName(pName))
                    {
                        try
                        {
                            if (p.Id == ownPid) continue;

                            Log(string.Format("  Terminating process {0} (PID {1})...", p.ProcessName, p.Id));
                            p.Kill();
                            // Waits up to three seconds for the process to exit, so its file
                            // handles can be released before folders are deleted later.
                            p.WaitForExit(3000);
                        }
                        catch (Exception e)
                        {
                            Log("  Could not kill " + p.ProcessName + ": " + e.Message);
                        }
                        finally
                        {
                            // Runs even on the continue for the helper's own process and when Kill
                            // throws, so every process object is disposed.
                            p.Dispose();
                        }
                    }
                }
                catch { }
            }

            // Each service is stopped by running sc.exe with its name in turn; a name that is not
            // installed just makes sc.exe fail, and its exit code is never read.
            string[] serviceNames = new[]
            {
                "ElrivexRemoteService",
                "ElrivexVPN",
                "ElrivexSEVPNCLIENT",
                "Elrivex Remote Toolset",
                "Elrivex VPN Client",
                "ElrivexVPNClient",
                "sevpnclient",
                "SEVPNCLIENT"
            };

            foreach (string svcName in serviceNames)
            {
                try
                {
                    var psi = new ProcessStartInfo
                    {
                        FileName = Environment.ExpandEnvironmentVariables(@"%SystemRoot%\System32\sc.exe"),
                        Arguments = "stop \"" + svcName + "\"",
                        UseShellExecute = false,
                        CreateNoWindow = true
                    };
                    using (var p = Process.Start(psi))
                    {
                        // sc.exe gets at most five seconds per name before the next one is tried.
                        p?.WaitForExit(5000);
                    }
                }
                catch { }
            }
        }

        private static void UninstallExistingMsiProducts(Version currentVersion)
        {
            // Set when a related product stays installed, as its files are in the standard folders.
            bool productKept = false;
            try
            {
                // The enumeration is copied to a list first, so uninstalling products inside the
                // loop cannot shift the indices the lazy enumerator is still walking.
                foreach (string productCode in EnumerateRelatedProducts(ProductUpgradeCode).ToList())
                {
                    try
                    {
                        string installedVersion = TryGetInstalledProductVersion(productCode);
                        Log("Found related MSI product " + productCode + " (installed version: " + (installedVersion ?? "unknown") + ").");

                        Version parsed;
                        // An unreadable version keeps the product and blocks the folder sweep,
                        // since its age cannot be compared.
                        if (installedVersion == null ||
                            !Version.TryParse(NormalizeVersion(installedVersion), out parsed))
                        {
                            Log("  Skipping " + productCode + ": could not determine its version.");
                            productKept = true;
                            continue;
                        }

                        // Equal or newer products stay; only strictly lower versions are removed.
                        if (parsed >= currentVersion)
                        {
                            Log(string.Format(
                                "  Skipping {0}: installed version {1} is not older than {2}.",
                                productCode, parsed, currentVersion));
                            productKept = true;
                            continue;
                        }

                        // The location is read before msiexec runs, while the product is still
                        // registered and its properties can still be queried.
                        string installLocation = TryGetProductInstallLocation(productCode);
                        Log("  Detected install location for " + productCode + ": '" + (installLocation ?? "(not found in MSI/registry)") + "'.");

                        Log("  Uninstalling " + productCode + " (msiexec /x, silent)...");
                        // The exit code is only logged; the folder below is deleted whatever
                        // msiexec returned.
                        int exitCode = RunMsiExecUninstall(productCode);
                        Log(string.Format("  msiexec /x {0} exited with code {1}.", productCode, exitCode));

                        // Post-uninstall aggressive cleanup of leftover folder
                        if (!string.IsNullOrEmpty(installLocation))
                        {
                            DeleteFolderRecursively(installLocation);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are caught per product, so one failing product does not stop the
                        // loop from handling the others.
                        Log("  ERROR while handling " + productCode + ": " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Log("ERROR while enumerating related MSI products: " + e.Message);
            }

            // Also check standard installation folders just in case MSI doesn't register InstallLocation properly,
            // unless a kept product's files are in them
            if (!productKept)
            {
                CleanUpStandardInstallDirectories();
            }
        }

        /// <summary>
        /// Runs msiexec for one product with no UI and with restarts suppressed, waiting with no
        /// time limit. Returns msiexec's exit code, or -1 if no process could be started.
        /// </summary>
        private static int RunMsiExecUninstall(string productCode)
        {
            var psi = new ProcessStartInfo
            {
                FileName = Environment.ExpandEnvironmentVariables(@"%SystemRoot%\System32\msiexec.exe"),
                Arguments = "/x " + productCode + " /qn /norestart REBOOT=ReallySuppress",
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using (var p = Process.Start(psi))
            {
                if (p == null)
                {
                    Log("  ERROR: could not start msiexec for " + productCode + ".");
                    return -1;
                }
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Builds every combination of Program Files root and known subfolder, then deletes each
        /// one that exists through DeleteFolderRecursively and its guards.
        /// </summary>
        private static void CleanUpStandardInstallDirectories()
        {
            var targetDirs = new List<string>();
            var potentialProgramFiles = new List<string>();

            string programW6432 = Environment.GetEnvironmentVariable("ProgramW6432");
            // Roots are de-duplicated by exact, case-sensitive match, since ProgramW6432 and
            // ProgramFiles usually give the same path in a 64-bit process.
            if (!string.IsNullOrEmpty(programW6432) && !potentialProgramFiles.Contains(programW6432))
            {
                potentialProgramFiles.Add(programW6432);
            }

            string programFilesX64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (!string.IsNullOrEmpty(programFilesX64) && !potentialProgramFiles.Contains(programFilesX64))
            {
                potentialProgramFiles.Add(programFilesX64);
            }

            string programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (!string.IsNullOrEmpty(programFilesX86) && !potentialProgramFiles.Contains(programFilesX86))
            {
                potentialProgramFiles.Add(programFilesX86);
            }

            // Relative to each root; some entries differ only in letter case.
            string[] subPaths = new[]
            {
                @"Elrivex\Elrivex UP Configurator (P+T)",
                @"Elrivex\Elrivex VPN client",
                @"Elrivex\Elrivex VPN Client",
                @"Elrivex\SoftEther VPN Client",
                @"Elrivex VPN client",
                @"Elrivex VPN Client",
                @"SoftEther VPN Client"
            };

            foreach (string pf in potentialProgramFiles)
            {
                foreach (string sub in subPaths)
                {
                    string combined = Path.Combine(pf, sub);
                    // Combined paths are de-duplicated ignoring case, which merges the entries
                    // that differ only in case: with one root, the seven subfolders give five
                    // targets.
                    if (!targetDirs.Contains(combined, StringComparer.OrdinalIgnoreCase))
                    {
                        targetDirs.Add(combined);
                    }
                }
            }

            foreach (string dir in targetDirs)
            {
                if (Directory.Exists(dir))
                {
                    DeleteFolderRecursively(dir);
                }
            }
        }

        /// <summary>
        /// Removes the shared parent folder under each Program Files root, but only when it holds
        /// no files or subfolders, so anything still stored there is left in place.
        /// </summary>
        private static void CleanUpStaleParentDirectories()
        {
            var potentialParents = new List<string>();

            string programW6432 = Environment.GetEnvironmentVariable("ProgramW6432");
            if (!string.IsNullOrEmpty(programW6432))
            {
                potentialParents.Add(Path.Combine(programW6432, "Elrivex"));
            }

            string programFilesX64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (!string.IsNullOrEmpty(programFilesX64))
            {
                potentialParents.Add(Path.Combine(programFilesX64, "Elrivex"));
            }

            string programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (!string.IsNullOrEmpty(programFilesX86))
            {
                potentialParents.Add(Path.Combine(programFilesX86, "Elrivex"));
            }

            foreach (string parent in potentialParents)
            {
                try
                {
                    if (Directory.Exists(parent))
                    {
                        var dirInfo = new DirectoryInfo(parent);
                        // GetFileSystemInfos counts files and folders together, so a single
                        // leftover entry of either kind keeps the parent.
                        if (dirInfo.GetFileSystemInfos().Length == 0)
                        {
                            Log("  Removing empty parent directory: '" + parent + "'");
                            // A non-recursive delete; if it throws, the empty catch moves on to
                            // the next root. A root listed twice is skipped the second time,
                            // because it no longer exists.
                            dirInfo.Delete();
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Deletes a folder tree, guarding against a drive root or a system folder and retrying up
        /// to three times; errors are logged, never thrown.
        /// </summary>
        private static void DeleteFolderRecursively(string targetDir)
        {
            if (string.IsNullOrWhiteSpace(targetDir)) return;
            try
            {
                var di = new DirectoryInfo(targetDir);
                if (!di.Exists) return;

                // Trailing separators are removed first, so "C:\" becomes "C:" and fails the
                // length test, and a Program Files path given with a trailing slash still matches.
                string fullPath = di.FullName.TrimEnd('\\', '/');
                // Three characters or fewer covers drive roots such as "D:"; the named special
                // folders are compared ignoring case.
                if (fullPath.Length <= 3 ||
                    fullPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), StringComparison.OrdinalIgnoreCase) ||
                    fullPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), StringComparison.OrdinalIgnoreCase) ||
                    fullPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.Windows), StringComparison.OrdinalIgnoreCase) ||
                    fullPath.Equals(Environment.GetFolderPath(Environment.SpecialFolder.System), StringComparison.OrdinalIgnoreCase))
                {
                    Log("  Safety check: Refusing to recursively delete '" + fullPath + "'.");
                    return;
                }

                Log("  Cleaning up leftover directory: '" + fullPath + "'");

                // Delete with aggressive retries
                for (int attempt = 1; attempt <= 3; attempt++)
                {
                    // Refresh is needed because DirectoryInfo caches Exists; without it the loop
                    // would never see the folder vanish. Each pass that leaves the folder in place
                    // is followed by a 200 ms pause, so three failed passes add 600 ms.
                    DeleteDirectoryInternal(di);
                    di.Refresh();
                    if (!di.Exists) break;
                    System.Threading.Thread.Sleep(200);
                }

                Log("  Directory cleanup complete for '" + fullPath + "'.");
            }
            catch (Exception e)
            {
                Log("  ERROR cleaning directory '" + targetDir + "': " + e.Message);
            }
        }

        /// <summary>
        /// Deletes depth-first: files first, then each subfolder emptied by recursion and removed,
        /// then the folder itself. Delete(false) fails if anything below could not be removed. Each
        /// failure is logged, and the rest carries on.
        /// </summary>
        private static void DeleteDirectoryInternal(DirectoryInfo dir)
        {
            foreach (var file in dir.GetFiles())
            {
                try
                {
                    // Clearing attributes removes read-only, which would otherwise make Delete
                    // throw.
                    file.Attributes = FileAttributes.Normal;
                    file.Delete();
                }
                catch (Exception ex)
                {
                    Log("    Could not delete file '" + file.FullName + "': " + ex.Message);
                }
            }

            foreach (var sub in dir.GetDirectories())
            {
                try
                {
                    DeleteDirectoryInternal(sub);
                    sub.Attributes = FileAttributes.Normal;
                    sub.Delete(false);
                }
                catch (Exception ex)
                {
                    Log("    Could not delete directory '" + sub.FullName + "': " + ex.Message);
                }
            }

            try
            {
                dir.Attributes = FileAttributes.Normal;
                dir.Delete(false);
            }
            catch (Exception ex)
            {
                Log("    Could not delete root directory '" + dir.FullName + "': " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes Add/Remove Programs entries, in both the native and the WOW6432Node uninstall
        /// keys, whose display name contains the bundle name and whose DisplayVersion is lower than
        /// currentVersion.
        /// </summary>
        private static void RemoveStaleBundleArpEntries(Version currentVersion)
        {
            string[] uninstallRoots = new[]
            {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
            };

            foreach (string root in uninstallRoots)
            {
                // The root is opened writable because entries are deleted through it; a missing
                // root is skipped.
                using (var rootKey = Registry.LocalMachine.OpenSubKey(root, writable: true))
                {
                    if (rootKey == null) continue;

                    // GetSubKeyNames returns an array, so deleting a subkey inside the loop does
                    // not disturb the iteration.
                    foreach (string subKey in rootKey.GetSubKeyNames())
                    {
                        try
                        {
                            // Each entry is opened read-only just to read its values; the delete
                            // goes through the writable root.
                            using (var entry = rootKey.OpenSubKey(subKey, writable: false))
                            {
                                if (entry == null) continue;

                                string displayName = entry.GetValue("DisplayName") as string;
                                if (string.IsNullOrWhiteSpace(displayName)) continue;

                                // Matches renamed or suffixed display names as well as the exact
                                // bundle name, as long as "Elrivex UP Configurator" appears
                                // somewhere in the name.
                                bool looksLikeOurs =
                                    string.Equals(displayName, BundleDisplayName, StringComparison.OrdinalIgnoreCase) ||
                                    displayName.IndexOf("Elrivex UP Configurator", StringComparison.OrdinalIgnoreCase) >= 0;

                                if (!looksLikeOurs) continue;

                                string displayVersionRaw = entry.GetValue("DisplayVersion") as string;
                                Version parsed;
                                if (displayVersionRaw == null ||
                                    !Version.TryParse(NormalizeVersion(displayVersionRaw), out parsed))
                                {
                                    Log("  Skipping ARP entry '" + subKey + "': unparsable DisplayVersion '" + displayVersionRaw + "'.");
                                    continue;
                                }

                                if (parsed < currentVersion)
                                {
                                    Log(string.Format(
                                        "  Removing stale bundle ARP entry '{0}' (v{1} < v{2}).",
                                        subKey, parsed, currentVersion));
                                    // Removes the entry with all its subkeys; a key that is
                                    // already gone is not an error.
                                    rootKey.DeleteSubKeyTree(subKey, throwOnMissingSubKey: false);
                                }
                                else
                                {
                                    Log(string.Format(
                                        "  Leaving ARP entry '{0}' alone (v{1} is not older than v{2}).",
                                        subKey, parsed, currentVersion));
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors are caught per entry, so one unreadable or undeletable key
                            // does not stop the scan of the others.
                            Log("  ERROR while inspecting ARP entry '" + subKey + "': " + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazy iterator asking the Windows Installer for one product code per index, from zero,
        /// until it reports no more items or fails. A failure ends the sequence early instead of
        /// throwing.
        /// </summary>
        private static IEnumerable<string> EnumerateRelatedProducts(string upgradeCode)
        {
            int index = 0;
            while (true)
            {
                // A fresh buffer each round holds one braced product code of 38 characters plus
                // its terminating null.
                var buf = new StringBuilder(39);
                int rc = MsiEnumRelatedProducts(upgradeCode, 0, index, buf);
                if (rc == ErrorNoMoreItems)
                {
                    yield break;
                }
                if (rc != ErrorSuccess)
                {
                    Log(string.Format(
                        "MsiEnumRelatedProducts returned {0} at index {1}; stopping enumeration.",
                        rc, index));
                    yield break;
                }

                yield return buf.ToString();
                index++;
            }
        }

        /// <summary>
        /// Asks the Windows Installer for the version string with a 64-character buffer. Any return
        /// code other than success yields null, which the caller treats as an unknown version.
        /// </summary>
        private static string TryGetInstalledProductVersion(string productCode)
        {
            int capacity = 64;
            var sb = new StringBuilder(capacity);
            int rc = MsiGetProductInfo(productCode, "VersionString", sb, ref capacity);
            return rc == ErrorSuccess ? sb.ToString() : null;
        }

        /// <summary>
        /// Tries the Windows Installer property first, then the product's own Uninstall key in both
        /// registry paths. It returns the first value that names an existing folder, or null.
        /// </summary>
        private static string TryGetProductInstallLocation(string productCode)
        {
            try
            {
                int capacity = 1024;
                var sb = new StringBuilder(capacity);
                int rc = MsiGetProductInfo(productCode, "InstallLocation", sb, ref capacity);
                if (rc == ErrorSuccess && sb.Length > 0)
                {
                    string location = sb.ToString().Trim();
                    if (!string.IsNullOrEmpty(location) && Directory.Exists(location))
                    {
                        return location;
                    }
                }
            }
            catch { }

            // Trailing backslashes let the product code be appended directly to form the key path.
            string[] uninstallRoots = new[]
            {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\",
                @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\"
            };

            foreach (string root in uninstallRoots)
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(root + productCode))
                    {
                        if (key != null)
                        {
                            string location = key.GetValue("InstallLocation") as string;
                            if (!string.IsNullOrEmpty(location) && Directory.Exists(location))
                            {
                                return location;
                            }
                        }
                    }
                }
                catch { }
            }

            return null;
        }

        private static string NormalizeVersion(string raw)
        {
            var parts = raw.Split('.');
            // Missing parts are filled with zeros, so "1.2.3" ranks equal to "1.2.3.0" and not
            // lower, as Version ranks an absent part.
            if (parts.Length < 4)
            {
                return raw + string.Concat(Enumerable.Repeat(".0", 4 - parts.Length));
            }
            if (parts.Length > 4)
            {
                return string.Join(".", parts, 0, 4);
            }
            return raw;
        }

        /// <summary>
        /// Writes each message to standard output with a fixed prefix; nothing goes to a file.
        /// </summary>
        private static void Log(string message)
        {
            Console.WriteLine("[PrinoTec] " + message);
        }
    }
}
