using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using System.Windows.Forms;
using SmartHomeServerStandIn;
using Xunit;
using LordaLix.Tests;

namespace LordaLix.Deploy.Tests
{
    /// <summary>The deploy jobs of the main window, each from its menu item, against a gateway on this machine.</summary>
    [Collection("MainWindow")]
    public class DeployTests
    {
        private readonly MainWindow window;

        /// <summary>
        /// xUnit hands in the window with its project already open; every test sets the gateway
        /// settings itself rather than relying on an earlier test.
        /// </summary>
        public DeployTests(MainWindow window)
        {
            this.window = window;
        }

        internal static string Resource(string name)
        {
            // GetString resolves the name for the current UI culture, so the expected texts match
            // what the program's dialogs show.
            return new System.Resources.ResourceManager("LordaLix.Properties.MyResources", typeof(Form1).Assembly).GetString(name);
        }

        /// <summary>What the project manager says once an export has ended well.</summary>
        private string Exported()
        {
            // The resource's format placeholder is filled with the project name, giving the exact
            // text of the success box.
            return string.Format(new System.Resources.ResourceManager("ProjectManager.Properties.Resources", typeof(ProjectManager.Business.Project).Assembly).GetString("ExportSuccess"), window.ProjectName);
        }

        /// <summary>
        /// Extracts one entry of an archive into memory and parses it as XML; an absent entry fails
        /// the test here rather than as a null reference later.
        /// </summary>
        private static XmlDocument Entry(ZipFile zip, string name, string password)
        {
            ZipEntry entry = zip[name];
            Assert.NotNull(entry);
            MemoryStream data = new MemoryStream();
            entry.ExtractWithPassword(data, password);
            // Extraction leaves the stream at its end; without rewinding, Load would find no
            // document.
            data.Position = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(data);
            return doc;
        }

        [Fact]
        public void Upload_to_the_gateway_sends_the_server_configuration_of_the_project()
        {
            using (HubServer gateway = MainWindow.Gateway())
            {
                window.SetGateway("127.0.0.1", "secret");
                window.Click("exportPlantServer");
                window.Answer("Close");          // the verification found nothing
                HubServer.Upload uploaded = window.Uploaded(gateway);
                window.Answer("OK");             // the upload dialog, once done
                window.Answer("Cancel");         // no web publishing

                // The upload reaches the gateway only after the verification box is closed, and
                // the two answers after it close the upload dialog and decline web publishing.
                XmlElement system = Entry(ZipFile.Read(uploaded.File), "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword)[window.ProjectName]["System"];
                Assert.Equal("127.0.0.1", system.GetAttribute("local_IP_addr"));
                Assert.Equal("secret", system.GetAttribute("service_pass"));
                // The gateway must receive the MD5c digest of the service password in the hash2
                // query value, not the password itself.
                Assert.Equal(Utils.Utilities.MD5c("secret"), uploaded.Query["hash2"]);
            }
        }
    

        [Fact]
        public void Verify_refuses_a_project_without_gateway_addresses_and_sends_nothing()
        {
            using (HubServer gateway = MainWindow.Gateway())
            {
                // Empty address and password are what the verification refuses.
                window.SetGateway("", "");
                window.Click("verifyProjectMenuItem");
                // TextsOf waits for an ExportMessage window and reads its labels and list items.
                Assert.Contains(window.TextsOf<ExportMessage>(), t => t.Contains(Resource("MessageBox_ip_addr_null")));
                window.Answer("No");
                // The main window is given back, and the refusal sent nothing.
                for (int i = 0; i < 50 && !window.Form.Enabled; i++) System.Threading.Thread.Sleep(200);
                Assert.True(window.Form.Enabled);
                Assert.Empty(gateway.Uploads);
            }
        }
    
        [Fact]
        public void Upload_goes_on_when_the_user_accepts_the_verification_warnings_and_sends_nothing_when_declined()
        {
            using (HubServer gateway = MainWindow.Gateway())
            {
                window.SetGateway("127.0.0.1", "secret");
                // A font of the project was replaced: the verification warns of it.
                commComponents.commonDefs.FontChanged = true;
                // FontChanged is a static flag, so the finally block clears it even when an
                // assertion fails; otherwise every later deploy test would meet the warning.
                try
                {
                    window.Click("exportPlantServer");
                    // Before verifying, the job asks whether to optimize the resources; No keeps
                    // that step out of the test.
                    window.Answer("No");             // the resources are not optimized now
                    Assert.Contains(window.TextsOf<ExportMessage>(), t => t.Contains(Resource("FontChangeWarning")));
                    window.Answer("No");
                    for (int i = 0; i < 50 && !window.Form.Enabled; i++) System.Threading.Thread.Sleep(200);
                    Assert.True(window.Form.Enabled);
                    Assert.Empty(gateway.Uploads);

                    // A second run of the same job, this time accepting the warning, must reach
                    // the gateway.
                    window.Click("exportPlantServer");
                    window.Answer("No");
                    Assert.Contains(window.TextsOf<ExportMessage>(), t => t.Contains(Resource("FontChangeWarning")));
                    window.Answer("Yes");
                    window.Answer("Close");          // the verification went on to its end
                    HubServer.Upload uploaded = window.Uploaded(gateway);
                    window.Answer("OK");
                    window.Answer("Cancel");
                    XmlElement system = Entry(ZipFile.Read(uploaded.File), "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword)[window.ProjectName]["System"];
                    Assert.Equal("127.0.0.1", system.GetAttribute("local_IP_addr"));
                }
                finally
                {
                    commComponents.commonDefs.FontChanged = false;
                }
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]     // a panel without a user gets the whole project's package
        public void Provisioning_uploads_to_the_gateway_and_hands_each_panel_its_package(bool withUser)
        {
            // Without a user the panel is built with null and nothing is added to the project's
            // users.
            commComponents.UserObj user = withUser ? new commComponents.UserObj(7, "panel") : null;
            sysComponents.SysProvisioningDevice panel = new sysComponents.SysProvisioningDevice("Hall", sysComponents.SysProvisioningType.Generic, "P-1", "127.0.0.1", user);
            using (HubServer gateway = MainWindow.Gateway())
            using (PanelStandIn.Panel device = new PanelStandIn.Panel("127.0.0.1", PanelStandIn.Panel.ProvisioningPort))
            {
                device.Start();
                window.SetGateway("127.0.0.1", "secret");
                // The project's lists belong to the window's thread, so they are changed through
                // Call.
                MainWindow.Call(window.Form, () => { if (withUser) window.System.privileges.users.Add(user); window.System.deploy_devices.Add(panel); });
                try
                {
                    window.Click("provisioningMenuItem");
                    XmlElement system = Entry(ZipFile.Read(window.Uploaded(gateway).File), "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword)[window.ProjectName]["System"];
                    Assert.Equal("127.0.0.1", system.GetAttribute("local_IP_addr"));

                    for (int i = 0; i < 100 && device.Package == null; i++) System.Threading.Thread.Sleep(300);
                    Assert.StartsWith("$$mustcfgprjupdate|", device.Command);
                    // The panel's package is read with a different password from the gateway
                    // upload's.
                    XmlElement panelSystem = Entry(ZipFile.Read(new MemoryStream(device.Package)), "cfg_server.xml", Utils.StaticRes.ElriVexPrepareDataForTestPassword)[window.ProjectName]["System"];
                    Assert.Equal("127.0.0.1", panelSystem.GetAttribute("local_IP_addr"));
                    window.Answer("Close");
                }
                finally
                {
                    MainWindow.Call(window.Form, () => { window.System.privileges.users.Remove(user); window.System.deploy_devices.Remove(panel); });
                }
            }
        }

        [Fact]
        public void Provisioning_stops_when_its_upload_fails()
        {
            // The gateway's address typed with a port: the upload cannot be addressed.
            window.SetGateway("127.0.0.1:5051", "secret");
            try
            {
                window.Click("provisioningMenuItem");
                // Answer returns what the box said before pressing OK, so the failure text can be
                // checked.
                Assert.Contains(Resource("Text_problem_during_conf_export"), window.Answer("OK"));
                // Waits up to about 10 s for the provisioning window to close after the failure.
                for (int i = 0; i < 50 && WindowThread.OpenForms().OfType<ProvisiniongForm>().Any(); i++) System.Threading.Thread.Sleep(200);
                Assert.Empty(WindowThread.OpenForms().OfType<ProvisiniongForm>());
            }
            finally
            {
                // The address resolver, still on the typed address, is given the gateway's again.
                Utils.EndpointResolver.SetHostAsync("127.0.0.1").Wait();
                // The resolver also has to drop the address it derived earlier, so that the host
                // set above takes effect.
                Utils.EndpointResolver.InvalidateUri();
                // Retries GetBaseUri up to 50 times until it stops throwing
                // InvalidOperationException; break skips the sleep in the increment, so sleeping
                // happens only after a failed try.
                for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(200))
                    try { Utils.EndpointResolver.GetBaseUri(); break; } catch (System.InvalidOperationException) { }
            }
        }

        [Fact]
        public void The_local_web_server_gives_tablets_the_project_package()
        {
            // This job starts a web server on port 5050, and the package it serves is checked
            // below.
            window.SetGateway("127.0.0.1", "secret");
            window.Click("ExportForProLineMenuItem");
            byte[] package = null;
            // Up to 100 rounds of 300 ms, about 30 s; a WebException only means the server is not
            // listening yet.
            for (int i = 0; i < 100 && package == null; i++)
            {
                System.Threading.Thread.Sleep(300);
                try { package = new System.Net.WebClient().DownloadData("http://127.0.0.1:5050/"); } catch (System.Net.WebException) { }
            }
            // On failure, the message lists the windows that were open.
            Assert.True(package != null, window.OpenWindows());
            window.Click("ExportForProLineMenuItem");    // the same item stops the service
            ZipFile zip = ZipFile.Read(new MemoryStream(package));
            // The served package uses the same password as the panel package and keeps the service
            // password set above.
            XmlElement system = Entry(zip, "cfg_server.xml", Utils.StaticRes.ElriVexPrepareDataForTestPassword)[window.ProjectName]["System"];
            Assert.Equal("secret", system.GetAttribute("service_pass"));
            Assert.NotNull(zip["cfg.xml"]);
        }
    
        [Fact]
        public void Export_writes_the_server_file_and_the_multisite_file_where_the_user_saves_them()
        {
            window.SetGateway("127.0.0.1", "secret");
            string downloads = Utils.KnownFolders.GetDownloadsPath();
            // The test expects the Save dialog to propose this folder, so it is created in case it
            // does not exist yet.
            Directory.CreateDirectory(downloads);
            string serverFile = Path.Combine(downloads, window.ProjectName + ".srv");
            string siteFile = Path.Combine(downloads, window.ProjectName + ".site");
            // Both files are deleted in finally; File.Delete does nothing when a file was never
            // written.
            try
            {
                window.Click("exportServerFile");
                window.Answer("Save");
                for (int i = 0; i < 100 && !File.Exists(serverFile); i++) System.Threading.Thread.Sleep(300);
                Assert.True(File.Exists(serverFile), window.OpenWindows());
                XmlElement system = Entry(ZipFile.Read(serverFile), "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword)[window.ProjectName]["System"];
                Assert.Equal("127.0.0.1", system.GetAttribute("local_IP_addr"));

                window.Click("exportMultisiteBtn");
                window.Answer("Save");
                // Only after OK on the success box is the wait dialog checked, and then the .site
                // file is read.
                Assert.Equal(Exported(), window.Answer("OK"));
                // Waits up to about 30 s for the wait dialog to close so that the archive is
                // complete.
                for (int i = 0; i < 100 && WindowThread.OpenForms().OfType<WaitDialog>().Any(); i++) System.Threading.Thread.Sleep(300);
                Assert.Empty(WindowThread.OpenForms().OfType<WaitDialog>());
                ZipFile site = ZipFile.Read(siteFile);
                Assert.NotNull(site["cfg.xml"]);
                // The multisite archive's server configuration uses the default import password.
                Assert.Equal(window.ProjectName, Entry(site, "cfg_server.xml", Utils.StaticRes.ImportDefaultPassword).DocumentElement.Name);
            }
            finally
            {
                File.Delete(serverFile);
                File.Delete(siteFile);
            }
        }
    
        [Fact]
        public void Upload_to_the_cloud_checks_the_server_then_sends_the_project_with_its_server_configuration()
        {
            using (CloudStandIn.Cloud cloud = new CloudStandIn.Cloud("127.0.0.1", MainWindow.CloudPort, new[] { "S-1" }))
            {
                cloud.Start();
                CloudStandIn.Cloud.Server server = cloud.Know("S-1");
                // The cloud settings are project data and are written on the window's thread.
                MainWindow.Call(window.Form, () =>
                {
                    window.System.use_cloud = true;
                    window.System.cloud_pass = "cloudpw";
                    window.System.server_serial = "S-1";
                });
                window.SetGateway("127.0.0.1", "secret");
                try
                {
                    window.Click("exportCloud");
                    window.Answer("Close");          // the verification found nothing
                    window.Answer("Yes");            // the server takes the project from the cloud too
                    // Waits up to 200 times 300 ms, about 60 s, for the cloud to store a project.
                    for (int i = 0; i < 200 && server.Project == null; i++) System.Threading.Thread.Sleep(300);
                    Assert.True(server.Project != null, "the cloud kept no project; open: " + window.OpenWindows());
                    // While the upload's thread still runs, the dialog's button offers to interrupt it: not yet.
                    window.Answer("OK");
                    // Up to 30 rounds: if a window offers No within 2 s it is pressed, and after 1
                    // s OK is pressed again; once no No appears, the TimeoutException ends the
                    // loop.
                    for (int i = 0; i < 30; i++)
                    {
                        try { window.Answer("No", 2); } catch (System.TimeoutException) { break; }
                        System.Threading.Thread.Sleep(1000);
                        window.Answer("OK");
                    }

                    // Exactly two requests, in this order: the server check, then the upload.
                    Assert.Equal(new[] { "/cloud/checkServerExists.php", "/cloud/proj_upload_v2.php" }, cloud.Requests.Select(r => r.Path));
                    Assert.Equal(Utils.Utilities.MD5c("cloudpw"), server.PasswordMd5);
                    Assert.Equal(window.ProjectName, server.ProjectName);
                    ZipFile uploaded = ZipFile.Read(new MemoryStream(server.Project));
                    Assert.NotNull(uploaded["cfg.xml"]);
                    XmlElement system = Entry(uploaded, "cfg_server.xml", Utils.StaticRes.ExportForCloudPassword)[window.ProjectName]["System"];
                    // A project uploaded for the cloud marks its server configuration with
                    // from_cloud set to 1.
                    Assert.Equal("1", system.GetAttribute("from_cloud"));
                }
                finally
                {
                    MainWindow.Call(window.Form, () => window.System.use_cloud = false);
                }
            }
        }
    
        [Fact]
        public void Export_to_the_mobile_app_first_optimizes_away_an_unlinked_multisite_then_zips_the_project()
        {
            window.SetGateway("127.0.0.1", "secret");
            // A multisite folder that the project does not link to, which the export offers to
            // remove.
            string orphan = Path.Combine(window.ProjectDirectory, "MultiSite", "Orphan");
            Directory.CreateDirectory(orphan);
            File.WriteAllText(Path.Combine(orphan, "cfg.xml"), "<Orphan />");
            string downloads = Utils.KnownFolders.GetDownloadsPath();
            Directory.CreateDirectory(downloads);
            string projectFile = Path.Combine(downloads, window.ProjectName + ".tup");
            try
            {
                window.Click("exportProjectBtn");
                window.Answer("Yes");            // optimize the unlinked multisite away
                window.Answer("Save");
                Assert.Equal(Exported(), window.Answer("OK"));
                for (int i = 0; i < 100 && WindowThread.OpenForms().OfType<WaitDialog>().Any(); i++) System.Threading.Thread.Sleep(300);
                Assert.Empty(WindowThread.OpenForms().OfType<WaitDialog>());
                // Accepting the optimization deletes the folder from disk as well as leaving it
                // out of the archive.
                Assert.False(Directory.Exists(orphan));
                ZipFile project = ZipFile.Read(projectFile);
                Assert.Equal(window.ProjectName, Entry(project, "cfg.xml", Utils.StaticRes.ImportDefaultPassword).DocumentElement.Name);
                Assert.DoesNotContain(project.EntryFileNames, n => n.Contains("Orphan"));
            }
            finally
            {
                File.Delete(projectFile);
            }
        }
    
        [Fact]
        public void Upload_to_a_gateway_that_does_not_answer_reports_the_connection_error_and_publishes_nothing()
        {
            window.SetGateway("127.0.0.1", "secret");
            window.Click("exportPlantServer");
            window.Answer("Close");
            Assert.Contains(Resource("CONN_ERROR"), window.Answer("OK"));
            // Leaves a second for a publishing dialog to appear, so that its absence is
            // meaningful.
            System.Threading.Thread.Sleep(1000);
            Assert.Empty(WindowThread.OpenForms().OfType<PublishWebDialog>());
        }

        /// <summary>
        /// Runs the program's entry point by reflection, in this process, with a single argument
        /// array; its int result is the exit code.
        /// </summary>
        [Fact]
        public void Set_firewall_exits_with_1_where_the_rules_cannot_be_written()
        {
            // Only Windows has the system firewall; elsewhere, and without the rights, the rules are not written.
            Assert.Equal(1, typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "--set-firewall" } }));
        }
    }
}
