using System;
using System.Linq;
using System.Windows.Forms;
using GraphicEditor;
using sysComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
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
            SysComp system = session.Run(() => (SysComp)session.Tree("systemTreeView").Nodes[0].Tag);
            session.Run(() =>
            {
                Assert.Same(system, EditorSession.Part<object>(editor, "_refInstance"));
                EditorSession.Part<TextBox>(editor, "serverSerialNumberTextBox").Text = "PLANT-0042";
            });
            // The text box writes through to the object the project holds, while the editor is open.
            Assert.Equal("PLANT-0042", session.Run(() => system.server_serial));
            // Closing asks for confirmation, answered OK.
            session.Form.BeginInvoke(new Action(() => editor.Close()));
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !editor.Visible), "the plant editor did not close", 30);
        }
    }
}
