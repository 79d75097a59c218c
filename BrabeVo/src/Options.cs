/*
 * Turns the command-line array into an Options object: the first argument is the verb, trimmed and
 * lower-cased, and later arguments are switches matched without regard to case.
 */
using System;

namespace BrabeVo
{
    /// <summary>
    /// Command line:
    ///   BrabeVo.exe install   [/dest:&lt;path&gt;] [/src:&lt;path&gt;] [/log:&lt;file&gt;]
    ///   BrabeVo.exe uninstall [/dest:&lt;path&gt;] [/log:&lt;file&gt;]
    ///   BrabeVo.exe status    [/dest:&lt;path&gt;] [/log:&lt;file&gt;]
    /// </summary>
    internal sealed class Options
    {
        public string Verb;
        public string Dest;
        public string Src;
        public string Log;
        public string Staging;
        public bool Staged;
        public bool NoFail;

        public static Options Parse(string[] args)
        {
            if (args == null || args.Length == 0)
                return null;

            // Unrecognized arguments are skipped silently, and a switch given twice keeps its last
            // value.
            var o = new Options { Verb = args[0].Trim().ToLowerInvariant() };
            for (int i = 1; i < args.Length; i++)
            {
                var a = args[i];
                if (a.Equals("/staged", StringComparison.OrdinalIgnoreCase))
                { o.Staged = true; continue; }
                if (a.Equals("/nofail", StringComparison.OrdinalIgnoreCase))
                { o.NoFail = true; continue; }
                if (TryValue(a, "/dest:", ref o.Dest)) continue;
                if (TryValue(a, "/src:", ref o.Src)) continue;
                if (TryValue(a, "/log:", ref o.Log)) continue;
                if (TryValue(a, "/staging:", ref o.Staging)) continue;
            }
            return o;
        }

        /// <summary>
        /// Sets field to the text after the prefix with surrounding quotes removed, so
        /// /DEST:"C:\Apps" gives C:\Apps; a bare /log: yields an empty string, not null.
        /// </summary>
        static bool TryValue(string arg, string prefix, ref string field)
        {
            if (!arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                return false;
            field = arg.Substring(prefix.Length).Trim('"');
            return true;
        }
    }
}
