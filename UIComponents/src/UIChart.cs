/*
 * Defines a chart component whose settings live in an XML node (my_node) and are mirrored in
 * private fields. UIChart.init reads that node into fields, filling defaults for missing
 * attributes, and builds UIChartAxis and UIChartSerie objects from the X_axis_list, Y_axis_list
 * and Series children. AdditionalInitToXmlElem writes the starting attributes and one x and one y
 * axis for a newly created element. Property setters write the new value back to the node and most
 * also forward it through set_qt_obj_property keyed by _guid. UIChartAxis does the same XML round
 * trip for one axis and uses reflection to change which of its properties the grid shows.
 */
namespace UIComponents
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using commComponents.CustomAttributes;
    using commComponents;
    using commComponents.GlobalizedPropertyGrid;
    using System.ComponentModel;
    using System.Threading;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using UIComponents.Resources;
    using System.Reflection;
    using System.Globalization;

    /// <summary>
    /// Chart component; each field below is loaded from an attribute or child list of the
    /// configuration node and written back by the matching property setter.
    /// </summary>
    [UIComponentPriority(5, 30)]
    public class UIChart : UIflashObj
    {
        /// <summary>
        /// Axis and series lists are recreated on every init, and each entry keeps a reference back
        /// to this chart.
        /// </summary>
        private List<UIChartAxis> _y_axis;
        private List<UIChartAxis> _x_axis;
        private List<UIChartSerie> _series;
        /// <summary>
        /// Besides its own meaning, show_bar decides whether interval is listed in the property
        /// grid: interval is shown only while this is false.
        /// </summary>
        private bool _show_bar;
        /// <summary>
        /// Stored in XML as the integer value of the enum under the data_interval attribute;
        /// defaults to day when that attribute is missing.
        /// </summary>
        private UIChartInterval _interval;
        private bool _show_legend;
        private bool _legend_overlaid;
        private UIChartLegendPosition _legend_position;
        private UIChartType _type;

        /// <summary>
        /// Runs the base init first, then fills each field from XmlCfg, using a default for any
        /// missing attribute. Numeric attributes go through int.Parse, so a non-numeric value
        /// throws FormatException instead of falling back to the default. Boolean attributes count
        /// as true only for the exact strings "True" or "1". For example, show_legend="true" or
        /// "yes" is read as false, while a missing show_legend is read as true.
        /// </summary>
        public override void init(XmlNode XmlCfg, int page_index, int funct_index)
        {
            base.init(XmlCfg, page_index, funct_index);

            if (XmlCfg.Attributes["type"] != null)
            {
                this._type = (UIChartType)int.Parse(XmlCfg.Attributes["type"].Value);
            }
            else
            {
                this._type = UIChartType.hystogram;
            }

            if (XmlCfg.Attributes["show_legend"] != null)
            {
                // The setter writes bool.ToString(), which gives "True" or "False", so values
                // saved by this class round-trip through this check.
                this._show_legend = XmlCfg.Attributes["show_legend"].Value == "True" || XmlCfg.Attributes["show_legend"].Value == "1";
            }
            else
            {
                this._show_legend = true;
            }

            if (XmlCfg.Attributes["legend_pos"] != null)
            {
                this._legend_position = (UIChartLegendPosition)int.Parse(XmlCfg.Attributes["legend_pos"].Value);
            }
            else
            {
                this._legend_position = UIChartLegendPosition.middle;
            }

            if (XmlCfg.Attributes["legend_overlaid"] != null)
            {
                this._legend_overlaid = XmlCfg.Attributes["legend_overlaid"].Value == "True" || XmlCfg.Attributes["legend_overlaid"].Value == "1";
            }
            else
            {
                this._legend_overlaid = false;
            }

            // Only children named "Axis" become axes; other child nodes such as comments or
            // whitespace are skipped. If the list element is missing, the chart ends up with an
            // empty list rather than null.
            this._x_axis = new List<UIChartAxis>();
            XmlNode list;
            if ((list = XmlCfg["X_axis_list"]) != null)
            {
                foreach (XmlNode node in list.ChildNodes)
                {
                    if (node.Name == "Axis")
                    {
                        UIChartAxis axis = new UIChartAxis(this);
                        axis.init(node);
                        this._x_axis.Add(axis);
                    }
                }
            }

            this._y_axis = new List<UIChartAxis>();
            if ((list = XmlCfg["Y_axis_list"]) != null)
            {
                foreach (XmlNode node in list.ChildNodes)
                {
                    if (node.Name == "Axis")
                    {
                        UIChartAxis axis = new UIChartAxis(this);
                        axis.init(node);
                        this._y_axis.Add(axis);
                    }
                }
            }

            this._series = new List<UIChartSerie>();
            if ((list = XmlCfg["Series"]) != null)
            {
                foreach (XmlNode node in list.ChildNodes)
                {
                    if (node.Name == "Serie")
                    {
                        UIChartSerie serie = new UIChartSerie(this);
                        // The lookup is copied from the chart before serie.init runs, so the serie
                        // already holds it during its own initialisation.
                        serie.searchObjByType = this.searchObjByType;
                        serie.init(node);
                        
                        this._series.Add(serie);
                    }
                }
            }
            if (XmlCfg.Attributes["show_bar"] != null)
            {
                this._show_bar = XmlCfg.Attributes["show_bar"].Value == "True" || XmlCfg.Attributes["show_bar"].Value == "1";
            }
            else
            {
                this._show_bar = false;
            }
            if (XmlCfg.Attributes["data_interval"] != null)
            {
                this._interval = (UIChartInterval)int.Parse(XmlCfg.Attributes["data_interval"].Value);
            }
            else
            {
                this._interval = UIChartInterval.day;
            }

            // Reassigning obj_size to itself runs its setter again with the value the base init
            // just loaded.
            base.CleanSavedProperties();
            this.obj_size = this.obj_size;
        }


        /// <summary>
        /// Fills a newly created element with starting values: a 900x640 size, type 0, legend shown
        /// at position 0, placement at 30,30 and show_bar off. It also replaces the in-memory axis
        /// lists with one x axis labelled "Date and Time" and one y axis labelled "Axis Y1", and
        /// serialises each into its list element. Series and data_interval are not written here, so
        /// a later init gives an empty series list and the day interval. Always returns true.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);

            elem.SetAttribute("obj_width", "900");
            elem.SetAttribute("obj_height", "640");
            elem.SetAttribute("type", "0");
            elem.SetAttribute("show_legend", "1");
            elem.SetAttribute("legend_pos", "0");
            elem.SetAttribute("posX", "30");
            elem.SetAttribute("posY", "30");
            elem.SetAttribute("show_bar", "0");

            this._x_axis = new List<UIChartAxis>();
            this._x_axis.Add(new UIChartAxis(0, "Date and Time", UIChartAxisType.x,this));

            this._y_axis = new List<UIChartAxis>();
            this._y_axis.Add(new UIChartAxis(0,"Axis Y1",UIChartAxisType.y,this));


            XmlDocument doc = elem.OwnerDocument;
            XmlNode node = elem["X_axis_list"];
            if (node == null)
            {
                node = doc.CreateElement("X_axis_list");
                elem.AppendChild(node);
            }
            // XmlNode.RemoveAll drops every existing child and attribute, so the list holds
            // exactly the one default axis that is appended next.
            node.RemoveAll();
            UIChartAxis axis = this._x_axis[0];
            XmlElement elem2 = doc.CreateElement("Axis");
            axis.updateNode(ref elem2);
            node.AppendChild(elem2);


            node = elem["Y_axis_list"];
            if (node == null)
            {
                node = doc.CreateElement("Y_axis_list");
                elem.AppendChild(node);
            }
            node.RemoveAll();
            UIChartAxis axis2 = this._y_axis[0];
            elem2 = doc.CreateElement("Axis");
            axis2.updateNode(ref elem2);
            node.AppendChild(elem2);

            return true;
        }

        /// <summary>
        /// Changes the private flag named by commonDefs.BrowsableField inside each property's
        /// BrowsableAttribute through reflection. This hides Scala, bg_visible, Graphic, Mirror and
        /// obj_scale_policy and shows obj_size. Each named property must exist on this type; the
        /// collection indexer returns null for an unknown name, and the following .Attributes
        /// access would then throw.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attribute = (BrowsableAttribute)properties["Scala"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);
            attribute = (BrowsableAttribute)properties["obj_size"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, true);
            attribute = (BrowsableAttribute)properties["bg_visible"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, false);
            attribute = (BrowsableAttribute)properties["Graphic"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, false);
            attribute = (BrowsableAttribute)properties["Mirror"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, false);
            attribute = (BrowsableAttribute)properties["obj_scale_policy"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, false);

            this.UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// legend_overlaid and position are always hidden here, whatever show_legend holds;
        /// interval follows !_show_bar, so show_bar = true hides it and show_bar = false shows it.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);

            this.SetPropertyVisibility("legend_overlaid", false);
            this.SetPropertyVisibility("position", false);
            this.SetPropertyVisibility("interval", !_show_bar);
        }

        /// <summary>
        /// Rebuilds the Series element under my_node from _series, in list order, creating the
        /// element if it is missing. RemoveAll clears any old entries first, so the XML holds
        /// exactly the current series. The y_axis setter calls this after an axis change.
        /// </summary>
        private void updateSeriesXml()
        {
            XmlDocument doc = this.my_node.OwnerDocument;
            XmlNode node = this.my_node["Series"];
            if (node == null)
            {
                node = doc.CreateElement("Series");
                this.my_node.AppendChild(node);
            }
            node.RemoveAll();
            foreach (UIChartSerie serie in this._series)
            {
                XmlElement elem = doc.CreateElement("Serie");
                serie.updateNode(ref elem);
                node.AppendChild(elem);
            }
        }

        /// <summary>
        /// Always false for this component.
        /// </summary>
        public override bool SupportPinCode()
        {
            return false;
        }

        /// <summary>
        /// Blocks removing an axis while a series refers to it, matching on label text rather than
        /// object identity. If two axes share a label, removing either one is refused while any
        /// series uses that label. The first match shows an error box and returns false; true means
        /// no series matched. The argument must be a UIChartAxis, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal bool CanRemove(object uiChartAxisObject)
        {
            UIChartAxis uiChartAxis = (UIChartAxis)uiChartAxisObject;
            foreach(UIChartSerie serie in this.series)
            {
                if(serie.axis.label == uiChartAxis.label)
                {
                    ResourceManager rm = new ResourceManager(typeof(Resources.UIChart));
                    string message = rm.GetString("removeUsedAxisMessage", Thread.CurrentThread.CurrentUICulture);
                    // The localised text receives the axis label as argument 0 and the series
                    // label as argument 1.
                    message = string.Format(message, uiChartAxis.label, serie.label);
                    string caption = rm.GetString("removeUsedAxisCaption", Thread.CurrentThread.CurrentUICulture);
                    MessageBox.Show(commonDefs.main_form, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A new ResourceManager is created on every call, and its loaded resource sets
                    // are released before returning.
                    rm.ReleaseAllResources();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Always false for this component.
        /// </summary>
        public override bool SupportIntegratedText()
        {
            return false;
        }

        /// <summary>
        /// Hidden from the grid; the setter only updates the "type" attribute and visibility and,
        /// unlike the other setters, sends no set_qt_obj_property call.
        /// </summary>
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(40)]
        [Browsable(false)]
        public UIChartType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
                ((XmlElement)this.my_node).SetAttribute("type", ((int)_type).ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Stored in XML as "True" or "False" and forwarded as showLegend. The visibility refresh
        /// currently changes only interval, which depends on show_bar.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(43)]
        [Browsable(true)]
        public bool show_legend
        {
            get { return this._show_legend; }
            set
            {
                this._show_legend = value;
                ((XmlElement)this.my_node).SetAttribute("show_legend", this._show_legend.ToString());
                set_qt_obj_property(this._guid, "showLegend", this._show_legend.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Forwarded as legendOverlay; the stored "True"/"False" text is read back by init's check
        /// for "True".
        /// </summary>
        [MultiSelect(SupportMultiSelect=false)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(44)]
        [Browsable(true)]
        public bool legend_overlaid
        {
            get { return this._legend_overlaid; }
            set
            {
                this._legend_overlaid = value;
                ((XmlElement)this.my_node).SetAttribute("legend_overlaid", this._legend_overlaid.ToString());
                set_qt_obj_property(this._guid, "legendOverlay", this._legend_overlaid.ToString());
            }
        }

        /// <summary>
        /// Shown as position but stored under legend_pos as an integer, the same attribute that
        /// init parses with int.Parse.
        /// </summary>
        [MultiSelect(SupportMultiSelect = false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(45)]
        [Browsable(true)]
        public UIChartLegendPosition position
        {
            get { return this._legend_position; }
            set
            {
                this._legend_position = value;
                ((XmlElement)this.my_node).SetAttribute("legend_pos", ((int)this._legend_position).ToString());
                set_qt_obj_property(this._guid, "legendPosition", ((int)this._legend_position).ToString());
            }
        }

        /// <summary>
        /// The setter sends the OuterXml of the X_axis_list element that already exists in my_node
        /// and does not rebuild it from the new list. That element must therefore exist and already
        /// reflect the change, otherwise the indexer returns null and OuterXml throws.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(UIChartXAxisCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(50)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<UIChartAxis> x_axis
        {
            get { return this._x_axis; }
            set 
            { 
                this._x_axis = value;
                set_qt_obj_property(this._guid, "chart_x_axis", this.my_node["X_axis_list"].OuterXml);
            }

        }

        /// <summary>
        /// Like x_axis, the current Y_axis_list XML is sent as it is. The Series XML is then
        /// rewritten from _series, so series entries are serialised again after every axis change.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(UIChartYAxisCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(51)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<UIChartAxis> y_axis
        {
            get { return this._y_axis; }
            set 
            { 
                this._y_axis = value;
                set_qt_obj_property(this._guid, "chart_y_axis", this.my_node["Y_axis_list"].OuterXml);
                this.updateSeriesXml();
            }

        }

        /// <summary>
        /// Sends the Series element already in my_node; the new list is not serialised here.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(UIChartSeriesCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(52)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<UIChartSerie> series
        {
            get { return this._series; }
            set
            {
                this._series = value;
                set_qt_obj_property(this._guid, "chart_series", this.my_node["Series"].OuterXml);
            }

        }

        /// <summary>
        /// Unlike show_legend, this is stored as "1" or "0"; init accepts either form. Changing it
        /// refreshes whether interval is shown.
        /// </summary>
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(60)]
        [Browsable(true)]
        public bool show_bar
        {
            get { return this._show_bar; }
            set
            {
                this._show_bar = value;
                ((XmlElement)this.my_node).SetAttribute("show_bar", this._show_bar ? "1" : "0");
                set_qt_obj_property(this._guid, "showBar", this._show_bar.ToString());
                UpdatePropertyGridVisibleItems();
            }
        }

        /// <summary>
        /// Only the data_interval attribute is updated; no set_qt_obj_property call is made for
        /// this property.
        /// </summary>
        [MultiSelect(SupportMultiSelect = false)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(62)]
        [Browsable(true)]
        public UIChartInterval interval
        {
            get { return this._interval; }
            set
            {
                this._interval = value;
                string value_str = ((int)value).ToString();
                ((XmlElement)this.my_node).SetAttribute("data_interval", value_str);
            }
        }
    }

    /// <summary>
    /// One chart axis. Its fields come from an Axis XML element through init and go back through
    /// updateNode. Which range properties the grid shows depends on the axis type and custom_range.
    /// </summary>
    public class UIChartAxis: CollectibleObject
    {
        private int _index;
        private UIChartAxisType _type;
        /// <summary>
        /// Keeps the back-reference to the chart out of Newtonsoft JSON output; the parent property
        /// below is excluded the same way.
        /// </summary>
        [JsonIgnore]
        private UIChart _parent;
        private string _label = string.Empty;
        private bool _show_label;
        private bool _show_grids;
        private UIChartAxisPosition _position;
        private bool _custom_range;
        /// <summary>
        /// The three range values are written to XML only when _custom_range is true, and init
        /// reads them only when the custom_range attribute is present.
        /// </summary>
        private double _y_min;
        private double _y_max;
        private double _y_step;

        public override string GetDefaultName()
        {
            return Resources.UIChartAxis.default_name;
        }

        /// <summary>
        /// Every constructor starts with labels and grids shown and position normal. Each ends with
        /// updateProperties so grid visibility matches the initial type; with _custom_range false,
        /// y_min, y_max and y_step start hidden.
        /// </summary>
        public UIChartAxis()
        {
            _show_label = true;
            _show_grids = true;
            _position = UIChartAxisPosition.normal;
            _type = UIChartAxisType.y;
            this.updateProperties();
        }

        public UIChartAxis(UIChart par) 
        {
            _parent = par;
            _show_label = true;
            _show_grids = true;
            _position = UIChartAxisPosition.normal;
            _type = UIChartAxisType.y;
            this.updateProperties();
        }

        public UIChartAxis(int ind)
        {
            _index = ind;

            this._show_label = true;
            this._show_grids = true;
            _position = UIChartAxisPosition.normal;
			this._type = UIChartAxisType.y;
			 
            this.updateProperties();
        }

        /// <summary>
        /// The only constructor that sets both a label and an explicit axis type;
        /// AdditionalInitToXmlElem uses it for the default x and y axes.
        /// </summary>
        public UIChartAxis(int ind, string name, UIChartAxisType t, UIChart par)
        {
            _parent = par;
            _index = ind;
            this._label = name;
            this._type = t;

            this._show_label = true;
            this._show_grids = true;
            _position = UIChartAxisPosition.normal;
            this._type = t;

            this.updateProperties();
        }

        /// <summary>
        /// Copies through the base Clone, then sets the copy's parent to this axis's parent so both
        /// refer to the same chart.
        /// </summary>
        public UIChartAxis Clone()
        {
            UIChartAxis axis = (UIChartAxis)base.Clone();
            axis.parent = this.parent;
            return axis;
        }

        /// <summary>
        /// index is required: GetAttribute returns an empty string for a missing attribute, and
        /// int.Parse then throws FormatException. A missing show_label or show_grids reads as
        /// false, unlike the constructor default of true. If custom_range is absent, the range
        /// fields keep their current values. Range values are assigned straight to the fields,
        /// which bypasses the min/max checks in the setters, so the order of the XML attributes
        /// does not matter.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement elem = (XmlElement)node;

            this._index = int.Parse(elem.GetAttribute("index"));
            this._label = elem.GetAttribute("label");
            if (node.Attributes["type"] != null)
            {
                this._type = (UIChartAxisType)int.Parse(elem.GetAttribute("type"));
            }
            else
            {
                this._type = UIChartAxisType.y;
            }
            this._show_label = (elem.GetAttribute("show_label") == "1" || elem.GetAttribute("show_label") == "True");
            this._show_grids = (elem.GetAttribute("show_grids") == "1" || elem.GetAttribute("show_grids") == "True");
            if (node.Attributes["position"] != null)
            {
                this._position = (UIChartAxisPosition)int.Parse(elem.GetAttribute("position"));
            }
            else
            {
                this._position = UIChartAxisPosition.normal;
            }

            if (node.Attributes["custom_range"] != null)
            {
                this._custom_range = (elem.GetAttribute("custom_range") == "1" || elem.GetAttribute("custom_range") == "True");
                if (node.Attributes["y_max"] != null)
                {
                    // A comma is replaced by the invariant decimal point before parsing, so "2,5"
                    // and "2.5" both give 2.5 whatever the current culture.
                    this._y_max = double.Parse(elem.GetAttribute("y_max").Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                if (node.Attributes["y_min"] != null)
                {
                    this._y_min = double.Parse(elem.GetAttribute("y_min").Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                if (node.Attributes["y_step"] != null)
                {
                    this._y_step = double.Parse(elem.GetAttribute("y_step").Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }

            this.updateProperties();
        }

        /// <summary>
        /// custom_range is written as "True"/"False", while show_label and show_grids use "1"/"0";
        /// init accepts either form. Range values use invariant formatting, so 2.5 is always
        /// written as "2.5". position is written for x axes too, even though the grid never shows
        /// it for them.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", this._index.ToString());
            node.SetAttribute("label", this._label);
            node.SetAttribute("type", ((int)_type).ToString());

            node.SetAttribute("custom_range", _custom_range.ToString());
            if (_custom_range)
            {
                node.SetAttribute("y_min", _y_min.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                node.SetAttribute("y_max", _y_max.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                node.SetAttribute("y_step", _y_step.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }

            node.SetAttribute("show_label", this._show_label ? "1" : "0");
            node.SetAttribute("show_grids", this._show_grids ? "1" : "0");
            node.SetAttribute("position", ((int)this._position).ToString());
        }

        /// <summary>
        /// Called by the constructors, init and the type and custom_range setters, so grid
        /// visibility follows every change to those two values.
        /// </summary>
        public void updateProperties()
        {
            this.UpdatePropertyGridVisibleItems();
        }

        /// <summary>
        /// position and custom_range are shown only for y axes, and y_min, y_max and y_step only
        /// for a y axis with custom_range on. For example, an x axis hides all five, and a y axis
        /// with custom_range false shows only position and custom_range.
        /// </summary>
        private void UpdatePropertyGridVisibleItems()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            BrowsableAttribute attribute;
            attribute = (BrowsableAttribute)properties["position"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, _type == UIChartAxisType.y);
            attribute = (BrowsableAttribute)properties["custom_range"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, _type == UIChartAxisType.y);
            attribute = (BrowsableAttribute)properties["y_min"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, _type == UIChartAxisType.y && _custom_range);
            attribute = (BrowsableAttribute)properties["y_max"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, _type == UIChartAxisType.y && _custom_range);
            attribute = (BrowsableAttribute)properties["y_step"].Attributes[typeof(BrowsableAttribute)];
            attribute.GetType().GetField(commonDefs.BrowsableField, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(attribute, _type == UIChartAxisType.y && _custom_range);
        }

        [PropertyOrder(1)]
        [Browsable(false)]
        [IgnoreGridView()]
        public int index
        {
            get { return this._index; }
            set { this._index = value; }

        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(2)]
        [Browsable(false)]
        [IgnoreGridView()]
        public UIChartAxisType type
        {
            get { return this._type; }
            set 
            { 
                this._type = value;
                // Visibility is recomputed because position and the range fields depend on the
                // type.
                updateProperties();
            }

        }

        [PropertyOrder(3)]
        [Browsable(true)]
        public string label
        {
            get { return this._label; }
            set { this._label = value; }

        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(4)]
        [Browsable(true)]
        public bool show_label
        {
            get { return this._show_label; }
            set { this._show_label = value; }

        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(9)]
        [Browsable(true)]
        public bool show_grids
        {
            get { return this._show_grids; }
            set { this._show_grids = value; }

        }

        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(10)]
        [Browsable(false)]
        [IgnoreGridView()]
        public UIChartAxisPosition position
        {
            get { return this._position; }
            set { this._position = value; }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(14)]
        [Browsable(true)]
        public bool custom_range
        {
            get { return this._custom_range; }
            set 
            { 
                this._custom_range = value;
                // Turning the range on or off shows or hides y_min, y_max and y_step immediately.
                updateProperties();
            }
        }

        /// <summary>
        /// Rejects a maximum below the current minimum with FormatException. The JSON Order places
        /// y_max before y_min. Read back in that order, both start at 0: max 10 is accepted first,
        /// then min 2. Taking min 2 first would fail, because 2 &gt; 0.
        /// </summary>
        [PropertyOrder(15)]
        [Browsable(true)]
        [JsonProperty(Order = 1)]
        public double y_max
        {
            get { return this._y_max; }
            set 
            {
                // An equal minimum is allowed, so y_min = y_max = 5 is accepted.
                if (this._y_min > value)
                    throw new FormatException();
                this._y_max = value;
            }
        }

        [PropertyOrder(16)]
        [Browsable(true)]
        [JsonProperty(Order = 2)]
        public double y_min
        {
            get { return this._y_min; }
            set
            {
                // Mirrors the y_max check: with y_max at 10, y_min 10 is accepted and 10.5 throws.
                if (value > this._y_max)
                    throw new FormatException();
                this._y_min = value;
            }
        }

        [PropertyOrder(18)]
        [Browsable(true)]
        [IgnoreGridView()]
        public double y_step
        {
            get { return this._y_step; }
            set
            {
                // Applies only when the range is positive. With min 0 and max 10, a step of 10
                // throws and 9.5 is accepted; while max equals min, for example both 0, any step
                // is accepted.
                if (value >= this._y_max - this._y_min && this._y_max > this._y_min)
                    throw new FormatException();
                this._y_step = value;
            }
        }

        /// <summary>
        /// Hidden from the grid, grid views and JSON; it is set by the constructors that take a
        /// chart and copied by Clone.
        /// </summary>
        [PropertyOrder(40)]
        [Browsable(false)]
        [JsonIgnore]
        [IgnoreGridView()]
        public UIChart parent
        {
            get { return this._parent; }
            set { this._parent = value; }
        }
    }
}
