/*
 * Dialog that shows a network's force-labels flag and fade timeout, and on save packs the edited
 * values into objToSave and sets DialogResult to true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NetworkModel;

namespace LogicModule
{
    /// <summary>
    /// Interaction logic for SimSettingsWindow.xaml
    /// </summary>
    public partial class SimSettingsWindow : Window
    {
        public object[] objToSave;

        public SimSettingsWindow(NetworkViewModel m_network)
        {
            InitializeComponent();

            checkBox1.IsChecked =  m_network.SimForceLabels;
            slider1.Value = m_network.SimFadeTimeout;
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            // Index 0 holds the checkbox's nullable bool and index 1 the slider's double;
            // objToSave stays null unless Save is clicked.
            objToSave = new object[2];
            objToSave[0] = checkBox1.IsChecked;
            objToSave[1] = slider1.Value;

            this.DialogResult = true;
            this.Close();
        }
    }
}
