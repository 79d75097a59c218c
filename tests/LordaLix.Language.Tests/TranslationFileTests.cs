using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using commComponents;
using Ionic.Zip;
using LordaLix.Editing.Tests;
using sysComponents;
using Xunit;

namespace LordaLix.Language.Tests
{
    [Collection("Editor")]
    public class TranslationFileTests
    {
        private readonly EditorSession session;
        public TranslationFileTests(EditorSession session) { this.session = session; }

        [Fact]
        public void The_local_web_server_package_holds_a_translation_file_for_each_project_language()
        {
            var title = (ITranslatableComponent)session.ObjectNode("Title").Tag;
            session.Run(() =>
            {
                var system = (SysComp)session.Tree("systemTreeView").Nodes[0].Tag;
                // The export serves from the system's address; setting both addresses to the local
                // machine lets the test download the package.
                system.IP_addr = system.local_IP_addr = "127.0.0.1";
                system.service_pass = "secret";
                title.SetComponentTranslation("16", "Titolo");
            });
            // The export asks to save what changed first: Yes.
            session.Form.BeginInvoke(new Action(() => session.Click("ExportForProLineMenuItem")));
            byte[] package = null;
            // This tries up to 100 times, 300 ms apart, which is about 30 s. Each round answers
            // any prompt, and the download throws until the service is up.
            for (int i = 0; i < 100 && package == null; i++)
            {
                Thread.Sleep(300);
                session.Run(() => EditorSession.AnswerPrompts("Yes"));
                try { package = new WebClient().DownloadData("http://127.0.0.1:5050/"); } catch (WebException) { }
            }
            session.Click("ExportForProLineMenuItem");    // the same item stops the service
            Assert.NotNull(package);

            // The project's languages are English (9) and Italian (16): one Qt translation source each.
            ZipEntry italian = ZipFile.Read(new MemoryStream(package))["it.ts"];
            Assert.NotNull(italian);
            var document = new XmlDocument();
            using (var stream = new MemoryStream())
            {
                // The entry is password protected, so it is read with the test password.
                italian.ExtractWithPassword(stream, Utils.StaticRes.ElriVexPrepareDataForTestPassword);
                stream.Position = 0;
                document.Load(stream);
            }
            Assert.Equal("it", document.DocumentElement.GetAttribute("language"));
            Assert.Equal("en", document.DocumentElement.GetAttribute("sourcelanguage"));
            // The message is found by its source text, the object's name. Single fails if the name
            // shows up twice.
            XmlNode message = document.SelectNodes("/TS/context/message").Cast<XmlNode>().Single(m => m["source"].InnerText == title.GetName());
            Assert.Equal("Titolo", message["translation"].InnerText);
        }
    }
}
