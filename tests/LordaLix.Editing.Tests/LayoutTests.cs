using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class LayoutTests
    {
        private readonly EditorSession session;
        public LayoutTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Arrange_window_brings_the_selected_object_to_the_front_of_its_page()
        {
            TreeNode kitchen = session.ObjectNode("Title");
            session.Select(kitchen);
            session.ClickToolbar("arrangeObjectsToolStripButton");
            arrForm2 arrange = EditorSession.Part<arrForm2>(session.Form, "_landscapeArrangeForm");
            session.Run(() => EditorSession.Part<ToolStripItem>(arrange, "bringToFrontBtn").PerformClick());

            TreeNode moved = session.Run(() => session.Tree("proLineTreeView").SelectedNode);
            Assert.EndsWith("Title", moved.Text);
            Assert.Equal(moved.Parent.Nodes.Count - 1, session.Run(() => moved.Index));
            XmlNode objectXml = ((UIflashObj)moved.Tag).my_node;
            Assert.Same(objectXml, objectXml.ParentNode.ChildNodes.Cast<XmlNode>().Last(n => n.Attributes?["guid"] != null));
            session.Run(() => arrange.Close());
        }

        [Fact]
        public void Page_ratio_and_zoom_menus_change_the_project_and_the_view()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Click("pageRatioWide");
            XmlElement root = session.Run(() => ((XmlDocument)typeof(Form1).GetField("_primaryFlashCfgFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(session.Form)).DocumentElement);
            Assert.Equal("511", root.GetAttribute("height"));

            session.Click("zoomResetBtn");
            session.Click("zoomInBtn");
            Assert.Equal("105%", session.Run(() => EditorSession.Part<ToolStripItem>(session.Form, "zoomLabel").Text));
            session.Click("pageRatioStd");
            Assert.Equal("703", root.GetAttribute("height"));
        }
    }
}
