using commComponents;
using commComponents.CustomAttributes;
using System.Windows.Forms;
using sysComponents;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel.Design;

namespace UIComponents
{
    /// \brief [UIi18] Elenco dei tipi di oggetti di visualizzazione disponibili nei componenti avvolgibile
    public enum UIRollerGraphicType {
        tapparella = 0,
        tenda = 1,
        vasistas = 2,
        /// <summary>
        /// custom takes the next value, 3, from vasistas; keep the numbering when adding entries.
        /// </summary>
        custom
    }
}
