using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pulsar.UI.Controls.MenuItems
{
    /// <summary>
    /// Builds the ToolStrip menu items of the project menus; Tag carries the caller's object.
    /// </summary>
    public class MenuItemFactory
    {
        public ToolStripMenuItem GetMenuItem(object tag, string text, Image image, EventHandler onClick = null)
        {
            return new ToolStripMenuItem(text, image, onClick)
            {
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Tag = tag
            };
        }
    }
}
