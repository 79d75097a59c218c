/*
 * A WPF toolbar that holds the connector currently being edited and is enabled only while such a
 * connector is assigned.
 */
using NetworkModel;
using System.Windows.Controls;

namespace LogicModule
{
    public class InputValueToolbar : ToolBar
    {
        private ConnectorViewModel connectorInEdit;
        public ConnectorViewModel ConnectorInEdit
        {
            get
            {
                return connectorInEdit;
            }
            set
            {
                connectorInEdit = value;
                // Assigning null disables the toolbar and its child controls.
                this.IsEnabled = connectorInEdit != null;
            }
        }
    }
}
