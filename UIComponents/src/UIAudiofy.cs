/*
 * Defines a UI object that loads its network address, login, theme and fullscreen settings from an
 * XML configuration node, then writes each later change back to that node. init runs the base
 * initialisation first and then reads each attribute, falling back to a default when it is absent.
 * Each property setter updates both the backing field and the matching attribute on my_node, so
 * the node holds the latest edited value and a later init reads it back in the same format.
 * updatePropertyEditorWhenSelected hides inherited properties in the property grid by switching
 * BrowsableAttribute flags through reflection, and the fullscreen setter re-runs it after pushing
 * the change to the running object.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CyvoDex;

namespace UIComponents
{
    [UIComponentPriority(5, 100)]
    public class UIAudiofy : UIflashObj
    {
        private string _localIp;
        private int _localPort;
        private string _serialNumber;
        private string _username;
        private string _password;
        private UIAudiofyTheme _theme;
        private bool _fullscreen;
        private int x_nfs;
        private int y_nfs;
        private int h_nfs;
        private int w_nfs;

        /// <summary>
        /// The base class is initialised before anything else, so everything it sets up is ready
        /// before this class reads its own attributes.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page_index, int funct_index)
        {
            // Super class init first...
            base.init(XmlCfg, page_index, funct_index);

            // Updatare le variabili membro e "presentare" a tutti le propriet√†...
            // Local IP
            if (XmlCfg.Attributes["local_ip"] != null)
            {
                // Strings are taken verbatim, and every absent string attribute becomes an empty
                // string rather than null.
                _localIp = XmlCfg.Attributes["local_ip"].Value;
            }
            else
            {
                _localIp = "";
            }
            // Local Port
            if (XmlCfg.Attributes["local_port"] != null)
            {
                // int.Parse throws on text that is not an integer, so a malformed local_port
                // attribute aborts the rest of init.
                _localPort = int.Parse(XmlCfg.Attributes["local_port"].Value);
            }
            else
            {
                // Same default port that AdditionalInitToXmlElem writes onto a new element.
                _localPort = 7550;
            }
            // Serial number
            if (XmlCfg.Attributes["serial_number"] != null)
            {
                _serialNumber = XmlCfg.Attributes["serial_number"].Value;
            }
            else
            {
                _serialNumber = "";
            }
            // Username
            if (XmlCfg.Attributes["username"] != null)
            {
                _username = XmlCfg.Attributes["username"].Value;
            }
            else
            {
                _username = "";
            }
            // Password
            if (XmlCfg.Attributes["password"] != null)
            {
                _password = XmlCfg.Attributes["password"].Value;
            }
            else
            {
                _password = "";
            }
            // Theme
            if (XmlCfg.Attributes["theme"] != null)
            {
                // The theme is stored as its integer value, which the theme setter also writes;
                // non-numeric text makes int.Parse throw.
                _theme = (UIAudiofyTheme)int.Parse(XmlCfg.Attributes["theme"].Value);
            }
            else
            {
                _theme = UIAudiofyTheme.Audiofy_Blue;
            }
            // FullScreen
            _fullscreen = false;
            // Starts as false, so a missing or empty attribute leaves fullscreen off.
            if (XmlCfg.Attributes["fullscreen"] != null)
            {
                string tempFSValue = XmlCfg.Attributes["fullscreen"].Value;
                if (!string.IsNullOrEmpty(tempFSValue))
                {
                    // Accepts "1" or "true" in any letter case; for example "TRUE" gives true,
                    // while "yes" or "0" give false.
                    _fullscreen = (tempFSValue == "1") || (tempFSValue.ToLower() == "true");
                }
            }
            CleanSavedProperties();
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            // Seeds a new element with theme "0" and port 7550 in the same text form that init
            // parses back.
            elem.SetAttribute("theme", "", "0");
            elem.SetAttribute("local_port", "", "7550");
            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Descriptors are fetched by name from this instance, and each name looked up below
            // must exist, or the indexer returns null and the dereference throws.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);

            BrowsableAttribute attrib = (BrowsableAttribute)pdc["Scala"].Attributes[typeof(BrowsableAttribute)];
            // Writes the non-public instance field of the BrowsableAttribute named by
            // commonDefs.BrowsableField; setting it to false removes the property from the grid
            // without changing its declaration.
            FieldInfo f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance);
            f.SetValue(attrib, false);

            attrib = (BrowsableAttribute)pdc["Graphic"].Attributes[typeof(BrowsableAttribute)];
            // From here on, the same field is looked up with IgnoreCase added, and each listed
            // appearance and background property is hidden in turn.
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Mirror
            attrib = (BrowsableAttribute)pdc["Mirror"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background visibility
            attrib = (BrowsableAttribute)pdc["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background color
            attrib = (BrowsableAttribute)pdc["bg_color"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background color opacity
            attrib = (BrowsableAttribute)pdc["bg_opacity"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background radius
            attrib = (BrowsableAttribute)pdc["bg_radius"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background border color
            attrib = (BrowsableAttribute)pdc["bg_border_color"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background border thickness
            attrib = (BrowsableAttribute)pdc["bg_border_thickness"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Background size
            attrib = (BrowsableAttribute)pdc["bg_size"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // Internal object scale
            attrib = (BrowsableAttribute)pdc["internal_obj_scale"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // scale policy
            attrib = (BrowsableAttribute)pdc["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(attrib, false);
            // obj_size
            attrib = (BrowsableAttribute)pdc["obj_size"].Attributes[typeof(BrowsableAttribute)];
            f = attrib.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
            // obj_size is the one property set back to visible, so it stays editable while the
            // other size and scale settings are hidden.
            f.SetValue(attrib, true);

            // text_position goes through the class's own SetPropertyVisibility helper rather than
            // the reflection pattern above.
            SetPropertyVisibility("text_position", false);

            // Refreshes the editor so the grid redraws with the visibility flags just changed.
            propEditorRefresh();
        }

        public override bool SupportPinCode()
        {
            // Returning false leaves this object without PIN-code support.
            return false;
        }

        [Browsable(true)]
        [PropertyOrder(24)]
        public string localIp
        {
            get
            {
                return _localIp;
            }
            set
            {
                // my_node must be an XmlElement; if the cast yields null, the call throws after
                // the field has already changed.
                _localIp = value;
                (my_node as XmlElement).SetAttribute("local_ip", value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(25)]
        public int localPort
        {
            get
            {
                return _localPort;
            }
            set
            {
                // Negative ports are clamped to 0, so -5 is stored and written as "0"; there is no
                // upper bound.
                if (value < 0)
                {
                    _localPort = 0;
                }
                else
                {
                    _localPort = value;
                }
                (my_node as XmlElement).SetAttribute("local_port", _localPort.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(26)]
        public string serialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                // The serial number, username and password setters follow the same pattern,
                // storing the text in the field and in a same-named XML attribute.
                _serialNumber = value;
                (my_node as XmlElement).SetAttribute("serial_number", value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(27)]
        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                (my_node as XmlElement).SetAttribute("username", value);
            }
        }

        [Browsable(true)]
        [PropertyOrder(28)]
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                (my_node as XmlElement).SetAttribute("password", value);
            }
        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [Browsable(true)]
        [PropertyOrder(30)]
        public UIAudiofyTheme theme
        {
            get
            {
                return _theme;
            }
            set
            {
                // Written as the enum's integer text, the form init parses back.
                _theme = value;
                (my_node as XmlElement).SetAttribute("theme", ((int)value).ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(40)]
        public bool fullscreen
        {
            get
            {
                return _fullscreen;
            }
            set
            {
                // Only a real change acts, so setting the current value neither rewrites the node
                // nor notifies the running object.
                if (value != _fullscreen)
                {
                    _fullscreen = value;
                    (my_node as XmlElement).SetAttribute("fullscreen", value ? "1" : "0");

                    // bool.ToString sends "True" or "False" to the running object identified by
                    // _guid.
                    set_qt_obj_property(_guid, "fullScreen", value.ToString());

                    // Re-applies the grid visibility rules and refreshes the editor after the
                    // change.
                    updatePropertyEditorWhenSelected();
                }
            }
        }
    }
}
