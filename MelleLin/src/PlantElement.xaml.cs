/*
 * Fills one gateway row for the selection dialog. The name button keeps the gateway id in its Tag,
 * which the dialog reads when the button is clicked, and the bookmark box shows the flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelleLin
{
    public partial class PlantElement : UserControl
    {
        public PlantElement(string name, string guid, string role, bool bookmarked = false)
        {
            InitializeComponent();
            this.name.Content = name;
            this.name.Tag = guid;
            this.guid.Content = guid;
            this.role.Content = role;
            bookmark.IsChecked = bookmarked;
        }
    }
}
