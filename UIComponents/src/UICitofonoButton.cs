/*
 * Defines an intercom button component and two property-grid converters that pick gateway objects.
 * The button's init reads its settings from an XML node. The KNX ring group, KNX close group,
 * caller ID, system PBX device and visibility settings are each kept in a field. Each property
 * setter writes its value back to my_node, so the node stays in step with the editor.
 * updatePropertyEditorWhenSelected shows or hides editor fields from _use_sys_pbx and _show_ui,
 * and generateCommunicationObj later turns the groups into communication objects. Each converter
 * fills its list through a searchObjByType delegate found by reflection, then maps gateway objects
 * to and from their names.
 */
using System.Xml;
using System;
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using UIComponents;
using sysComponents;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace UIComponents
{
    [UIComponentPriority(0, 10)]
    public class UICitofonoButton : UIflashObj
    {
        /// <summary>
        /// KNX write group for ringing; generateCommunicationObj uses only its first address.
        /// </summary>
        private KnxWriteGroup _group_for_ring;
        /// <summary>
        /// KNX read group for closing; its first address becomes the main communication object, and
        /// any further addresses are attached to that same object.
        /// </summary>
        private KnxReadGroup _group_for_close;
        /// <summary>
        /// Caller ID typed in by hand; init sets it to an empty string when the attribute is
        /// absent.
        /// </summary>
        private string _caller_id;
        /// <summary>
        /// Chooses between the PBX device (true) and the hand-typed caller ID (false), both in the
        /// editor and when the caller_id attribute is generated.
        /// </summary>
        private bool _use_sys_pbx;
        /// <summary>
        /// Resolved in init by matching the device index; stays null when there is no attribute or
        /// no match.
        /// </summary>
        private SysIntercomDevice _device;
        /// <summary>
        /// Mirrors the "visOnP" attribute and defaults to true when the attribute is missing.
        /// </summary>
        private bool _show_ui = true;

        public UICitofonoButton() : base(){
            TypeForTrendLine = typeof(UICitofonoButtonTrendLIne);
        }

        /// <summary>
        /// Runs base.init first, then reads this component's attributes. The flags use different
        /// parsing: "web" goes through Convert.ToBoolean, while "use_sys_pbx" and "visOnP" are true
        /// only for the exact text "1". For example, visOnP="true" hides the UI, yet a missing
        /// visOnP shows it.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            if (XmlCfg.Attributes["web"] != null)
                _view_web = Convert.ToBoolean(XmlCfg.Attributes["web"].Value);
            else
                _view_web = false;

            XmlAttribute tempAttr;

            tempAttr = XmlCfg.Attributes["group_for_ring"];
            _group_for_ring = this.GetKnxWriteGroup(true, tempAttr);

            tempAttr = XmlCfg.Attributes["group_for_close"];
            _group_for_close = this.GetKnxReadGroup(true, tempAttr);

            if(XmlCfg.Attributes["caller_id"] != null)
                _caller_id = XmlCfg.Attributes["caller_id"].Value.ToString();
            else
                _caller_id = "";

            if(XmlCfg.Attributes["use_sys_pbx"] != null)
                _use_sys_pbx = XmlCfg.Attributes["use_sys_pbx"].Value == "1" ? true : false;
            else
                _use_sys_pbx = false;

            if(XmlCfg.Attributes["visOnP"] != null)
                _show_ui = XmlCfg.Attributes["visOnP"].Value == "1" ? true : false;
            else
                _show_ui = true;

            // Reset before the lookup, so a node without sys_pbx_device always leaves the
            // component with no device.
            _device = null;
            if (XmlCfg.Attributes["sys_pbx_device"] != null)
            {
                List<object> listIntercomDevice = searchObjByType(typeof(SysIntercomDevice), true);
                if (listIntercomDevice != null)
                {

                    foreach (SysIntercomDevice itr in listIntercomDevice)
                    {
                        // The attribute is parsed again on every pass, and int.Parse throws
                        // FormatException for non-numeric text; the break keeps the first device
                        // whose index matches.
                        if (itr.index == int.Parse(XmlCfg.Attributes["sys_pbx_device"].Value))
                        {
                            _device = itr;
                            break;
                        }
                    }
                }                       
            }

            // Must come after all fields are loaded, because the visibility rules read
            // _use_sys_pbx and _show_ui.
            this.updatePropertyEditorWhenSelected();
            this.CleanSavedProperties();
        }

        /// <summary>
        /// Adds fixed object and background widths of 135 to the element the base class prepared;
        /// it always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);
            elem.SetAttribute("obj_width", "135");
            elem.SetAttribute("bg_width", "135");
            return true;
        }

        /// <summary>
        /// Reports a match if either the ring group or the close group contains the address;
        /// otherwise the base class decides.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if(this.group_for_ring != null && this.group_for_ring.hasKNXGroup(knxGroup))
                return true;

            if(this.group_for_close != null && this.group_for_close.hasKNXGroup(knxGroup))
                return true;

            return base.HasKNXGroup(knxGroup);
        }

        public override void AlignParameters()
        {
            // AlignParameters returns a general type, so each result is cast back to the concrete
            // group type before it is stored through the property setter, which also rewrites the
            // XML attribute.
            group_for_ring = (KnxWriteGroup) AlignParameters(group_for_ring);    
            group_for_close = (KnxReadGroup) AlignParameters(group_for_close);
        }

        /// <summary>
        /// After the base class takes the group instance, the same instance is passed on to both
        /// KNX groups when they exist.
        /// </summary>
        public override void SetGroup(ref object ownGroupInstance)
        {
            base.SetGroup(ref ownGroupInstance);
            if (group_for_ring != null)
            {
                group_for_ring.SetGroup(ref ownGroupInstance);
            }

            if (group_for_close != null)
            {
                group_for_close.SetGroup(ref ownGroupInstance);
            }
        }

        public override void Ungroup(){
            base.Ungroup();
            // Re-aligns both KNX groups once the component has left its group.
            AlignParameters();
        }

        /// <summary>
        /// Shows "device" and hides "caller_id" when the PBX is used, and the reverse otherwise.
        /// Layout fields such as Scala or rotation need both _show_ui and isLandscape, and several
        /// inherited fields are always hidden.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            SetVisibility("device", _use_sys_pbx);
            SetVisibility("caller_id", !_use_sys_pbx);
            SetVisibility("Scala", _show_ui && isLandscape);
            SetVisibility("bg_visible", _show_ui && isLandscape);
            SetVisibility("Posizione", _show_ui && isLandscape);
            SetVisibility("rotation", _show_ui && isLandscape);
            SetVisibility("show_in_list", _show_ui);
            SetVisibility("IsHidden", _show_ui);
            SetVisibility("web", _show_ui);
            SetVisibility("VisualizeGenericComponentTranslations", false);
            SetVisibility("BiometricalProtection", false);
            SetVisibility("pin_protected", false);
            SetVisibility("pin_code", false);
            SetVisibility("restrictions", false);
            SetVisibility("Graphic", false);
            SetVisibility("obj_scale_policy", false);
            SetPropertyVisibility("obj_size", false);
            SetVisibility("Mirror", false);
            // With the UI hidden, scale and rotation are forced to neutral values (100 and 0), so
            // hidden layout fields cannot keep leftover values.
            if(_show_ui == false)
            {
                this.Scala = 100;
                this.rotation = 0;
            }
        }

        /// <summary>
        /// Writes attributes onto the output node in a fixed order: caller_id, then ring_comm_obj,
        /// then close_comm_obj. It returns false at the first communication object that cannot be
        /// created, and attributes written before that point stay on the node.
        /// </summary>
        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elem = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;
            // In PBX mode the device's username_reg replaces the caller ID; with no device the
            // existing caller_id attribute is left untouched.
            if(use_sys_pbx)
            {
                if(_device != null)
                    elem.SetAttribute("caller_id", _device.username_reg.ToString());
            }

            // An empty or missing ring group produces no ring_comm_obj attribute and no failure.
            if (group_for_ring != null && (group_for_ring).groups.Count > 0)
            {
                CommunicationObject temp;
                if (group_for_ring.internal_use)
                {
                    temp = KnxGroupIntoCommObjExt(this, group_for_ring.groups[0].RawAddress, group_for_ring.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Write, comm_objects, ets_coll, null);
                }
                else
                {
                    temp = KnxGroupIntoCommObjExt(this, group_for_ring.groups[0].RawAddress, group_for_ring.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Write, comm_objects, ets_coll, null);
                }

                if (temp != null)
                    elem.SetAttribute("ring_comm_obj", temp._index.ToString());
                else
                    return false;
            }
            if (group_for_close != null && group_for_close.groups.Count > 0)
            {
                // The close object is readable, read on init, writable and transmit-enabled. The
                // last argument is true only when more addresses follow, e.g. true for a group of
                // 3 and false for a group of 1.
                CommunicationObject temp2 = KnxGroupIntoCommObjExt(this, group_for_close.groups[0].RawAddress, group_for_close.groups[0].ToString(), true, CommunicationObject.ObjFunctionType.Read | CommunicationObject.ObjFunctionType.readOnInit | CommunicationObject.ObjFunctionType.Write | CommunicationObject.ObjFunctionType.transmitEnable, comm_objects, ets_coll, null, group_for_close.groups.Count > 1);
                if (temp2 != null)
                    elem.SetAttribute("close_comm_obj", temp2._index.ToString());
                else
                    return false;

                // Every further close address must come back merged into temp2. With 3 addresses,
                // groups[1] and groups[2] must each return temp2, or the method returns false.
                for (int i = 1; i < group_for_close.groups.Count; i++)
                        if (KnxGroupIntoCommObjExt(this, group_for_close.groups[i].RawAddress, group_for_close.groups[i].ToString(), true, CommunicationObject.ObjFunctionType.Read | CommunicationObject.ObjFunctionType.readOnInit | CommunicationObject.ObjFunctionType.Write | CommunicationObject.ObjFunctionType.transmitEnable, comm_objects, ets_coll, temp2, true) != temp2)
                           return false;              
            }

            return true;
        }

        #region UIPROPERTY
        [Browsable(true)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxWriteGroup group_for_ring
        {
            get { return _group_for_ring; }
            // A null assignment is ignored, so the previous group and its XML attribute are kept.
            set
            {
                if (value != null)
                {
                    _group_for_ring = value;
                    if (value != null)
                        ((XmlElement)my_node).SetAttribute("group_for_ring", value.ToString());
                    else
                        ((XmlElement)my_node).SetAttribute("group_for_ring", "");
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(31)]
        [TypeConverter(typeof(KnxGroupAddressConverter)), Editor(typeof(KnxGroupEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public KnxReadGroup group_for_close
        {
            get { return _group_for_close; }
            // A null assignment is ignored, so the previous group and its XML attribute are kept.
            set
            {
                if (value != null)
                {
                    _group_for_close = value;
                    if (value != null)
                        ((XmlElement)my_node).SetAttribute("group_for_close", value.ToString());
                    else
                        ((XmlElement)my_node).SetAttribute("group_for_close", "");
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        [TypeConverterAttribute(typeof(MyBoolConverter))]
        public bool use_sys_pbx
        {
            get { return _use_sys_pbx; }
            // Refreshes editor visibility at once, so device and caller_id swap as soon as the
            // flag changes; the "1"/"0" text matches what init parses.
            set
            {
                _use_sys_pbx = value;
                updatePropertyEditorWhenSelected();
                ((XmlElement)my_node).SetAttribute("use_sys_pbx", value ? "1" : "0");
            }
        }

        /// <summary>
        /// Hidden by default; updatePropertyEditorWhenSelected makes it visible through the
        /// "device" entry when use_sys_pbx is true.
        /// </summary>
        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(false)]
        [PropertyOrder(41)]
        [TypeConverter(typeof(IntercomDeviceConverter))]
        public SysIntercomDevice device
        {
            get { return _device; }
            // A null assignment is ignored. A device writes both its index, which init reads back,
            // and its username_reg as the caller_id attribute.
            set
            {
                if (value != null)
                {
                    _device = value;
                    ((XmlElement)my_node).SetAttribute("sys_pbx_device", _device.index.ToString());
                    ((XmlElement)my_node).SetAttribute("caller_id", _device.username_reg.ToString());

                }
            }
        }

        [MultiSelect(SupportMultiSelect = false)]
        [Browsable(true)]
        [PropertyOrder(42)]
        public string caller_id
        {
            get { return _caller_id; }
            // A null assignment is ignored, so the caller ID is never null after init.
            set
            {
                if (value != null)
                {
                    _caller_id = value;
                    ((XmlElement)my_node).SetAttribute("caller_id", value);
                }
            }
        }

        [Browsable(true)]
        [PropertyOrder(50)]
        public bool show_ui
        {
            get { return _show_ui; }
            // Writes visOnP before refreshing the editor; turning the UI off also resets Scala and
            // rotation through updatePropertyEditorWhenSelected.
            set 
            {
                _show_ui = value;
                ((XmlElement)my_node).SetAttribute("visOnP", value ? "1" : "0");
                this.updatePropertyEditorWhenSelected();
            }
        }
        #endregion UIPROPERTY
    }

    /// <summary>
    /// Property-grid converter offering SysGatewayModbus objects as a drop-down. m_list is filled
    /// only in GetStandardValuesSupported, so GetStandardValues and ConvertFrom work on whatever
    /// list the last call of that method left behind.
    /// </summary>
    public class UIGatewayModbusConverter : ExpandableObjectConverter
    {
        private List<Object> m_list;

        /// <summary>
        /// Returning false stops the grid from expanding the gateway into sub-properties, even
        /// though the base class could expand it.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Finds a field named searchObjByType by reflection on the edited instance's base type and
        /// calls the d_searchObjByType delegate it holds to list Modbus gateways. It accepts
        /// UIflashObj subclasses, and instances whose base type is SysGenericObj or derives from
        /// it. It always returns true, even when no list could be built.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            {
                if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
                {
#pragma warning disable CA2011
                    object testInstance = context.Instance;
                    System.Reflection.FieldInfo objIter = testInstance.GetType().BaseType.GetField("searchObjByType");
                    if (objIter != null)
                    {
                        d_searchObjByType func = (d_searchObjByType)objIter.GetValue(testInstance);
                        this.m_list = func(typeof(SysGatewayModbus), true);
                    }
#pragma warning restore CA2011
                }
                else if (context.Instance.GetType().BaseType == typeof(SysGenericObj) || context.Instance.GetType().BaseType.IsSubclassOf(typeof(SysGenericObj)))
                {
#pragma warning disable CA2011
                    object testInstance = context.Instance;
                    System.Reflection.FieldInfo objIter = testInstance.GetType().BaseType.GetField("searchObjByType");
                    if (objIter != null)
                    {
                        d_searchObjByType func = (d_searchObjByType)objIter.GetValue(testInstance);
                        this.m_list = func(typeof(SysGatewayModbus), true);
                    }
#pragma warning restore CA2011
                }

                return true;
            }
        }

        /// <summary>
        /// Wraps the list from the last GetStandardValuesSupported call.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                   System.Globalization.CultureInfo culture,
                   object value,
                   System.Type destinationType)
        {
            // Only a value whose exact type is SysGatewayModbus is shown by its name; subclasses
            // and other values go to the base converter.
            if ((value != null) && (destinationType == typeof(string)))
            {
                if (value.GetType() == typeof(SysGatewayModbus))
                {
                    return ((SysGatewayModbus)value).name;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                    System.Globalization.CultureInfo culture, object value)
        {
            // An empty string gives null, which clears the selection. Any other text returns the
            // first gateway with that exact name. Text with no match falls through to
            // base.ConvertFrom. Any exception raised during the search is rethrown as
            // ArgumentException.
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (object o in m_list)
                        {
                            if(((SysGatewayModbus)o).name == value.ToString())
                            {
                                return o;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }

                }
                catch
                {
                    throw new ArgumentException(
                        "Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Same drop-down pattern as the Modbus converter, but it lists SysGatewayTiemme objects.
    /// </summary>
    public class UIGatewayTiemmeConverter : ExpandableObjectConverter
    {
        private List<Object> m_list;

        /// <summary>
        /// Returning false stops the grid from expanding the gateway into sub-properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Builds m_list through the instance's searchObjByType delegate. Unlike the Modbus
        /// converter, its second branch accepts only instances whose base type is exactly
        /// SysGenericObj, not deeper descendants. It always returns true.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            if (context.Instance.GetType().IsSubclassOf(typeof(UIflashObj)))
            {
#pragma warning disable CA2011
                object testInstance = context.Instance;
                System.Reflection.FieldInfo objIter = testInstance.GetType().BaseType.GetField("searchObjByType");
                if (objIter != null)
                {
                    d_searchObjByType func = (d_searchObjByType)objIter.GetValue(testInstance);
                    this.m_list = func(typeof(SysGatewayTiemme), true);
                }
#pragma warning restore CA2011
            }
            else if (context.Instance.GetType().BaseType == typeof(SysGenericObj))
            {
#pragma warning disable CA2011
                object testInstance = context.Instance;
                System.Reflection.FieldInfo objIter = testInstance.GetType().BaseType.GetField("searchObjByType");
                if (objIter != null)
                {
                    d_searchObjByType func = (d_searchObjByType)objIter.GetValue(testInstance);
                    this.m_list = func(typeof(SysGatewayTiemme), true);
                }
#pragma warning restore CA2011
            }

            return true;
        }

        /// <summary>
        /// Wraps the list left by the last GetStandardValuesSupported call.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                   System.Globalization.CultureInfo culture,
                   object value,
                   System.Type destinationType)
        {
            // Only an exact SysGatewayTiemme is turned into its name; anything else goes to the
            // base converter.
            if ((value != null) && (destinationType == typeof(string)))
            {
                if (value.GetType() == typeof(SysGatewayTiemme))
                {
                    return ((SysGatewayTiemme)value).name;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                    System.Globalization.CultureInfo culture, object value)
        {
            // Empty text gives null; other text returns the first gateway with that exact name;
            // unmatched text goes to the base converter; and any exception raised during the
            // search becomes an ArgumentException.
            if (value is string)
            {
                try
                {
                    if (value.ToString().Length > 0)
                    {
                        foreach (object o in m_list)
                        {
                            if (((SysGatewayTiemme)o).name == value.ToString())
                            {
                                return o;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }

                }
                catch
                {
                    throw new ArgumentException(
                        "Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
