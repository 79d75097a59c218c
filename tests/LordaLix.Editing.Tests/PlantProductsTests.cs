using System;
using System.Linq;
using System.Windows.Forms;
using GraphicEditor;
using sysComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class PlantProductsTests
    {
        private readonly EditorSession session;
        public PlantProductsTests(EditorSession session) { this.session = session; }

        /// <summary>
        /// Queued because the editor is modal. Only a visible editor counts, so one hidden by an
        /// earlier close is not taken.
        /// </summary>
        private SystemGraphicEditorForm OpenPlantEditor()
        {
            session.Form.BeginInvoke(new Action(() => session.Call("windowBottonStatusStrip_ItemClicked", EditorSession.Part<StatusStrip>(session.Form, "windowBottonStatusStrip"),
                new ToolStripItemClickedEventArgs(EditorSession.Part<ToolStripItem>(session.Form, "plantManagerToolStripStatusLabel")))));
            SystemGraphicEditorForm editor = null;
            EditorSession.WaitFor(() => (editor = session.Run(() => Application.OpenForms.OfType<SystemGraphicEditorForm>().FirstOrDefault(f => f.Visible))) != null, "the plant editor did not open", 30);
            return editor;
        }

        private void CloseWithOk(SystemGraphicEditorForm editor)
        {
            session.Form.BeginInvoke(new Action(() => editor.Close()));
            // The wait answers the close prompt with OK.
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !editor.Visible), "the plant editor did not close", 30);
        }

        [Fact]
        public void A_pro_line_product_added_in_the_plant_editor_is_a_deploy_device_after_OK_and_is_listed_when_it_opens_again()
        {
            SysComp system = session.Run(() => (SysComp)session.Tree("systemTreeView").Nodes[0].Tag);
            int before = session.Run(() => system.deploy_devices.Count);
            SystemGraphicEditorForm editor = OpenPlantEditor();
            // The products part is a user control inside the editor, reached by its field name.
            object products = EditorSession.Part<object>(editor, "productsUserControl");
            session.Run(() =>
            {
                TreeView tree = EditorSession.Part<TreeView>(products, "productsTreeView");
                // The pro line group adds a product at once with New.
                tree.SelectedNode = tree.Nodes[2];
                EditorSession.Part<Button>(products, "newButton").PerformClick();
                // Before New, the group lists one node per existing deploy device.
                Assert.Equal(before + 1, tree.Nodes[2].Nodes.Count);
            });
            CloseWithOk(editor);
            SysProvisioningDevice added = session.Run(() => system.deploy_devices.Last());
            Assert.Equal(before + 1, session.Run(() => system.deploy_devices.Count));
            // index is zero-based: with three devices before, the new one gets index 3.
            Assert.Equal(before, added.index);

            // The editor opens again on a system that has products and lists them.
            editor = OpenPlantEditor();
            products = EditorSession.Part<object>(editor, "productsUserControl");
            // The tree node carries the same device object the system holds.
            Assert.Same(added, session.Run(() => EditorSession.Part<TreeView>(products, "productsTreeView").Nodes[2].LastNode.Tag));
            // Its grid shows the server without the properties the editor hides.
            session.Run(() =>
            {
                GridItem root = EditorSession.Part<PropertyGrid>(products, "propertyGrid").SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                var names = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>().Prepend(c)).Select(i => i.PropertyDescriptor?.Name).ToList();
                Assert.Contains(nameof(SysComp.deploy_devices), names);
                // location is a property of the system that the editor's grid leaves out.
                Assert.DoesNotContain(nameof(SysComp.location), names);
            });
            CloseWithOk(editor);
        }
    }
}
