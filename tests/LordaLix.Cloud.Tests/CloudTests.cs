using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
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
        private const string ProjectsPath = "/cloud/api/get_servers_projects.php";
        private const string DownloadPath = "/cloud/api/download_project_cfg.php";
        private readonly MainWindow _main;
        private static readonly string _token = MainWindow.Token("{\"username\":\"anna@example.test\",\"exp\":" + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600) + "}");

        public CloudTests(MainWindow main)
        {
            _main = main;
        }

        private static string Resource(string resources, string key)
        {
            return new System.Resources.ResourceManager("ProjectManager.Resources." + resources, typeof(CloudManager).Assembly).GetString(key);
        }

        private void AnswerProjects(params string[] servers)
        {
            _main.Portal.Answer(ProjectsPath, 200, Encoding.UTF8.GetBytes("{\"status\":\"success\",\"user_id\":7,\"username\":\"anna\",\"total_servers\":" + servers.Length +
                ",\"servers\":[" + string.Join(",", servers) + "]}"));
        }

        private static string Server(string name, string serial, ulong timestamp)
        {
            return "{\"server_id\":1,\"server_serial\":\"" + serial + "\",\"role\":\"owner\",\"project_name\":\"" + name + "\",\"project_hash\":\"x\",\"project_timestamp\":" + timestamp + "}";
        }

        /// <summary>Opens the cloud projects window from the user button's menu, after the portal was asked again.</summary>
        private CloudProjectWindow OpenCloudProjects()
        {
            _main.Click(_main.On(() => _main.UserButton.DropDownItems[0]));
            CloudProjectWindow window = _main.WaitFor<CloudProjectWindow>();
            _main.Until(() => window.Enabled, "the projects did not load");
            int asked = _main.Portal.To(ProjectsPath).Length;
            _main.On(() => { MainWindow.Controls<Button>(window).Single(b => b.Name == "btnRefresh").PerformClick(); return true; });
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked && window.Enabled, "the projects were not asked again");
            return window;
        }

        private static string[][] Rows(CloudProjectWindow window)
        {
            DataGridView grid = MainWindow.Controls<DataGridView>(window).Single();
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue.ToString()).ToArray()).ToArray();
        }

        private void Download(CloudProjectWindow window, string password)
        {
            Button download = _main.On(() => MainWindow.Controls<Button>(window).Single(b => b.Name == "btnDownload"));
            window.BeginInvoke(new Action(download.PerformClick));
            commComponents.EtsPasswordUI prompt = _main.WaitFor<commComponents.EtsPasswordUI>();
            _main.On(() => MainWindow.Controls<TextBox>(prompt).Single().Text = password);
            _main.Answer(MainWindow.Controls<Button>(prompt).Single().Text.Replace("&", ""));
        }

        /// <summary>Downloads a project the portal holds, with the given System element, as a logged-in user, and waits until it is open.</summary>
        private void DownloadAndOpen(string name, string serial, string system)
        {
            AnswerProjects(Server(name, serial, 1700000000));
            using (MemoryStream archive = new MemoryStream())
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.Password = Utils.StaticRes.ExportForCloudPassword;
                    zip.AddEntry("cfg.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + name +
                        " width=\"1024\" height=\"703\" theme=\"0\" line_type=\"0\" header=\"1\" version=\"1.0.0.0\" comments=\"\">" +
                        "<Functions /><Resources /><Fonts /><FontFiles />" + system + "</" + name + ">");
                    zip.Save(archive);
                }
                _main.Portal.Answer(DownloadPath, 200, archive.ToArray());
            }
            CloudProjectWindow window = OpenCloudProjects();

            Download(window, "secret");

            _main.Answer("Yes");
            TreeView proLine = _main.On(() => (TreeView)_main.Form.Controls.Find("proLineTreeView", true).Single());
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName == name && _main.Form.Enabled
                && proLine.Nodes.Count > 0 && proLine.Nodes[0].Text == name, "the downloaded project did not open");
        }

        [Fact]
        public void The_login_keeps_the_token_the_portal_sent_and_asks_for_the_projects_with_it()
        {
            _main.LogOut();
            AnswerProjects();
            int asked = _main.Portal.To(ProjectsPath).Length;

            _main.ClickUser();
            string page = _main.CallBack("?user=anna&token=" + _token);

            Assert.Contains("<h1>", page);
            _main.Until(() => _main.UserButton.DropDownItems.Count == 3, "the user menu did not fill");
            Assert.Equal("anna", _main.On(() => _main.UserButton.Text));
            Assert.Equal("anna@example.test", _main.On(() => _main.UserButton.ToolTipText));
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked, "the projects were not asked for");
            Assert.Equal("Bearer " + _token, _main.Portal.To(ProjectsPath).Last().Authorization);
        }

        [Fact]
        public void A_login_cancelled_at_the_portal_leaves_the_user_logged_out_and_a_new_login_works()
        {
            _main.LogOut();
            AnswerProjects();

            _main.ClickUser();
            _main.CallBack("?error=cancelled");
            System.Threading.Thread.Sleep(1000);
            Assert.False(_main.On(() => _main.Cloud.User.IsLoggedIn));
            Assert.Equal(0, _main.On(() => _main.UserButton.DropDownItems.Count));

            _main.LogIn(_token);
            Assert.True(_main.On(() => _main.Cloud.User.IsLoggedIn));
        }

        [Fact]
        public void The_cloud_projects_window_lists_the_projects_the_portal_returns()
        {
            AnswerProjects();
            _main.LogIn(_token);
            AnswerProjects(Server("Villa", "000123-1720-06", 1700000000), Server("Office", "000456-1720-06", 0));

            CloudProjectWindow window = OpenCloudProjects();

            string[][] rows = _main.On(() => Rows(window));
            Assert.Equal(new[] { "Villa", "000123-1720-06", DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss") }, rows[0]);
            Assert.Equal(new[] { "Office", "000456-1720-06", Resource("ProjectView", "DateNotAvailable") }, rows[1]);

            // A refused list keeps the one already shown.
            _main.Portal.Answer(ProjectsPath, 401, Encoding.UTF8.GetBytes("{\"status\":\"error\"}"));
            int asked = _main.Portal.To(ProjectsPath).Length;
            _main.On(() => { MainWindow.Controls<Button>(window).Single(b => b.Name == "btnRefresh").PerformClick(); return true; });
            _main.Until(() => _main.Portal.To(ProjectsPath).Length > asked && window.Enabled, "the projects were not asked again");
            Assert.True(_main.Cloud.SyncFailed);
            Assert.Equal(rows, _main.On(() => Rows(window)));
            _main.On(() => { window.Close(); return true; });

            // The project manager warns that the cloud list is not in sync.
            _main.On(() => typeof(Form1).GetMethod("OpenOrBringToFrontProjectManager", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main.Form, new object[] { false }));
            OpenWindow projects = _main.WaitFor<OpenWindow>();
            _main.Until(() => MainWindow.Field<PictureBox>(projects, "cloudSyncWarningPictureBox").Visible, "the project manager shows no sync warning");
            _main.On(() => { projects.Close(); return true; });
        }

        [Fact]
        public void A_downloaded_project_is_installed_and_opened()
        {
            string name = "CloudTest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string serial = "000789-1720-06";
            AnswerProjects();
            _main.LogIn(_token);
            DownloadAndOpen(name, serial, "<System />");

            Portal.Received sent = _main.Portal.To(DownloadPath).Last();
            string md5;
            using (MD5 hash = MD5.Create())
                md5 = string.Concat(hash.ComputeHash(Encoding.UTF8.GetBytes("secret")).Select(b => b.ToString("x2")));
            Assert.Equal("server_serial=" + serial + "&master_password=" + md5, sent.Body);
            Assert.Equal("Bearer " + _token, sent.Authorization);
        }

        [Fact]
        public void A_download_the_portal_refuses_is_reported_and_installs_nothing()
        {
            string name = "CloudTest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            AnswerProjects();
            _main.LogIn(_token);
            AnswerProjects(Server(name, "000321-1720-06", 1700000000));
            _main.Portal.Answer(DownloadPath, 403, Encoding.UTF8.GetBytes("wrong password"));
            CloudProjectWindow window = OpenCloudProjects();

            Download(window, "wrong");

            Assert.StartsWith(Resource("CloudProjectLanguages", "captionDownloadFailed"), _main.Answer("OK"));
            Assert.False(Directory.Exists(Path.Combine(RuntimeCurrentLoadedProjectInfo.ProjectsContainerDirectory, name)));
            _main.On(() => { window.Close(); return true; });
        }
    }
}
