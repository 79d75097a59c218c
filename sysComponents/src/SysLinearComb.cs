/*
 * Computes an output from a list of weighted addends and sends it to a KNX write group according
 * to a send mode. init loads the addends, the send mode and the output group from XML, then
 * generates status and commands and refreshes the property editor. generateCommunicationObj maps
 * each addend's KNX groups to one shared communication object per addend.
 * generateCommunicationObjPost then rewrites the addends element in server form, so those mappings
 * are saved as main_comm_obj indexes.
 */
using System.Collections;
using System.Collections.Generic;

using commComponents;
using Ionic.Zip;
using System.Xml;
using Utils;
using System.Windows.Forms;
using commComponents.CustomAttributes;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
    [UIComponentPriority(7, 10, true, true)]
    public class SysLinearComb : SysGenericObj
    {
        private SysLogicSendType _out_send_mode;
        private KnxWriteGroup _KNX_out_group;
        /// <summary>
        /// Kept in XML order; each addend's position in this list is its position in the saved
        /// addends element.
        /// </summary>
        private List<SysAddend> _addends;

        public SysLinearComb()
        {
            _addends = new List<SysAddend>();
        }

        #region init and update node
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // A missing addends element leaves the list empty; any child not named LinearAddend is
            // skipped.
            XmlNode addends_parent = XmlCfg["addends"];
            if (addends_parent != null)
            {
                foreach (XmlNode child in addends_parent.ChildNodes)
                {
                    if (child.Name == "LinearAddend")
                    {
                        SysAddend addend = new SysAddend();
                        addend.init(child);
                        // Outside the main project, the communication object index saved by
                        // updateNodeForServer is read back as a placeholder.
                        if (!this.is_main_project)
                        {
                            addend.readMainCommObjFromXml(child);
                        }
                        this._addends.Add(addend);
                    }


                }
            }

            // A missing attribute defaults to ON_START_AND_CHANGE. A present one is parsed as an
            // int and cast to the enum, and int.Parse throws if the text is not an integer.
            if (XmlCfg.Attributes["out_send_mode"] != null)
                _out_send_mode = (SysLogicSendType)int.Parse(XmlCfg.Attributes["out_send_mode"].Value);
            else _out_send_mode = SysLogicSendType.ON_START_AND_CHANGE;

            if (XmlCfg.Attributes["KNX_out_group"] != null)
                _KNX_out_group = new KnxWriteGroup(true, XmlCfg.Attributes["KNX_out_group"].Value);
            else _KNX_out_group = new KnxWriteGroup(true);

            //Must call this function after init custom properties
            base.generateStatusAndCommandsAfterInit();

            updatePropertyEditorWhenSelected();
        }
        #endregion

        /// <summary>
        /// Matches when the output group or any addend's group contains the given group.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (KNX_out_group.hasKNXGroup(knxGroup))
                return true;
            foreach (SysAddend addend in this.addends)
            {
                if (addend.KNX_group.hasKNXGroup(knxGroup))
                    return true;
            }

            return false;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects,
           Hashtable ets_coll)
        {

            // Only addends with at least one group are mapped; the rest keep their current
            // _main_comm_obj.
            foreach (SysAddend addend in this._addends)
            {
                if (addend.KNX_group != null && addend.KNX_group.groups.Count > 0)
                {
                    // The first group creates or finds the addend's object. The last argument is
                    // true when more groups will follow.
                    CommunicationObject ret = GenericComponent.KnxGroupIntoCommObjExt(this, addend.KNX_group.groups[0].RawAddress, addend.KNX_group.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.OBJ_NUMERO,
                        comm_objects, ets_coll, null, addend.KNX_group.groups.Count > 1);
                    
                    // A null result stops at once with false. Addends already processed keep the
                    // objects assigned to them.
                    if (ret != null)
                    {
                        addend._main_comm_obj = ret;
                    }
                    else return false;

                    // Every further group is passed with the first group's object and must return
                    // that same object. For example, groups A, B and C give object X from A, and B
                    // and C must each return X, or the method returns false.
                    for (int i = 1; i < addend.KNX_group.groups.Count; i++)
                    {
                        if (GenericComponent.KnxGroupIntoCommObjExt(this, addend.KNX_group.groups[i].RawAddress, addend.KNX_group.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.OBJ_NUMERO,
                            comm_objects, ets_coll, ret, true) != ret)
                            return false;

                    }
                }
            }

            return true;
        }

        public bool generateCommunicationObjPost(XmlNode oggetto,
            ArrayList comm_objects,
            Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            // Reuses the addends element if present, otherwise creates it, then clears it.
            XmlNode addends_new = oggetto["addends"];
            if (addends_new == null)
            {
                addends_new = doc.CreateElement("addends");
                oggetto.AppendChild(addends_new);
            }

            // XmlNode.RemoveAll drops the element's attributes as well as its children before the
            // addends are rewritten.
            addends_new.RemoveAll();
            foreach (SysAddend addend in this._addends)
            {
                XmlElement new_addend = doc.CreateElement("LinearAddend");
                // The server form adds main_comm_obj for each addend whose communication object is
                // set, such as those assigned by generateCommunicationObj.
                addend.updateNodeForServer(ref new_addend);
                addends_new.AppendChild(new_addend);
            }
            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            propEditorRefresh();
        }

        #region custom properties
        //Collection config editable by Property grid runtime editor
        [Browsable(true)]
        [Editor(typeof(SysAddendsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrderAttribute(51)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysAddend> addends
        {
            get { return _addends; }
            // Replacing the list also rewrites my_node's addends element when a node exists. It
            // uses updateNode, so main_comm_obj indexes are not written. Without a node, only the
            // list changes.
            set { _addends = value;
                if (my_node != null)
                {
                    XmlDocument doc = my_node.OwnerDocument;
                    XmlNode addends_new = my_node["addends"];
                    if (addends_new == null)
                    {
                        addends_new = doc.CreateElement("addends");
                        my_node.AppendChild(addends_new);
                    }

                    addends_new.RemoveAll();
                    foreach (SysAddend addend in value)
                    {
                        XmlElement new_addend = doc.CreateElement("LinearAddend");
                        addend.updateNode(ref new_addend);
                        addends_new.AppendChild(new_addend);
                    }
                }
            }
        }


        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(61)]
        public SysLogicSendType out_send_mode
        {
            get { return _out_send_mode; }
            // Also stores the numeric enum value in my_node's attribute, which init reads back.
            // The setter casts my_node, so it must be set before this is assigned.
            set
            {
                _out_send_mode = value;
                ((XmlElement)my_node).SetAttribute("out_send_mode", ((int)value).ToString());
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(KnxGroupAddressConverter))]
        [PropertyOrder(62)]
        public KnxWriteGroup KNX_out_group
        {
            get { return _KNX_out_group; }
            // Also writes the group's text into the KNX_out_group attribute that init parses. A
            // null value throws when ToString is called.
            set
            {
                _KNX_out_group = value;
                ((XmlElement)my_node).SetAttribute("KNX_out_group", value.ToString());
            }
        }
        #endregion
    }
}
