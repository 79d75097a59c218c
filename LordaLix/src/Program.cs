/*
 * Starts the Windows Forms application and hosts a panel that scrolls one child control with its
 * own scroll bars. Main registers the crash handlers and handles the firewall-only mode, then uses
 * a named mutex to allow one instance; a later instance hands its file argument or a show request
 * to the running one and exits. The first instance registers a COM library if needed and reads or
 * creates per-user registry values (client id, registration state, language). It then shows either
 * a registration dialog or a splash screen before running Form1. When the run loop ends it
 * disconnects any VPN and releases the mutex, while the exception handlers log to a shared data
 * folder and can send a report.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using commComponents;
using LordaLix.Properties;
using Utils;
using Microsoft.Win32;

namespace LordaLix
{
    static class Program
    {
        /// <summary>
        /// Created with initiallyOwned true, so the first process to create this name owns it at
        /// once and its later WaitOne succeeds straight away; in any other process WaitOne has to
        /// wait. If an earlier owner died without releasing it, WaitOne throws
        /// AbandonedMutexException while still granting ownership, and the empty catch below lets
        /// startup go on.
        /// </summary>
        private static Mutex mutex = new Mutex(true, "WelvoToConfiguratorUpT");

        /// <summary>
        /// Set from the first command-line argument, which is taken as a file path unless it was
        /// --set-firewall, since that mode returns earlier.
        /// </summary>
        public static bool open_file = false;
        public static string file_to_open = null;

        private static bool firewallWarningPending = false;

        [STAThread]
        static int Main(String[] args)
        {
            try
            {
                // Registered before any other step, so failures in the firewall, registry or
                // startup code are still logged.
                Application.ThreadException += Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                // Do firewall check first, thus it's anyway executed and not skipped because of the mutex
                FirewallManager firewallManager = new FirewallManager();
                // ElementAtOrDefault yields null with no arguments, and a null never compares
                // equal, so normal startup falls through; the comparison ignores case. This mode
                // returns exit code 1 on failure and 0 on success, and it skips the mutex,
                // registry and UI steps.
                if (string.Compare(args.ElementAtOrDefault(0), "--set-firewall", true) == 0)
                {
                    return firewallManager.AddExclusion(out string errorMessage) == false ? 1 : 0;
                }

                // The system firewall exists only on Windows.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && (firewallManager.IsFirstRun() || !firewallManager.AreRulesHealthy()))
                {
                    // A failed elevated attempt does not stop startup; it only sets the pending
                    // flag.
                    if (firewallManager.TryAddFirewallExclusionAsAdmin() == false)
                    {
                        firewallWarningPending = true;
                    }
                }

                // Assign file name if app called with a file argument
                if (args.Length > 0)
                {
                    open_file = true;
                    file_to_open = args[0];
                }

                //check if an istance of the program is already running
                try
                {
                    //wait 3 seconds before realase mutex if a crash is occurred
                    if (mutex.WaitOne(new TimeSpan(0, 0, 3), true) == false)
                    {
                        // Reached when another process holds the mutex for the whole three
                        // seconds, so this instance forwards its request and exits without showing
                        // a UI.
                        if (open_file == true)
                        {
                            // Broadcasts the path as WM_COPYDATA; SendMessage blocks until the
                            // receiving windows have handled it.
                            NativeMethods.sendWindowsStringMessage(
                                new IntPtr(NativeMethods.HWND_BROADCAST),
                                0, file_to_open);
                        }
                        else
                        {
                            // The registered show-me id lets the running instance recognise the
                            // request; under mono the id is -1.
                            NativeMethods.PostMessage(
                                   (IntPtr)NativeMethods.HWND_BROADCAST,
                                   NativeMethods.WM_SHOWME,
                                   IntPtr.Zero,
                                   IntPtr.Zero);
                        }

                        // -2 tells a caller that the work was handed to an instance that is
                        // already running.
                        return -2;
                    }
                }
                catch
                {
                    //nothing to do
                }

                Application.EnableVisualStyles();
                // The main thread's context is made before the splash thread's: under mono the first
                // one made carries the posts of every thread, such as background-work completions.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

                // The same folder LogExceptionToDisk writes to; CreateDirectory also creates any
                // missing parent folders.
                string current_user_dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "BelriVo";
                if (Directory.Exists(current_user_dir) == false)
                    Directory.CreateDirectory(current_user_dir);

                // The path is quoted so an install folder with spaces reaches regsvr32 as one
                // argument, and /s suppresses its message boxes; for example an install in
                // C:\Program Files\App gives ` /s "C:\Program Files\App\<dll>"`.
                String regsvr32_options = " /s " + '"' + Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "garvaVioAxT.dll" + '"';

                // regsvr32 exists only on Windows.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && !Form1.IsAlreadyRegistered("{50477337-58FE-4898-8FFC-6F6199CEAE09}"))
                {
                    try
                    {
                        // This runs only when Form1.IsAlreadyRegistered reports the class id
                        // missing; WaitForExit holds startup until the registration finishes.
                        Process p = new Process();
                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.UseShellExecute = false;
                        psi.RedirectStandardOutput = true;
                        psi.FileName = "regsvr32.exe";
                        psi.Arguments = regsvr32_options;
                        p.StartInfo = psi;
                        p.Start();
                        p.WaitForExit();
                    }
                    catch (Exception e)
                    {
                        // If regsvr32 cannot be started, the error is shown and startup continues.
                        MessageBox.Show(commonDefs.main_form, e.ToString());
                    }
                }

                // These defaults survive if the registry cannot be read: an empty state and an
                // empty URI lead to the registration dialog, and my_guid stays null.
                string already = "";
                string lastUri = "";
                string my_guid = null;

                try
                {
                    RegistryKey pulsarKey;
                    String subKey = @"Software\Elrivex\ConfiguratorUP";
                    // CreateSubKey opens the key or creates it under the current user, so the
                    // first run gets a key that the defaults below fill in.
                    pulsarKey = Registry.CurrentUser.CreateSubKey(subKey);
                    if (pulsarKey.GetValue("GUID") != null)
                        my_guid = pulsarKey.GetValue("GUID").ToString();
                    else
                    {
                        // Generated only once and then stored, so later runs report the same
                        // client id.
                        my_guid = Guid.NewGuid().ToString();
                        pulsarKey.SetValue("GUID", my_guid);
                    }

                    if (pulsarKey.GetValue("AlreadyRegistered") != null)
                        already = pulsarKey.GetValue("AlreadyRegistered").ToString();
                    else
                    {
                        // Only the string "1" counts as registered below, so the stored default
                        // "0" keeps the registration path open.
                        pulsarKey.SetValue("AlreadyRegistered", "0");
                    }

                    if (pulsarKey.GetValue("LastRegistrationUri") != null)
                        lastUri = pulsarKey.GetValue("LastRegistrationUri").ToString();
                    else
                    {
                        pulsarKey.SetValue("LastRegistrationUri", "");
                    }

                    // PreferredLang holds a culture name. The Default* properties cover threads
                    // created later, such as the splash thread, and the current thread is set
                    // directly because it already exists. An unknown name throws, and the catch
                    // skips only these culture settings, since the values above are already read.
                    object val = pulsarKey.GetValue("PreferredLang");
                    if (val != null)
                    {
                        System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo(val.ToString());
                        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = newCulture;
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = newCulture;
                        Thread.CurrentThread.CurrentCulture = newCulture;
                        Thread.CurrentThread.CurrentUICulture = newCulture;
                    }
                }
                catch
                {
                    //it catches no-permission exception and skip registration
                }

                try
                {
                    // For example, state "0" with an empty URI shows the registration dialog;
                    // state "0" with a stored URI, or state "1", takes the splash path instead.
                    if (already != "1" && lastUri == "")
                    {
                        // The dialog is modal and runs before the main loop; Form1 then runs
                        // whatever the dialog returned.
                        RegistrationFormElrivex rf = new RegistrationFormElrivex(my_guid);
                        rf.ShowDialog();
                        Application.Run(new Form1());

                    }
                    else
                    {
                        //check for changes in dealer eula
                        if (lastUri != "")
                        {
                            try
                            {
                                // The request is asynchronous, so startup does not wait for it;
                                // EULAelrivex.RespCallback receives the response.
                                Utilities.HttpGet(lastUri, new System.AsyncCallback(EULAelrivex.RespCallback));
                            }
                            catch
                            {
                                //questo serve in caso si fosse interrotta la connessione
                            }
                        }
                        // DoEvents and the short sleep give the splash screen time to appear
                        // before Form1 is built, and Form1 starts fully transparent.
                        SplashScreenElrivex.ShowSplashScreen();

                        Application.DoEvents();
                        Thread.Sleep(500);
                        Application.Run(new Form1() { Opacity = 0 });

                    }
                }
                catch (Exception e)
                {
                    // Any exception that escapes the run loop is logged here, and the finally
                    // block still runs.
                    LogExceptionToDisk("Program.Main", e);
                }
                finally
                {
                    // The VPN is disconnected before the mutex is released, so a waiting instance
                    // cannot acquire the mutex while teardown is still in progress.
                    DisconnectVpnIfConnected();

                    mutex.ReleaseMutex();
                }

                // Both this path and the outer catch return 0, so only the firewall mode and the
                // handoff case produce other exit codes.
                return 0;
            }
            catch (Exception)
            {
                //nothing to do
            }

            return 0;
        }

        /// <summary>
        /// A null or empty hub id means no connection, and nothing is done; errors are ignored
        /// because this runs during shutdown.
        /// </summary>
        private static void DisconnectVpnIfConnected()
        {
            try
            {
                string hubId = VpnManager.GetConnectedHubId();
                if (!string.IsNullOrEmpty(hubId))
                {
                    VpnManager.Disconnect(hubId);
                }
            }
            catch (Exception)
            {
                // Silently ignore — process is exiting
            }
        }

        /// <summary>
        /// Appends an exception entry to exception_log.txt in the app's common data folder.
        /// Failures are swallowed.
        /// </summary>
        public static void LogExceptionToDisk(string source, Exception ex)
        {
            try
            {
                // Builds the same folder path as Main, so the log is written there even if Main
                // never got that far.
                string log_dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + Path.DirectorySeparatorChar + "Elrivex" + Path.DirectorySeparatorChar + "BelriVo";
                if (Directory.Exists(log_dir) == false)
                    Directory.CreateDirectory(log_dir);

                string log_file = log_dir + Path.DirectorySeparatorChar + "exception_log.txt";

                // Each entry has a header with a millisecond timestamp and the source, then the
                // thread id and background flag, then the exception text and a blank line. A null
                // exception, as from a non-Exception ExceptionObject, writes placeholder text
                // instead.
                string line = "==== " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + source + "] ====" + Environment.NewLine +
                              "Thread: " + Thread.CurrentThread.ManagedThreadId + " (IsBackground=" + Thread.CurrentThread.IsBackground + ")" + Environment.NewLine +
                              (ex != null ? ex.ToString() : "Exception object was null / not an Exception") + Environment.NewLine + Environment.NewLine;

                File.AppendAllText(log_file, line);
            }
            catch
            {
                //logging must never throw
            }
        }

        /// <summary>
        /// The exception is logged before the report is attempted, so a failed report never loses
        /// the log entry. The report is a GET with a 3000 ms timeout, and its response goes into an
        /// unused out value. ServerAddress supplies the fallback address when no ReportServer
        /// setting exists.
        /// </summary>
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            LogExceptionToDisk("AppDomain.UnhandledException", ex);

            try
            {
                string msg = ex != null ? ex.Message : "Unknown unhandled exception";
                string fake;
                Utilities.HttpGet(CheckForUpdate.ServerAddress("ReportServer", "http://www.crash-reports.example") + "/php/generate_exception.php?guid="
                    + Form1.my_guid + "&exception=" + msg, null, null, 3000, out fake);
            }
            catch
            {
                //server request limits
            }
        }

        /// <summary>
        /// Any wait dialogs are closed before the user is asked, and the report is sent only on
        /// Yes, using the same GET as the unhandled-exception path.
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogExceptionToDisk("Application.ThreadException", e.Exception);
            CloseWaitDialog();
            if (MessageBox.Show(commonDefs.main_form, MyResources.Exception_message, MyResources.MessageBox_error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                String fake;
                Utilities.HttpGet(CheckForUpdate.ServerAddress("ReportServer", "http://www.crash-reports.example") + "/php/generate_exception.php?guid="
                    + Form1.my_guid + "&exception=" + e.Exception.Message, null, null, 3000, out fake);
            }
        }

        /// <summary>
        /// Returns at once when no message loop runs or no forms are open.
        /// </summary>
        public static void CloseWaitDialog()
        {
            //close the waiting msgbox for password
            if (Application.MessageLoop == false ||
                Application.OpenForms.Count == 0)
            {
                return;
            }

            // Copied into an array first, because closing a form changes Application.OpenForms
            // during the loop.
            WaitDialog[] waitDialogs = Application.OpenForms.Cast<Form>().OfType<WaitDialog>().ToArray();
            for (int i = 0; i < waitDialogs.Length; i++)
            {
                WaitDialog wd = waitDialogs[i];

                if (wd.IsDisposed)
                    continue;

                // A dialog owned by another UI thread is closed through BeginInvoke on that
                // thread; the call returns without waiting for it.
                if (wd.InvokeRequired)
                    wd.BeginInvoke(new MethodInvoker(delegate { wd.Close(); wd.Dispose(); }));
                else
                {
                    wd.Close();
                    wd.Dispose();
                }
            }
        }

        internal class NativeMethods
        {
            /// <summary>
            /// As a window handle, this value addresses every top-level window, which is how a
            /// second instance reaches the first without knowing its handle.
            /// </summary>
            public const int HWND_BROADCAST = 0xFFFF;
            /// <summary>
            /// Registering by string gives every process that uses "WM_SHOWME" the same message id.
            /// </summary>
            public static readonly int WM_SHOWME = RegisterShowMeMessage();
            public const int WM_USER = 1024;
            /// <summary>
            /// WM_COPYDATA makes the system copy the payload into the receiving process, so the
            /// string can cross process boundaries.
            /// </summary>
            public const int WM_COPYDATA = 0x004A;

            [DllImport("user32")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

            [DllImport("User32")]
            public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

            [DllImport("user32")]
            public static extern int RegisterWindowMessage(string message);

            /// <summary>
            /// Without user32 (under mono) no message id can be agreed on, and -1 matches no
            /// message.
            /// </summary>
            private static int RegisterShowMeMessage()
            {
                try
                {
                    return RegisterWindowMessage("WM_SHOWME");
                }
                catch (Exception)
                {
                    return -1;
                }
            }

            [DllImport("User32")]
            public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

            [DllImport("User32")]
            public static extern int PostMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

            /// <summary>
            /// cbData is the string's byte count in the system default encoding plus one for the
            /// terminating null, since lpData is marshalled as an ANSI string; for example "a.txt"
            /// gives 5 + 1 = 6. dwData carries the fixed tag 100.
            /// </summary>
            public static int sendWindowsStringMessage(IntPtr hWnd, int wParam, string msg)
            {
                int msgSize = System.Text.Encoding.Default.GetBytes(msg).Length;
                COPYDATASTRUCT stringPosted;
                stringPosted.dwData = (IntPtr)100;
                stringPosted.lpData = msg;
                stringPosted.cbData = msgSize + 1;

                return SendMessage(hWnd, WM_COPYDATA, wParam, ref stringPosted);
            }

            /// <summary>
            /// The field order and types must match the Win32 COPYDATASTRUCT layout (pointer-sized
            /// value, 32-bit size, data pointer) for SendMessage to marshal it correctly.
            /// </summary>
            public struct COPYDATASTRUCT
            {
                public IntPtr dwData;
                public int cbData;
                [MarshalAs(UnmanagedType.LPStr)]
                public string lpData;
            }
            /// <summary>
            /// These values are passed as the int argument of SetProcessDpiAwareness.
            /// </summary>
            public enum DpiAwareness
            {
                None = 0,
                SystemAware = 1,
                PerMonitorAware = 2
            }
            [DllImport("Shcore.dll")]
            public static extern int SetProcessDpiAwareness(int PROCESS_DPI_AWARENESS);


        }
    }

    /// <summary>
    /// Scrolls one child control by moving its Location to negative offsets with its own scroll
    /// bars, rather than using the panel's built-in scrolling.
    /// </summary>
    public class PanelExt : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Must be set before the user scrolls, because the scroll handlers use it without a null
        /// check; OnResize tolerates null.
        /// </summary>
        public System.Windows.Forms.Control child;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;

        public PanelExt()
        {
            hScrollBar1 = new System.Windows.Forms.HScrollBar();
            vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            this.Controls.Add(hScrollBar1);
            this.Controls.Add(vScrollBar1);
            this.Resize += new EventHandler(OnResize);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            // These starting sizes and positions are replaced by docking and by OnResize.
            this.hScrollBar1.Location = new System.Drawing.Point(0, 283);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(1109, 17);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(hScrollBar1_Scroll);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(1109, 0);
            this.vScrollBar1.Maximum = 20;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 300);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(vScrollBar1_Scroll);
            this.ResumeLayout();
        }

        /// <summary>
        /// Recomputes bar visibility, ranges and the child's position before repainting.
        /// </summary>
        public override void Refresh()
        {
            OnResize(null, null);
            base.Refresh();
        }

        /// <summary>
        /// A step that would leave the range is dropped entirely rather than clamped; for example,
        /// Value 10 with Maximum 50 rejects a step of 45. Setting Value in code does not raise
        /// Scroll, so Refresh moves the child instead.
        /// </summary>
        internal void HorizontalScrollOf(int value)
        {
            int newScroll = hScrollBar1.Value + value;
            if (newScroll >= hScrollBar1.Minimum && newScroll <= hScrollBar1.Maximum)
            {
                hScrollBar1.Value += value;
                this.Refresh();
            }
        }

        internal void VerticalScrollOf(int value)
        {
            int newScroll = vScrollBar1.Value + value;
            if (newScroll >= vScrollBar1.Minimum && newScroll <= vScrollBar1.Maximum)
            {
                vScrollBar1.Value += value;
                this.Refresh();
            }
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // A bar value of 30 moves the child 30 pixels left, bringing its hidden part into
            // view.
            child.Location = new System.Drawing.Point(-e.NewValue, child.Location.Y);
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            child.Location = new System.Drawing.Point(child.Location.X, -e.NewValue);
        }

        /// <summary>
        /// Visibility is decided in two passes: first against the full panel size, then each bar is
        /// checked again against the room left by the other bar. For example, in a 300-high panel a
        /// 290-high child fits, but once a wide child shows the 17-pixel horizontal bar only 283
        /// remain, so the vertical bar appears too.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            int hieghtAbleShowInFull = this.Height;
            int hieghtAbleShowInFullWithHScroll = hieghtAbleShowInFull - hScrollBar1.Height;
            int widthAbleShowInFull = this.Width;
            int widthAbleShowInFullWithHScroll = widthAbleShowInFull - vScrollBar1.Width;
            hScrollBar1.BringToFront();
            vScrollBar1.BringToFront();
            if (child != null)
            {
                if (child.Visible == true)
                {
                    if (child.Height > hieghtAbleShowInFull)
                    {
                        vScrollBar1.Visible = true;
                    }
                    else
                    {
                        vScrollBar1.Visible = false;
                    }
                    if (child.Width > widthAbleShowInFull)
                    {
                        hScrollBar1.Visible = true;
                    }
                    else
                    {
                        hScrollBar1.Visible = false;
                    }
                    if (hScrollBar1.Visible)
                    {
                        if (child.Height > hieghtAbleShowInFullWithHScroll)
                        {
                            vScrollBar1.Visible = true;
                        }
                        else
                        {
                            vScrollBar1.Visible = false;
                        }
                    }
                    if (vScrollBar1.Visible)
                    {
                        if (child.Width > widthAbleShowInFullWithHScroll)
                        {
                            hScrollBar1.Visible = true;
                        }
                        else
                        {
                            hScrollBar1.Visible = false;
                        }
                    }
                    if (vScrollBar1.Visible)
                    {
                        // The bar can reach only Maximum - LargeChange + 1, so LargeChange is
                        // added to the overflow. For a 1000-high child in a 300-high panel with no
                        // horizontal bar, LargeChange is 100, SmallChange 33 and Maximum 800, and
                        // the deepest reachable value is 701, which exposes the child's bottom.
                        int maxHeight = child.Height - this.Height;
                        // The ratio is taken from the old range before it is changed, so after a
                        // resize the view keeps its relative position instead of jumping.
                        double valueratio = vScrollBar1.Value / (double)(vScrollBar1.Maximum - vScrollBar1.LargeChange - 1);
                        vScrollBar1.SmallChange = child.Height / 30;
                        vScrollBar1.LargeChange = child.Height / 10;
                        if (hScrollBar1.Visible)
                        {
                            maxHeight = maxHeight + hScrollBar1.Height;
                        }
                        maxHeight += vScrollBar1.LargeChange;
                        vScrollBar1.Visible = true;
                        vScrollBar1.Minimum = 0;
                        vScrollBar1.Maximum = maxHeight;
                        if (vScrollBar1.Value != 0)
                        {
                            vScrollBar1.Value = (int)Math.Min(Math.Round((vScrollBar1.Maximum - vScrollBar1.LargeChange - 1) * valueratio), vScrollBar1.Maximum - vScrollBar1.LargeChange);
                        }
                        // Applied directly because changing Value in code raises no Scroll event.
                        child.Location = new System.Drawing.Point(child.Location.X, -vScrollBar1.Value);
                    }
                    else
                    {
                        child.Location = new System.Drawing.Point(child.Location.X, 0);
                    }
                    if (hScrollBar1.Visible)
                    {
                        // Mirrors the vertical case: the overflow width is increased by the
                        // vertical bar's width when it is shown and by LargeChange, and the old
                        // position ratio is rescaled.
                        int maxWiddth = child.Width - this.Width;
                        double valueratio = hScrollBar1.Value / (double)(hScrollBar1.Maximum - hScrollBar1.LargeChange - 1);
                        hScrollBar1.SmallChange = child.Height / 30;
                        hScrollBar1.LargeChange = child.Height / 10;
                        if (vScrollBar1.Visible)
                        {
                            maxWiddth = maxWiddth + vScrollBar1.Width;
                        }
                        maxWiddth += hScrollBar1.LargeChange;
                        hScrollBar1.Visible = true;
                        hScrollBar1.Minimum = 0;
                        hScrollBar1.Maximum = maxWiddth;
                        if (hScrollBar1.Value != 0)
                        {
                            hScrollBar1.Value = (int)Math.Min(Math.Round((hScrollBar1.Maximum - hScrollBar1.LargeChange - 1) * valueratio), hScrollBar1.Maximum - hScrollBar1.LargeChange);
                        }
                        child.Location = new System.Drawing.Point(-hScrollBar1.Value, child.Location.Y);
                    }
                    else
                    {
                        child.Location = new System.Drawing.Point(0, child.Location.Y);
                    }
                }
                else
                {
                    // A hidden child, like a missing one below, hides both bars and leaves the
                    // child where it is.
                    hScrollBar1.Visible = false;
                    vScrollBar1.Visible = false;
                }
            }
            else
            {
                hScrollBar1.Visible = false;
                vScrollBar1.Visible = false;
            }

        }
    }
}
