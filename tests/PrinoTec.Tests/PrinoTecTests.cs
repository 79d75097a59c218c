/*
 * Runs PrinoTec.exe under mono as a child process, with ProgramW6432 pointed at a temporary
 * folder, and checks its exit code, its standard output, the uninstall entries it leaves under
 * HKEY_LOCAL_MACHINE and the folders it deletes. ProgramFilesWithLeftovers makes a fresh folder
 * tree holding one leftover client executable. AddArpEntry and ArpEntryExists create and look up
 * uninstall entries with a display name and version. Each test passes the tool a version,
 * "uninstall" or nothing, and deletes its registry entries in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace PrinoTec.Tests
{
    public class PrinoTecTests
    {
        /// <summary>
        /// The Add/Remove Programs key; each installed product is a subkey under it.
        /// </summary>
        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        // Runs the tool as the installer does, with Program Files pointed at a folder of the test's own.
        static (int code, string output) Run(string args, string programFiles)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinoTec.exe");
            // The exe path is quoted so that a path with spaces stays one argument;
            // UseShellExecute must be false for output to be redirected.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["ProgramW6432"] = programFiles;
            // Lets mono resolve the tool's Windows-style paths, with backslashes and any letter
            // case, on a case-sensitive file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before waiting, so that a full pipe cannot block the
                // child while the test waits for it.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        static string ProgramFilesWithLeftovers()
        {
            // A random name per call keeps each test's folder apart from the others.
            string root = Path.Combine(Path.GetTempPath(), "prinotec_" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Elrivex", "Elrivex VPN client"));
            File.WriteAllText(Path.Combine(root, "Elrivex", "Elrivex VPN client", "vpnclient.exe"), "");
            return root;
        }

        static string AddArpEntry(string version)
        {
            // The subkey name is a braced, upper-case GUID, e.g. "{0F1E...}", in the form product
            // entries use.
            string name = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            using (var key = Registry.LocalMachine.CreateSubKey(Uninstall + "\\" + name))
            {
                key.SetValue("DisplayName", "Elrivex UP Configurator (P+T)");
                key.SetValue("DisplayVersion", version);
            }
            return name;
        }

        static bool ArpEntryExists(string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(Uninstall + "\\" + name))
                return key != null;
        }

        /// <summary>
        /// Running with 1.2.3 removes the 1.0 entry and keeps 2.0, and still returns 0 even though
        /// enumerating MSI products reports an error.
        /// </summary>
        [Fact]
        public void VersionRemovesOlderCopiesPastTheMissingInstallerAndReturnsZero()
        {
            string programFiles = ProgramFilesWithLeftovers();
            string older = AddArpEntry("1.0"), newer = AddArpEntry("2.0");
            try
            {
                var (code, output) = Run("1.2.3", programFiles);

                Assert.Equal(0, code);
                Assert.Contains("ERROR while enumerating related MSI products", output);
                Assert.False(ArpEntryExists(older));
                Assert.True(ArpEntryExists(newer));
                Assert.False(Directory.Exists(Path.Combine(programFiles, "Elrivex", "Elrivex VPN client")));
                Assert.Contains("Prinotec finished.", output);
            }
            finally
            {
                // false lets the delete pass quietly when the tool has already removed the key.
                Registry.LocalMachine.DeleteSubKeyTree(Uninstall + "\\" + older, false);
                Registry.LocalMachine.DeleteSubKeyTree(Uninstall + "\\" + newer, false);
            }
        }

        [Fact]
        public void VersionKeepsTheEntryOfTheSameReleaseWrittenWithFewerParts()
        {
            string same = AddArpEntry("1.2.3");
            try
            {
                Run("1.2.3.0", ProgramFilesWithLeftovers());

                Assert.True(ArpEntryExists(same));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Uninstall + "\\" + same, false);
            }
        }

        [Fact]
        public void UninstallRemovesTheInstallFoldersAndTheirEmptyParent()
        {
            string programFiles = ProgramFilesWithLeftovers();

            var (code, output) = Run("uninstall", programFiles);

            Assert.Equal(0, code);
            // The Elrivex parent folder is gone as well once its only subfolder is removed.
            Assert.False(Directory.Exists(Path.Combine(programFiles, "Elrivex")));
            Assert.Contains("post-uninstall cleanup finished.", output);
        }

        [Fact]
        public void MissingVersionRemovesNothingAndReturnsZero()
        {
            string programFiles = ProgramFilesWithLeftovers();

            // An empty argument list gives no version to compare against.
            var (code, output) = Run("", programFiles);

            Assert.Equal(0, code);
            Assert.Contains("Nothing removed.", output);
            Assert.True(Directory.Exists(Path.Combine(programFiles, "Elrivex", "Elrivex VPN client")));
        }
    }
}
