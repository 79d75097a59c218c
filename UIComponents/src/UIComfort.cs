/*
 * Holds a modal property-grid editor for a UIComfort's list of fan levels and a system object that
 * writes its settings as attributes on an XML element. The editor clones each level into a working
 * list, so cancelling the dialog leaves the original list untouched, and it wraps both the cloning
 * and the dialog in a save and restore of the undo stack state. The system object writes
 * communication objects as their _index, flags as "1" or "0", enums as integers and doubles in
 * invariant culture, and the setpoint and valve types decide which attributes appear.
 */
using commComponents;
using Newtonsoft.Json;
using sysComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml;
using UIComponents.Resources;
using UndoMethods;
using Utils;

namespace UIComponents
{
    public class UIComfortFanLevelCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// context.Instance must be a UIComfort and value a List&lt;UIComfortFanLevel&gt;; on OK
        /// the edited working list is returned, otherwise the original reference comes back
        /// unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            UIComfort fatherSys = (UIComfort)context.Instance;

            CollectionEditorPlus collection_editor = new CollectionEditorPlus();
            collection_editor.SetObjType(typeof(UIComfortFanLevel));

            List<UIComfortFanLevel> toEditSerie = (List<UIComfortFanLevel>)value;

            collection_editor.getTextDel = getTextForObject;

            collection_editor.SetObjParent(fatherSys);

            // Cloning runs between the same save and restore pair used below to suspend undo
            // events.
            UndoRedoManager.Instance().saveStackCondition();
            collection_editor.my_list = new List<UIComfortFanLevel>();
            foreach (UIComfortFanLevel item in toEditSerie)
            {
                UIComfortFanLevel item_clone = UIflashObj.Clone<UIComfortFanLevel>(item);
                // Each clone is reattached to the edited UIComfort before it is added to the
                // working list.
                item_clone.parent = fatherSys;
                collection_editor.my_list.Add(item_clone);
            }
            UndoRedoManager.Instance().restoreStackCondition();

            // sospende gli undo event
            UndoRedoManager.Instance().saveStackCondition();


            collection_editor.Populate();

            collection_editor.Text = Resources.UIGenericFeedbackState.Editor_title;

            // se OK ritorno il valore bello bello
            if (collection_editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = collection_editor.my_list;
            }

            // Undo events are restored once the dialog closes, whatever its result.
            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        /// <summary>
        /// Supplies the list label, falling back to the default resource name when the level's name
        /// is null or empty.
        /// </summary>
        public string getTextForObject(object obj)
        {
            UIComfortFanLevel temp = (UIComfortFanLevel)obj;

            if (temp.name != null && temp.name != string.Empty)
                return temp.name;
            else
                return Resources.UIGenericFeedbackState.Default_name;
        }
    }

    public class UIComfortSys : SysGenericObj
    {
        public string _storage_id;
        public bool _use_extended_interface;
        public bool _create_chart;
        public CommunicationObject _actual_temp_comm_obj;
        public UIComfortSetpointType _setpoint_type;
        public CommunicationObject _setpoint_temp_comm_obj;
        public CommunicationObject _setpoint_base_fb_comm_obj;
        public CommunicationObject _setpoint_comm_obj;
        public string _setpoint_diff_group;
        /// <summary>
        /// Written only when the setpoint type is relative_1byte.
        /// </summary>
        public double _setpoint_diff_step = 0.5;
        /// <summary>
        /// Written for every setpoint type except absolute.
        /// </summary>
        public double _setpoint_base_default = 20;
        public UIComfortValveType _valve_type;
        public CommunicationObject _out_for_cool_comm_obj;
        public CommunicationObject _out_for_heat_comm_obj;
        public CommunicationObject _out_for_valve_comm_obj;
        public CommunicationObject _heating_cooling_comm_obj;
        public CommunicationObject _history_comm_obj;

        private bool _fan_enabled;
        private UIComfortFanDataType _fan_data_type;
        private List<UIComfortFanLevel> _fan_levels;
        private KnxWriteGroup _fan_command_group;
        private KnxReadGroup _fan_fb_group;
        private KnxWriteGroup _fan_mode_group;
        private KnxReadGroup _fan_mode_fb_group;
        private CommunicationObject _fan_comm_obj;

        /// <summary>
        /// The node must be an XmlElement, since it is cast without a check; the attribute set
        /// depends on current field values.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement element = (XmlElement)oggetto;

            element.SetAttribute("label", this.name);

            // Flags are written as "1" or "0".
            element.SetAttribute("create_chart", _create_chart ? "1" : "0");
            element.SetAttribute("extended_int", _use_extended_interface ? "1" : "0");

            // An unset communication object leaves its attribute out entirely rather than writing
            // an empty value.
            if (_actual_temp_comm_obj != null)
            {
                element.SetAttribute("actual_temp_comm_obj", _actual_temp_comm_obj._index.ToString());
            }

            // Enums are written as their integer values.
            element.SetAttribute("setpoint_type", ((int)_setpoint_type).ToString());

            element.SetAttribute("valve_type", ((int)_valve_type).ToString());

            // Base feedback, setpoint object, difference group and base default apply only to
            // non-absolute setpoints.
            if (_setpoint_type != UIComfortSetpointType.absolute)
            {
                if (_setpoint_base_fb_comm_obj != null)
                {
                    element.SetAttribute("setpoint_base_fb_comm_obj", _setpoint_base_fb_comm_obj._index.ToString());
                }

                if (_setpoint_comm_obj != null)
                {
                    element.SetAttribute("setpoint_comm_obj", _setpoint_comm_obj._index.ToString());
                }

                if (!string.IsNullOrEmpty(_setpoint_diff_group))
                {
                    element.SetAttribute("setpoint_diff_group", _setpoint_diff_group);
                }
                
                if (_setpoint_type == UIComfortSetpointType.relative_1byte)
                {
                    // Invariant culture keeps the decimal point, so a step of 0.5 is written as
                    // "0.5" under any locale.
                    element.SetAttribute("setpoint_diff_step", _setpoint_diff_step.ToString(CultureInfo.InvariantCulture));
                }

                element.SetAttribute("setpoint_base_default", _setpoint_base_default.ToString(CultureInfo.InvariantCulture));
            }

            if (_heating_cooling_comm_obj != null)
            {
                element.SetAttribute("heating_cooling_comm_obj", _heating_cooling_comm_obj._index.ToString());
            }

            // A thermostat writes only the cooling and heating outputs; any other valve type also
            // writes the valve output.
            if (_valve_type == UIComfortValveType.thermostat)
            {
                if (_out_for_cool_comm_obj != null)
                {
                    element.SetAttribute("out_for_cool_comm_obj", _out_for_cool_comm_obj._index.ToString());
                }

                if (_out_for_heat_comm_obj != null)
                {
                    element.SetAttribute("out_for_heat_comm_obj", _out_for_heat_comm_obj._index.ToString());
                }
            }
            else
            {
                if (_out_for_cool_comm_obj != null)
                {
                    element.SetAttribute("out_for_cool_comm_obj", _out_for_cool_comm_obj._index.ToString());
                }

                if (_out_for_heat_comm_obj != null)
                {
                    element.SetAttribute("out_for_heat_comm_obj", _out_for_heat_comm_obj._index.ToString());
                }

                if (_out_for_valve_comm_obj != null)
                {
                    element.SetAttribute("out_for_valve_comm_obj", _out_for_valve_comm_obj._index.ToString());
                }
            }

            if (_history_comm_obj != null)
            {
                element.SetAttribute("history_comm_obj", _history_comm_obj._index.ToString());
            }

            // Only null omits the storage id; an empty string is still written.
            if (_storage_id != null)
            {
                element.SetAttribute("storage_id", _storage_id);
            }
         }
    }
}
