using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ProjectManager.Business;
using sysComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class SystemDeleteTests
    {
        private readonly EditorSession session;
        public SystemDeleteTests(EditorSession session) { this.session = session; }

        /// <summary>The licence warnings Verify finds walking the System tree.</summary>
        private string[] VerifyLicences() => session.Run(() =>
        {
            // The message window only gathers the list of warnings; it is disposed as soon as that
            // list has been read.
            using (ExportMessage message = new ExportMessage())
            {
                session.Call("CheckLicenseIterative", session.Tree("systemTreeView").Nodes[0], message, false);
                return message.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
            }
        });

        [Fact]
        public void A_deleted_system_object_leaves_the_system_tree_verify_and_the_saved_project()
        {
            TabControl tabs = EditorSession.Part<TabControl>(session.Form, "mainTabControl");
            TabPage before = session.Run(() => tabs.SelectedTab);
            var belridor = (SysBelridorComp)session.Call("addObject", typeof(SysBelridorComp));
            TreeNode node = belridor.tr_node;
            session.Run(() =>
            {
                tabs.SelectedTab = EditorSession.Part<TabPage>(session.Form, "systemTabPage");
                session.Tree("systemTreeView").SelectedNode = node;
            });
            // Without a licence Verify warns of the object.
            string warning = "⚠ " + (string)session.Call("checkLicenseForObj", belridor);
            Assert.Contains(warning, VerifyLicences());

            // The deletion asks first, answered Yes.
            bool deleted = false;
            // The handler blocks on a modal prompt, so it is queued on the form. The flag turns
            // true only after the handler has returned.
            session.Form.BeginInvoke(new Action(() => { session.Call("deleteObjectToolStripMenuItem_Click", null, EventArgs.Empty); deleted = true; }));
            // Each poll answers whatever prompt is showing, so the wait ends only once the
            // deletion has run to its end.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("Yes")) && deleted, "the deletion did not end", 30);
            // A node taken out of its tree no longer has a TreeView.
            Assert.Null(session.Run(() => node.TreeView));
            Assert.DoesNotContain(warning, VerifyLicences());
            session.Call("Save");
            XmlDocument saved = new XmlDocument();
            saved.Load(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            Assert.Null(saved.SelectSingleNode("//System/SysBelridorComp"));
            // The tab is put back so that later tests in the shared session start from the same
            // tab.
            session.Run(() => tabs.SelectedTab = before);
        }
    }
}
