using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using System.Windows.Forms;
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

        private static string Resource(string name)
        {
            return new System.Resources.ResourceManager("LordaLix.Properties.MyResources", typeof(Form1).Assembly).GetString(name);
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

                XmlElement system = Entry(uploaded, "cfg_server.xml", Utils.StaticRes.ElriVexExportServerOnFilePassword)[window.ProjectName]["System"];
                Assert.Equal("127.0.0.1", system.GetAttribute("local_IP_addr"));
                Assert.Equal("secret", system.GetAttribute("service_pass"));
                GatewayReceiver.Received post = gateway.Requests.First(r => r.Method == "POST");
                Assert.Equal(Utils.Utilities.MD5c("secret"), System.Web.HttpUtility.ParseQueryString(post.Url.Query)["hash2"]);
            }
        }
    

        [Fact]
        public void Verify_refuses_a_project_without_gateway_addresses_and_sends_nothing()
        {
            using (GatewayReceiver gateway = new GatewayReceiver(5051))
            {
                window.SetGateway("", "");
                window.Click("verifyProjectMenuItem");
                Assert.Contains(window.TextsOf<ExportMessage>(), t => t.Contains(Resource("MessageBox_ip_addr_null")));
                window.Answer("No");
                // The main window is given back, and the refusal sent nothing.
                for (int i = 0; i < 50 && !window.Form.Enabled; i++) System.Threading.Thread.Sleep(200);
                Assert.True(window.Form.Enabled);
                Assert.Empty(gateway.Requests);
            }
        }
    }
}
