/*
 * Callback signatures for node creation, node edits and property grid refreshes; only
 * node_model_added passes the NodeViewModel involved.
 */
using commComponents;
using ICSharpCode.AvalonEdit.Document;
using commComponents.GlobalizedPropertyGrid;
using NetworkModel.Connectors.Logic;
using LogicModuleUtils;

namespace NetworkModel
{
    public delegate void node_model_added(NodeViewModel node);
    public delegate void node_edited_Delegate();
    public delegate void property_grid_refresh_Delegate();
}
