using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using commComponents;
using UIComponents;
using Xunit;

namespace LordaLix.Editing.Tests
{
    [Collection("Editor")]
    public class ToolTests
    {
        private readonly EditorSession session;
        public ToolTests(EditorSession session) { this.session = session; }

        [Fact]
        public void Clipboard_window_archives_a_copied_object_in_its_database()
        {
            session.ClickToolbar("clipboardToolStripButton");
            var clipboard = EditorSession.Part<LordaLix.Clipboard.ClipboardUI>(session.Form, "_clipboardUI");
            session.Select(session.ObjectNode("Title"));
            session.ClickToolbar("copyToolStripButton");
            var live = session.Run(() => EditorSession.Part<ComponentOwl.BetterListView.BetterListView>(clipboard, "LiveItemsBetterListView"));
            Assert.Equal(1, session.Run(() => live.Items.Count));
            session.Run(() =>
            {
                live.Items[0].Selected = true;
                EditorSession.Part<Button>(clipboard, "ArchiveButton").PerformClick();
            });
            var manager = EditorSession.Part<LordaLix.Clipboard.ClipboardManager>(session.Form, "_clipboardManager");
            string id = session.Run(() => manager.ClipboardLiveItems[0].Id);
            session.Run(() => manager.ReloadArchiveFromDB());
            Assert.Contains(manager.ClipboardArchivedItems, item => item.Id == id);
            Assert.Contains("Title", manager._SqlHelper.Get(id).OuterXml);
            session.Run(() => clipboard.Close());
        }
    }
}
