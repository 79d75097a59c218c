/*
 * Holds the settings of a calendar switch component, read from its XML node and written back to
 * it, plus a small type that pairs a name with a communication object. init reads storage_id,
 * force_send, timeout and show_saints from the node and writes a new storage id when none exists;
 * outside the main project it also rebuilds the main communication object from its saved index.
 * generateCommunicationObj appends the main and enable objects to the shared list and records
 * their indexes on the node. generateCommunicationObjPost then writes the switch table into one
 * attribute, and force_send decides whether timeout shows in the property editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// Pairs a name with its communication object; generateCommunicationObjPost reads values of
    /// this type out of the switch table.
    /// </summary>
    public class SysCalendarObject
    {
        public string name;
        public CommunicationObject comm_object;

        public SysCalendarObject(string new_name, CommunicationObject new_object)
        {
            this.name = new_name;
            this.comm_object = new_object;
        }
    }

    [UIComponentPriority(2, 1, false)]
    public class SysCalendarSwitch : SysGenericObj
    {
        public CommunicationObject _main_comm_object;
        public CommunicationObject _enable_comm_object;

        /// <summary>
        /// Only the values are read, and each must be a SysCalendarObject, because the foreach in
        /// generateCommunicationObjPost casts them to that type.
        /// </summary>
        public Hashtable _switch_comm_objects;          // Longname saint -> switch

        string _storage_id;                             // Id to read/write the calendar from/to the database

        private bool _force_send;
        private int _timeout;

        private bool _show_saints;

        public SysCalendarSwitch() : base()
        {
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // A missing storage_id is generated once and stored on the node, so later loads of the
            // same node reuse that id.
            if (XmlCfg.Attributes["storage_id"] != null) _storage_id = XmlCfg.Attributes["storage_id"].Value;
            else
            {
                _storage_id = Utilities.GenerateId();
                ((XmlElement)XmlCfg).SetAttribute("storage_id", _storage_id);
            }

            _switch_comm_objects = new Hashtable();

            _force_send = false;
            // TryParse sets its out argument to false when the text does not parse, so an
            // unreadable value gives false, the same as an absent one.
            if (XmlCfg.Attributes["force_send"] != null)
                Boolean.TryParse(XmlCfg.Attributes["force_send"].Value, out _force_send);

            _timeout = 30;
            // An absent attribute keeps 30, but a present value that does not parse leaves 0,
            // because TryParse resets the out argument on failure.
            if (XmlCfg.Attributes["timeout"] != null)
                Int32.TryParse(XmlCfg.Attributes["timeout"].Value, out _timeout);

            _show_saints = false;
            if (XmlCfg.Attributes["show_saints"] != null)
                Boolean.TryParse(XmlCfg.Attributes["show_saints"].Value, out _show_saints);

            // Outside the main project only the saved index is restored, into a bare
            // CommunicationObject with no type set; generateCommunicationObj writes that
            // attribute.
            if (!is_main_project)
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out int obj_global_index, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = obj_global_index;
                }

            generateStatusAndCommandsAfterInit();
        }

        /// <summary>
        /// Aggiunta per togliere il supporto xml nel db computer
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem) { return true; }

        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement rif = (XmlElement)oggetto;
            XmlDocument xmlDoc = oggetto.OwnerDocument;

            // Clearing the table here means generateCommunicationObjPost serialises only the
            // entries present when it runs, not any held before this call.
            _switch_comm_objects.Clear();

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type = CommunicationObject.ObjType.CMD_TYPE;
            // ArrayList.Add returns the new element's position, so the index is the object's slot
            // in the shared list; with five entries already there, main gets 5 and enable gets 6.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            rif.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

            _enable_comm_object = new CommunicationObject();
            _enable_comm_object._type = CommunicationObject.ObjType.CMD_TYPE;
            _enable_comm_object._index = comm_objects.Add(_enable_comm_object);
            rif.SetAttribute("enable_comm_object", _enable_comm_object._index.ToString());
        }

        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement rif = (XmlElement)oggetto;

            // Builds index|name pairs joined by commas: entries 7 "A" and 8 "B" give "7|A,8|B,"
            // and the trailing comma is removed below. The order of the pairs follows Hashtable
            // enumeration, which is not insertion order.
            string switch_comm_tags = "";
            foreach (SysCalendarObject o in _switch_comm_objects.Values)
            {
                switch_comm_tags += o.comm_object._index.ToString() + "|" + o.name + ",";
            }
            // With an empty table no attribute is written, so any earlier switch_comm_object value
            // on the node stays.
            if (switch_comm_tags.Length > 0)
            {
                rif.SetAttribute("switch_comm_object", switch_comm_tags.Remove(switch_comm_tags.Length - 1));
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Reapplies timeout visibility on each selection, so the editor shows timeout only
            // when force_send is true for the selected object.
            setUseTimeout(_force_send);
        }

        /// <summary>
        /// Shows or hides the timeout property by using reflection to set the non-public field
        /// named by commonDefs.BrowsableField on the BrowsableAttribute returned for it. It then
        /// invokes propEditorRefresh so the editor redraws. The lookup uses the literal name
        /// "timeout", so renaming that property breaks it.
        /// </summary>
        private void setUseTimeout(bool val)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            if (val)
            {
                BrowsableAttribute attribute = (BrowsableAttribute)props["timeout"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, true);
            }
            else
            {
                BrowsableAttribute attribute = (BrowsableAttribute)props["timeout"].Attributes[typeof(BrowsableAttribute)];
                attribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attribute, false);
            }
            propEditorRefresh.Invoke();
        }


        #region Properties

        [TypeConverter(typeof(MyBoolConverter)), Browsable(true), PropertyOrder(100)]
        public bool force_send
        {
            get
            {
                return _force_send;
            }
            set
            {
                // The field and the node attribute are updated before timeout visibility is
                // toggled, so the editor refresh sees the new value.
                _force_send = value;
                ((XmlElement)my_node).SetAttribute("force_send", value.ToString());

                setUseTimeout(_force_send);
            }
        }

        [Browsable(true), PropertyOrder(101)]
        public int timeout
        {
            get { return _timeout; }
            set
            {
                // No range check is applied; any integer that is set is stored and written as
                // text.
                _timeout = value;
                ((XmlElement)my_node).SetAttribute("timeout", value.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter)), Browsable(false), PropertyOrder(110)]
        public bool show_saints
        {
            get { return _show_saints; }
            set
            {
                _show_saints = value;
                ((XmlElement)my_node).SetAttribute("show_saints", value.ToString());
            }
        }
        #endregion Properties
    }
}
