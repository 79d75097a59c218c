using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ProjectManager;
using ProjectManager.Business;
using Xunit;

namespace LordaLix.Projects.Tests
{
    [Collection("main window")]
    public class ProjectTests
    {
        private readonly MainWindow _main;

        public ProjectTests(MainWindow main)
        {
            _main = main;
        }

        [Fact]
        public void A_new_project_from_the_wizard_is_created_saved_and_opened()
        {
            string name = "Wizard" + Guid.NewGuid().ToString("N").Substring(0, 6);
            _main.Call("OpenOrBringToFrontProjectManager", false);
            OpenWindow projects = _main.WaitFor<OpenWindow>();
            _main.Later(projects, () => MainWindow.Handler(projects, "create_Click").Invoke(projects, new object[] { null, EventArgs.Empty }));
            ProjectWizard wizard = _main.WaitFor<ProjectWizard>();
            _main.On(() =>
            {
                wizard.Controls.Find("nomeProg", true).Single().Text = name;
                MainWindow.Field<Button>(wizard, "avanti").PerformClick();
            });
            _main.On(() =>
            {
                ((RadioButton)wizard.Controls.Find("Compact", true).Single()).Checked = true;
                wizard.Controls.Find("numSerie", true).Single().Text = "000123-1720-06";
            });
            _main.Later(wizard, () => MainWindow.Field<Button>(wizard, "fine").PerformClick());
            _main.Until(() => RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectName == name && _main.Form.Enabled, "the new project did not open");

            Assert.True(File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath));
            Assert.Equal(name, _main.Control<TreeView>("proLineTreeView").Nodes[0].Text);
        }
    }
}
