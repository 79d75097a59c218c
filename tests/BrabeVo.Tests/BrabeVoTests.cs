using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BrabeVo.Tests
{
    public class BrabeVoTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own directory and log.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "brabevo_" + Path.GetRandomFileName());

        public BrabeVoTests() => Directory.CreateDirectory(dir);

        string LogFile => Path.Combine(dir, "setup.log");

        // The tool is started as the installer starts it: a process of its own, judged by its exit code and log.
        (int code, string output) Run(string args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrabeVo.exe");
            // Relative paths given to the tool resolve inside the test directory.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            // Makes mono accept Windows-style paths, ignoring case and backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                // The output is read to the end before waiting, so a full pipe cannot block the
                // child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        string Payload()
        {
            string src = Path.Combine(dir, "payload");
            Directory.CreateDirectory(src);
            // Only the names matter; the files are empty.
            foreach (var f in new[] { "vpnclient.exe", "vpncmd.exe", "hamcore.se2" })
                File.WriteAllText(Path.Combine(src, f), "");
            return src;
        }

        [Theory]
        [InlineData("")]
        [InlineData("frobnicate")]
        public void MissingOrUnknownVerbPrintsTheUsageAndExits20(string args)
        {
            var (code, output) = Run(args);

            Assert.Equal(20, code);
            Assert.Contains("BrabeVo.exe install   [/dest:<path>]", output);
        }

        [Fact]
        public void VersionPrintsTheVersion()
        {
            var (code, output) = Run("version");

            Assert.Equal(0, code);
            Assert.Contains("VellaBex v" + typeof(Options).Assembly.GetName().Version, output);
        }

        [Fact]
        public void ParseTakesTheVerbAndItsOptions()
        {
            // The verb is trimmed and lower-cased, option names ignore case, quotes are stripped,
            // the last /log wins and an unknown option is ignored.
            var o = Options.Parse(new[] { " INSTALL ", "/DEST:\"/opt/Vpn\"", "/src:Pay", "/log:a.log", "/log:b.log", "/staging:/st", "/Staged", "/NOFAIL", "/other" });

            Assert.Equal("install", o.Verb);
            Assert.Equal("/opt/Vpn", o.Dest);
            Assert.Equal("Pay", o.Src);
            Assert.Equal("b.log", o.Log);
            Assert.Equal("/st", o.Staging);
            Assert.True(o.Staged);
            Assert.True(o.NoFail);
            // With no arguments there is nothing to run, and null is returned.
            Assert.Null(Options.Parse(new string[0]));
        }

        [Fact]
        public void StatusStopsAtTheMissingSetupApiWithTheUnexpectedCode()
        {
            // Without setupapi.dll the status check ends in an unexpected error, exit code 21.
            var (code, _) = Run("status /log:\"" + LogFile + "\"");

            Assert.Equal(21, code);
            Assert.Contains("UNEXPECTED: System.DllNotFoundException: setupapi.dll", File.ReadAllText(LogFile));
        }

        [Fact]
        public void NoFailReportsAFailureAsSuccess()
        {
            // The failure is still logged with its code, but the process exits 0.
            var (code, _) = Run("status /nofail /log:\"" + LogFile + "\"");

            Assert.Equal(0, code);
            Assert.Contains("EXIT 21 suppressed by /nofail", File.ReadAllText(LogFile));
        }

        [Fact]
        public void InstallWithoutPayloadExits11()
        {
            // The source directory lacks the payload files, which gives 11.
            var (code, _) = Run("install /src:\"" + dir + "\" /log:\"" + LogFile + "\"");

            Assert.Equal(11, code);
            Assert.Contains("NIC_RESULT=fail:11", File.ReadAllText(LogFile));
        }

        [Fact]
        public void StagingRerunsTheInstallFromACopyAndReturnsItsExitCode()
        {
            string staging = Path.Combine(dir, "staging");

            // The relative destination is rejected only in the staged copy; the outer run passes
            // on that copy's code 12.
            var (code, _) = Run("install /src:\"" + Payload() + "\" /staging:\"" + staging + "\" /dest:relative /log:\"" + LogFile + "\"");

            Assert.Equal(12, code);
            Assert.True(File.Exists(Path.Combine(staging, "ElrivexVpnSetup", "BrabeVo.exe")));
            Assert.True(File.Exists(Path.Combine(staging, "ElrivexVpnSetup", "hamcore.se2")));
            string log = File.ReadAllText(LogFile);
            Assert.Contains("Destination must be an absolute path.", log);
            Assert.Contains("staged run finished with exit code 12", log);
        }
    }
}
