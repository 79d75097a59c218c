/*
 * Places an alarm sensor widget on a page and ties it to a security central and to one of that
 * central's sensors. init reads central_index, sensor_index and allow_exclusion from the XML node.
 * It then finds the matching SysSecDevice among the objects found by type, and looks the sensor up
 * in that central's sensors. The central, sensor and allow_exclusion property setters write each
 * change back to the same node, so the saved XML follows the edits. generateCommunicationObj later
 * copies the sensor's communication object index onto an output element.
 */
using commComponents.GlobalizedPropertyGrid;
using commComponents.CustomAttributes;
using commComponents;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using sysComponents;

namespace UIComponents
{    
    [UIComponentPriority(20, 0)]
    public class UIAlarmSensor : UIflashObj
    {
        private UIAlarmSensorVisualState _vis_state;

        /// <summary>
        /// indice dell'allarme centrale
        /// </summary>
        private int _central_index;
        /// <summary>
        /// Position of the sensor within the central's sensors. -1 means no sensor, the same value
        /// used by the init default and the sensor setter.
        /// </summary>
        private int _sensor_index;
        private bool _allow_exclusion;

        /// <summary>
        /// Resolved from _central_index in init. It stays null when no central carries that index,
        /// and then _sensor is not resolved either.
        /// </summary>
        private SysSecDevice _central = null;
        private SysSecSensor _sensor = null;

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            //Setto quali immagini usare
            _graphicStates.Clear();
            // The two states are added in this order because UpdateImagesInInterface reads them by
            // casting Riposo and Allarme to list positions.
            _graphicStates.Add(new UIGraphicState("STEADY", false, "security_motion_detector_54_0"));
            _graphicStates.Add(new UIGraphicState("ALARM", false, "security_motion_detector_54_3"));
            base.UpdateImagesInInterface();
            
            base.init(XmlCfg, page, funct);
            
            // Assigning through the property, not the field, also sends alarmStatus "0" to the
            // view.
            vis_state = UIAlarmSensorVisualState.Riposo;

            if (XmlCfg.Attributes["central_index"] != null)
            {
                // int.Parse throws on a non-numeric value. A missing attribute gives -1, so the
                // search below then matches only a central whose index is -1.
                this._central_index = int.Parse(XmlCfg.Attributes["central_index"].Value);
            }
            else
            {
                this._central_index = -1;
            }

            if (XmlCfg.Attributes["allow_exclusion"] != null)
            {
                // If the text is not a valid bool, TryParse sets the field to false. If the
                // attribute is absent, the field keeps whatever value it already held.
                _ = bool.TryParse(XmlCfg.Attributes["allow_exclusion"].Value, out this._allow_exclusion);
            }

            List<object> listAlarmCentral = searchObjByType(typeof(SysSecDevice), true);
            if (listAlarmCentral != null)
            {
                // The first central whose index equals _central_index wins, and any later one with
                // the same index is ignored.
                foreach (SysSecDevice c in listAlarmCentral)
                {
                    if (c.index == _central_index)
                    {
                        this._central = c;
                        break;
                    }
                }
            }

            if (XmlCfg.Attributes["sensor_index"] != null)
            {
                this._sensor_index = int.Parse(XmlCfg.Attributes["sensor_index"].Value);
            }
            else
            {
                this._sensor_index = -1;
            }

            if (this._central != null)
            {
                // Runs only when a central was found. With no sensor_index attribute, the lookup
                // uses -1 as the key.
                this._central.sensors.TryGetValue(_sensor_index, out this._sensor);
            }

            CleanSavedProperties();
        }


        public override bool SupportPinCode()
        {
            return false;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();            
        }
        public override ArrayList getImagesForWeb()
        {
            return getUsedResources();
        }


        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            //Check if for this alarm sensor exists a communication object and associate it to the UIObject
            //if exists... Only if central and sensor are defined
            XmlElement ele = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // Both a sensor index and a central are required. The sensor is looked up again here,
            // so changes made to the central's sensors after init are picked up.
            if (_sensor_index != -1 && _central != null)
            {
                this._central.sensors.TryGetValue(_sensor_index, out this._sensor);
                if (this._sensor != null && this._sensor._ui_comm_obj != null)
                {
                    ele.SetAttribute("ui_comm_obj", this._sensor._ui_comm_obj._index.ToString());
                }
            }
            // Returns true whether or not the attribute was written.
            return true;
        }

        protected override void UpdateImagesInInterface()
        {
            // Depends on the enum values lining up with the order in which init added STEADY and
            // ALARM, for example Riposo as 0 and Allarme as 1.
            set_qt_obj_property(_guid, "imgForSteady", _graphicStates[(int)UIAlarmSensorVisualState.Riposo].imgRef);
            set_qt_obj_property(_guid, "imgForAlarm", _graphicStates[(int)UIAlarmSensorVisualState.Allarme].imgRef);
        }

        [Browsable(true), PropertyOrder(101)]
        [TypeConverter(typeof(UIAlarmCentralConverter))]
        public SysSecDevice central
        {
            get
            {
                return _central;
            }
            set
            {
                _central = value;
                // Going through the sensor setter drops the previous central's sensor and writes
                // sensor_index -1 to the node before central_index is written.
                this.sensor = null;
                ((XmlElement)my_node).SetAttribute("central_index", _central.index.ToString());
            }
        }

        [Browsable(true), PropertyOrder(102)]
        [TypeConverter(typeof(UIAlarmSensorsConverter))]
        public SysSecSensor sensor
        {
            get
            {
                return _sensor;
            }
            set
            {
                _sensor = value;
                // A null sensor is stored as -1, so a later init call finds no sensor for this
                // widget.
                if (_sensor == null)
                {
                    _sensor_index = -1;
                }
                else
                {
                    this._sensor_index = _sensor.index;
                }
                ((XmlElement)my_node).SetAttribute("sensor_index", this._sensor_index.ToString());
            }
        }
        
        [Browsable(true), PropertyOrder(105)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public UIAlarmSensorVisualState vis_state
        {
            get
            {
                return _vis_state;
            }
            set
            {
                _vis_state = value;
                // Only Riposo maps to "0". Every other state sends "1".
                if (_vis_state == UIAlarmSensorVisualState.Riposo)
                {
                    set_qt_obj_property(_guid, "alarmStatus", "0");
                }
                else
                {
                    set_qt_obj_property(_guid, "alarmStatus", "1");
                }
            }
        }

        [Browsable(true), TypeConverter(typeof(MyBoolConverter)), Category("Funzionamento")]
        [PropertyOrder(103)]
        public bool allow_exclusion
        {
            get
            {
                return this._allow_exclusion;
            }
            set
            {
                // value.ToString() writes "True" or "False", which bool.TryParse in init reads
                // back.
                this._allow_exclusion = value;

                ((XmlElement)my_node).SetAttribute("allow_exclusion", value.ToString());
            }
        }



    }
}
