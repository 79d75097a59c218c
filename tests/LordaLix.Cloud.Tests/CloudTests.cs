using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using ProjectManager;
using ProjectManager.Business;
using Xunit;

namespace LordaLix.Cloud.Tests
{
    [Collection("main window")]
    public partial class CloudTests
    {
        /// <summary>
        /// The requests the portal receives on this path count how often the project list was
        /// fetched.
        /// </summary>
        private const string ProjectsPath = "/cloud/api/get_servers_projects.php";
        private readonly MainWindow _main;

        public CloudTests(MainWindow main)
        {
            _main = main;
        }

        private static string Resource(string resources, string key)
        {
            // Texts are read from the program's own resources, so the assertions hold in any UI
            // language.
            return new System.Resources.ResourceManager("ProjectManager.Resources." + resources, typeof(CloudManager).Assembly).GetString(key);
        }

        /// <summary>Uploads a project with the given System element, for a server the cloud knows, as the configurator's cloud upload sends it.</summary>
        private void Upload(string name, string serial, string system)
        {
            string archive = Path.Combine(Path.GetTempPath(), name + ".zip");
            using (ZipFile zip = new ZipFile())
            {
                // The archive is encrypted with the same password the cloud export uses.
                zip.Password = Utils.StaticRes.ExportForCloudPassword;
                // The root element is named after the project. The download test expects the
                // opened project and its first tree node to carry that name.
                zip.AddEntry("cfg.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + name +
                    " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" version=\"1.0.0.0\" comments=\"\">" +
                    "<Functions /><Resources /><Fonts /><FontFiles />" + system + "</" + name + ">");
                zip.Save(archive);
            }
            // The serial is registered with the portal before any upload for it.
            _main.Portal.Know(serial);
            // Join returns false if the upload has not ended within 60 seconds. 1700000000 is a
            // Unix time in seconds. The listing test expects it shown as local time in yyyy-MM-dd
            // HH:mm:ss.
            Assert.True(new commComponents.CfgUploader().UploadFileCloud(archive, serial, "secret", null, "0", name, "x", 1700000000).Join(TimeSpan.FromSeconds(60)), "the cloud upload did not end");
            File.Delete(archive);
        }

        /// <summary>Opens the cloud projects window from the user button's menu, after the portal was asked again.</summary>
        private CloudProjectWindow OpenCloudProjects()
        {
            _main.Click(_main.On(() => _main.UserButton.DropDownItems[0]));
            CloudProjectWindow window = _main.WaitFor<CloudProjectWindow>();
            _main.Until(() => window.Enabled, "the projects did not load");
            // The request count is taken before the refresh. Otherwise the fetch made when the
            // window opened would end the wait.
            int asked = _main.Portal.To(ProjectsPath).Length;
            _main.On(() => { MainWindow.Controls<Button>(window).Single(b => b.Name == "btnRefresh").PerformClick(); return true; });
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked && window.Enabled, "the projects were not asked again");
            return window;
        }

        private static string[][] Rows(CloudProjectWindow window)
        {
            DataGridView grid = MainWindow.Controls<DataGridView>(window).Single();
            // FormattedValue gives the text the user sees, such as the localized
            // date-not-available text.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray()).ToArray();
        }

        /// <summary>Downloads the project of the given server from the cloud projects window.</summary>
        private void Download(CloudProjectWindow window, string serial, string password)
        {
            Button download = _main.On(() =>
            {
                DataGridView grid = MainWindow.Controls<DataGridView>(window).Single();
                // The selection is cleared first so that only the row of this serial is selected.
                // Single throws if the serial is listed twice or not at all.
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].FormattedValue.ToString() == serial).Selected = true;
                return MainWindow.Controls<Button>(window).Single(b => b.Name == "btnDownload");
            });
            // The click is queued rather than run inside On, because it leads to the password
            // prompt that the test must still reach and fill in.
            window.BeginInvoke(new Action(download.PerformClick));
            commComponents.EtsPasswordUI prompt = _main.WaitFor<commComponents.EtsPasswordUI>();
            _main.On(() => MainWindow.Controls<TextBox>(prompt).Single().Text = password);
            // The "&" mnemonic marker is removed, so the answer matches the button's plain text.
            _main.Answer(MainWindow.Controls<Button>(prompt).Single().Text.Replace("&", ""));
        }

        /// <summary>Uploads a project with the given System element, downloads it as a logged-in user, and waits until it is open.</summary>
        private void DownloadAndOpen(string name, string serial, string system)
        {
            Upload(name, serial, system);
            CloudProjectWindow window = OpenCloudProjects();

            Download(window, serial, "secret");

            _main.Answer("Yes");
            TreeView proLine = _main.On(() => (TreeView)_main.Form.Controls.Find("proLineTreeView", true).Single());
            // The project counts as open only when the loaded name, the enabled form and the first
            // tree node all show it.
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName == name && _main.Form.Enabled
                && proLine.Nodes.Count > 0 && proLine.Nodes[0].Text == name, "the downloaded project did not open");
        }

        [Fact]
        public void The_login_keeps_the_token_the_portal_sent_and_asks_for_the_projects_with_it()
        {
            _main.LogOut();
            // The count is taken after logging out, so only a fetch made by this login can end the
            // wait below.
            int asked = _main.Portal.To(ProjectsPath).Length;

            _main.ClickUser();
            string page = _main.SignIn("user=" + MainWindow.User);

            Assert.Contains("<h1>", page);
            _main.Until(() => _main.UserButton.DropDownItems.Count == 3, "the user menu did not fill");
            Assert.Equal(MainWindow.User, _main.On(() => _main.UserButton.Text));
            Assert.Equal(MainWindow.User, _main.On(() => _main.UserButton.ToolTipText));
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked && !_main.Cloud.IsFetchingProjects, "the projects were not asked for");
            // The latest project request must carry the token the login stored, sent as a Bearer
            // token.
            Assert.Equal("Bearer " + _main.On(() => _main.Cloud.User.user_token), _main.Portal.To(ProjectsPath).Last().Authorization);
            Assert.False(_main.Cloud.SyncFailed);
        }

        [Fact]
        public void A_login_cancelled_at_the_portal_leaves_the_user_logged_out_and_a_new_login_works()
        {
            _main.LogOut();

            _main.ClickUser();
            _main.SignIn("cancel=Cancel");
            // A cancelled login brings no change to wait for. The pause gives any late login step
            // time to show before the checks.
            System.Threading.Thread.Sleep(1000);
            Assert.False(_main.On(() => _main.Cloud.User.IsLoggedIn));
            Assert.Equal(0, _main.On(() => _main.UserButton.DropDownItems.Count));

            _main.LogIn();
            Assert.True(_main.On(() => _main.Cloud.User.IsLoggedIn));
        }

        [Fact]
        public void The_cloud_projects_window_lists_the_projects_the_portal_returns()
        {
            _main.LogIn();
            Upload("Villa", "000123-1720-06", "<System />");
            // This server is known to the portal but has no upload, so its row has an empty name
            // and the date-not-available text.
            _main.Portal.Know("000456-1720-06");

            CloudProjectWindow window = OpenCloudProjects();

            string[][] rows = _main.On(() => Rows(window));
            Assert.Contains(new[] { "Villa", "000123-1720-06", DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss") }, rows);
            Assert.Contains(new[] { "", "000456-1720-06", Resource("ProjectView", "DateNotAvailable") }, rows);

            // A list the portal refuses (a token it did not issue) keeps the one already shown.
            string token = _main.On(() => _main.Cloud.User.user_token);
            _main.On(() => _main.Cloud.User.user_token = "revoked");
            int asked = _main.Portal.To(ProjectsPath).Length;
            _main.On(() => { MainWindow.Controls<Button>(window).Single(b => b.Name == "btnRefresh").PerformClick(); return true; });
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked && window.Enabled, "the projects were not asked again");
            Assert.True(_main.Cloud.SyncFailed);
            Assert.Equal(rows, _main.On(() => Rows(window)));
            // The token is restored so that later tests on the shared window use one the portal
            // issued.
            _main.On(() => { window.Close(); _main.Cloud.User.user_token = token; return true; });

            // The project manager warns that the cloud list is not in sync.
            _main.On(() => typeof(Form1).GetMethod("OpenOrBringToFrontProjectManager", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main.Form, new object[] { false }));
            OpenWindow projects = _main.WaitFor<OpenWindow>();
            _main.Until(() => MainWindow.Field<PictureBox>(projects, "cloudSyncWarningPictureBox").Visible, "the project manager shows no sync warning");
            _main.On(() => { projects.Close(); return true; });
        }

        [Fact]
        public void A_downloaded_project_is_installed_and_opened()
        {
            // The random suffix gives every run a new project directory.
            string name = "CloudTest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            _main.LogIn();
            DownloadAndOpen(name, "000789-1720-06", "<System />");
        }

        [Fact]
        public void A_download_the_portal_refuses_is_reported_and_installs_nothing()
        {
            string name = "CloudTest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            _main.LogIn();
            Upload(name, "000321-1720-06", "<System />");
            CloudProjectWindow window = OpenCloudProjects();

            // This password differs from "secret", the one used for the upload.
            Download(window, "000321-1720-06", "wrong");

            Assert.StartsWith(Resource("CloudProjectLanguages", "captionDownloadFailed"), _main.Answer("OK"));
            // A refused download must leave no directory for the project.
            Assert.False(Directory.Exists(Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, name)));
            _main.On(() => { window.Close(); return true; });
        }
    }
}
