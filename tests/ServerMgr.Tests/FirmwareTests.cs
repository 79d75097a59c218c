using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ionic.Zip;
using ServerMgr;
using Xunit;

namespace ServerMgr.Tests
{
    public class FirmwareTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "srvmgr-" + Guid.NewGuid().ToString("N"));

        public FirmwareTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Cleanup errors are ignored so they cannot hide the test's own result.
        /// </summary>
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        private static byte[] Package(string entryName, string version, string type, string framework)
        {
            using (ZipFile zip = new ZipFile())
            using (MemoryStream ms = new MemoryStream())
            {
                zip.AddEntry(entryName, "{\"firmwareVersion\":\"" + version + "\",\"serverType\":\"" + type + "\",\"framework\":\"" + framework + "\"}");
                // A 64-byte dummy file, so the package has content besides its version info.
                zip.AddEntry("bin/server.dll", new byte[64]);
                zip.Save(ms);
                return ms.ToArray();
            }
        }

        private static LocalFwPackage Local(string type, string version, string framework)
        {
            return new LocalFwPackage { Path = type + version + framework, Info = new VersionInfo { ServerType = type, FirmwareVersion = version, Framework = framework } };
        }

        [Fact]
        public void ManifestCheck_FromLocalServer_DownloadsTheMissingPackage()
        {
            int port;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            string baseUrl = "http://127.0.0.1:" + port + "/";
            byte[] zip = Package("version_info", "2.1.0", "Compact", "net48");
            // Only Compact is enabled, so Micro must produce no update item and no download.
            string manifest = "{\"servers\":{\"Compact\":{\"name\":\"Compact\",\"version\":\"2.1.0\",\"enabled\":1,"
                + "\"frameworks\":{\"net48\":\"" + baseUrl + "fw/compact.zip\"}},"
                + "\"Micro\":{\"version\":\"9.0\",\"enabled\":0,\"url\":\"" + baseUrl + "fw/micro.zip\"}}}";

            HttpListener http = new HttpListener();
            http.Prefixes.Add(baseUrl);
            http.Start();
            Thread server = new Thread(() =>
            {
                while (http.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once the listener is stopped, which ends the thread.
                    try { ctx = http.GetContext(); } catch { return; }
                    string path = ctx.Request.Url.AbsolutePath;
                    byte[] body = path == "/fw_manifest.json" ? Encoding.UTF8.GetBytes(manifest) : path == "/fw/compact.zip" ? zip : null;
                    ctx.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null)
                    {
                        ctx.Response.ContentLength64 = body.Length;
                        // A HEAD request gets the length without the body.
                        if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            // Settings.Default is process-wide, so the previous URL is restored in finally.
            string previous = Properties.Settings.Default.UpdatesUrl;
            try
            {
                Properties.Settings.Default.UpdatesUrl = baseUrl;
                FwUpdateManifest m = new FwManifestClient().FetchManifest();

                Assert.Equal("2.1.0", m.MaxFirmwareVersion);
                Assert.True(FwManifestClient.HasDownloadableEntries(m, dir));
                FwRepoUpdateItem item = Assert.Single(FwManifestClient.BuildUpdateItems(m, dir));
                Assert.True(item.IsMissingOrOutdated);
                // The net48 entry is shown as the New framework.
                Assert.Equal("Compact (New)", item.DisplayName);

                int total;
                List<string> log = new List<string>();
                Assert.Equal(1, new FwManifestClient().DownloadAll(m, dir, out total, log.Add));
                Assert.Equal(1, total);
                Assert.Empty(log);

                item = Assert.Single(FwManifestClient.BuildUpdateItems(m, dir));
                Assert.False(item.IsMissingOrOutdated);
                Assert.Equal("2.1.0", item.LocalVersion);
                // Matching by type ignores case.
                LocalFwPackage local = FwMatchmaker.Match("compact", FwFramework.New, FwZipReader.ScanFolder(dir));
                Assert.Equal(item.LocalFilePath, local.Path);
            }
            finally
            {
                Properties.Settings.Default.UpdatesUrl = previous;
                http.Stop();
            }
        }

        [Fact]
        public void ManifestCheck_WithoutServer_GivesAnEmptyManifest()
        {
            string previous = Properties.Settings.Default.UpdatesUrl;
            try
            {
                // Nothing listens on port 1, so the fetch must give an empty manifest rather than
                // throw.
                Properties.Settings.Default.UpdatesUrl = "http://127.0.0.1:1/";
                FwUpdateManifest m = new FwManifestClient().FetchManifest();
                Assert.Empty(m.Servers);
                Assert.False(FwManifestClient.HasDownloadableEntries(m, dir));
            }
            finally { Properties.Settings.Default.UpdatesUrl = previous; }
        }

        [Fact]
        public void Match_PrefersNewThenFallsBackToLegacy_AndNeverUpgradesALegacyTarget()
        {
            List<LocalFwPackage> packages = new List<LocalFwPackage>
            {
                Local("Compact", "1.9.0", "net20"), Local("Compact", "1.10.0", "net20"),
                Local("Compact", "1.2.0", "net48"), Local("Envision20", "3.0", "net48"), Local("Envision20", "2.0", "net20"),
            };
            // New prefers the net48 package even though the net20 ones have higher versions.
            Assert.Equal("1.2.0", FwMatchmaker.Match("COMPACT", FwFramework.New, packages).Info.FirmwareVersion);
            // Versions compare numerically, so 1.10.0 beats 1.9.0.
            Assert.Equal("1.10.0", FwMatchmaker.Match("Compact", FwFramework.Legacy, packages).Info.FirmwareVersion);
            // A legacy target stays on legacy unless allowUpgrade is set.
            Assert.Equal("2.0", FwMatchmaker.Match("Envision20", FwFramework.Legacy, packages).Info.FirmwareVersion);
            Assert.Equal("3.0", FwMatchmaker.Match("Envision20", FwFramework.Legacy, packages, allowUpgrade: true).Info.FirmwareVersion);
            // With no net48 package, New falls back to the best legacy one.
            Assert.Equal("1.10.0", FwMatchmaker.Match("Compact", FwFramework.New, packages.Where(p => p.Info.Framework == "net20").ToList()).Info.FirmwareVersion);
        }

        [Fact]
        public void Match_Failures_AreReported()
        {
            List<LocalFwPackage> legacyMicro = new List<LocalFwPackage> { Local("Micro", "1.0", "net48") };
            // Throws on an empty list, on no package of that type, and on a legacy target with
            // only new packages; TryMatch gives null instead of throwing.
            Assert.Throws<FwMatchException>(() => FwMatchmaker.Match("Micro", FwFramework.New, new List<LocalFwPackage>()));
            Assert.Throws<FwMatchException>(() => FwMatchmaker.Match("Compact", FwFramework.New, legacyMicro));
            Assert.Throws<FwMatchException>(() => FwMatchmaker.Match("Micro", FwFramework.Legacy, legacyMicro));
            Assert.Null(FwMatchmaker.TryMatch("Micro", FwFramework.Legacy, legacyMicro));
        }

        [Fact]
        public void ZipReader_FindsVersionInfoInAnyFolder_AndSkipsWhatIsNoPackage()
        {
            // Version info is found in a subfolder of the zip, whatever the case of its name.
            File.WriteAllBytes(Path.Combine(dir, "a.zip"), Package("pkg/Version_Info", "4.2.1", "Micro", "net20"));
            // A file without a zip header is skipped, and so is a zip without version info.
            File.WriteAllBytes(Path.Combine(dir, "html.zip"), Encoding.ASCII.GetBytes("<html>not found</html>"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllBytes(Path.Combine(dir, "sub", "noinfo.zip"), Package("readme.txt", "0", "", ""));

            LocalFwPackage found = Assert.Single(FwZipReader.ScanFolder(dir));
            Assert.Equal(Path.Combine(dir, "a.zip"), found.Path);
            Assert.Equal(new Version(4, 2, 1), found.Info.ParsedVersion);
            // net20 maps to the Legacy framework.
            Assert.Equal(FwFramework.Legacy, found.Info.FrameworkEnum);
            Assert.False(FwZipReader.HasZipHeader(Path.Combine(dir, "html.zip")));
        }
    }
}
