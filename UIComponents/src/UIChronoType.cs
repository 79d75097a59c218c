using commComponents.CustomAttributes;
using commComponents;
using sysComponents;
using System.Windows.Forms;

namespace UIComponents
{
    /// \brief [UIi18] Elenco semplice dei tipi di cronotermostati supportati
    /// [Microdom.xsd_enum]
    public enum UIChronoType { ChronoSwitch, Calendar}

}
