using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using Xunit;

namespace LordaLix.Deploy.Tests
{
    /// <summary>The deploy jobs of the main window, each from its menu item, against a gateway on this machine.</summary>
    public class DeployTests : IClassFixture<MainWindow>
    {
        private readonly MainWindow window;

        public DeployTests(MainWindow window)
        {
            this.window = window;
        }

        private static XmlDocument Entry(ZipFile zip, string name, string password)
        {
            ZipEntry entry = zip[name];
            Assert.NotNull(entry);
            MemoryStream data = new MemoryStream();
            entry.ExtractWithPassword(data, password);
            data.Position = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(data);
            return doc;
        }

        [Fact]
        public void Upload_to_the_gateway_sends_the_server_configuration_of_the_project()
        {
            using (GatewayReceiver gateway = new GatewayReceiver(5051))
            {
                window.SetGateway("127.0.0.1", "secret");
                window.Click("exportPlantServer");
                window.Answer("Yes");            // save before the deploy
                window.Answer("Close");          // the verification found nothing
                ZipFile uploaded = gateway.UploadedZip();
                window.Answer("OK");             // the upload dialog, once done
                window.Answer("Cancel");         // no web publishing

                XmlDocument server = Entry(uploaded, "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword);
                Assert.NotNull(server.DocumentElement);
                GatewayReceiver.Received post = gateway.Requests.First(r => r.Method == "POST");
                Assert.Equal(Utils.Utilities.MD5c("secret"), System.Web.HttpUtility.ParseQueryString(post.Url.Query)["hash2"]);
            }
        }
    }
}
