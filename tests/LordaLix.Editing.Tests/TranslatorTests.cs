using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using LordaLix.TranslatorTool;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class TranslatorTests
    {
        private readonly EditorSession session;
        public TranslatorTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Translation_dialog_stores_the_label_of_an_object_in_a_project_language()
        {
            session.Select(session.ObjectNode("Title"));
            // The dialog is modal: the tree menu's click is queued, and the test works in the dialog it opens.
            ToolStripItem menuItem = EditorSession.Part<ToolStripItem>(session.Form, "translationsToolStripMenuItem");
            // The handler is called directly, with the menu item as sender, as a click would call
            // it.
            session.Form.BeginInvoke(new Action(() => session.Call("translationsToolStripMenuItem_Click", menuItem, EventArgs.Empty)));
            TranslatorDialog dialog = null;
            EditorSession.WaitFor(() => (dialog = session.Run(() => Application.OpenForms.OfType<TranslatorDialog>().FirstOrDefault())) != null, "the translation dialog did not open", 30);
            session.Run(() =>
            {
                DataGridView grid = EditorSession.Part<DataGridView>(dialog, "dataGridView");
                // Only the selected object is listed, in row 0; column 3 is its Italian cell.
                Assert.Equal(4, grid.Columns.Count);
                grid.CurrentCell = grid[3, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Titolo";
                grid.EndEdit();
                // The value must already be stored by the time the dialog closes, since the object
                // is checked straight after.
                dialog.Close();
            });
            var title = (ITranslatableComponent)session.ObjectNode("Title").Tag;
            Assert.True(title.TryGetComponentTranslation("16", out string italian));
            Assert.Equal("Titolo", italian);
        }
    }
}
