using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using LordaLix.TranslatorTool;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class ProjectLanguageTests
    {
        private readonly EditorSession session;
        public ProjectLanguageTests(EditorSession session) { this.session = session; }

        [Fact]
        public void A_project_language_picked_from_the_translator_button_menu_shows_the_translated_labels_until_it_is_disabled()
        {
            var kitchen = (ITranslatableComponent)session.ObjectNode("Kitchen").Tag;
            // The translation is stored under the same key, 16, that the menu is built with and
            // the applied key is checked against.
            session.Run(() => kitchen.SetComponentTranslation("16", "Cucina"));
            // The entries the translator button's right-click menu lists for the project's languages (English, Italian).
            ToolStripItem italian = TranslatorForm.GetMenu(9, new[] { 16 }).Single(i => i.Tag != null && i.Text.StartsWith("Italian"));
            // The pick is confirmed in a prompt: Yes.
            session.Form.BeginInvoke(new Action(() => session.Call("LanguagesContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(italian))));
            EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("Yes") && commonDefs.AppliedLanguageKey == "16"), "the project language was not applied", 30);
            Assert.Equal("Cucina", session.Run(() => kitchen.WorkingAreaLabel));
            // The tree label follows the applied language.
            Assert.Same(kitchen, session.ObjectNode("Cucina").Tag);

            // Once a language is applied, the menu's first entry disables it.
            ToolStripItem disable = TranslatorForm.GetMenu(9, new[] { 16 })[0];
            Assert.Null(disable.Tag);
            // This is called directly, not queued, since disabling shows no prompt and the call
            // returns.
            session.Call("LanguagesContextMenuStrip_ItemClicked", null, new ToolStripItemClickedEventArgs(disable));
            Assert.Null(commonDefs.AppliedLanguageKey);
            Assert.Equal("Kitchen", session.Run(() => kitchen.WorkingAreaLabel));
            Assert.Same(kitchen, session.ObjectNode("Kitchen").Tag);
        }
    }
}
