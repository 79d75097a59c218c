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
            _main.NewProject(name);
            Assert.True(File.Exists(RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectFilePath));
            Assert.Equal(name, _main.Control<TreeView>("proLineTreeView").Nodes[0].Text);
        }
    }
}
