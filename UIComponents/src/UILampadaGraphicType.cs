using commComponents;
using System.Windows.Forms;
using commComponents.CustomAttributes;
using System.IO;
using commComponents.GlobalizedPropertyGrid;

/// \file Lampada.cs
/// \brief File contenente la classe relativa al componente lampada
///

namespace UIComponents {
    /// <summary>
    /// [UIi18] Elenco dei tipi di oggetti di visualizzazione
    /// </summary>
    public enum UILampadaGraphicType {
        inc,
        risp,
        neon,
        led_red,
        led_green,
        led_blue,
        led_orange,
        socket,
        key,
        /// <summary>
        /// Entries have no explicit values, so their position sets the stored number; insert new
        /// ones only before custom with care.
        /// </summary>
        custom
    }

}
