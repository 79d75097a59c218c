using commComponents;
using System.Windows.Forms;
using System.Drawing.Design;
using commComponents.CustomAttributes;
using sysComponents;
using commComponents.GlobalizedPropertyGrid;


namespace UIComponents
{
    /// \brief [UIi18] Elenco disponibili temi di Muse
    ///
    /// Questo tipo enumerato classifica i temi disponibili nel software e che possono essere scelti dal progettista
    public enum UIChartTheme {
        /// <summary>
        /// Values start at 1, so a zero read from a configuration matches no theme.
        /// </summary>
        light = 1, 
        dark = 2 
    }
}
