/*
 * Binds one command parameter description to the connector that holds its stored text and its
 * input flag, on behalf of a CommandViewModel. Setting parameter copies the description and key
 * onto the connector, and creates a connector if none was assigned. value converts between the
 * connector's fixed_value text and a typed object (Double, KnxWriteGroup or string), picked by
 * valType. is_input switches the connector to a wired input. Both the value and is_input setters
 * call back into commandModel, so commandModel must be assigned before either is used.
 */
using commComponents;
using LogicCalculator;
using NetworkModel.Connectors;
using System;
using System.Globalization;

namespace NetworkModel.Nodes.Output
{
    public class CommandParamContainer
    {

        #region --PROPERTIES--

        private GenericCommandParam _parameter;
        public GenericCommandParam parameter
        {
            get { return _parameter; }
            set
            {
                _parameter = value;
                // A connector matched from XML is kept as is, and only its label and key are
                // rewritten, so wiring and the stored value survive a reload.
                if (logicParamConnector == null)
                    logicParamConnector = new CommandInputConnector();
                logicParamConnector.label = _parameter.description;
                logicParamConnector.parameter_key = _parameter.ParameterKey;
            }


        }

        public InputViewModel inputViewModel;
        public CommandInputConnector logicParamConnector;
        public CommandViewModel commandModel;
        public Type _valType;
        public Type valType
        {
            get { return _valType; }
            set { _valType = value; }
        }

        public object value
        {
            get
            {
                if (valType == typeof(Double))
                {
                    Double result;
                    // Parsing uses the invariant culture, matching the setter. Text that fails to
                    // parse yields 0, e.g. "1.5" reads as 1.5 and "abc" reads as 0.
                    Double.TryParse(logicParamConnector.fixed_value, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
                    return result;
                }
                if (valType == typeof(KnxWriteGroup))
                {
                    // Each read builds a new KnxWriteGroup from the stored text.
                    return new KnxWriteGroup(true, logicParamConnector.fixed_value);
                }
                return logicParamConnector.fixed_value;
            }
            set
            {
                // valType follows the runtime type of the assigned object. Assigning a string to a
                // numeric parameter makes valType string, and later reads then return the raw
                // text.
                valType = value.GetType();
                if (valType == typeof(string))
                    logicParamConnector.fixed_value = (string)value;
                else if (valType == typeof(Double))
                {
                    try
                    {
                        logicParamConnector.fixed_value = ((Double)value).ToString(CultureInfo.InvariantCulture);
                    }
                    catch { }
                }
                else if (valType == typeof(KnxWriteGroup))
                    logicParamConnector.fixed_value = ((KnxWriteGroup)value).ToString();
                else
                    logicParamConnector.fixed_value = value.ToString();

                // Each successful assignment is reported as an edit of the owning node.
                commandModel.node_edited();
            }

        }

        public bool is_input
        {
            get { return logicParamConnector.is_input; }
            set
            {
                logicParamConnector.is_input = value;
                // updateInputsForParams adds or removes this parameter's input on the node, and
                // the grid is then refreshed so the value row's visibility change shows.
                commandModel.updateInputsForParams();
                commandModel.property_grid_refresh();
                commandModel.node_edited();
            }
        }

        #endregion --PROPERTIES--
    }
}
