using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LordaLix.Services.Tests
{
    /// <summary>
    /// Shares a collection with the updater tests: both point static server settings at local
    /// receivers, so they must not run in parallel.
    /// </summary>
    [Collection("configurator settings")]
    public class ReportTests
    {
        [Fact]
        public void An_unhandled_exception_is_reported_to_the_crash_report_server()
        {
            using (Receiver server = new Receiver())
            {
                Receiver.SetServer("ReportServer", server.Url);
                Form1.my_guid = "5c1d0f9e-guid";

                Program.CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(new IOException("disk full"), false));

                Uri report = server.Requests.Single();
                Assert.Equal("/php/generate_exception.php", report.AbsolutePath);
                var query = HttpUtility.ParseQueryString(report.Query);
                Assert.Equal("5c1d0f9e-guid", query["guid"]);
                Assert.Equal("disk full", query["exception"]);
            }
        }

        [Fact]
        public void Closing_the_main_window_sends_the_usage_report()
        {
            string work = Path.Combine(Path.GetTempPath(), "Usage" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(work);
            string temp = Environment.GetEnvironmentVariable("TEMP");
            // The project folders live under %TEMP%, which only Windows sets.
            Environment.SetEnvironmentVariable("TEMP", work);
            string guid;
            // The form reads its id from this key; an id already stored is kept, otherwise a new
            // one is written, and the report must carry it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Elrivex\ConfiguratorUP"))
            {
                key.SetValue("AlreadyRegistered", "1");
                guid = key.GetValue("GUID") as string ?? Guid.NewGuid().ToString();
                key.SetValue("GUID", guid);
            }
            try
            {
                using (Receiver server = new Receiver())
                {
                    Receiver.SetServer("UsageServer", server.Url);
                    Receiver.OnWindowThread(() =>
                    {
                        Form1 form = new Form1();
                        // BeginInvoke defers Close until Shown has returned, so the form is shown
                        // once, then closed, ending Application.Run.
                        form.Shown += (s, e) => form.BeginInvoke(new Action(form.Close));
                        Application.Run(form);
                    });

                    // One close, one report: the Application.Exit the closing handler calls does not report again.
                    Uri report = server.Requests.Single();
                    Assert.Equal("/php/update_usage.php", report.AbsolutePath);
                    var query = HttpUtility.ParseQueryString(report.Query);
                    Assert.Equal(guid, query["guid"]);
                    // Parsed with a decimal point whatever the machine's culture.
                    Assert.True(double.Parse(query["lastusage"], System.Globalization.CultureInfo.InvariantCulture) >= 0);
                    Assert.Equal(Application.ProductVersion, query["version"]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("TEMP", temp);
                Directory.Delete(work, true);
            }
        }
    }
}
