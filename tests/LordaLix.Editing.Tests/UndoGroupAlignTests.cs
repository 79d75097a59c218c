using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ProjectManager.Business;
using UIComponents;
using UIComponents.UIGroups;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class UndoGroupAlignTests
    {
        private readonly EditorSession session;
        public UndoGroupAlignTests(EditorSession session) { this.session = session; }

        private AxControl Canvas => EditorSession.Part<AxControl>(session.Form, "m_axCtrl");
        private TreeNode Page => session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]);

        /// <summary>Selects the object alone, whatever an earlier test left selected.</summary>
        private void SelectOnly(string label)
        {
            // Selecting the page first drops any multi-selection left behind, so the object ends
            // up selected alone.
            session.Select(Page);
            session.Select(session.ObjectNode(label));
        }

        /// <summary>
        /// Flattens the grid depth-first: each row comes before its own child rows, so the nested
        /// part rows are found too.
        /// </summary>
        private static IEnumerable<GridItem> Items(GridItem parent) =>
            parent.GridItems.Cast<GridItem>().SelectMany(item => new[] { item }.Concat(Items(item)));

        private PropertyGrid Grid => EditorSession.Part<PropertyGrid>(session.Form, "propertyGrid1");

        private GridItem Row(string property)
        {
            // A row reaches only its children, so the search starts from the top row above the
            // selected one.
            GridItem root = Grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            return Items(root).First(i => i.PropertyDescriptor?.Name == property);
        }

        /// <summary>Types a value in the row, as the grid hands it on.</summary>
        private static void SetValue(GridItem row, object value)
        {
            object[] arguments = { value, null };
            // The grid item's SetValue takes the value and an out error text; it is called by
            // reflection so the grid raises its change event as it would for typed text. A false
            // result means the value was refused.
            Assert.True((bool)row.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(row, arguments));
        }

        /// <summary>Selects the row of the property (or of its part) and types a value in it.</summary>
        private void Edit(string property, string part, object value) => session.Run(() =>
        {
            GridItem row = Row(property);
            // A part, such as the X of a position, is a child row of the property's row.
            Grid.SelectedGridItem = row = part == null ? row : row.GridItems[part];
            SetValue(row, value);
        });

        private void Undo() => session.Call("undoToolStripButton_Click", null, EventArgs.Empty);

        private void Save()
        {
            session.Call("Save");
            // Pending work queued on the window is let run before the test reads the saved file.
            session.Run(() => Application.DoEvents());
        }

        [Fact]
        public void A_property_edit_in_the_grid_is_undone_to_the_value_it_had_and_redone()
        {
            SelectOnly("Title");
            UIScritta title = (UIScritta)session.ObjectNode("Title").Tag;
            int x = title.Posizione.X;
            Edit(nameof(UIScritta.Etichetta), null, "Heading");
            Assert.Equal("Heading", title.Etichetta);
            session.Call("undoToolStripButton_Click", null, EventArgs.Empty);
            Assert.Equal("Title", title.Etichetta);
            session.Call("redoToolStripButton_Click", null, EventArgs.Empty);
            Assert.Equal("Heading", title.Etichetta);
            session.Call("undoToolStripButton_Click", null, EventArgs.Empty);
            Assert.Equal("Title", title.Etichetta);

            // A position's X is a part of the position's row.
            Edit(nameof(UIflashObj.Posizione), "X", x + 90);
            Assert.Equal(x + 90, title.Posizione.X);
            session.Call("undoToolStripButton_Click", null, EventArgs.Empty);
            Assert.Equal(x, title.Posizione.X);
        }

        [Fact]
        public void Create_group_groups_one_object_then_two_and_the_saved_project_holds_both_groups()
        {
            SelectOnly("Title");
            session.Click("manageInterfaceGroupToolStripMenuItem");
            session.Select(session.ObjectNode("Kitchen"));
            // A shift-click on the canvas adds the hall to the selection.
            session.Run(() => Canvas.selectObjectOfPage(0, 0, ((UIflashObj)session.ObjectNode("Hall").Tag).guid, true));
            session.Click("manageInterfaceGroupToolStripMenuItem");
            Save();

            XmlDocument saved = new XmlDocument();
            saved.Load(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            // Groups are expected in creation order: Title alone first, then Kitchen and Hall in
            // selection order.
            Assert.Equal(new[] { "Title", "Kitchen|Hall" }, saved.SelectNodes("//Page[@guid='p0']/UIGroup").Cast<XmlElement>()
                .Select(g => string.Join("|", g.SelectNodes("*[@label]").Cast<XmlElement>().Select(o => o.GetAttribute("label")))));
            List<UIGroup> groups = session.Run(() => Page.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<UIGroup>().ToList());
            // The groups are undone and saved so that later tests find the objects ungrouped.
            session.Run(() => session.Form.UIGroupManager.Ungroup(groups.ToArray()));
            Save();
        }

        [Fact]
        public void Select_all_then_align_left_moves_every_object_to_the_leftmost_x_and_the_save_keeps_it()
        {
            SelectOnly("Title");
            List<UIflashObj> objects = session.Run(() => Page.Nodes.Cast<TreeNode>().Select(n => (UIflashObj)n.Tag).ToList());
            // The leftmost X is taken before aligning, since aligning moves every object to it.
            int left = objects.Min(o => o.Posizione.X);
            List<int> tops = objects.Select(o => o.Posizione.Y).ToList();
            session.Click("selectAllObjectsToolStripMenuItem");
            session.Click("alignLeftToolStripMenuItem");
            Save();

            XmlDocument saved = new XmlDocument();
            saved.Load(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath);
            XmlNodeList positions = saved.SelectNodes("//Page[@guid='p0']/*[@guid]");
            // The check relies on the saved elements coming in the same order as the tree nodes.
            Assert.Equal(objects.Select(o => left.ToString()), positions.Cast<XmlElement>().Select(o => o.GetAttribute("posX")));
            Assert.Equal(tops.Select(y => y.ToString()), positions.Cast<XmlElement>().Select(o => o.GetAttribute("posY")));
        }

        [Fact]
        public void Align_left_of_several_objects_then_one_undo_puts_each_back()
        {
            SelectOnly("Title");
            List<UIflashObj> objects = session.Run(() => Page.Nodes.Cast<TreeNode>().Select(n => (UIflashObj)n.Tag).ToList());
            // Each object stands at an x of its own, whatever an earlier test aligned.
            session.Run(() => objects.ForEach(o => o.Posizione = new Point(10 + 100 * objects.IndexOf(o), o.Posizione.Y)));
            List<Point> before = objects.Select(o => o.Posizione).ToList();
            session.Click("selectAllObjectsToolStripMenuItem");
            session.Click("alignLeftToolStripMenuItem");
            Assert.All(objects, o => Assert.Equal(10, o.Posizione.X));
            // A single undo must restore every object, so the whole align has to be one undo step.
            Undo();
            Assert.Equal(before, objects.Select(o => o.Posizione));
        }

        [Fact]
        public void A_property_edited_on_all_selected_objects_is_undone_on_each()
        {
            SelectOnly("Title");
            List<UIflashObj> objects = session.Run(() => Page.Nodes.Cast<TreeNode>().Select(n => (UIflashObj)n.Tag).ToList());
            // The rotations 0, 10 and 20 all differ, so the undo check shows that each object gets
            // its own value back.
            session.Run(() => objects.ForEach(o => o.rotation = 10 * objects.IndexOf(o)));
            session.Click("selectAllObjectsToolStripMenuItem");
            Edit(nameof(UIflashObj.rotation), null, 90);
            Assert.All(objects, o => Assert.Equal(90, o.rotation));
            Undo();
            Assert.Equal(new[] { 0, 10, 20 }, objects.Select(o => o.rotation));
        }
    }
}
