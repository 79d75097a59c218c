using System;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class LauncherTests
    {
        private readonly EditorSession session;
        public LauncherTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Settings_window_from_the_toolbar_applies_the_property_order_to_the_grid()
        {
            // The settings window is modal: its button's click is queued, and the test works in it.
            bool handled = false;
            session.Form.BeginInvoke(new Action(() => { session.Call("settingsToolStripButton_Click", null, EventArgs.Empty); handled = true; }));
            SettingsForm settings = null;
            EditorSession.WaitFor(() => (settings = session.Run(() => Application.OpenForms.OfType<SettingsForm>().FirstOrDefault())) != null, "the settings window did not open", 30);
            try
            {
                session.Run(() => EditorSession.Part<ComboBox>(settings, "propertyOrderComboBox").SelectedIndex = (int)ApplicationSettings.PropertyOrder.Alphabetical);
                session.Form.BeginInvoke(new Action(() => EditorSession.Part<Button>(settings, "okButton").PerformClick()));
                // Applying the settings confirms with a message, answered OK. The window hides as it closes, but the
                // button's handler applies the order to the grid only once its modal loop has returned.
                EditorSession.WaitFor(() => session.Run(() => EditorSession.AnswerPrompts("OK") && !settings.Visible && handled), "the settings window did not close", 30);
                Assert.Equal(ApplicationSettings.PropertyOrder.Alphabetical, ApplicationSettings.GetPropertyOrder());
                Assert.Equal(PropertySort.Alphabetical, session.Run(() => EditorSession.Part<PropertyGrid>(session.Form, "propertyGrid1").PropertySort));
                // Its labels carry the string resources' texts, set as the window opens.
                Assert.Equal(commComponents.Resources.strings.OnStartupOpen, session.Run(() => EditorSession.Part<Label>(settings, "onStartupOpenLabel").Text));
            }
            finally
            {
                ApplicationSettings.SetPropertyOrder(ApplicationSettings.PropertyOrder.Categorized);
            }
        }
    }
}
