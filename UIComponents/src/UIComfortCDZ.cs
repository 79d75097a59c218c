/*
 * Binds a display widget to a controller and one of its devices found in the project, and keeps
 * its settings as attributes on its XML node. init reads the indexes, the step, the temperature
 * range and the modes from the node, finds the controller among the objects returned by
 * searchObjByType, and then finds the device in that controller's devices. After that, the
 * property setters write each change straight back to my_node, so the fields and the node stay in
 * step. generateCommunicationObj copies the device's communication object indexes onto the output
 * element. HVACModesConverter and CDZModesCheckedListBoxUITypeEditor show and edit the four-flag
 * Modes array in the property grid, always indexed heating, cooling, fan, dehumidification.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using UIComponents.Resources;

using sysComponents;

namespace UIComponents
{
    [UIComponentPriority(0, 11)]
    public class UIComfortCDZ : UIflashObj
    {

        /// <summary>
        /// Set by init to the first controller whose _index equals _cdz_ctrl_index. It is not
        /// cleared before that search, so it keeps its earlier value when nothing matches.
        /// </summary>
        private SysCDZController _m_cdz_controller = null;

        /// <summary>
        /// Becomes -1 when the node has no cdz_controller_index attribute; then only a controller
        /// whose _index is -1 would match.
        /// </summary>
        private int _cdz_ctrl_index = 0;

        /// <summary>
        /// Looked up by _cdz_index in the controller's devices, both in init and again at the start
        /// of generateCommunicationObj.
        /// </summary>
        private SysCDZDevice _m_cdz = null;

        /// <summary>
        /// A value of -1 means no device, and generateCommunicationObj then writes nothing.
        /// </summary>
        private int _cdz_index = 0;

        /// <summary>
        /// These defaults are restored at the start of every init. The setters keep the rule
        /// _min_temp &lt; _max_temp.
        /// </summary>
        private int _min_temp = 14;

        private int _max_temp = 35;

        /// <summary>
        /// The step setter never stores less than 0.1. init reads the attribute without that lower
        /// bound.
        /// </summary>
        private double _step = 0.1;

        /// <summary>
        /// Flags in the fixed order h, c, f, d; by default all four modes are enabled.
        /// </summary>
        private bool[] _modes = new bool[] { true, true, true, true };

        public UIComfortCDZ()
        {
            this.TypeForTrendLine = typeof(UIComfortCDZTrendLine);
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            // The base init runs first; every attribute below is then read from the same XmlCfg.
            base.init(XmlCfg, page, funct);

            if (XmlCfg.Attributes["cdz_controller_index"] != null)
            {
                // int.Parse throws on a value that is not a number, unlike the TryParse calls used
                // for step and the temperatures.
                _cdz_ctrl_index = int.Parse(XmlCfg.Attributes["cdz_controller_index"].Value);
            }
            else
            {
                _cdz_ctrl_index = -1;
            }

            // When the attribute is missing, the current _step (0.1 on a fresh object) is written
            // to the node so that it is saved.
            if ((XmlCfg.Attributes["step"] != null))
            {
                if ((XmlCfg.Attributes["step"] != null))
                {
                    // The invariant culture makes "0.5" parse the same under any locale. If
                    // parsing fails, TryParse sets _step to 0.
                    Double.TryParse(XmlCfg.Attributes["step"].Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out _step);
                }
            }
            else
            {
                ((XmlElement)XmlCfg).SetAttribute(("step"), _step.ToString(CultureInfo.InvariantCulture));
            }

            // The default is reset before parsing so that a repeated init does not keep an older
            // value. A value that fails to parse gives 0.
            _min_temp = 14;
            XmlAttribute min_temp_attr = XmlCfg.Attributes["min_temp"];
            if ((min_temp_attr != null))
            {
                Int32.TryParse(min_temp_attr.Value, out _min_temp);
            }

            _max_temp = 35;
            XmlAttribute max_temp_attr = XmlCfg.Attributes["max_temp"];
            if ((max_temp_attr != null))
            {
                Int32.TryParse(max_temp_attr.Value, out _max_temp);
            }

            // The first controller whose _index matches wins. If the list is null, the controller
            // is left as it was.
            List<object> ctrls = searchObjByType(typeof(SysCDZController), true);
            if ((ctrls != null))
            {
                foreach (SysCDZController c in ctrls)
                {
                    if ((c._index == _cdz_ctrl_index))
                    {
                        _m_cdz_controller = c;
                        break;
                    }
                }
            }

            if (XmlCfg.Attributes["cdz_index"] != null)
            {
                // Same parsing rule as cdz_controller_index: a non-numeric value throws, and a
                // missing attribute gives -1.
                _cdz_index = int.Parse(XmlCfg.Attributes["cdz_index"].Value);
            }
            else
            {
                _cdz_index = -1;
            }

            if ((_m_cdz_controller != null))
            {
                // A key that is not found leaves _m_cdz unset. If no controller was found, _m_cdz
                // keeps whatever it held before.
                _m_cdz_controller.devices.TryGetValue(_cdz_index, out _m_cdz);
            }

            // parse modes attribute, comma separated letters: h,c,f,d
            _modes = new bool[4]; // heating, cooling, fan, dehumidification
            // Starts from all false, and only the letters listed are switched on. Tokens are not
            // trimmed: "h,c,x" gives {true,true,false,false}, but "h, c" enables only heating
            // because " c" matches no case. Here init does not apply the at-least-two rule that
            // the Modes setter enforces.
            XmlAttribute modes_attr = XmlCfg.Attributes["modes"];
            if ((modes_attr != null))
            {
                string[] tokens = modes_attr.Value.Split(',');
                foreach (string tok in tokens)
                {
                    switch (tok)
                    {
                        case "h":
                            _modes[0] = true;
                            break;
                        case "c":
                            _modes[1] = true;
                            break;
                        case "f":
                            _modes[2] = true;
                            break;
                        case "d":
                            _modes[3] = true;
                            break;
                    }
                }
            }
            else
            {
                // Without a modes attribute, all four modes are enabled.
                _modes = new bool[] { true, true, true, true };
            }

            CleanSavedProperties();
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);
            // Every new element gets a fixed 120 by 85 size for both the background and the
            // object.
            elem.SetAttribute("bg_width", "120");
            elem.SetAttribute("bg_height", "85");
            elem.SetAttribute("obj_width", "120");
            elem.SetAttribute("obj_height", "85");
            return true;
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xml_updating_elem = (XmlElement)oggetto;
            XmlDocument root = oggetto.OwnerDocument;

            // The device is looked up again here, so the output follows the controller's current
            // device list. An attribute is added only for a communication object that exists;
            // attributes already on the element are never removed. Note that the actual
            // temperature is written as actual_temp_comm_obj. The method returns true whether or
            // not anything was written.
            if (((_cdz_index != -1) && (_m_cdz_controller != null)))
            {
                _m_cdz_controller.devices.TryGetValue(_cdz_index, out _m_cdz);
                if ((_m_cdz != null))
                {
                    if ((_m_cdz._mode_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("mode_comm_obj", _m_cdz._mode_comm_obj._index.ToString());
                    }

                    if ((_m_cdz._mode_fb_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("mode_fb_comm_obj", _m_cdz._mode_fb_comm_obj._index.ToString());
                    }

                    if ((_m_cdz._on_off_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("on_off_comm_obj", _m_cdz._on_off_comm_obj._index.ToString());
                    }

                    if ((_m_cdz._temp_set_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("temp_set_comm_obj", _m_cdz._temp_set_comm_obj._index.ToString());
                    }

                    if ((_m_cdz._fan_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("fan_comm_obj", _m_cdz._fan_comm_obj._index.ToString());
                    }

                    if ((_m_cdz._temp_actual_comm_obj != null))
                    {
                        xml_updating_elem.SetAttribute("actual_temp_comm_obj", _m_cdz._temp_actual_comm_obj._index.ToString());
                    }
                }
            }

            return true;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Hides the Graphic, Mirror, scale policy and size properties for this widget in the
            // property grid.
            base.SetPropertyVisibility("Graphic", false);
            base.SetPropertyVisibility("Mirror", false);
            SetVisibility("obj_scale_policy", false);
            SetVisibility("obj_size", false);
        }

        [Browsable(true)]
        [TypeConverter(typeof(UICdzDeviceControllerConverter))]
        [PropertyOrder(86)]
        public SysCDZController cdzController
        {
            get { return _m_cdz_controller; }
            set
            {
                // Only the controller changes. The selected device and _cdz_index are left as they
                // are, and a null value removes the attribute.
                _m_cdz_controller = value;
                if ((value == null))
                {
                    ((XmlElement)(my_node)).RemoveAttribute("cdz_controller_index");
                }
                else
                {
                    ((XmlElement)(my_node)).SetAttribute("cdz_controller_index", _m_cdz_controller.index.ToString());
                }
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(UICdzDeviceConverter))]
        [PropertyOrder(87)]
        public SysCDZDevice cdzDevice
        {
            get { return _m_cdz; }
            set
            {
                _m_cdz = value;
                if ((_m_cdz == null))
                {
                    // A null device is stored as "-1" rather than by removing the attribute, and
                    // init reads "-1" back as no device.
                    _cdz_index = -1;
                }
                else
                {
                    _cdz_index = _m_cdz.index;
                }

                ((XmlElement)(my_node)).SetAttribute("cdz_index", _cdz_index.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(100)]
        public int min_temp
        {
            get { return _min_temp; }
            set
            {
                // A value at or above max is dropped silently. With max 35, setting 35 does
                // nothing and 34 is kept. To move the range to 40..50, set max_temp first.
                if ((value >= _max_temp))
                {
                    return;
                }

                _min_temp = value;
                ((XmlElement)my_node).SetAttribute("min_temp", value.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(101)]
        public int max_temp
        {
            get { return _max_temp; }
            set
            {
                // A value at or below min is dropped silently, which mirrors the min_temp rule.
                if ((value <= _min_temp))
                {
                    return;
                }

                _max_temp = value;
                ((XmlElement)my_node).SetAttribute("max_temp", value.ToString());
            }
        }

        [Browsable(true)]
        [PropertyOrder(101)]
        public double step
        {
            get { return _step; }
            set
            {
                // Values below 0.1 are raised to it, so 0.05 is stored as 0.1. The invariant
                // culture keeps the decimal point as '.'.
                if ((value < 0.1))
                {
                    value = 0.1;
                }

                _step = value;
                ((XmlElement)(my_node)).SetAttribute("step", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        // HVAC operational modes: order must match CDZModesCheckedListBoxUITypeEditor's add order (h, c, f, d)
        [TypeConverter(typeof(HVACModesConverter))]
        [Editor(typeof(CDZModesCheckedListBoxUITypeEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [PropertyOrder(88)]
        [IgnoreSetUndo()]
        [MergableProperty(false)]
        public bool[] Modes
        {
            // The getter returns the live array itself, so whoever holds it shares the object's
            // flags.
            get { return _modes; }
            set
            {
                _modes = value;
                // build comma separated letters for currently enabled modes (order: h,c,f,d)
                string letters = "";
                // The letters are built in h, c, f, d order, so {true,false,true,false} gives
                // "h,f".
                int count = 0;
                if (_modes[0]) { letters = "h,"; count++; }
                if (_modes[1]) { letters += "c,"; count++; }
                if (_modes[2]) { letters += "f,"; count++; }
                if (_modes[3]) { letters += "d,"; count++; }
                // TrimEnd drops the trailing comma left by the last letter that was added.
                letters = letters.TrimEnd(',');
                // ensure at least two modes
                if (count < 2)
                {
                    // With fewer than two modes, for example only fan, the value is forced to
                    // heating plus cooling.
                    letters = "h,c";
                    _modes = new bool[] { true, true, false, false };
                }
                // The same letter string goes to the runtime property modeSupport and to the
                // node's modes attribute, so both agree.
                set_qt_obj_property(_guid, "modeSupport", letters);
                ((XmlElement)(my_node)).SetAttribute("modes", letters);
            }
        }
    }

    /// <summary>
    /// Shows the Modes array in the grid as localized mode names joined by ", ", and parses such
    /// text back into four flags.
    /// </summary>
    public class HVACModesConverter : TypeConverter
    {
        public HVACModesConverter() : base() { }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Offers false and true as the standard values of the grid.
            return new StandardValuesCollection(new bool[] { false, true });
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null)
            {
                if (destinationType == typeof(string))
                {
                    try
                    {
                        // array conversion
                        if ((value is bool[]))
                        {
                            // Index i matches a resource name, so {true,false,false,true} shows as
                            // mode_h + ", " + mode_d. Indexes past 3 are ignored.
                            bool[] arr = (bool[])value;
                            List<string> parts = new List<string>();
                            for (int i = 0; i < arr.Length; i++)
                            {
                                if (arr[i])
                                {
                                    switch (i)
                                    {
                                        case 0:
                                            parts.Add(Resources.UIComfortCDZ.mode_h);
                                            break;
                                        case 1:
                                            parts.Add(Resources.UIComfortCDZ.mode_c);
                                            break;
                                        case 2:
                                            parts.Add(Resources.UIComfortCDZ.mode_f);
                                            break;
                                        case 3:
                                            parts.Add(Resources.UIComfortCDZ.mode_d);
                                            break;
                                    }
                                }
                            }

                            return string.Join(", ", parts);
                        }

                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                    catch
                    {
                        // Any failure while building the text falls back to the base conversion.
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }

            // A null value is shown as an empty string.
            return string.Empty;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if ((sourceType == typeof(string)))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // value is the string shown in UI, for example "Heat, Cool"
            if (value != null)
            {
                if ((value is string))
                {
                    try
                    {
                        // context.Instance must be a UIComfortCDZ. Any failure, including a null
                        // context, ends in the ArgumentException below.
                        UIComfortCDZ comfortObj = (UIComfortCDZ)context.Instance;
                        bool[] modes = new bool[4];
                        if (value.ToString().Length > 0)
                        {
                            char[] delimiters = new char[] { ',' };
                            // trim spaces around words
                            string[] tokens = Array.ConvertAll(value.ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries), p => p.Trim());
                            // prepare flags to detect duplicates
                            bool seenH = false;
                            bool seenC = false;
                            bool seenF = false;
                            bool seenD = false;
                            for (int j = 0; j <= tokens.Length - 1; j++)
                            {
                                // Tokens that match no name are ignored. Only a repeated name
                                // switches modes to the object's live array, and any later tokens
                                // then set flags in that same array.
                                bool tokenOk = true;
                                if (string.Equals(tokens[j], Resources.UIComfortCDZ.mode_h, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!seenH) { modes[0] = true; seenH = true; } else { tokenOk = false; }
                                }
                                else if (string.Equals(tokens[j], Resources.UIComfortCDZ.mode_c, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!seenC) { modes[1] = true; seenC = true; } else { tokenOk = false; }
                                }
                                else if (string.Equals(tokens[j], Resources.UIComfortCDZ.mode_f, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!seenF) { modes[2] = true; seenF = true; } else { tokenOk = false; }
                                }
                                else if (string.Equals(tokens[j], Resources.UIComfortCDZ.mode_d, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!seenD) { modes[3] = true; seenD = true; } else { tokenOk = false; }
                                }

                                // duplicate token -> fall back to the current modes array
                                if (!tokenOk)
                                {
                                    modes = comfortObj.Modes;
                                }
                            }
                        }
                        else
                        {
                            // An empty string keeps the object's current modes.
                            modes = comfortObj.Modes;
                        }

                        // If this array is assigned to Modes, the setter still applies the
                        // at-least-two rule.
                        return modes;
                    }
                    catch
                    {
                        throw new ArgumentException("Can not convert '" + (string)value + "' to type Boolean");
                    }
                }

                return base.ConvertFrom(context, culture, value);
            }

            // A null value converts to an empty array.
            return new bool[0];
        }
    }

    /// <summary>
    /// Edits Modes in a drop-down checked list. The result is written to the object when the list
    /// loses focus, not through the return value.
    /// </summary>
    public class CDZModesCheckedListBoxUITypeEditor: UITypeEditor
    {
        IWindowsFormsEditorService es;
        /// <summary>
        /// One list is reused across edits by the same editor instance.
        /// </summary>
        public CheckedListBox cbx = new CheckedListBox();
        UIComfortCDZ my_ComfortCDZ = null;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override bool IsDropDownResizable
        {
            get { return true; }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            my_ComfortCDZ = (UIComfortCDZ)context.Instance;
            // The editor service comes from the grid's provider and shows the list as a drop-down.
            es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            cbx.CheckOnClick = true;
            // CheckOnClick toggles an item with a single click. The Leave handler is what commits
            // the checked states.
            cbx.Leave += cbx_leave;

            if ((es != null))
            {
                loadListBoxItems((bool[])value);
            }

            es.DropDownControl(cbx);
            // The original value is returned unchanged, because the change reaches Modes through
            // cbx_leave.
            return value;
        }

        private void cbx_leave(object sender, EventArgs e)
        {
            // Starts from all true, and each list item then overwrites the flag at its index. With
            // the usual four items, every flag comes from a checkbox.
            bool[] modes = new bool[] { true, true, true, true };
            for (int i = 0; i <= cbx.Items.Count - 1; i++)
            {
                modes[i] = cbx.GetItemChecked(i);
            }
            // Going through the Modes setter saves the letters and enforces at least two modes.
            my_ComfortCDZ.Modes = modes;
            MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftUp);
        }

        public void loadListBoxItems(bool[] objAdd)
        {
            // Clearing first stops items from doubling when the editor opens again. Items are
            // added in index order h, c, f, d so that item i matches flag i.
            cbx.Items.Clear();
            for (int i = 0; i <= objAdd.Length - 1; i++)
            {
                switch (i)
                {
                    case 0:
                        cbx.Items.Add(Resources.UIComfortCDZ.mode_h, objAdd[i]);
                        break;
                    case 1:
                        cbx.Items.Add(Resources.UIComfortCDZ.mode_c, objAdd[i]);
                        break;
                    case 2:
                        cbx.Items.Add(Resources.UIComfortCDZ.mode_f, objAdd[i]);
                        break;
                    case 3:
                        cbx.Items.Add(Resources.UIComfortCDZ.mode_d, objAdd[i]);
                        break;
                }
            }
        }
    }
}
