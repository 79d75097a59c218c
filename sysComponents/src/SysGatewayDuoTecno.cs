using commComponents;
using commComponents.GlobalizedPropertyGrid;

using System.Windows.Forms;
using System.Net.Sockets;
using System.Drawing.Design;

using Newtonsoft.Json;
using Utils;
using commComponents.CustomAttributes;
using System.Resources;

namespace sysComponents
{
    public partial class SysGatewayDuoTecno : SysGenericObj
    {
    }
}
