/*
 * Function channel that adds one ThermoIceConfiguration object to the inherited channel data.
 */
namespace Zenbeto.HappyHome20.ObjModel.Channels
{
    using Zenbeto.HappyHome20.ObjModel.Thermo;

    public class ThermoICEChannel : FunctionChannel
    {
        public ThermoIceConfiguration Configuration { get; set; }
    }
}
