using LogicModuleUtils;
using commComponents.GlobalizedPropertyGrid;
using LogicCalculator;
using commComponents;
using NetworkModel.Nodes.Logic.Resources;
using NetworkModel.Connectors.Logic.Resources;

namespace NetworkModel.Nodes.Logic
{
    /// <summary>
    /// Which input wins when set and reset are active together.
    /// </summary>
    public enum RelayBehavior { set_dom, reset_dom }
}
