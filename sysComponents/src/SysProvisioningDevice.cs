/*
 * SysProvisioningDevice is a collectible record holding a name, index, device type, server serial,
 * server IP and user. It reads itself from XML attributes, writes itself back, and clones itself
 * for editing. The serial is shown in the property grid only for Envision devices.
 * UpdateProperties switches the Browsable attribute's non-public field by reflection and runs on
 * every device_type change and at the end of init. DeployDevicesEditor edits a list of these
 * devices in a modal collection editor working on clones and returns a new list only when the
 * dialog ends with OK.
 */
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Svg.Pathing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Utils;
using UndoMethods;
using System.Net.NetworkInformation;
using System.Windows.Forms.Design;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;

namespace sysComponents
{
    #region SysProvisioningDevice

    public class SysProvisioningDevice : CollectibleObject
    {
        // private members
        private string _name;
        private int _index;
        /// <summary>
        /// parent is kept out of both the JSON output and the property grid.
        /// </summary>
        [JsonIgnore] [Browsable(false)] public object parent { get; set; }

        [Browsable(true)]
        public string name { get => _name; set => _name = value; }

        [Browsable(false)]
        public int index { get => _index; set => _index = value; }
        
        private SysProvisioningType _device_type;
        [Browsable(true)] [TypeConverter(typeof(MyEnumExpandableConverter))][PropertyOrder(1)]
        public SysProvisioningType device_type
        {
            get { return _device_type; }
            set 
            { 
                // Changing the type clears the serial and then refreshes whether the serial field
                // is visible.
                _device_type = value;
                _server_serial = "";
                UpdateProperties();
            }
        }
        
        private string _server_serial;
        [Browsable(true)] [Editor(typeof(ServerSerialEditorProvider), typeof(UITypeEditor))] [PropertyOrder(2)]
        public string server_serial { get => _server_serial; set => _server_serial = value; }

        private string _server_ip;
        [Browsable(true)] [PropertyOrder(3)]
        public string server_ip { get => _server_ip;  set => _server_ip = value; }
        
        private UserObj _user;
        [Browsable(true)][TypeConverter(typeof(SysUsersPickerList))][PropertyOrder(4)][JsonIgnore]
        public UserObj user { get => _user; set => _user = value; }

        public override string GetDefaultName()
        {
            return Resources.SysProvisioningDevice.default_name;
        }

        #region Constructors
        public SysProvisioningDevice()
        {
            _name = Resources.SysProvisioningDevice.default_name;
        }

        public SysProvisioningDevice(string devName, SysProvisioningType devType, string devSerial, string devIp, UserObj devUser)
        {
            _name = devName;
            _device_type = devType;
            _server_serial = devSerial;
            _server_ip = devIp;
            _user = devUser;
        }


        #endregion
        
        public void init(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;
            // "label" and "index" must be present. A missing one throws NullReferenceException,
            // and a non-numeric index throws FormatException.
            _name = node.Attributes["label"].Value;
            _index = int.Parse(node.Attributes["index"].Value);
            // A missing or unparsable device_type leaves the current value in place.
            if (node.Attributes["device_type"] != null && Enum.TryParse(node.Attributes["device_type"].Value, out SysProvisioningType devType))
            {
                _device_type = devType;
            }
            if (node.Attributes["server_serial"] != null)
            {
                _server_serial = node.Attributes["server_serial"].Value;
                
            }
            if (node.Attributes["server_ip"] != null)
            {
                _server_ip = node.Attributes["server_ip"].Value;
            }

            // The user is resolved by id against commonDefs.privileges.users. If the attribute is
            // missing or no user has that id, _user is left unchanged.
            if (elem.GetAttributeAsInt("user", out var user_id, -1))
            {
                if (commonDefs.privileges != null)
                {
                    if (commonDefs.privileges.users != null)
                    {
                        foreach (UserObj user in commonDefs.privileges.users)
                        {
                            if (user.getId() == user_id)
                            {
                                _user = user;
                                break;
                            }
                        }
                    }
                }
            }
            
            UpdateProperties();
        }

        public void UpdateProperties()
        {
            // This reads the Browsable attribute instance that TypeDescriptor reports for
            // server_serial, so the property grid sees the change.
            BrowsableAttribute attribute = (BrowsableAttribute)TypeDescriptor.GetProperties(this)[nameof(server_serial)].Attributes[typeof(BrowsableAttribute)];
            FieldInfo fieldToChange = attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            // Example: Envision sets the field to true and shows the serial; any other type hides
            // it.
            fieldToChange.SetValue(attribute, (_device_type == SysProvisioningType.Envision) ? true : false);
        }


        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("device_type", _device_type.ToString());
            // A null serial, IP or user is not written, so no attribute is set for it.
            if (server_serial != null) node.SetAttribute("server_serial", server_serial);
            if (server_ip != null) node.SetAttribute("server_ip", server_ip);
            if (user != null) node.SetAttribute("user", user.getId().ToString());
            
        }

        public SysProvisioningDevice Clone()
        {
            // After base.Clone, the name, index, parent, serial, IP and user are assigned onto the
            // copy as they are.
            SysProvisioningDevice clone = (SysProvisioningDevice)base.Clone();
            clone.name = name;
            clone.index = index;
            clone.parent = parent;
            clone.server_serial = server_serial; 
            clone.server_ip = server_ip;
            clone.user = user;
            return clone;
        }
    }


    public class DeployDevicesEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        //provvisioning devices
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //parent
            SysComp instance = (SysComp)context.Instance;
            
            // The edited object must be a SysComp, or the cast above throws.
            CollectionEditorPlus ce = new CollectionEditorPlus();
                ce.SetObjType(typeof(SysProvisioningDevice));
                ce.SetObjParent(instance);

            List<SysProvisioningDevice> devices = (List<SysProvisioningDevice>)value;

            ce.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);

            ce.max_elements = -1; //set unlimited elements
            
            UndoRedoManager.Instance().saveStackCondition();
            
            ce.my_list = new List<SysProvisioningDevice>();
            // The editor fills its list with clones, so a cancelled dialog leaves the caller's
            // devices untouched.
            foreach (SysProvisioningDevice device in devices)
            {
                SysProvisioningDevice copy = device.Clone();
                ce.my_list.Add(copy);
            }

            UndoRedoManager.Instance().restoreStackCondition();
            UndoRedoManager.Instance().saveStackCondition();
            

            ce.Populate();

            ce.Text = Resources.SysProvisioningDevice.editor_title;

            DialogResult dr = ce.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // The new list keeps the editor's order. Unlike the energy manager load editor, no
                // XML is written here.
                devices = new List<SysProvisioningDevice>();
                foreach (SysProvisioningDevice device in ce.my_list)
                {
                    devices.Add(device);
                }
                
                value = devices;
            }

            UndoRedoManager.Instance().restoreStackCondition();
            return value;
        }

        public string getTextForObject(object obj)
        {
            SysProvisioningDevice device = (SysProvisioningDevice)obj;

            // Only a null or empty name falls back to the default; a whitespace-only name is shown
            // as it is.
            if (device.name != null && device.name != String.Empty)
                return device.name;
            else
                return Resources.SysProvisioningDevice.default_name;
        }
    }


    #endregion
}
