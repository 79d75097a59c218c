using System.IO;
using System.Windows.Forms;
using Xunit;

namespace commComponents.Tests
{
    public class ApplicationSettingsTests
    {
        [Fact]
        public void SettingsWrittenToTheFileAreReadBack()
        {
            // A random name, so the file does not exist until CreateApplicationSettingsXmlDocument
            // makes it.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // The program makes the file once its main window, with the right-hand splitter, exists.
            Form mainForm = new Form();
            mainForm.Controls.Add(new SplitContainer { Name = "splitContainer2", Height = 400 });
            // main_form is static and shared, so the finally block resets it before other tests
            // run.
            commonDefs.main_form = mainForm;
            try
            {
                ApplicationSettings.CreateApplicationSettingsXmlDocument(path);
                // A newly created file starts with the Categorized order.
                Assert.Equal(ApplicationSettings.PropertyOrder.Categorized, ApplicationSettings.GetPropertyOrder());

                ApplicationSettings.SetPropertyOrder(ApplicationSettings.PropertyOrder.Alphabetical);
                ApplicationSettings.SetPinnedProjects(new[] { "a.prj", "b.prj" });
                ApplicationSettings.SetStartUpOpenSetting(ApplicationSettings.OnStartupOpen.LastOpenProject);

                // False means the file was read; true asks the caller for a new file, as the
                // unreadable-file test shows.
                Assert.False(ApplicationSettings.SetApplicationSettingsXmlDocument(path));
                Assert.Equal(ApplicationSettings.PropertyOrder.Alphabetical, ApplicationSettings.GetPropertyOrder());
                Assert.Equal(new[] { "a.prj", "b.prj" }, ApplicationSettings.GetPinnedProjects());
                Assert.Equal(ApplicationSettings.OnStartupOpen.LastOpenProject, ApplicationSettings.GetStartUpOpenSetting());
            }
            finally
            {
                commonDefs.main_form = null;
                mainForm.Dispose();
                File.Delete(path);
            }
        }

        [Fact]
        public void OlderFileWithoutProjectOrderGivesTheDefaultOrder()
        {
            string path = Path.GetTempFileName();
            // This older file has no project order attribute, so the LastUpdate default applies.
            File.WriteAllText(path, "<Settings startup=\"0\" right_panel_splitter_distance=\"50\" />");
            try
            {
                Assert.False(ApplicationSettings.SetApplicationSettingsXmlDocument(path));
                Assert.Equal(ApplicationSettings.OrderBy.LastUpdate, ApplicationSettings.GetCustomOrderBy());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UnreadableFileAsksForANewOne()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not xml");
            try
            {
                // Text that is not XML gives true rather than an exception.
                Assert.True(ApplicationSettings.SetApplicationSettingsXmlDocument(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
