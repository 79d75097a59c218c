/*
 * Exercises the editor's layout commands against the shared editor session: the arrange window,
 * send back, page ratio, zoom, theme, header, orientation, scrolling and snap grid. Each check
 * looks at the live project XML, the canvas control, or a menu item's check mark. Root fetches the
 * project document through reflection, so attribute reads after a click show what the handlers
 * wrote. Control work runs through session.Run. ClickAndAnswer queues a click whose handler may
 * open a modal prompt, so the test thread stays free to answer it.
 */
using System;
using System.Drawing;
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

        /// <summary>
        /// Reads Form1's private _primaryFlashCfgFile by reflection and returns its document
        /// element. The element is live, so a test can call Root once and still see later handler
        /// changes through GetAttribute, as the theme and snap tests do.
        /// </summary>
        private XmlElement Root() => session.Run(() => ((XmlDocument)typeof(Form1).GetField("_primaryFlashCfgFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(session.Form)).DocumentElement);
        /// <summary>
        /// Canvas is a property and looks the control up again on every use; some tests read its
        /// properties directly, others inside session.Run.
        /// </summary>
        private AxControl Canvas => EditorSession.Part<AxControl>(session.Form, "m_axCtrl");
        /// <summary>
        /// The item is cast to ToolStripMenuItem, so a name that belongs to a plain ToolStripItem
        /// throws InvalidCastException instead of returning false.
        /// </summary>
        private bool Checked(string item) => session.Run(() => ((ToolStripMenuItem)EditorSession.Part<ToolStripItem>(session.Form, item)).Checked);

        /// <summary>Clicks a menu item whose handler may ask first; gives the answer, and tells whether it asked.</summary>
        private bool ClickAndAnswer(string item, string answer)
        {
            // done is set by the queued click once its handler returns, and asked records whether
            // the wait ended by answering a prompt.
            bool done = false, asked = false;
            // The click is queued rather than run through session.Run because a prompt's modal
            // loop would block that call until someone answered it.
            session.Form.BeginInvoke(new Action(() => { session.Click(item); done = true; }));
            // Each poll first checks done and then looks for a modal form that AnswerPrompts can
            // answer. While the loop runs, asked is only ever assigned false. It becomes true only
            // on the poll that ends the wait by answering, and if done ends the wait it keeps
            // false.
            EditorSession.WaitFor(() => done || (asked = session.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal) && EditorSession.AnswerPrompts(answer))), "no prompt was answered", 30);
            // After a prompt is answered, the handler may still be running, so this second wait
            // lasts until the queued click has returned.
            EditorSession.WaitFor(() => done, "the handler did not end after its prompt", 30);
            return asked;
        }

        [Fact]
        public void Arrange_window_brings_the_selected_object_to_the_front_of_its_page()
        {
            TreeNode kitchen = session.ObjectNode("Title");
            session.Select(kitchen);
            session.ClickToolbar("arrangeObjectsToolStripButton");
            // The arrange window is found under the form's _landscapeArrangeForm name after the
            // toolbar button has opened it.
            arrForm2 arrange = EditorSession.Part<arrForm2>(session.Form, "_landscapeArrangeForm");
            session.Run(() => EditorSession.Part<ToolStripItem>(arrange, "bringToFrontBtn").PerformClick());

            TreeNode moved = session.Run(() => session.Tree("proLineTreeView").SelectedNode);
            Assert.EndsWith("Title", moved.Text);
            // Being brought to the front means being the last child: with four siblings, its Index
            // must be 3.
            Assert.Equal(moved.Parent.Nodes.Count - 1, session.Run(() => moved.Index));
            XmlNode objectXml = ((UIflashObj)moved.Tag).my_node;
            // Attributes is null on non-element nodes, so the null-conditional check skips text
            // and comment nodes. The object's element must be the last sibling that carries a
            // guid, which matches the tree order checked above.
            Assert.Same(objectXml, objectXml.ParentNode.ChildNodes.Cast<XmlNode>().Last(n => n.Attributes?["guid"] != null));
            session.Run(() => arrange.Close());
        }

        [Fact]
        public void Send_back_on_the_only_page_leaves_the_next_selection_shown_in_the_grid()
        {
            // Selects the node three levels down, taking the first child at each level, before
            // calling setObjBack by name with a null sender.
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Call("setObjBack", null, EventArgs.Empty);
            TreeNode title = session.ObjectNode("Title");
            session.Select(title);
            // After selecting Title again, the property grid must show that exact Tag object, not
            // a copy.
            Assert.Same(title.Tag, session.Run(() => EditorSession.Part<PropertyGrid>(session.Form, "propertyGrid1").SelectedObject));
        }

        [Fact]
        public void Page_ratio_and_zoom_menus_change_the_project_and_the_view()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Click("pageRatioWide");
            XmlElement root = Root();
            // The same root element is read again at 113, so the two height values show the wide
            // and the standard ratio on one live document.
            Assert.Equal("511", root.GetAttribute("height"));

            // Resetting the zoom first gives a known start, so exactly one zoom-in step must read
            // 105%.
            session.Click("zoomResetBtn");
            session.Click("zoomInBtn");
            Assert.Equal("105%", session.Run(() => EditorSession.Part<ToolStripItem>(session.Form, "zoomLabel").Text));
            session.Click("pageRatioStd");
            Assert.Equal("703", root.GetAttribute("height"));
        }

        [Fact]
        public void Theme_menu_saves_first_when_asked_and_reloads_the_canvas_in_the_new_theme()
        {
            XmlElement root = Root();
            // Whether the white-theme click asked is not asserted, only that the Yes answer lets
            // the theme change to "1".
            ClickAndAnswer("whiteThemeToolStripMenuItem", "Yes");
            Assert.Equal("1", session.Run(() => root.GetAttribute("theme")));
            Assert.True(Checked("whiteThemeToolStripMenuItem"));
            // The new theme is itself unsaved, so the next change asks first; No keeps the theme.
            Assert.True(ClickAndAnswer("darkThemeToolStripMenuItem", "No"));
            Assert.Equal("1", session.Run(() => root.GetAttribute("theme")));
            Assert.True(ClickAndAnswer("darkThemeToolStripMenuItem", "Yes"));
            Assert.Equal("0", session.Run(() => root.GetAttribute("theme")));
            // The file on disk keeps theme "1" while the live root has "0", which shows that the
            // Yes answer saved the project before the switch to dark.
            XmlDocument saved = new XmlDocument();
            saved.Load(ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            Assert.Equal("1", saved.DocumentElement.GetAttribute("theme"));
            // The canvas takes the new theme right away, even while it is still reloading the
            // page.
            Assert.Equal(0, Canvas.Theme);
            // The canvas hides while it reloads the page, and shows again once it is loaded.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.Part<Panel>(session.Form, "panel1").Visible), "the canvas did not show again", 30);
        }

        [Fact]
        public void Header_menu_hides_the_header_after_a_warning_and_shows_it_again()
        {
            XmlElement root = Root();
            // Enabling the header first gives the disable click a known start; ClickAndAnswer must
            // then report that a warning was shown.
            session.Click("headerEnableToolStripMenuItem");
            Assert.True(ClickAndAnswer("headerDisableToolStripMenuItem", "OK"));
            Assert.Equal("0", session.Run(() => root.GetAttribute("header")));
            Assert.False(Canvas.HeaderShown);
            Assert.True(Checked("headerDisableToolStripMenuItem"));
            session.Click("headerEnableToolStripMenuItem");
            Assert.Equal("1", session.Run(() => root.GetAttribute("header")));
            Assert.True(Canvas.HeaderShown);
        }

        [Fact]
        public void Orientation_menu_turns_the_canvas_to_portrait_and_back()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Click("zoomResetBtn");
            session.Click("intPortrait");
            // After a zoom reset, portrait gives a 768 by 1024 canvas; landscape at 159 is checked
            // only by its width of 1024.
            Assert.Equal(new Size(768, 1024), session.Run(() => Canvas.Size));
            Assert.True(Checked("intPortrait"));
            session.Click("intLandscape");
            Assert.Equal(1024, session.Run(() => Canvas.Width));
            Assert.True(Checked("intLandscape"));
        }

        [Fact]
        public void Ctrl_arrows_scroll_the_canvas_and_back_to_its_edges()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Click("zoomResetBtn");
            PanelExt panel = EditorSession.Part<PanelExt>(session.Form, "panel1");
            // Scrolling by 7 on each axis moves the canvas to (-7,-7), and scrolling by -7 brings
            // it back to Point.Empty, so the canvas offset is the negated scroll amount.
            session.Run(() => { panel.HorizontalScrollOf(7); panel.VerticalScrollOf(7); });
            Assert.Equal(new Point(-7, -7), session.Run(() => Canvas.Location));
            session.Run(() => { panel.HorizontalScrollOf(-7); panel.VerticalScrollOf(-7); });
            Assert.Equal(Point.Empty, session.Run(() => Canvas.Location));
        }

        [Fact]
        public void Snap_grid_button_and_size_menu_reach_the_canvas_and_the_project()
        {
            XmlElement root = Root();
            session.Click("snapGridEnableBtn");
            // The size is chosen after enabling the grid; the root then holds snapEnabled "1" and
            // snapSize "25", and the canvas uses 25.
            session.Click("snapSize25");
            Assert.Equal("1", session.Run(() => root.GetAttribute("snapEnabled")));
            Assert.Equal("25", session.Run(() => root.GetAttribute("snapSize")));
            Assert.Equal(25, Canvas.SnapGridSize);
            Assert.True(Checked("snapSize25"));
            // A second click on the same button turns the grid off. The canvas size then reads 0,
            // while the root's snapSize attribute is not checked.
            session.Click("snapGridEnableBtn");
            Assert.Equal("0", session.Run(() => root.GetAttribute("snapEnabled")));
            Assert.Equal(0, Canvas.SnapGridSize);
        }
    }
}
