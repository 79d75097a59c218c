/*
 * Dialog for editing one connector's value as text; setConnectorViewModel must be called first to
 * bind the connector, title and text, and OK writes back only if the connector accepts the string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NetworkModel;

namespace LogicModule
{
    /// <summary>
    /// Interaction logic for ValueInputWindow.xaml
    /// </summary>
    public partial class ValueInputWindow : Window
    {
        ConnectorViewModel itemRef;

        public ValueInputWindow()
        {
            InitializeComponent();
        }

        public void setConnectorViewModel(ConnectorViewModel c)
        {
            this.itemRef = c;
            this.Title = this.itemRef.ParentNode.Name + " -> " + this.itemRef.Name;
            this.textBox1.Text = itemRef.ValueString;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // On rejection the window stays open with an error, so the user can correct the text.
            if (!this.itemRef.TrySetValueString(this.textBox1.Text))
            {
                MessageBox.Show(this, "Data not compatible!!!!", "Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Hide rather than Close keeps the window reusable, since a closed WPF window
                // cannot be shown again.
                this.Hide();
            }
        }

        private void cancButton_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
