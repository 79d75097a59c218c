/*
 * Modal gateway picker: a click on any row's name button stores that button's Tag as SelectedHub
 * and closes the window, which ends the waiting ShowDialog call.
 */
using System.Windows;

namespace MelleLin
{
    /// <summary>
    /// Interaction logic for PlantSelection.xaml
    /// </summary>
    public partial class PlantSelection : Window
    {
        /// <summary>
        /// Stays empty if the window is closed without a pick.
        /// </summary>
        public string SelectedHub = "";

        public PlantSelection()
        {
            InitializeComponent();
        }

        public void button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
            SelectedHub = (string)button.Tag;
            //Activity triggering window close
            this.Close();
        }
    }
}
