/*
 * Tests the translation window. A typed cell ends up in the object and its XML, an export and
 * import keep a value holding the separator, quotes and a line break, and an import skips a
 * language header it cannot read. The window is modal, so its toolbar click is queued with
 * BeginInvoke, and the test polls Application.OpenForms until the form appears. Grid work then
 * runs in one session.Run that ends by closing the window. Rows are found through the TreeNodeBind
 * in their Tag, whose tree node text ends in " - Title".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using LordaLix.TranslatorTool;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class TranslationGridTests
    {
        private readonly EditorSession session;
        public TranslationGridTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Translator_window_from_the_toolbar_stores_a_translation_in_the_project()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            // The translation window is modal: the toolbar click is queued, and the test works in it.
            session.Form.BeginInvoke(new Action(() => session.ClickToolbar("translatorToolStripButton")));
            TranslatorForm window = null;
            EditorSession.WaitFor(() => (window = session.Run(() => Application.OpenForms.OfType<TranslatorForm>().FirstOrDefault())) != null, "the translation window did not open", 30);
            session.Run(() =>
            {
                DataGridView grid = window.DataGridController.DataGridViewControl;
                // Kept as a Func so the rows are searched only after the tree selection below has
                // filled the grid; Single throws if no row or several rows match.
                Func<DataGridViewRow> titleRow = () => grid.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as TreeNodeBind)?.TreeNode.Text.EndsWith(" - Title") == true);
                // The user picks the object in the window's tree, then types in its row's Italian cell.
                TreeView tree = window.TreeViewMigrate.ClonedTreeViewControl;
                // The main tree's Title node name is searched for in the window's cloned tree at
                // every depth, and the first hit is selected.
                tree.SelectedNode = tree.Nodes.Find(session.ObjectNode("Title").Name, true)[0];
                // Column 3 holds the language cell that the test later reads back under the key
                // "16".
                grid.CurrentCell = titleRow().Cells[3];
                // BeginEdit, setting the editing control's text and EndEdit go through the same
                // commit path as typing, instead of setting Cell.Value.
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Intestazione";
                grid.EndEdit();
                window.Close();
            });
            var titleObject = (ITranslatableComponent)session.ObjectNode("Title").Tag;
            Assert.True(titleObject.TryGetComponentTranslation("16", out string italian));
            Assert.Equal("Intestazione", italian);
            // The translation must also reach the object's XML node, not only the value kept in
            // memory.
            Assert.Contains("Intestazione", ((UIComponents.UIflashObj)titleObject).my_node.OuterXml);
        }

        // Opens the translation window from the toolbar on the first page; the window is modal, so the click is queued.
        private TranslatorForm OpenTranslator()
        {
            session.Select(session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0].Nodes[0]));
            session.Form.BeginInvoke(new Action(() => session.ClickToolbar("translatorToolStripButton")));
            TranslatorForm window = null;
            EditorSession.WaitFor(() => (window = session.Run(() => Application.OpenForms.OfType<TranslatorForm>().FirstOrDefault())) != null, "the translation window did not open", 30);
            return window;
        }

        // Picks the Title object in the window's tree and returns its row; runs on the window's thread.
        private DataGridViewRow TitleRowShown(TranslatorForm window)
        {
            TreeView tree = window.TreeViewMigrate.ClonedTreeViewControl;
            tree.SelectedNode = tree.Nodes.Find(session.ObjectNode("Title").Name, true)[0];
            // Same row lookup as in the first test; it must run on the UI thread, inside
            // session.Run.
            return window.DataGridController.DataGridViewControl.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as TreeNodeBind)?.TreeNode.Text.EndsWith(" - Title") == true);
        }

        [Fact]
        public void Export_then_import_gives_back_a_translation_holding_the_separator_and_a_line_break()
        {
            TranslatorForm window = OpenTranslator();
            // The file goes into the session's work folder, so each export stays inside that
            // folder.
            string file = System.IO.Path.Combine(session.Work, "export.csv");
            session.Run(() =>
            {
                DataGridViewRow titleRow = TitleRowShown(window);
                // The value mixes the ";" separator, double quotes and a newline, all of which the
                // CSV writer has to escape for the import to read them back.
                titleRow.Cells[3].Value = "Uno; \"due\"\nTre";
                // Both out messages are thrown away; only the translation read back from the
                // object decides the test.
                window.DataGridController.TryExport(file, out _);
                window.DataGridController.TryImport(file, out _);
                window.Close();
            });
            Assert.True(((ITranslatableComponent)session.ObjectNode("Title").Tag).TryGetComponentTranslation("16", out string italian));
            Assert.Equal("Uno; \"due\"\nTre", italian);
        }

        [Fact]
        public void Import_skips_a_language_it_cannot_read_and_fills_the_ones_after_it()
        {
            TranslatorForm window = OpenTranslator();
            string file = System.IO.Path.Combine(session.Work, "import.csv");
            string error = session.Run(() =>
            {
                DataGridViewRow titleRow = TitleRowShown(window);
                string type = ((TreeNodeBind)titleRow.Tag).ITranslatableComponent.GetInvariantTypeLabel();
                // The header's first language is no number: its column is skipped, the Italian one after it is read.
                System.IO.File.WriteAllText(file, "TYPE;LABEL;xx;16;\n" + type + ";" + titleRow.Cells[1].Value + ";-;Didascalia;\n");
                window.DataGridController.TryImport(file, out string message);
                window.Close();
                return message;
            });
            // The skipped column is not reported: the import message is the empty string.
            Assert.Equal("", error);
            Assert.True(((ITranslatableComponent)session.ObjectNode("Title").Tag).TryGetComponentTranslation("16", out string italian));
            Assert.Equal("Didascalia", italian);
        }
    }
}
