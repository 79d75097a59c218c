using commComponents;
using System.Windows.Forms;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

/// \file Alarm.cs
/// \brief Componente relativo al blocco allarmi ZENSATIA
///
/// Questo file e' parte della libreria utilizzata per la gestione delle pagine di configurazione
///

namespace UIComponents
{
    /// \brief [UIi18] Elenco dei tipi di sensori
    /// 
    /// A seconda del tipo di sensore, varia l'icona che sta sul pulsante 
    /// [Microdom.xsd_enum]
    public enum UIAlarmSensorType { PIR, Window, Door, Custom }

}
