/*
 * A group element for thermostats that accepts only comfort UI objects or no object at all. When
 * an object is linked, it copies acc_type from that object. In the server form of its XML node, it
 * adds acc_type, the has_chrono flag and the indexes of up to eleven communication objects
 * covering setpoint, temperature, outputs, season, mode and chrono. Several attribute names differ
 * from the field names, so the two cannot be matched by name.
 */
using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace sysComponents
{

    public class SysGroupThermo : SysGroupElement
    {
        [Browsable(false)]
        public CommunicationObject setpoint_obj;

        [Browsable(false)]
        public CommunicationObject setpoint_fb_obj;

        [Browsable(false)]
        public CommunicationObject actual_temp_obj;

        [Browsable(false)]
        public CommunicationObject out_cooling_obj;

        [Browsable(false)]
        public CommunicationObject out_heating_obj;

        [Browsable(false)]
        public CommunicationObject out_for_valve_comm_obj;

        [Browsable(false)]
        public CommunicationObject season_obj;

        [Browsable(false)]
        public CommunicationObject mode_fb_obj;

        [Browsable(false)]
        public CommunicationObject mode_obj;

        [Browsable(false)]
        public CommunicationObject enable_chrono_obj;

        [Browsable(false)]
        public CommunicationObject enable_chrono_fbobj;

        /// <summary>
        /// Written as "1" or "0" on every server write, never omitted, even when no chrono objects
        /// are set.
        /// </summary>
        [Browsable(false)]
        public bool has_chrono;

        /// <summary>
        /// Copied from the linked object in afterParentChange and always written by
        /// updateNodeForServer.
        /// </summary>
        [Browsable(false)]
        public int acc_type;
        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGroupThermo.default_name;
        }

        /// <summary>
        /// The label starts from the thermo resource name with the user-edited flag clear, so the
        /// first linked object's name replaces it.
        /// </summary>
        public SysGroupThermo() {
            this._name = sysComponents.Resources.SysGroupManager.name_thermo;
            _nameChangedByUser = false;
        }
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> types = new List<string>() { string.Empty, "UIComponents.UIComfort", "UIComponents.UIComfortTrendLine" }; //aggiungo stringa vuota perchè è possibile assegnare una proprietà senza riferimento (se scollegato da codice)
            if (types.Contains(typeName))
                return true;
            else
                return false;

        }
        public override void afterParentChange()
        {
            if (_ref_object != null)
            {


                // Read from a public acc_type property and cast to int; objects without that
                // property leave the previous value in place.
                PropertyInfo field = _ref_object.GetType().GetProperty("acc_type");
                if (field != null)
                    acc_type = (int)field.GetValue(_ref_object, null);
            }


        }

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);
        }

        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);

            // Each communication object attribute below appears only when its object is set, so
            // unset ones are absent rather than empty.
            node.SetAttribute("acc_type", this.acc_type.ToString());

            if (this.setpoint_obj != null)
                node.SetAttribute("setpoint_temp_comm_obj", this.setpoint_obj._index.ToString());
            if (this.setpoint_fb_obj != null)
                node.SetAttribute("setpoint_temp_fb_comm_obj", this.setpoint_fb_obj._index.ToString());
            if (this.actual_temp_obj != null)
                node.SetAttribute("actual_temp_comm_obj", this.actual_temp_obj._index.ToString());
            if (this.mode_obj != null)
                node.SetAttribute("mode_comm_obj", this.mode_obj._index.ToString());
            if (this.mode_fb_obj != null)
                node.SetAttribute("mode_fb_comm_obj", this.mode_fb_obj._index.ToString());
            // The cooling and heating outputs are written as out_for_cool_comm_obj and
            // out_for_heat_comm_obj, not under their field names.
            if (this.out_cooling_obj != null)
                node.SetAttribute("out_for_cool_comm_obj", this.out_cooling_obj._index.ToString());
            if (this.out_heating_obj != null)
                node.SetAttribute("out_for_heat_comm_obj", this.out_heating_obj._index.ToString());
            if (this.out_for_valve_comm_obj != null)
                node.SetAttribute("out_for_valve_comm_obj", this.out_for_valve_comm_obj._index.ToString());
            if (this.season_obj != null)
                node.SetAttribute("season_comm_obj", this.season_obj._index.ToString());

            node.SetAttribute("has_chrono", this.has_chrono ? "1" : "0");
            if (this.enable_chrono_obj != null)
                node.SetAttribute("enable_chrono_comm_obj", this.enable_chrono_obj._index.ToString());
            // The feedback attribute is enable_chrono_comm_fbobj, with fbobj at the end, unlike
            // the _fb_comm_obj pattern used by the other feedback attributes.
            if (this.enable_chrono_fbobj != null)
                node.SetAttribute("enable_chrono_comm_fbobj", this.enable_chrono_fbobj._index.ToString());

        }

        /// <summary>
        /// Hides the base Clone. Here parent is set before ref_object, so the parent is already in
        /// place when the setter links the object to the clone and runs afterParentChange. The
        /// shared object's back-reference ends up pointing at the clone.
        /// </summary>
        public SysGroupThermo Clone()
        {
            SysGroupThermo cloned = (SysGroupThermo)base.Clone();

            cloned.parent = this.parent;
            cloned.ref_object = this.ref_object;
            

            return cloned;

        }

    }
}
