/*
 * Entry point: attaches to the parent console, parses arguments, starts logging, and dispatches
 * the verb to Installer or prints the version. The result becomes the process exit code. An
 * exception from any verb is logged and becomes ExitCodes.Unexpected, after which /nofail can
 * replace any nonzero code with 0.
 */
using System;
using System.Runtime.InteropServices;

namespace BrabeVo
{
    /// <summary>
    /// SoftEther VPN client installer/uninstaller/status tool.
    /// </summary>
    internal static class Program
    {
        const int ATTACH_PARENT_PROCESS = -1;

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool AttachConsole(int processId);

        static int Main(string[] args)
        {
            // When run from cmd.exe this attaches to the parent console so
            // console output is visible interactively.
            bool attached;
            // Without kernel32 (mono) there is no parent console to attach; the output already goes to the shell.
            try { attached = AttachConsole(ATTACH_PARENT_PROCESS); }
            catch (EntryPointNotFoundException) { attached = true; }

            // Parse returns null only when there are no arguments. Log.Init still runs first, with
            // a null log path, so even the usage case is written to the log.
            var opts = Options.Parse(args);

            Log.Init(opts?.Log, attached);
            Log.Line("================================================================");
            Log.Line("BrabeVo " + (opts?.Verb ?? "(no verb)") + "  " + DateTime.Now);

            if (opts == null)
            {
                Usage();
                return ExitCodes.BadUsage;
            }

            int exit;
            try
            {
                // The verb was already lower-cased by Options.Parse, so "Install" or "STATUS" also
                // reach these cases.
                switch (opts.Verb)
                {
                    case "install":   exit = Installer.Install(opts); break;
                    case "uninstall": exit = Installer.Uninstall(opts); break;
                    case "status":    exit = Installer.Status(opts); break;
                    case "version":
                    case "--version":
                    case "-v":
                    case "/v":
                    case "/version":
                    {
                        string v = typeof(Program).Assembly.GetName().Version.ToString();
                        Console.WriteLine("VellaBex v" + v);
                        Log.Line("Version: " + v);
                        exit = 0;
                        break;
                    }
                    default:
                    {
                        Log.Line("Unknown verb: " + opts.Verb);
                        Usage();
                        exit = ExitCodes.BadUsage;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Line("UNEXPECTED: " + ex);
                exit = ExitCodes.Unexpected;
            }

            // Only codes from the switch or the catch can be suppressed; the no-argument path
            // returned BadUsage earlier and carries no options. An unknown verb given with /nofail
            // therefore exits 0.
            if (exit != 0 && opts.NoFail)
            {
                Log.Line("EXIT " + exit + " suppressed by /nofail - reporting success to caller.");
                Log.Line("The VPN client can be installed later from the configurator.");
                exit = 0;
            }

            Log.Line("EXIT " + exit);
            return exit;
        }

        static void Usage()
        {
            Console.WriteLine();
            Console.WriteLine("BrabeVo - Elrivex Remote Client deployment");
            Console.WriteLine();
            Console.WriteLine("  BrabeVo.exe install   [/dest:<path>] [/src:<path>] [/log:<file>]");
            Console.WriteLine("  BrabeVo.exe uninstall [/dest:<path>] [/log:<file>]");
            Console.WriteLine("  BrabeVo.exe status    [/dest:<path>] [/log:<file>]");
            Console.WriteLine("  BrabeVo.exe version");
            Console.WriteLine();
            Console.WriteLine("  /staging:<path>  run the installer from <path> (allow-listed folder)");
            Console.WriteLine("  /nofail          always exit 0; used by the MSI so an optional");
            Console.WriteLine("                   component cannot roll back the product install");
            Console.WriteLine();
            Console.WriteLine("Requires elevation. Windows 10 or later, x64 only.");
        }
    }
}
