using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LordaLix.Editing.Tests;
using Microsoft.Win32;
using Xunit;

namespace LordaLix.Language.Tests
{
    [Collection("Editor")]
    public class LanguageTests
    {
        private readonly EditorSession session;
        public LanguageTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Language_menu_switches_the_window_to_the_picked_language_and_keeps_it_for_the_next_start()
        {
            const string key = @"Software\Elrivex\ConfiguratorUP";
            // With false, DeleteValue does not throw when the value is absent. Clearing it keeps
            // saved() null until the prompt has been answered.
            Action forget = () => { using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(key)) settings.DeleteValue("PreferredLang", false); };
            forget();
            TreeNode function = session.Run(() => session.Tree("proLineTreeView").Nodes[0].Nodes[0]);
            string functionText = session.Run(() => function.Text);
            // A text still in the language left behind.
            session.Run(() => function.Text = "Luci");
            try
            {
                ToolStripDropDownButton menu = EditorSession.Part<ToolStripDropDownButton>(session.Form, "languageToolStripDropDownButton");
                session.Call("languageToolStripDropDownButton_DropDownItemClicked", menu,
                    new ToolStripItemClickedEventArgs(EditorSession.Part<ToolStripItem>(session.Form, "italianToolStripMenuItem")));
                // The texts are reloaded by a worker; at its end the window asks whether to keep the language: Yes.
                Func<object> saved = () => { using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(key)) return settings?.GetValue("PreferredLang"); };
                // The wait ends only once no modal form is left and the preference has been
                // written.
                EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("Yes") && !Application.OpenForms.Cast<Form>().Any(f => f.Modal)) && saved() != null,
                    "the window did not offer to keep the language", 30);

                Assert.Equal("it-IT", saved());
                Assert.Equal("it-IT", session.Run(() => Thread.CurrentThread.CurrentUICulture.Name));
                // The default culture covers threads started later, such as the worker that
                // reloads the texts.
                Assert.Equal("it-IT", CultureInfo.DefaultThreadCurrentUICulture.Name);
                Assert.Equal(Form1.ITALIAN, session.Run(() => menu.Text));
                Assert.Equal(functionText, session.Run(() => function.Text));
            }
            finally
            {
                // The preference is cleared whether or not the test passed, so the next start does
                // not open in Italian.
                forget();
            }
        }
    }
}
