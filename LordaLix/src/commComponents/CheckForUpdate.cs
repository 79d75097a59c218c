using System;
using System.Globalization;
using System.IO;
using System.Xml;
using LordaLix.Updater;
using Microsoft.Win32;
using Utils;

namespace commComponents
{
    /// <summary>
    /// The newest configurator version the update server offers, against the running one.
    /// </summary>
    public class DownloadedVersionInfo
    {
        public Version currentVersion;
        public Version latestVersion;
        public DateTime date;
        public string installerUrl;

        public bool IsUpdateNeeded => latestVersion != null && currentVersion != null && latestVersion > currentVersion;
    }

    /// <summary>
    /// Asks the update server for the newest version (version.xml: a root element with the
    /// attributes version, date and installer) and for the software news (news.xml, a Report).
    /// The server's address is the UpdateServer value under the configurator's registry key;
    /// without one nothing is asked and no update is offered.
    /// </summary>
    public class CheckForUpdate
    {
        private const string RegistryPath = @"Software\Elrivex\ConfiguratorUP";
        private volatile bool _stopped;

        public DownloadedVersionInfo VersionInfo { get; }

        public Report Report { get; private set; }

        public CheckForUpdate(Version currentVersion)
        {
            VersionInfo = new DownloadedVersionInfo { currentVersion = currentVersion };
        }

        /// <summary>
        /// The server address set under valueName in the configurator's registry key, else
        /// fixedAddress (update, crash report and usage report servers).
        /// </summary>
        internal static string ServerAddress(string valueName, string fixedAddress)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
                return ((key?.GetValue(valueName) as string) ?? fixedAddress)?.TrimEnd('/');
        }

        public void OnDownloadXml()
        {
            string server = ServerAddress("UpdateServer", null);
            if (_stopped || string.IsNullOrEmpty(server))
                return;
            string xml = Utilities.HttpGet(server + "/version.xml", null, null, 5000, out string error);
            if (string.IsNullOrEmpty(xml))
                return;
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            XmlElement root = document.DocumentElement;
            VersionInfo.latestVersion = new Version(root.GetAttribute("version"));
            DateTime.TryParse(root.GetAttribute("date"), CultureInfo.InvariantCulture, DateTimeStyles.None, out VersionInfo.date);
            VersionInfo.installerUrl = root.GetAttribute("installer");
        }

        public void OnDownloadNewsXml()
        {
            string server = ServerAddress("UpdateServer", null);
            if (_stopped || string.IsNullOrEmpty(server))
            {
                Report = Report ?? new Report();
                return;
            }
            string xml = Utilities.HttpGet(server + "/news.xml", null, null, 5000, out string error);
            string newsFile = Path.Combine(Path.GetTempPath(), "elrivexcfg_news.xml");
            File.WriteAllText(newsFile, xml ?? string.Empty);
            Report report = Report.DeserializeObject(newsFile);
            report.NeedNotify = report.ContainsNews();
            Report = report;
        }

        /// <summary>Stops further downloads, as the window closes.</summary>
        public void StopThread()
        {
            _stopped = true;
        }
    }
}
