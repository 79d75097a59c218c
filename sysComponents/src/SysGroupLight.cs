/*
 * A group element for lights that accepts only lamp UI objects or no object at all. When an object
 * is linked, it copies acc_type from that object. In the server form of its XML node, it adds
 * acc_type and the indexes of up to four communication objects.
 */
using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;

namespace sysComponents
{


    public class SysGroupLight : SysGroupElement
    {
        [Browsable(false)]
        public CommunicationObject switch_obj;

        [Browsable(false)]
        public CommunicationObject switch_fb_obj;

        [Browsable(false)]
        public CommunicationObject value_obj;

        [Browsable(false)]
        public CommunicationObject value_fb_obj;

        public int acc_type;

        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGroupLight.default_name;
        }
        /// <summary>
        /// The label starts from the light resource name with the user-edited flag clear, so the
        /// first linked object's name replaces it.
        /// </summary>
        public SysGroupLight() {
            this._name = sysComponents.Resources.SysGroupManager.name_light;
            _nameChangedByUser = false;
        }
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> types = new List<string>() { string.Empty, "UIComponents.UILampada", "UIComponents.UILampadaTrendLine" }; //aggiungo stringa vuota perchè è possibile assegnare una proprietà senza riferimento (se scollegato da codice)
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

            // acc_type is written every time, while each communication object attribute appears
            // only when that object is set, so unset ones are absent rather than empty.
            node.SetAttribute("acc_type", this.acc_type.ToString());

            if (this.switch_obj != null)
                node.SetAttribute("on_off_comm_obj", this.switch_obj._index.ToString());

            if (this.switch_fb_obj != null)
                node.SetAttribute("on_off_fb_comm_obj", this.switch_fb_obj._index.ToString());

            if (this.value_obj != null)
                node.SetAttribute("value_comm_obj", this.value_obj._index.ToString());

            if (this.value_fb_obj != null)
                node.SetAttribute("value_fb_comm_obj", this.value_fb_obj._index.ToString());
        }


        /// <summary>
        /// Hides the base Clone. Assigning ref_object through the setter links the object to the
        /// clone and runs afterParentChange, so the shared object's back-reference ends up pointing
        /// at the clone, not at this element.
        /// </summary>
        public SysGroupLight Clone()
        {
            SysGroupLight cloned = (SysGroupLight)base.Clone();

            cloned.ref_object = this.ref_object;
            cloned.parent = this.parent;

            return cloned;

        }
    };
}
