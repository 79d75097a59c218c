/*
 * Parses the command line into Options, starts logging with the parent console if one can be
 * attached, and hands the verb to Installer's install, uninstall or status routine. The exit code
 * comes from that routine. A missing or unknown verb gives 20, and any exception escaping the
 * routine gives 21. With /nofail, a nonzero code is logged first and then replaced by 0, so the
 * log keeps the real outcome while the caller sees success.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BrabeVo
{
    /// <summary>
    /// Parsed command line. A missing verb yields null so the caller shows the usage text.
    /// </summary>
    internal sealed class Options
    {
        public string Verb;        // install | uninstall | status
        public string Dest;        // absolute target folder (optional)
        public string Src;         // folder holding the bundled payload (optional)
        public string Log;         // log file path (optional)
        public string Staging;     // if set, run from here instead of <Dest> (allow-listed folder)
        public bool Staged;        // internal: this process is the staged copy
        public bool NoFail;        // always report success to the caller

        public static Options Parse(string[] args)
        {
            if (args == null || args.Length == 0) return null;
            Options o = new Options();
            // The first argument is always taken as the verb, even when it looks like a switch:
            // "/nofail install" yields the verb "/nofail", which Main rejects as unknown.
            o.Verb = args[0].Trim().ToLowerInvariant();
            // Switches are matched by prefix, ignoring case, and unrecognised arguments are
            // skipped silently; a repeated value switch keeps its last value. Example: Install
            // /DEST:"C:\VPN" /nofail gives Verb "install", Dest C:\VPN and NoFail true.
            for (int i = 1; i < args.Length; i++)
            {
                string a = args[i];
                if (a.Equals("/staged", StringComparison.OrdinalIgnoreCase)) o.Staged = true;
                else if (a.Equals("/nofail", StringComparison.OrdinalIgnoreCase)) o.NoFail = true;
                else if (TryValue(a, "/dest:", ref o.Dest)) continue;
                else if (TryValue(a, "/src:", ref o.Src)) continue;
                else if (TryValue(a, "/log:", ref o.Log)) continue;
                else if (TryValue(a, "/staging:", ref o.Staging)) continue;
            }
            return o;
        }

        private static bool TryValue(string arg, string prefix, ref string field)
        {
            if (!arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return false;
            // Only surrounding double quotes are stripped; "/dest:" with nothing after it sets the
            // field to an empty string rather than leaving it null.
            field = arg.Substring(prefix.Length).Trim('"');
            return true;
        }
    }

    /// <summary>
    /// Entry point.
    /// </summary>
    internal static class Program
    {
        private const int ATTACH_PARENT_PROCESS = -1;   // show output in an attached console

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AttachConsole(int processId);

        private static int Main(string[] args)
        {
            // The result is passed to Log.Init below, so the attach has to happen first; it is
            // false when the parent process has no console.
            bool hasConsole = AttachConsole(ATTACH_PARENT_PROCESS);

            Options opt = Options.Parse(args);
            // opt is null when no arguments were given, so Log.Init then receives a null log path
            // and the banner is written before the usage text.
            Log.Init(opt == null ? null : opt.Log, hasConsole);
            Log.Line("================================================================");
            Log.Line("BrabeVo " + (opt == null ? "(no verb)" : opt.Verb) + "  " + DateTime.Now);

            if (opt == null)
            {
                Usage();
                return 20;
            }

            int code;
            try
            {
                switch (opt.Verb)
                {
                    case "install":   code = Installer.Install(opt); break;
                    case "uninstall": code = Installer.Uninstall(opt); break;
                    case "status":    code = Installer.Status(opt); break;
                    default:
                        Log.Line("Unknown verb: " + opt.Verb);
                        Usage();
                        code = 20;
                        break;
                }
            }
            catch (Exception e)
            {
                Log.Line("UNEXPECTED: " + e);
                code = 21;
            }

            // This runs after the catch, so /nofail also turns code 21 from an unexpected
            // exception and code 20 from an unknown verb into 0.
            if (code != 0 && opt.NoFail)
            {
                Log.Line("EXIT " + code + " suppressed by /nofail - reporting success to caller.");
                Log.Line("The VPN client can be installed later from the configurator.");
                code = 0;
            }
            Log.Line("EXIT " + code);
            return code;
        }

        private static void Usage()
        {
            // The usage text goes straight to Console and not through Log.
            Console.WriteLine();
            Console.WriteLine("BrabeVo - Elrivex VPN Client deployment");
            Console.WriteLine();
            Console.WriteLine("  BrabeVo.exe install   [/dest:<path>] [/src:<path>] [/log:<file>]");
            Console.WriteLine("  BrabeVo.exe uninstall [/dest:<path>] [/log:<file>]");
            Console.WriteLine("  BrabeVo.exe status    [/dest:<path>] [/log:<file>]");
            Console.WriteLine();
            Console.WriteLine("  /staging:<path>  run the installer from <path> (allow-listed folder)");
            Console.WriteLine("  /nofail          always exit 0; used by the MSI so an optional");
            Console.WriteLine("                   component cannot roll back the product install");
            Console.WriteLine();
            Console.WriteLine("Requires elevation. Windows 10 or later, x64 only.");
        }
    }
}
