using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using Microsoft.CSharp;
using Xunit;

namespace Extractor.Tests
{
    public class ExtractorTests
    {
        // Extractor ends with Environment.Exit, so it runs as a child process, as the device starts it.
        static (int code, string output) Run(string args)
        {
            // Extractor.exe must be copied next to the test assembly.
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Extractor.exe");
            // Quoting keeps a path containing spaces as one argument.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // Standard error is appended after standard output, so the checks below find a
                // message on either stream.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                // ExitCode is only available once the process has exited.
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        [Fact]
        public void ExtractsTheArchiveAndReportsTheUpdatersExitCode()
        {
            // A random folder per run keeps runs from seeing each other's files.
            string dir = Path.Combine(Path.GetTempPath(), "extractor_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string updater = Path.Combine(dir, "Updater.exe");
            // A tiny updater that returns 7, so the test can see the Extractor passing on the
            // updater's exit code.
            var built = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = updater },
                "class P { static int Main() { return 7; } }");
            Assert.Empty(built.Errors);
            string archive = Path.Combine(dir, "update.zip");
            using (var zip = new ZipFile())
            {
                zip.Password = "ARCHIVE_PASSWORD_PLACEHOLDER";
                // "" places the file at the archive root.
                zip.AddFile(updater, "");
                zip.Save(archive);
            }
            // After this, the only Updater.exe left is the one extracted into update_prg.
            File.Delete(updater);

            var (code, output) = Run("\"" + archive + "\"");

            Assert.Contains("EXTRACT_OK", output);
            Assert.True(File.Exists(Path.Combine(dir, "update_prg", "Updater.exe")));
            Assert.Contains("Updater exited with code: 7", output);
            Assert.Equal(7, code);
        }

        [Theory]
        [InlineData("", "Usage: mono Extractor.exe <path_archive>")]
        [InlineData("/nonexistent/update.zip", "doesn't exist!")]
        public void NoArgumentOrMissingFileExitsOne(string args, string message)
        {
            var (code, output) = Run(args);
            Assert.Contains(message, output);
            Assert.Equal(1, code);
        }
    }
}
