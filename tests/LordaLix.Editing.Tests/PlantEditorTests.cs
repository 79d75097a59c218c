using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using GraphicEditor;
using ServerMgr;
using sysComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    /// <summary>
    /// Shares the editor session with the other Editor classes, one class at a time.
    /// </summary>
    [Collection("Editor")]
    public class PlantEditorTests
    {
        private readonly EditorSession session;
        public PlantEditorTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Plant_manager_from_the_status_bar_edits_the_projects_system_object()
        {
            // The editor is modal: the status bar's click is queued, and the test works in it.
            session.Form.BeginInvoke(new Action(() => session.Call("windowBottonStatusStrip_ItemClicked", EditorSession.Part<StatusStrip>(session.Form, "windowBottonStatusStrip"),
                new ToolStripItemClickedEventArgs(EditorSession.Part<ToolStripItem>(session.Form, "plantManagerToolStripStatusLabel")))));
            SystemGraphicEditorForm editor = null;
            EditorSession.WaitFor(() => (editor = session.Run(() => Application.OpenForms.OfType<SystemGraphicEditorForm>().FirstOrDefault())) != null, "the plant editor did not open", 30);
            // The root of the system tree holds the project's system object.
            SysComp system = session.Run(() => (SysComp)session.Tree("systemTreeView").Nodes[0].Tag);
            session.Run(() =>
            {
                // The editor holds this same instance, not a copy, so its fields write straight
                // through.
                Assert.Same(system, EditorSession.Part<object>(editor, "_refInstance"));
                EditorSession.Part<TextBox>(editor, "serverSerialNumberTextBox").Text = "PLANT-0042";
            });
            // The text box writes through to the object the project holds, while the editor is open.
            Assert.Equal("PLANT-0042", session.Run(() => system.server_serial));
            // Closing asks for confirmation, answered OK.
            session.Form.BeginInvoke(new Action(() => editor.Close()));
            // The wait answers the close prompt and ends once the editor is hidden.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !editor.Visible), "the plant editor did not close", 30);
        }

        [Fact]
        public void The_system_objects_grid_opens_the_plant_editor_whose_server_type_list_sets_the_type()
        {
            TabControl tabs = EditorSession.Part<TabControl>(session.Form, "mainTabControl");
            // The tab shown before the test is kept and restored at the end, since the session is
            // shared.
            TabPage before = session.Run(() => tabs.SelectedTab);
            SysComp system = session.Run(() =>
            {
                TreeView tree = session.Tree("systemTreeView");
                tabs.SelectedTab = EditorSession.Part<TabPage>(session.Form, "systemTabPage");
                // The system tab and root node are selected so the grid shows the system object.
                tree.SelectedNode = tree.Nodes[0];
                return (SysComp)tree.Nodes[0].Tag;
            });
            // The grid's button on the property runs its editor with the grid's entry as context.
            session.Form.BeginInvoke(new Action(() =>
            {
                // The grid is walked from its root through each top-level item and its children,
                // so the property is found whether or not it sits in a category.
                GridItem root = EditorSession.Part<PropertyGrid>(session.Form, "propertyGrid1").SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                GridItem item = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>().Prepend(c)).First(i => i.PropertyDescriptor?.Name == nameof(SysComp.SystemGraphicEditor));
                ((UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor))).EditValue((ITypeDescriptorContext)item, (IServiceProvider)item, item.Value);
            }));
            SystemGraphicEditorForm editor = null;
            EditorSession.WaitFor(() => (editor = session.Run(() => Application.OpenForms.OfType<SystemGraphicEditorForm>().FirstOrDefault())) != null, "the plant editor did not open", 30);
            session.Run(() =>
            {
                Assert.Same(system, EditorSession.Part<object>(editor, "_refInstance"));
                // Every type with a text is listed, RackMount too, whose value has several names.
                EditorSession.Part<ComboBox>(editor, "serverTypeComboBox").SelectedItem =
                    new MyEnumExpandableConverter(typeof(ServerSerialHelper.ServerType)).ConvertTo(ServerSerialHelper.ServerType.RackMount, typeof(string));
            });
            Assert.Equal(ServerSerialHelper.ServerType.RackMount, session.Run(() => system.server_type));
            session.Form.BeginInvoke(new Action(() => editor.Close()));
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !editor.Visible), "the plant editor did not close", 30);
            session.Run(() => tabs.SelectedTab = before);
        }
    }
}
