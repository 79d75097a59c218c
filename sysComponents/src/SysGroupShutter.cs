/*
 * A group element for shutters that accepts only roller UI objects or no object at all. In the
 * server form of its XML node, it adds the indexes of up to six communication objects: move, stop,
 * and value with feedback for the main shutter and for a secondary one. It has no
 * afterParentChange override, so linking an object copies no values besides the label.
 */
using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace sysComponents
{
    public class SysGroupShutter : SysGroupElement
    {
        [Browsable(false)]
        public CommunicationObject move_obj;

        [Browsable(false)]
        public CommunicationObject stop_obj;

        [Browsable(false)]
        public CommunicationObject value_obj;

        [Browsable(false)]
        public CommunicationObject value_fb_obj;

        [Browsable(false)]
        public CommunicationObject value_obj_r; //value of secondary serranda

        [Browsable(false)]
        public CommunicationObject value_fb_obj_r; //value of secondary serranda

        public override string GetDefaultName()
        {
            return sysComponents.Resources.SysGroupShutter.default_name;
        }

        /// <summary>
        /// The label starts from the shutter resource name with the user-edited flag clear, so the
        /// first linked object's name replaces it.
        /// </summary>
        public SysGroupShutter() {
            this._name = sysComponents.Resources.SysGroupManager.name_shutter;
            _nameChangedByUser = false;
        }
        public override bool TryGetTypeByName(string typeName)
        {
            List<string> types = new List<string>() { string.Empty, "UIComponents.UIRoller", "UIComponents.UIRollerTrendLine" }; //aggiungo stringa vuota perchè è possibile assegnare una proprietà senza riferimento (se scollegato da codice)
            if (types.Contains(typeName))
                return true;
            else
                return false;
        }
        

        public override void updateNode(ref XmlElement node)
        {
            base.updateNode(ref node);

        }
        /// <summary>
        /// Each attribute is written only when its communication object is set; unlike the light
        /// and thermo elements, no acc_type is written.
        /// </summary>
        public override void updateNodeForServer(ref XmlElement node)
        {
            base.updateNodeForServer(ref node);

            if (this.move_obj != null)
                node.SetAttribute("move_comm_obj", this.move_obj._index.ToString());

            if (this.stop_obj != null)
                node.SetAttribute("stop_comm_obj", this.stop_obj._index.ToString());

            if (this.value_obj != null)
                node.SetAttribute("value_comm_obj", this.value_obj._index.ToString());

            if (this.value_fb_obj != null)
                node.SetAttribute("value_fb_comm_obj", this.value_fb_obj._index.ToString());

            // The _r attributes carry the secondary shutter's value and feedback objects.
            if (this.value_obj_r != null)
                node.SetAttribute("value_comm_obj_r", this.value_obj_r._index.ToString());

            if (this.value_fb_obj_r != null)
                node.SetAttribute("value_fb_comm_obj_r", this.value_fb_obj_r._index.ToString());
        }

        /// <summary>
        /// Hides the base Clone. Assigning ref_object through the setter relinks the shared object,
        /// so its back-reference ends up pointing at the clone rather than this element.
        /// </summary>
        public SysGroupShutter Clone()
        {
            SysGroupShutter cloned = (SysGroupShutter)base.Clone();

            cloned.ref_object = this.ref_object;
            cloned.parent = this.parent;

            return cloned;

        }

    }
}
