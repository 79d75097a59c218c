using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using commComponents;
using Ionic.Zip;
using LordaLix.Updater;
using Xunit;

namespace LordaLix.Services.Tests
{
    [Collection("configurator settings")]
    public class UpdaterTests
    {
        /// <summary>
        /// One entry, built in memory; the entry name may hold a relative path such as
        /// "../escaped.txt".
        /// </summary>
        private static byte[] Zip(string entryName, string content)
        {
            using (ZipFile zip = new ZipFile())
            using (MemoryStream stream = new MemoryStream())
            {
                zip.AddEntry(entryName, Encoding.ASCII.GetBytes(content));
                zip.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 4 by 2 pixels, so the size checked on the news picture shows this image was decoded.
        /// </summary>
        private static string PngAsBase64()
        {
            using (Bitmap image = new Bitmap(4, 2))
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
            => (T)parent.Controls.Find(name, true).Single();

        [Fact]
        public void Check_asks_the_update_server_and_the_updates_window_offers_the_newer_version_with_its_news()
        {
            using (Receiver server = new Receiver())
            {
                server.Answer("/version.xml", Encoding.UTF8.GetBytes(
                    "<update version=\"99.2.0.0\" date=\"2026-11-30\" installer=\"" + server.Url + "/setup.zip\" />"));
                server.Answer("/news.xml", Encoding.UTF8.GetBytes(
                    "<Report><News><About lang=\"it\"><Name>Scene</Name><Description>Nuove scene</Description></About>" +
                    "<About lang=\"en\"><Name>Scenes</Name><Description>New scenes</Description></About>" +
                    "<Image>" + PngAsBase64() + "</Image></News></Report>"));
                Receiver.SetServer("UpdateServer", server.Url + "/");

                CheckForUpdate check = new CheckForUpdate(new Version(1, 0, 0, 0));
                check.OnDownloadXml();
                check.OnDownloadNewsXml();

                // One request each, the version document before the news.
                Assert.Equal(new[] { "/version.xml", "/news.xml" }, server.Requests.Select(u => u.AbsolutePath));
                Assert.True(check.VersionInfo.IsUpdateNeeded);
                Assert.Equal(new Version(99, 2, 0, 0), check.VersionInfo.latestVersion);
                Assert.Equal(new DateTime(2026, 11, 30), check.VersionInfo.date);
                Assert.Equal(server.Url + "/setup.zip", check.VersionInfo.installerUrl);
                Assert.True(check.Report.NeedNotify);

                // "en" picks the About element with lang="en".
                Receiver.OnWindowThread(() =>
                {
                    using (UpdatesForm form = new UpdatesForm("en", check.VersionInfo, check.Report))
                    {
                        form.Show();
                        Assert.True(Find<Button>(form, "UpdateButton").Visible);
                        Assert.Equal("Scenes", Find<Label>(form, "UpdateAvailableBriefDescriptionTitleLabel").Text);
                        Assert.Equal(new Size(4, 2), Find<PictureBox>(form, "NewsPictureBox").Image.Size);
                    }
                });
            }
        }

        [Fact]
        public void Without_an_update_server_or_its_answers_no_update_and_no_news_are_offered()
        {
            Receiver.SetServer("UpdateServer", null);
            CheckForUpdate unset = new CheckForUpdate(new Version(1, 0));
            unset.OnDownloadXml();
            unset.OnDownloadNewsXml();
            Assert.False(unset.VersionInfo.IsUpdateNeeded);
            Assert.False(unset.Report.NeedNotify);

            using (Receiver server = new Receiver())
            {
                Receiver.SetServer("UpdateServer", server.Url);
                CheckForUpdate unanswered = new CheckForUpdate(new Version(1, 0));
                unanswered.OnDownloadXml();
                unanswered.OnDownloadNewsXml();
                // The receiver has no answers: both requests are still made, and their failure
                // leaves nothing offered.
                Assert.Equal(2, server.Requests.Count);
                Assert.False(unanswered.VersionInfo.IsUpdateNeeded);
                Assert.False(unanswered.Report.NeedNotify);
            }
        }

        [Fact]
        public void Download_page_fetches_the_installer_zip_and_the_installer_is_unpacked_to_run()
        {
            using (Receiver server = new Receiver())
            {
                server.Answer("/setup.zip", Zip("ElrivexInstaller.exe", "installer"));
                DownloadedVersionInfo info = new DownloadedVersionInfo
                {
                    currentVersion = new Version(1, 0),
                    latestVersion = new Version(2, 0),
                    installerUrl = server.Url + "/setup.zip"
                };

                Receiver.OnWindowThread(() =>
                {
                    using (UpdatesForm form = new UpdatesForm("en", info, new Report()))
                    {
                        Button install = null;
                        form.Shown += (s, e) =>
                        {
                            Find<Button>(form, "UpdateButton").PerformClick();
                            Find<Button>(form, "DownloadingDownloadButton").PerformClick();
                            install = Find<Button>(form, "DownloadingInstallButton");
                        };
                        // Every 100 ms the form closes once the install button is enabled, or
                        // after 30 seconds; either way Application.Run returns.
                        Timer poll = new Timer { Interval = 100 };
                        DateTime deadline = DateTime.UtcNow.AddSeconds(30);
                        poll.Tick += (s, e) => { if (install?.Enabled == true || DateTime.UtcNow > deadline) form.Close(); };
                        poll.Start();
                        Application.Run(form);
                        poll.Stop();
                        Assert.True(install.Enabled, "the download did not complete");

                        // The updater is held in a private field, read by reflection.
                        var updater = (LordaLix.Updater.Updater)typeof(UpdatesForm)
                            .GetField("_Updater", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        Assert.True(updater.TryGetInstaller(out Process installer));
                        // The installer is unpacked next to the downloaded zip, and the returned
                        // process starts it.
                        string unpacked = Path.Combine(Path.GetDirectoryName(updater.InstallerFilePath), "ElrivexInstaller.exe");
                        Assert.Equal(unpacked, installer.StartInfo.FileName);
                        Assert.Equal("installer", File.ReadAllText(unpacked));
                    }
                });
                Assert.Equal("/setup.zip", server.Requests.Single().AbsolutePath);
            }
        }

        [Fact]
        public void An_installer_zip_that_writes_outside_its_folder_or_lacks_the_installer_is_not_run()
        {
            // Port 1 is never contacted: each zip is written straight to InstallerFilePath.
            DownloadedVersionInfo info = new DownloadedVersionInfo { installerUrl = "http://127.0.0.1:1/setup.zip" };

            var escaping = new LordaLix.Updater.Updater(info);
            // One level above the unpack folder, where "../escaped.txt" would land: for a zip at
            // X/U/setup.zip this is X/escaped.txt.
            string outside = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(escaping.InstallerFilePath)), "escaped.txt");
            // Clears a file left by an earlier run, so the check below reflects this run.
            File.Delete(outside);
            File.WriteAllBytes(escaping.InstallerFilePath, Zip("../escaped.txt", "x"));
            Assert.False(escaping.TryGetInstaller(out Process none));
            // On refusal the out parameter is null.
            Assert.Null(none);
            Assert.False(File.Exists(outside));

            var withoutInstaller = new LordaLix.Updater.Updater(info);
            File.WriteAllBytes(withoutInstaller.InstallerFilePath, Zip("readme.txt", "x"));
            Assert.False(withoutInstaller.TryGetInstaller(out none));
        }
    }
}
