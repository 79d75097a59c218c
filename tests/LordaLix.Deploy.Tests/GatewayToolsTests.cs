using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Deploy.Tests
{
    /// <summary>One main window for every test class: the program opens one project once in a process.</summary>
    [CollectionDefinition("MainWindow")]
    public class MainWindowCollection : ICollectionFixture<MainWindow>
    {
    }

    /// <summary>The gateway shortcuts, the help page and the deploy-time licence warnings of the main window.</summary>
    [Collection("MainWindow")]
    public class GatewayToolsTests
    {
        private readonly MainWindow window;

        public GatewayToolsTests(MainWindow window)
        {
            this.window = window;
        }

        [Fact]
        public void Gateway_shortcuts_open_the_web_page_and_the_remote_screen_of_the_project_gateway()
        {
            // No browser here: the page's address is the one the shortcut had resolved for the project's gateway.
            Assert.Equal("http://127.0.0.2:5051/", WebPage("127.0.0.2"));

            ServerMgr.ServerSerialHelper.ServerType type = window.System.server_type;
            // The server type is switched for the remote screen item and restored afterwards for
            // the other tests.
            MainWindow.Call(window.Form, () => window.System.server_type = ServerMgr.ServerSerialHelper.ServerType.Nexus);
            window.Click("vncConnectionToolStripMenuItem");
            Form viewer = null;
            // The sleep sits in the loop's step, so each try is followed by 300 ms, for up to 30 s
            // in all.
            for (int i = 0; i < 100 && viewer == null; i++, System.Threading.Thread.Sleep(300))
                viewer = WindowThread.OpenForms().FirstOrDefault(f => f != window.Form && f.Text.StartsWith("VNC"));
            Assert.True(viewer != null, window.OpenWindows());
            Assert.Contains("(127.0.0.2)", viewer.Text);
            MainWindow.Call(viewer, viewer.Close);
            MainWindow.Call(window.Form, () => window.System.server_type = type);
            // The gateway of the other tests again.
            Assert.Equal("http://127.0.0.1:5051/", WebPage("127.0.0.1"));
        }

        /// <summary>Opens the gateway's web page from its shortcut, and gives the address it resolved.</summary>
        private string WebPage(string gatewayAddress)
        {
            window.SetGateway(gatewayAddress, "secret");
            window.Click("webPageToolStripMenuItem");
            string page = null;
            // The shortcut resolves the address in the background. InvalidOperationException means
            // it is not resolved yet. The last value is returned even when it does not match, so
            // the assertion shows it.
            for (int i = 0; i < 50 && page != "http://" + gatewayAddress + ":5051/"; i++, System.Threading.Thread.Sleep(300))
                try { page = Utils.EndpointResolver.GetBaseUriAsString(true); } catch (InvalidOperationException) { }
            return page;
        }

        [Fact]
        public void The_title_bar_help_button_runs_the_help_handler_of_ctrl_f1()
        {
            // No browser here: the button's event reaches the handler that Ctrl+F1 runs.
            Control titleBar = window.Form.Controls.Find("pulsarTitleBar", true).Single();
            // Events is a protected property of Component, so it is read by reflection.
            EventHandlerList events = (EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(titleBar);
            // The key of the HelpRequested event is a non-public static field of Control, found by
            // its name containing "HelpRequested".
            object key = typeof(Control).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Single(f => f.Name.IndexOf("HelpRequested", StringComparison.OrdinalIgnoreCase) >= 0).GetValue(null);
            Delegate help = events[key];
            Assert.NotNull(help);
            Assert.Same(window.Form, help.Target);
            Assert.Equal("pulsarTitleBar_HelpRequested", help.Method.Name);
        }

        [Fact]
        public void Deploy_warns_of_a_system_object_the_gateway_has_no_licence_for_and_no_holds_it()
        {
            // The Tag holds a system object that the gateway has no licence for.
            TreeNode sonos = new TreeNode("Sonos") { Tag = new sysComponents.SysSonosPlayer() };
            TreeView systemTree = (TreeView)window.Form.Controls.Find("systemTreeView", true).Single();
            using (SmartHomeServerStandIn.HubServer gateway = MainWindow.Gateway())
            {
                window.SetGateway("127.0.0.1", "secret");
                MainWindow.Call(window.Form, () => systemTree.Nodes[0].Nodes.Add(sonos));
                try
                {
                    window.Click("exportPlantServer");
                    System.Collections.Generic.List<string> said = window.TextsOf<ExportMessage>();
                    Assert.Contains(said, t => t.Contains(DeployTests.Resource("Sonos_Tit")));
                    Assert.Contains(said, t => t.Contains(DeployTests.Resource("ImportLicensesGeolocationWarning")));
                    window.Answer("No");
                    for (int i = 0; i < 50 && !window.Form.Enabled; i++) System.Threading.Thread.Sleep(200);
                    Assert.True(window.Form.Enabled);
                    Assert.Empty(gateway.Uploads);
                }
                finally
                {
                    // The node is removed so that later deploys of the shared project do not warn
                    // about it.
                    MainWindow.Call(window.Form, () => sonos.Remove());
                }
            }
        }
    }
}
