/*
 * Builds the project manager's drop-down menu entries: a New item and an Open Recent item whose
 * sub-items are names of stored projects. GetDropDownItems builds both items once. Refresh later
 * clears and refills the Open Recent item that is passed back in.
 */
using System.Linq;
using System.Windows.Forms;

using Pulsar.UI.Controls.MenuItems;

using ProjectManager.Business;

namespace ProjectManager.ContextMenu
{
    public class ContextMenuManager
    {
        private const int RECENT_ITEMS_COUNT = 5;

        private MenuItemFactory MenuItemFactory { get; }

        internal ContextMenuManager()
        {
            this.MenuItemFactory = new MenuItemFactory();
        }

        public ToolStripMenuItem[] GetDropDownItems()
        {
            var newToolStripMenuItem = this.MenuItemFactory.GetMenuItem(null, "New", null);

            var openRecentToolStripMenuItem = this.MenuItemFactory.GetMenuItem(null, "Open Recent...", null);
            openRecentToolStripMenuItem.DropDownItems.AddRange(GetRecentOpenDropDownItems());

            return new[] 
            { 
                newToolStripMenuItem,
                openRecentToolStripMenuItem
            };
        }

        /// <summary>
        /// The item must be a ToolStripMenuItem, such as the one GetDropDownItems returned, or the
        /// cast throws; clearing first keeps old names from staying beside new ones.
        /// </summary>
        public ToolStripMenuItem Refresh(ToolStripItem openRecentInstance)
        {
            var openRecentToolStripMenuItem = (ToolStripMenuItem)openRecentInstance;
            openRecentToolStripMenuItem.DropDownItems.Clear();
            openRecentToolStripMenuItem.DropDownItems.AddRange(this.GetRecentOpenDropDownItems());

            return openRecentToolStripMenuItem;
        }

        private ToolStripItem[] GetRecentOpenDropDownItems()
        {
            // Take caps the list at five even if the sort call returns more; with three stored
            // projects the array has three items, and with none the sub-menu is empty.
            var recentSortedProjects = StoredProjectsShared.SortAndOrderProjects(OrderBy.LastUpdate, SortingOrder.Ascending, RECENT_ITEMS_COUNT).Take(RECENT_ITEMS_COUNT).ToList();
            ToolStripItem[] toolStripItems = new ToolStripItem[recentSortedProjects.Count];

            for (int i = 0; i < toolStripItems.Length; i++)
            {
                var currentProject = recentSortedProjects.ElementAt(i);
                toolStripItems[i] = this.MenuItemFactory.GetMenuItem(null, currentProject.Name, null);
            }

            return toolStripItems;
        }
    }
}
