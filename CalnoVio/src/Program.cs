/*
 * Runs a single-instance Windows Forms client. The first launch takes a named mutex, parses its
 * command-line switches into a serial, flags and a language, and shows the form. Later launches
 * find the mutex already taken and send their arguments over a named pipe instead. In the first
 * instance, a background loop reads one line from each pipe connection, splits it back into
 * arguments with the same parser, and marshals the result onto the UI thread. After the form
 * closes, Main cancels the shared token to end that loop and then releases the mutex.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalnoVio.UI;
using CalnoVio.Localization;

namespace CalnoVio
{
    internal static class Program
    {
        /// <summary>
        /// Both names are the only link between the launching process and the running one, so every
        /// launch must use the same values for detection and forwarding to work.
        /// </summary>
        private const string MUTEX_NAME = "CalnoVio_SingleInstance_Mutex_9A2175A9";
        private const string PIPE_NAME = "CalnoVio_Ipc_Pipe_9A2175A9";
        /// <summary>
        /// Created with initial ownership and kept until Main finishes, so the mutex stays taken
        /// for the first instance's whole lifetime.
        /// </summary>
        private static Mutex _mutex;
        /// <summary>
        /// Shared between Main and StartIpcServerAsync; cancelling it is what ends the pipe loop.
        /// </summary>
        private static CancellationTokenSource _cts;

        [STAThread]
        private static void Main(string[] args)
        {
            bool createdNew;
            // createdNew is true only when this call created the mutex, and only then does this
            // thread own it.
            _mutex = new Mutex(true, MUTEX_NAME, out createdNew);
            
            if (!createdNew)
            {
                // Another instance is running, send args over pipe and exit
                SendArgsToExistingInstance(args);
                // The second process exits without showing any UI, whether or not the arguments
                // reached the first instance.
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            string serial;
            bool directConnect;
            bool? hideUser;
            string lang;
            bool superUser, fromCfg;
            ConfiguratorIpcSignal cfgSignal;
            // hideUser is nullable so that a missing switch can be told apart from a given one;
            // this path turns null into false, while the pipe path passes null through.
            ParseArguments(args, out serial, out directConnect, out hideUser, out lang, out superUser, out fromCfg, out cfgSignal);
            
            // Apply language if specified on command line
            if (!string.IsNullOrWhiteSpace(lang))
            {
                LanguageManager.SetLanguage(lang);
            }
            
            var form = new RemoteClientForm(serial, directConnect, hideUser ?? false, superUser, fromCfg);
            
            // Start IPC server to listen for subsequent launches
            _cts = new CancellationTokenSource();
            // The task is not awaited, so the loop runs alongside the message loop started by
            // Application.Run.
            _ = StartIpcServerAsync(form, _cts.Token);

            // Run application
            Application.Run(form);
            
            // Cleanup errors are ignored; for example, ReleaseMutex throws if the calling thread
            // does not own the mutex.
            try
            {
                // Cancelling ends a pending WaitForConnectionAsync, so the loop exits through its
                // OperationCanceledException handler.
                _cts.Cancel();
                _mutex.ReleaseMutex();
                _mutex.Dispose();
            }
            catch { }
        }

        private static void SendArgsToExistingInstance(string[] args)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", PIPE_NAME, PipeDirection.Out))
                {
                    // Waits up to 2000 ms for a listening server instance; a timeout or connection
                    // error is swallowed, and the arguments are then dropped.
                    client.Connect(2000); // 2 seconds timeout
                    using (var writer = new StreamWriter(client, System.Text.Encoding.UTF8))
                    {
                        // Arguments are joined with single spaces into one line, so an argument
                        // that contains a space arrives as several tokens. For example, "--lang"
                        // and "de" are sent as "--lang de" and split back into two tokens.
                        string payload = args != null ? string.Join(" ", args) : string.Empty;
                        writer.WriteLine(payload);
                        writer.Flush();
                    }
                }
            }
            catch { }
        }

        private static async Task StartIpcServerAsync(RemoteClientForm form, CancellationToken token)
        {
            // Each iteration serves exactly one client. After a pipe error other than
            // cancellation, the loop waits 500 ms and then creates a new server instance.
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Only one server instance exists at a time; it is disposed after each client
                    // and recreated on the next iteration. The Asynchronous option lets the wait
                    // for a connection run without blocking a thread.
                    using (var server = new NamedPipeServerStream(PIPE_NAME, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                    {
                        // Throws OperationCanceledException once the token is cancelled, which
                        // breaks out of the loop.
                        await server.WaitForConnectionAsync(token);
                        using (var reader = new StreamReader(server, System.Text.Encoding.UTF8))
                        {
                            // Only the first line is read. A null result, when the client closed
                            // without writing, dispatches nothing. An empty line splits into no
                            // tokens and dispatches an activation with all defaults.
                            string line = await reader.ReadLineAsync();
                            if (line != null)
                            {
                                string[] splitArgs = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                string serial;
                                bool directConnect;
                                bool? hideUser;
                                string lang;
                                bool fromConfigurator;
                                bool superUser;
                                ConfiguratorIpcSignal signal;
                                ParseArguments(splitArgs, out serial, out directConnect, out hideUser, out lang, out superUser, out fromConfigurator, out signal);

                                // Switch to UI thread to update form
                                try
                                {
                                    // The lambda captures locals declared inside this iteration,
                                    // so each queued call sees its own parsed values. BeginInvoke
                                    // needs the form's window handle, and an exception from it is
                                    // swallowed by the surrounding catch.
                                    form.BeginInvoke(new Action(() => {
                                        // A configurator signal takes precedence: when one is
                                        // present, the serial and other flags in the same message
                                        // are ignored.
                                        if (signal == ConfiguratorIpcSignal.Closed) {
                                            form.HandleConfiguratorClosed();
                                        } else if (signal == ConfiguratorIpcSignal.Opened) {
                                            form.HandleConfiguratorOpened();
                                        } else {
                                            form.HandleIpcActivation(serial, directConnect, hideUser, lang, fromConfigurator);
                                        }
                                    }));
                                }
                                catch { }
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { break; }
                catch
                {
                    // Wait briefly before retrying on pipe errors
                    try { await Task.Delay(500, token).ConfigureAwait(false); } catch (OperationCanceledException) { break; }
                }
            }
        }

        /// <summary>
        /// Resets every output, then checks each argument against the flag sets in a fixed order,
        /// and the first match wins. A later signal flag overwrites an earlier one, so
        /// "--cfg-opened --cfg-closed" yields Closed. An unrecognized token starting with "-" or
        /// "/" is ignored. Among the remaining tokens only the first becomes the serial, so "ABC
        /// XYZ" gives serial ABC.
        /// </summary>
        private static void ParseArguments(string[] args, out string serial, out bool directConnect, out bool? hideUser, out string lang, out bool superUser, out bool fromConfigurator, out ConfiguratorIpcSignal configuratorSignal)
        {
            serial = null;
            directConnect = false;
            hideUser = null;
            lang = null;
            superUser = false;
            fromConfigurator = false;
            configuratorSignal = ConfiguratorIpcSignal.None;
            
            // A null or empty array leaves every output at its default.
            if (args == null || args.Length == 0) return;
            
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                // Blank entries are skipped and can never become the serial.
                if (string.IsNullOrWhiteSpace(arg)) continue;

                if (IsConfiguratorClosedFlag(arg))
                {
                    configuratorSignal = ConfiguratorIpcSignal.Closed;
                }
                else if (IsConfiguratorOpenedFlag(arg))
                {
                    configuratorSignal = ConfiguratorIpcSignal.Opened;
                }
                else if (IsFromConfiguratorFlag(arg))
                {
                    fromConfigurator = true;
                }
                else if (IsDirectConnectFlag(arg))
                {
                    directConnect = true;
                }
                else if (IsSuperUserFlag(arg))
                {
                    superUser = true;
                }
                else if (IsHideUserFlag(arg))
                {
                    hideUser = true;
                }
                else if (IsLangPrefix(arg, out string inlineLang))
                {
                    // An empty inline value such as "--lang=" falls through to the next-token
                    // check.
                    if (!string.IsNullOrEmpty(inlineLang))
                    {
                        lang = inlineLang;
                    }
                    else if (i + 1 < args.Length && !args[i + 1].StartsWith("-") && !args[i + 1].StartsWith("/"))
                    {
                        // The index is advanced so the value is not parsed again. For example,
                        // ["--lang", "fr", "ABC"] gives lang fr and serial ABC, while ["--lang",
                        // "-d"] leaves lang null and still reads -d as direct connect.
                        lang = args[++i];
                    }
                }
                else
                {
                    if (serial == null && !arg.StartsWith("-") && !arg.StartsWith("/"))
                    {
                        serial = arg;
                    }
                }
            }
        }

        private static bool IsLangPrefix(string arg, out string inlineValue)
        {
            inlineValue = null;
            if (string.IsNullOrEmpty(arg)) return false;
            // Matching is case-insensitive and the value is everything after the separator, so
            // "/LANG:de" yields "de". "--language=x" does not match "--lang=" because the
            // character after "lang" differs.
            string[] lp = { "--lang=", "-lang=", "/lang=", "--lang:", "-lang:", "/lang:", "--language=", "-language=", "/language=" };
            foreach (string p in lp)
            {
                if (arg.StartsWith(p, StringComparison.OrdinalIgnoreCase))
                {
                    inlineValue = arg.Substring(p.Length);
                    return true;
                }
            }
            // A bare switch reports a match with a null value, which tells the caller to take the
            // language from the following argument.
            if (string.Equals(arg, "--lang", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg, "-lang", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg, "/lang", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg, "--language", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg, "-language", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(arg, "/language", StringComparison.OrdinalIgnoreCase))
            {
                inlineValue = null;
                return true;
            }
            return false;
        }

        private static bool IsDirectConnectFlag(string arg)
        {
            // The flag tests match whole arguments, ignoring case, so "--direct=yes" matches
            // nothing; because it starts with "-", it is not taken as the serial either.
            return string.Equals(arg, "--direct", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-d", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/direct", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsSuperUserFlag(string arg)
        {
            return string.Equals(arg, "--superuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-superuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/superuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--support", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-support", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/support", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--su", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-su", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/su", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsHideUserFlag(string arg)
        {
            return string.Equals(arg, "--hide-user", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-hideuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/hideuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--hideuser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--no-user", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-nouser", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/nouser", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsFromConfiguratorFlag(string arg)
        {
            return string.Equals(arg, "--from-configurator", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-from-configurator", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/from-configurator", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--from-cfg", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-fromcfg", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsConfiguratorOpenedFlag(string arg)
        {
            return string.Equals(arg, "--configurator-opened", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-configurator-opened", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/configurator-opened", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--cfg-opened", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsConfiguratorClosedFlag(string arg)
        {
            return string.Equals(arg, "--configurator-closed", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "-configurator-closed", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "/configurator-closed", StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(arg, "--cfg-closed", StringComparison.OrdinalIgnoreCase);
        }
    }
}
