/*
 * A widget is tied to a single SysHotelManager, chosen by its index, and exports that manager's
 * rooms. init reads roomManager_index from the node and picks the matching manager from the
 * objects returned by searchObjByType. The sys_roomManager setter records a new choice in the node
 * and empties its Rooms child. ExportForServer then rebuilds that child with one Room element per
 * room. UIRoomManagerControllerConverter lets the property grid show the available managers and
 * select one by name.
 */
using commComponents;
using sysComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using commComponents.CustomAttributes;

namespace UIComponents
{
    [UIComponentPriority(5, 31)]
    public class UIRoomManager : UIflashObj
    {
        /// <summary>
        /// -1 when roomManager_index is missing. That value matches no manager unless one has index
        /// -1.
        /// </summary>
        int _sys_roomManager_index;
        SysHotelManager _sys_roomManager;

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            if (XmlCfg.Attributes["roomManager_index"] != null)
            {
                _sys_roomManager_index = int.Parse(XmlCfg.Attributes["roomManager_index"].Value);
            }
            else
            {
                _sys_roomManager_index = -1;
            }

            // searchObjByType is a delegate that returns the candidate managers. A null result
            // leaves the current selection unchanged.
            List<object> l = searchObjByType.Invoke(typeof(SysHotelManager), true);
            if (l != null)
            {
                foreach (SysHotelManager sys in l)
                {
                    // The first manager with a matching index wins. If none matches,
                    // _sys_roomManager keeps its earlier value, which is null on the first init.
                    if (sys.index == this._sys_roomManager_index)
                    {
                        _sys_roomManager = sys;
                        break;
                    }
                }
            }

            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            // Five inherited properties are hidden by setting the private field of each
            // BrowsableAttribute instance through reflection. This changes the attribute instance
            // that TypeDescriptor returns instead of replacing it.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attrs = ((BrowsableAttribute)(props["Scala"].Attributes[typeof(BrowsableAttribute)]));
            attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attrs, false);

            attrs = ((BrowsableAttribute)(props["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)]));
            attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attrs, false);

            attrs = ((BrowsableAttribute)(props["Graphic"].Attributes[typeof(BrowsableAttribute)]));
            attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attrs, false);

            attrs = ((BrowsableAttribute)(props["Mirror"].Attributes[typeof(BrowsableAttribute)]));
            attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attrs, false);

            attrs = ((BrowsableAttribute)(props["bg_visible"].Attributes[typeof(BrowsableAttribute)]));
            attrs.GetType().GetField(commonDefs.BrowsableField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attrs, false);

            // The editor is refreshed last so that it rebuilds with the new Browsable flags.
            propEditorRefresh.Invoke();
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {

            // A newly created element always starts at position 30,30.
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");
            return true;
        }

        // This object don't support PIN or Dynamic visibility
        public override bool SupportPinCode()
        {
            return false;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement obj_elem = (XmlElement)oggetto;


            // The whole export is delegated to ExportForServer on the given element.
            ExportForServer(obj_elem);

            return true;
        }

        public void ExportForServer(XmlElement parentNode)
        {
            XmlDocument xDoc = parentNode.OwnerDocument;
            XmlNode root = parentNode["Rooms"];
            // An existing Rooms child is reused; otherwise one is created and appended.
            if (root == null)
            {
                root = xDoc.CreateElement("Rooms");
                parentNode.AppendChild(root);
            }
            // RemoveAll drops both the child nodes and the attributes of Rooms, so each export
            // starts from an empty list. With no manager selected, Rooms is left empty.
            root.RemoveAll();

            if (_sys_roomManager != null)
            {
                foreach (SysHotelManagerRoom r in _sys_roomManager.Rooms)
                {
                    XmlElement o = xDoc.CreateElement("Room");
                    // Each room fills in its own Room element through updateNodeForServer.
                    r.updateNodeForServer(ref o);
                    root.AppendChild(o);
                }
            }
        }


        [Browsable(true)]
        [TypeConverter(typeof(UIRoomManagerControllerConverter))]
        public SysHotelManager sys_roomManager
        {
            get { return _sys_roomManager; }
            set
            {
                // Setting null clears the field but returns before touching the node, so the saved
                // roomManager_index and any Room entries remain in place.
                _sys_roomManager = value;
                if (_sys_roomManager == null)
                {
                    return;
                }
                ((XmlElement)my_node).SetAttribute("roomManager_index", _sys_roomManager.index.ToString());

                // Svuoto i nodi legati alle Room
                XmlElement root = ((XmlElement)my_node);
                XmlDocument xDoc = root.OwnerDocument;
                XmlNode rooms = root["Rooms"];

                if (rooms == null)
                {
                    rooms = xDoc.CreateElement("Rooms");
                    root.AppendChild(rooms);
                }
                // Room entries saved for the previous manager are dropped here. The next
                // ExportForServer call rebuilds them from the new manager.
                rooms.RemoveAll();
            }
        }
    }

    public class UIRoomManagerControllerConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// m_list is filled only by GetStandardValuesSupported. GetStandardValues and ConvertFrom
        /// read it without refilling it.
        /// </summary>
        List<Object> m_list;
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Each time the grid asks, the manager list is reloaded from the edited widget, which
            // must be a UIRoomManager or the cast throws.
            UIRoomManager roomManager = (UIRoomManager)context.Instance;
            m_list = roomManager.searchObjByType.Invoke(typeof(SysHotelManager), true);
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(m_list);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The type check is exact, so a subclass of SysHotelManager falls through to the base
            // converter.
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysHotelManager))
            {
                return ((SysHotelManager)value).name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (object obj in m_list)
                        {
                            // The first manager whose name equals the text is returned. If two
                            // managers share a name, only the first can be selected.
                            if (((SysHotelManager)obj).name == value.ToString())
                            {
                                return obj;
                            }
                        }
                    }
                    // An empty or unmatched string goes to the base converter, which cannot
                    // convert strings. Its exception, or a NullReferenceException when m_list was
                    // never filled, is caught below.
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    // Every failure to convert a string therefore reaches the caller as an
                    // ArgumentException.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

}
