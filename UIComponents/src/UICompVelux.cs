/*
 * Supplies property-grid support for three kinds of UI component plus a converter for one of them.
 * VeluxElementEditor offers a UIRoller's gateway Velux groups and motor nodes as a dropdown and
 * maps each element to and from its name. UIBrowserUpnp keeps server and renderer identifiers,
 * writing each to its XML node and through set_qt_obj_property and showing or hiding the related
 * grid rows as values change. The two trend-line widgets load a size type in init and write it
 * back from their setters, and the feedback variant also hides styling rows and keeps a
 * full-screen flag. Setters write to my_node, so they need init to have run first.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using CyvoDex;
using System.Xml;
using Utils;

namespace UIComponents
{
    /// <summary>
    /// Shows a gateway Velux element as its name in the property grid and turns a chosen name back
    /// into the element object.
    /// </summary>
    public class VeluxElementEditor : ExpandableObjectConverter
    {
        /// <summary>
        /// Holds the values last offered by GetStandardValues, and ConvertFrom looks names up in
        /// it; it stays null until a context instance exposes a gatewayVelux property.
        /// </summary>
        private List<sysComponents.SysGatewayVeluxElement> m_list = null;
        /// <summary>
        /// Returning false stops the grid from expanding the element into child properties, so it
        /// appears as a single dropdown cell.
        /// </summary>
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Reads gatewayVelux by reflection, then lists every Group element followed by every Node
        /// element whose node type is in MotorTypes. For example, data holding 2 groups, 1 motor
        /// node and 2 other nodes gives a list of 3 with the groups first. If the instance has no
        /// gatewayVelux property, the list is not rebuilt and whatever it held before is returned.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            sysComponents.SysGatewayVelux veluxData = null;
            Object obj = context.Instance;
            System.Reflection.PropertyInfo pInfo = obj.GetType().GetProperty("gatewayVelux");
            if (pInfo != null)
            {
                m_list = new List<sysComponents.SysGatewayVeluxElement>();
                veluxData = (sysComponents.SysGatewayVelux)pInfo.GetValue(obj, null);
                if (veluxData != null)
                {
                    // The comparison is on the exact type, so a subclass of UIRoller, or any other
                    // component, gets an empty list.
                    if (obj.GetType() == typeof(UIRoller))
                    {
                        foreach (sysComponents.SysGatewayVeluxElement el in veluxData.data.Values.Where(t => t.elementType == sysComponents.SysGatewayVeluxElementType.Group)){
                            m_list.Add(el);
                        }
                        // Nodes whose Node is null are skipped before node_type is read, so that
                        // property is never read on null.
                        foreach (sysComponents.SysGatewayVeluxElement el in veluxData.data.Values.Where(t => t.elementType == sysComponents.SysGatewayVeluxElementType.Node && t.Node != null && CyvoDex.SytemexNodeBase.MotorTypes.Contains(t.Node.node_type)))
                        {
                            m_list.Add(el);
                        }
                    }
                }
            }
            return new TypeConverter.StandardValuesCollection(m_list);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Only an object of exactly SysGatewayVeluxElement type becomes its name; null and every
        /// other value go to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(string) && value.GetType() == typeof(sysComponents.SysGatewayVeluxElement))
            {
                return ((sysComponents.SysGatewayVeluxElement)value).name;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An empty string converts to null, which clears the selection.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    if (((string)value).Length == 0)
                        return null;
                    // Names resolve against the list built by the last GetStandardValues call,
                    // built here if none was yet. A name not in it goes to the base converter.
                    if (m_list == null)
                        GetStandardValues(context);
                    if (m_list != null)
                    {
                        foreach (sysComponents.SysGatewayVeluxElement el in m_list)
                        {
                            // Names are compared with case-sensitive string equality, and the
                            // first match wins when two elements share a name.
                            if (el.name == value.ToString())
                                return el;
                        }
                    }
                    return base.ConvertFrom(context, culture, value);
                }
                catch
                {
                    // Any failure, including the base converter rejecting an unknown name, becomes
                    // an ArgumentException, and the inner exception is dropped.
                    throw new ArgumentException("Can not convert '" + (string)value);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Browser component with server and renderer identifiers that are saved as XML attributes and
    /// passed on through set_qt_obj_property.
    /// </summary>
    [UIComponentPriority(5, 120, false)]
    public class UIBrowserUpnp : UIflashObj
    {

        private string _ServerName;
        private string _Serveruid;
        private string _RendererName;
        private string _Rendereruid;
        private bool _canSearchRender;


        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            CleanSavedProperties();
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            System.ComponentModel.PropertyDescriptorCollection propertyCollection =
                TypeDescriptor.GetProperties(this);

        }


        /// <summary>
        /// Keeps the grid in step with the current values. Rendereruid is shown only while
        /// searching is off, RendererName only once a renderer uid is set, and ServerName only once
        /// a server uid is set. With CanSearchRender true, both renderer fields are cleared and so
        /// both rows are hidden. The fields are cleared directly, so this step writes no XML
        /// attributes.
        /// </summary>
        private void updateProperty()
        {
            System.ComponentModel.PropertyDescriptorCollection propertyCollection =
                TypeDescriptor.GetProperties(this);
            if (_canSearchRender)
            {
                _Rendereruid = "";
                _RendererName = "";
            }
            SetVisibility(propertyCollection, "Rendereruid", !_canSearchRender);
            SetVisibility(propertyCollection, "RendererName", !String.IsNullOrEmpty(_Rendereruid));
            SetVisibility(propertyCollection, "ServerName", !String.IsNullOrEmpty(_Serveruid));

        }

        /// <summary>
        /// Changes the visible state by setting the BrowsableAttribute's non-public field, whose
        /// name comes from commonDefs.BrowsableField. If propName is not in the collection,
        /// propertyCollection[propName] is null and the next access throws.
        /// </summary>
        private void SetVisibility(System.ComponentModel.PropertyDescriptorCollection propertyCollection, String propName, bool visible)
        {
            System.ComponentModel.BrowsableAttribute browsable =
                (System.ComponentModel.BrowsableAttribute)propertyCollection[propName].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            browsable.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(browsable, visible);
        }


        /// <summary>
        /// Places a new element at a fixed 30,30 after base setup, and returns true whatever the
        /// base call returned.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");

            return true;

        }


        public override bool SupportPinCode()
        {
            return true;
        }


        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

            // non ritorniamo comunication objects
            XmlElement xmlEl = (XmlElement)oggetto;
            XmlDocument my_doc = oggetto.OwnerDocument;

            return true;
        }



        /// <summary>
        /// Stores the value and runs updateProperty, so ServerName becomes visible as soon as the
        /// uid is non-empty, and then saves it as mServe_ruid.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(10)]
        public string Serveruid
        {
            get { return _Serveruid; }
            set
            {
                _Serveruid = value;
                updateProperty();
                my_node.SetAttribute("mServe_ruid", _Serveruid);
                set_qt_obj_property(guid, "Serveruid", _Serveruid);
            }
        }

        /// <summary>
        /// Does not call updateProperty, so setting a name never changes which rows are visible.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(11)]
        public string ServerName
        {
            get { return _ServerName; }
            set
            {
                _ServerName = value;
                my_node.SetAttribute("mServer_Name", _ServerName);
                set_qt_obj_property(guid, "ServerName", _ServerName);
            }
        }

        /// <summary>
        /// The bool is saved with ToString, as True or False. When it is set true, updateProperty
        /// clears the renderer fields in memory, but their mRenderer_uid and mRenderer_Name
        /// attributes are written only by their own setters.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(20)]
        public bool CanSearchRender
        {
            get { return _canSearchRender; }
            set
            {
                _canSearchRender = value;
                updateProperty();
                my_node.SetAttribute("canSearchRender", _canSearchRender.ToString());
                set_qt_obj_property(guid, "canSearchRender", _canSearchRender.ToString());
            }
        }


        /// <summary>
        /// updateProperty runs before the attribute write. With CanSearchRender true, setting this
        /// to abc stores abc, updateProperty clears it, and an empty string is what reaches the XML
        /// and set_qt_obj_property.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(21)]
        public string Rendereruid
        {
            get { return _Rendereruid; }
            set
            {
                _Rendereruid = value;
                updateProperty();
                my_node.SetAttribute("mRenderer_uid", _Rendereruid);
                set_qt_obj_property(guid, "Rendereruid", _Rendereruid);
            }
        }

        /// <summary>
        /// Like ServerName, this only stores and forwards the value without changing which rows are
        /// visible.
        /// </summary>
        [Browsable(false)]
        [PropertyOrder(22)]
        public string RendererName
        {
            get { return _RendererName; }
            set
            {
                _RendererName = value;
                my_node.SetAttribute("mRenderer_Name", _RendererName);
                set_qt_obj_property(guid, "RendererName", _RendererName);
            }
        }

    }

    /// <summary>
    /// Trend-line button widget whose only extra setting is a size type kept in the size_type
    /// attribute.
    /// </summary>
    [IsAWidget]
    [UIComponentPriority(200, 10)]
    public class UIGenericButtonTrendLine : UIGenericButton
    {
        private UIWidgetSizeTypeEnum _SizeType;

        /// <summary>
        /// Writes the enum member name to size_type, which init reads back with GetAttributeAsEnum.
        /// </summary>
        [TypeConverter(typeof(TrendLineSizeConverter))]
        [PropertyOrder(11)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get
            {
                return _SizeType;
            }
            set
            {
                _SizeType = value;
                Int32 wsize = (Int32)value;
                my_node.SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// A missing size_type attribute loads as small.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            XmlElement xmlEl = (XmlElement)XmlCfg;

            _SizeType = xmlEl.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.small);
        }

        /// <summary>
        /// Both this and SupportTextFromLabel return false, which takes this widget out of
        /// label-driven text setup.
        /// </summary>
        public override bool SupportLabelFromEts()
        {
            return false;
        }

        public override bool SupportTextFromLabel()
        {
            return false;
        }
    }

    /// <summary>
    /// Trend-line feedback widget with a size type and a full-screen flag, which also hides the
    /// inherited layout and background rows.
    /// </summary>
    [IsAWidget]
    [UIComponentPriority(200, 10)]
    public class UIGenericFeedbackTrendLine : UIGenericFeedback
    {
        /// <summary>
        /// Starts true, the same default that init uses when show_full_screen is absent, so a new
        /// and a freshly loaded widget agree.
        /// </summary>
        private bool _show_full_screen = true;
        private UIWidgetSizeTypeEnum _SizeType;

        [TypeConverter(typeof(TrendLineSizeConverter))]
        [PropertyOrder(11)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get
            {
                return _SizeType;
            }
            set
            {
                _SizeType = value;
                Int32 wsize = (Int32)value;
                my_node.SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        /// <summary>
        /// Runs after the base call, so the base's own visibility settings are overridden for these
        /// rows each time the widget is selected. This calls the inherited SetVisibility, not the
        /// private helper in UIBrowserUpnp.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            
            SetVisibility("Scala", false);
            SetVisibility("Mirror", false);
            SetVisibility("rotation", false);
            SetVisibility("Posizione", false);
            SetVisibility("bg_visible", false);
            SetVisibility("bg_color", false);
            SetVisibility("bg_opacity", false);
            SetVisibility("bg_radius", false);
            SetVisibility("bg_size", false);
            SetVisibility("bg_border_thickness", false);
            SetVisibility("bg_border_color", false);
            SetVisibility("internal_obj_scale", false);
        }

        /// <summary>
        /// A missing size_type gives small, and a missing show_full_screen gives true.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            XmlElement xmlEl = (XmlElement)XmlCfg;

            _SizeType = xmlEl.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.small);
            _show_full_screen = xmlEl.GetAttributeAsBoolean("show_full_screen", true);

        }
        /// <summary>
        /// Saved in XML as 1 or 0 but passed to set_qt_obj_property as True or False.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [PropertyOrder(1)]
        public virtual bool show_full_screen
        {
            get { return _show_full_screen; }
            set
            {
                // Setting the current value again writes nothing to the node or through
                // set_qt_obj_property.
                if (value != _show_full_screen)
                {
                    _show_full_screen = value;
                    my_node.SetAttribute("show_full_screen", value == true ? "1" : "0");
                    set_qt_obj_property(_guid, "showFullScreen", value.ToString());
                }
            }
        }        

        public override bool SupportLabelFromEts()
        {
            return false;
        }

        public override bool SupportTextFromLabel()
        {
            return false;
        }
    }


}
