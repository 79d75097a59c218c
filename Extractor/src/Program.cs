/*
 * Unpacks a password-protected zip archive, given as the first argument, into an "update_prg"
 * folder beside it. It then runs the Updater.exe found there under mono and passes on the
 * updater's result as its own exit code. Main checks the argument, tries to make the filesystem
 * writable, and clears and recreates the destination with both .NET calls and shell commands. It
 * then calls PerformExtraction, which relies on RunCommand to flush writes to disk. Console lines
 * such as EXTRACT_OK are the only progress report, and any exception ends the run with exit code
 * 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Ionic.Zip;

namespace Extractor
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The banner prints before the argument checks, so every run is logged, even one
                // that fails at once.
                Console.WriteLine("EXTRACTOR START v" + Assembly.GetExecutingAssembly().GetName().Version + " " + DateTime.Now + (args.Length > 0 ? " arg=" + args[0] : ""));
                if (args.Length == 0 || string.IsNullOrEmpty(args[0]))
                {
                    Console.WriteLine("Usage: mono Extractor.exe <path_archive>");
                    Environment.Exit(1);
                }

                string archivePath = args[0];
                // Directory.GetParent returns null for a root path, so a bare "/" stops here with
                // code 1.
                DirectoryInfo parentDirectory = Directory.GetParent(archivePath);
                if (parentDirectory == null)
                {
                    Console.WriteLine("Error: Invalid file path or cannot determine the parent directory.");
                    Environment.Exit(1);
                }

                string destinationPath = Path.Combine(parentDirectory.FullName, "update_prg");
                if (!File.Exists(archivePath))
                {
                    Console.WriteLine("File " + archivePath + " doesn't exist!");
                    Environment.Exit(1);
                }

                // The remount comes before deleting or creating the destination, since those
                // writes would fail on a read-only mount.
                EnsureWritableFileSystem();
                // Errors from deletion are swallowed because rm -rf below repeats the removal;
                // emptying the folder each run keeps files from an earlier package from remaining.
                try
                {
                    if (Directory.Exists(destinationPath))
                        Directory.Delete(destinationPath, true);
                }
                catch
                {
                }

                RunCommand("/bin/rm", "-rf " + QuoteArgument(destinationPath));
                RunCommand("/bin/mkdir", "-p " + QuoteArgument(destinationPath));
                // The .NET call is a fallback used only if mkdir left no directory; if both fail,
                // extraction throws and the outer catch exits with 1.
                if (!Directory.Exists(destinationPath))
                {
                    try { Directory.CreateDirectory(destinationPath); } catch { }
                }

                PerformExtraction(archivePath, destinationPath);
                Console.WriteLine("EXTRACT_OK");

                string updaterPath = Path.Combine(destinationPath, "Updater.exe");
                if (File.Exists(updaterPath))
                {
                    Console.WriteLine("Starting Updater: " + updaterPath);
                    Process process = new Process();
                    process.StartInfo.FileName = "mono";
                    process.StartInfo.Arguments = QuoteArgument(updaterPath);
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                    Console.WriteLine("Updater started!");

                    // Polls every 500 ms with no time limit, so the extractor waits as long as the
                    // updater runs.
                    while (!process.HasExited)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    
                    Console.WriteLine("Updater exited with code: " + process.ExitCode);
                    int exitCode = process.ExitCode;
                    process.Close();

                    if (File.Exists("/root/m_beep"))
                    {
                        try {
                            Process beepProcess = new Process { StartInfo = { FileName = "/root/m_beep", UseShellExecute = false } };
                            beepProcess.Start();
                            beepProcess.WaitForExit(2000);
                            beepProcess.Close();
                            Console.WriteLine("RESTARTING AFTER UPDATE!!");
                        } catch {}
                    }
                    
                    // Exit code 5 counts as success like 0; for example, updater 5 gives extractor
                    // 0, and updater 3 gives extractor 3.
                    if (exitCode == 5 || exitCode == 0)
                    {
                        Environment.Exit(0);
                    }
                    else
                    {
                        Environment.Exit(exitCode);
                    }
                }
                else
                {
                    Console.WriteLine("Updater.exe not found in extracted package!");
                    Environment.Exit(1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("FATAL Extractor error: " + ex.ToString());
                Environment.Exit(1);
            }
        }

        private static string QuoteArgument(string value)
        {
            // Backslashes are escaped before quotes, so a path like a"b becomes "a\"b" and a path
            // with spaces stays one argument.
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Tries three remount commands in turn; RunCommand swallows its own errors, so a missing
        /// one is skipped and the next still runs.
        /// </summary>
        private static void EnsureWritableFileSystem()
        {
            try
            {
                RunCommand("/usr/local/sbin/remountrw", "");
                RunCommand("/root/remountrw", "");
                RunCommand("mount", "-o remount,rw /media/data");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a program without a shell and waits at most 30 seconds; output is redirected but
        /// never read, and a failure to start is ignored, so callers get no result.
        /// </summary>
        private static void RunCommand(string fileName, string args)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(fileName, args);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                using (Process p = Process.Start(info))
                {
                    if (p != null)
                    {
                        p.WaitForExit(30000);
                    }
                }
            }
            catch
            {
            }
        }

        private static void PerformExtraction(string archivePath, string destinationPath)
        {
            string password = "ARCHIVE_PASSWORD_PLACEHOLDER";
            using (ZipFile z = ZipFile.Read(archivePath))
            {
                // The password must be set before extraction so that encrypted entries can be
                // decrypted.
                z.Password = password;
                foreach (ZipEntry e in z)
                {
                    // Each entry's stored attributes are reset to Normal so extracted files don't
                    // keep flags such as read-only from the archive.
                    e.Attributes = FileAttributes.Normal;
                }
                // Overwriting silently keeps existing files from stopping the extraction.
                z.ExtractAll(destinationPath, ExtractExistingFileAction.OverwriteSilently);
                Console.WriteLine("Extracted " + z.Count + " entries to " + destinationPath);
            }

            // sync runs first by absolute path and then by PATH name, so writes are flushed if
            // either one exists.
            RunCommand("/bin/sync", "");
            RunCommand("sync", "");
        }
    }
}
