// Stand-in for the WPF AdornedControl: a content control; the project only declares a field of it.
using System.Windows.Controls;

namespace AdornedControl
{
    public class AdornedControl : ContentControl
    {
    }
}
