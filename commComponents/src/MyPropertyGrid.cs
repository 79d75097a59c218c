using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>The program's property grid: it can rebuild its rows after properties appear or vanish.</summary>
    public class MyPropertyGrid : PropertyGrid
    {
        /// <summary>Builds the rows again from the selected objects, so changed visibility and values show.</summary>
        public void RebuildItems()
        {
            // Setting the selection raises SelectedObjectsChanged, whose handlers may ask for a
            // rebuild again: that one is the rebuild already running.
            if (_rebuilding)
                return;
            _rebuilding = true;
            try
            {
                object[] selected = SelectedObjects;
                SelectedObjects = selected;
                Refresh();
            }
            finally
            {
                _rebuilding = false;
            }
        }

        private bool _rebuilding;
    }

    /// <summary>Replaces a property grid's toolbar with the three sort buttons the program uses.</summary>
    public static class PropertyGridExtensions
    {
        private static ToolStrip GetToolStrip(PropertyGrid grid)
        {
            return grid.Controls.OfType<ToolStrip>().FirstOrDefault();
        }

        public static void RemoveToolbarItems(this PropertyGrid grid)
        {
            GetToolStrip(grid)?.Items.Clear();
        }

        /// <summary>
        /// Adds "categorized", "listed" (the properties' own order, shown with <paramref name="image"/>, which
        /// also runs <paramref name="onDefaultSort"/>) and "alphabetical"; the pressed one stays checked.
        /// </summary>
        public static void InsertDefaultSortButton(this PropertyGrid grid, Image image, Action<PropertyGrid> onDefaultSort,
            ref ToolStripButton categoryButton, ref ToolStripButton listedButton, ref ToolStripButton alphabeticalButton)
        {
            ToolStrip toolStrip = GetToolStrip(grid);
            ToolStripButton category = new ToolStripButton("Categorized") { DisplayStyle = ToolStripItemDisplayStyle.Text };
            ToolStripButton listed = new ToolStripButton(image) { ToolTipText = "Listed" };
            ToolStripButton alphabetical = new ToolStripButton("A-Z") { DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Alphabetical" };
            ToolStripButton[] buttons = { category, listed, alphabetical };
            foreach (ToolStripButton button in buttons)
            {
                ToolStripButton pressed = button;
                button.Click += (sender, e) =>
                {
                    foreach (ToolStripButton other in buttons)
                        other.Checked = other == pressed;
                    if (pressed == category)
                        grid.PropertySort = PropertySort.Categorized;
                    else if (pressed == alphabetical)
                        grid.PropertySort = PropertySort.Alphabetical;
                    else
                        onDefaultSort?.Invoke(grid);
                };
            }
            toolStrip?.Items.AddRange(buttons);
            categoryButton = category;
            listedButton = listed;
            alphabeticalButton = alphabetical;
        }
    }
}
