/*
 * Entry point that admits one running instance per mutex name. A second launch broadcasts a
 * registered window message and exits. On startup it ensures an inbound TCP 5050 firewall rule
 * exists. It then reads or seeds per-user registry values (a GUID, a registration flag, the last
 * registration URI and a preferred language), and applies that language to the UI thread. A fresh
 * install sees the registration dialog before the main form. Otherwise it sends an HTTP GET to the
 * stored URI and holds a splash screen for three seconds before running the main form fully
 * transparent.
 */
using System;
using System.Windows.Forms;
using commComponents;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using NetFwTypeLib;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace LordaLix
{
    static class Program
    {
        //insert a mutex to create a single instance protection of this application
        private static System.Threading.Mutex mutex = new System.Threading.Mutex(true, "WelvoToConfigurator");
        /// <summary>
        /// P/Invoke into user32 for a system-wide message id and for posting that message to every
        /// top-level window.
        /// </summary>
        internal class NativeMethods
        {
            public const int HWND_BROADCAST = 0xffff;
            [DllImport("user32")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
            [DllImport("user32")]
            public static extern int RegisterWindowMessage(string message);
            /// <summary>
            /// RegisterWindowMessage returns the same id for the same string in every process, so
            /// the already-running instance can recognise this message.
            /// </summary>
            public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
        }
        
        
        [STAThread]
        static void Main()
        {
            // Attached before any form runs, so exceptions raised on the UI thread reach
            // Application_ThreadException instead of the default error dialog.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            // When this process created the mutex it already owns it, and WaitOne returns true at
            // once. When another process holds it, this waits up to 5 seconds and then gives up.
            if (!mutex.WaitOne(new TimeSpan(0, 0, 5), true))
            {
                // another instance, post the message to the special type to flash the window
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                // Returns without ReleaseMutex because this thread never acquired the mutex.
                return;
            }

            Application.EnableVisualStyles();
            AddFirewallException();
            String foundReg = "";
            String UriReg = "";
            // Receives the per-user GUID string from the registry, or a newly generated one.
            String mac = null;

            String strRegistrPath = @"Software\Elrivex\Configurator";
            try
            {
                Microsoft.Win32.RegistryKey key;

                // CreateSubKey opens the key or creates it, so a first run gets an empty key
                // rather than null.
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strRegistrPath); ;


                object mac_registry = key.GetValue("GUID");
                if (mac_registry != null)
                {
                    mac = key.GetValue("GUID").ToString();
                }
                else
                {
                    // Generated only when absent and then stored, so later runs reuse the same
                    // identifier.
                    mac = Guid.NewGuid().ToString();
                    key.SetValue("GUID", mac);
                }


                object x = key.GetValue("AlreadyRegistered");
                if (x != null)
                {
                    foundReg = key.GetValue("AlreadyRegistered").ToString();
                }
                else
                {
                    // Seeds the flag on first run. foundReg stays "", so the registration path
                    // below is taken.
                    key.SetValue("AlreadyRegistered", "0");
                }
                x = null;

                x = key.GetValue("LastRegistrationUri");
                if (x != null)
                {
                    UriReg = key.GetValue("LastRegistrationUri").ToString();
                }
                else
                {
                    key.SetValue("LastRegistrationUri", "");
                }
                object preferred_lang = key.GetValue("PreferredLang");

                if (preferred_lang != null)
                {
                    // A name such as "de-DE" sets both the formatting culture and the resource
                    // culture. An unknown name throws, and the empty catch keeps the defaults; the
                    // other values have already been read by then.
                    CultureInfo ci = new CultureInfo(preferred_lang.ToString());
                    Thread.CurrentThread.CurrentCulture = ci;
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
            }
            catch
            {

            }
            try
            {
                // Example: foundReg "0" with UriReg "" shows registration first. foundReg "1", or
                // any stored URI, goes to the splash path. If reading the registry failed, both
                // values stay "" and registration is shown.
                if (foundReg != "1" && UriReg=="")
                {
                    RegistrationFormElrivex form3 = new RegistrationFormElrivex(mac);
                    // ShowDialog blocks until the registration form closes. The main form runs
                    // whatever that dialog returned.
                    form3.ShowDialog();
                    Form1 form = new Form1();
                    Application.Run(form);
                }
                else
                {
                    if (UriReg != "")
                    {
                        try
                        {

                            // The request only has to start; any exception while starting it is
                            // ignored so startup continues.
                            Utilities.HttpGet(UriReg, EULAelrivex.RespCallback);
                        }
                        catch
                        {
                        }
                    }
                    // open splashscreen
                    SplashScreenElrivex.ShowSplashScreen();
                    // The splash runs its own loop on a separate thread. This thread just pumps
                    // its pending messages and then stays blocked for 3 s while the splash is
                    // visible.
                    Application.DoEvents();
                    Thread.Sleep(3000);
                    Form1 form = new Form1();
                    // The main form starts fully transparent behind the splash.
                    form.Opacity = 0;
                    Application.Run(form);
                }
            }
            catch
            {
            }
            finally
            {
                // Reached only on the path that owns the mutex. ReleaseMutex must run on the
                // owning thread, which holds because Main runs on one thread throughout.
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// If the user agrees, sends the exception message and Form1.my_guid as query parameters
        /// through a fire-and-forget GET with no callback.
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (MessageBox.Show(LordaLix.Properties.MyResources.Exception_message, LordaLix.Properties.MyResources.MessageBox_error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                string url = "http://www.configurator-vendor.example/php/generate_exception.php?guid=" + Form1.my_guid + "&exception=" + e.Exception.Message;
                Utilities.HttpGet(url, null);
            }
        }

        /// <summary>
        /// Uses the Windows Firewall COM policy to add an enabled inbound allow rule for TCP port
        /// 5050, named strRuleName. Rules.Item throws when no rule has that name, and the catch
        /// leaves firewallRule null. The rule is therefore created only once. Any other failure is
        /// swallowed so startup goes on.
        /// </summary>
        public static void AddFirewallException()
        {
            try
            {
                Type tNetFwPolicy2 = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");

                INetFwPolicy2 fwPolicy2 = (INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);
                // Bitmask of the firewall profiles active right now. The new rule applies only to
                // those profiles.
                int currentProfiles = fwPolicy2.CurrentProfileTypes;

                string strRuleName = "SelveNo(AUTO Inbound)";
                INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                INetFwRule firewallRule = null;

                try
                {
                    firewallRule = firewallPolicy.Rules.Item(strRuleName);
                }
                catch
                {
                }

                if (firewallRule == null)
                {
                    // The rule is missing so create a new one
                    firewallRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

                    firewallRule.Enabled = true;
                    firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                    firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                    firewallRule.LocalPorts = "5050";
                    firewallRule.Name = strRuleName;
                    firewallRule.Profiles = currentProfiles;
                    firewallPolicy.Rules.Add(firewallRule);
                }
            }
            catch
            {
            }
        }
    }
}
