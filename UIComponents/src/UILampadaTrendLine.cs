/*
 * Adds a trend-line look to the lamp widget: a size type, a brightness background colour and
 * optional side buttons with text. Setters store the field, mirror it to an attribute on my_node
 * and forward it to the Qt object by _guid; most of them do nothing when the value is unchanged.
 * updatePropertyEditorWhenSelected reveals the dependent rows in a chain. init replaces the base
 * graphic states with five switch states before calling the base, then reads the extra attributes.
 * UpdateImagesInInterface sends the two button images after the base images.
 */
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.ModColorDialog;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using Utils;
using System;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Xml.XPath;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 0)]
    public class UILampadaTrendLine : UILampada
    {
        /// <summary>
        /// The same constant feeds the field initializer, the DefaultValue attribute,
        /// AdditionalInitToXmlElem and init's fallback, so all four agree on the default colour.
        /// </summary>
        private const string _defaultBrightnessColor = "242,177,87";

        private string _LeftText;
        private string _RightText;
        private bool _TextOnButtons;
        private UIWidgetSizeTypeEnum _SizeType;
        private bool _brightness;
        private MyColor _brightness_color = new MyColor(_defaultBrightnessColor);
        private bool _use_buttons;

        [TypeConverter(typeof(TrendLineSizeConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(20)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get { return _SizeType; }
            set
            {
                _SizeType = value;
                string param = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(21)]
        public virtual bool brightness
        {
            get { return _brightness; }
            set
            {
                // When nothing changed, the XML write, the Qt update and the grid refresh are all
                // skipped.
                if (value != _brightness)
                {
                    _brightness = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("brightness", value == true ? "1" : "0");
                    set_qt_obj_property(_guid, "isBrightnessBg", value.ToString());
                    // The refresh shows or hides brightness_color to match the new value.
                    updatePropertyEditorWhenSelected();
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(MyColor), _defaultBrightnessColor)]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [MultiSelect(SupportMultiSelect = false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(22)]
        public virtual MyColor brightness_color
        {
            get { return _brightness_color; }
            set
            {
                _brightness_color = value;
                XmlElement elem = (XmlElement)my_node;
                elem.SetAttribute("brightness_color", value.ToString());
                // The XML keeps MyColor.ToString() while Qt receives GetHexString().
                set_qt_obj_property(_guid, "brightnessBg", value.GetHexString());
            }
        }

        /// <summary>
        /// Sets up a newly created element: solid_btn is set to "1" with an empty namespace, and
        /// the default brightness colour is seeded.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);

            // All Color Button
            elem.SetAttribute("solid_btn", "", "1");
            elem.SetAttribute("brightness_color", _defaultBrightnessColor);

            return true; // File changed
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Each row needs the one before it: use_buttons shows unless acc_type is dimm,
            // TextOnButtons also needs _use_buttons, and both texts also need _TextOnButtons.
            // Example: a lamp that is not dimm, with buttons on and text off, shows use_buttons
            // and TextOnButtons but hides LeftText and RightText.
            bool dimm_visible = acc_type != UILampadaAccType.dimm;
            SetVisibility("use_buttons", dimm_visible);
            dimm_visible &= _use_buttons;
            SetVisibility("TextOnButtons", dimm_visible);
            dimm_visible &= _TextOnButtons;
            SetVisibility("RightText", dimm_visible);
            SetVisibility("LeftText", dimm_visible);
            SetVisibility("brightness_color", _brightness);
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(30)]
        public bool use_buttons
        {
            get { return _use_buttons; }
            set
            {
                _use_buttons = value;
                ((XmlElement)my_node).SetAttribute("with_buttons", value.ToString());
                set_qt_obj_property(_guid, "withBtn", value.ToString());
                // Refreshes the grid so the TextOnButtons and text rows follow the new value.
                updatePropertyEditorWhenSelected();
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(31)]
        public virtual bool TextOnButtons
        {
            get { return _TextOnButtons; }
            set
            {
                if (value != _TextOnButtons)
                {
                    _TextOnButtons = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("buttons_text", value == true ? "1" : "0");
                    set_qt_obj_property(_guid, "btnWithTxt", value.ToString());
                    updatePropertyEditorWhenSelected();
                }
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(32)]
        public virtual string LeftText
        {
            get { return _LeftText; }
            set
            {
                if (value != _LeftText)
                {
                    _LeftText = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("left_text", value);
                    set_qt_obj_property(_guid, "leftText", value);
                }
            }
        }

        [Browsable(false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(33)]
        public virtual string RightText
        {
            get { return _RightText; }
            set
            {
                if (value != _RightText)
                {
                    _RightText = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("right_text", value);
                    set_qt_obj_property(_guid, "rightText", value);
                }
            }
        }

        public override void init(XmlNode _XmlCfg, int page, int funct)
        {
            // States must be in place before base.init. Indices 3 and 4 are read by
            // UpdateImagesInInterface, and DIMMERED reuses the ON default image.
            _graphicStates.Clear(); //remove default states
            _graphicStates.Add(new UIGraphicState("OFF", false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("ON", false, "switch_0_1"));
            _graphicStates.Add(new UIGraphicState("DIMMERED", false, "switch_0_1"));
            _graphicStates.Add(new UIGraphicState("OFF BUTTON", false, "switch_0_0"));
            _graphicStates.Add(new UIGraphicState("ON BUTTON", false, "switch_0_1"));

            base.init(_XmlCfg, page, funct);
            XmlElement elem = (XmlElement)_XmlCfg;
            // Button flags default to off when absent, and the size falls back to small.
            _use_buttons = elem.GetAttributeAsBoolean("with_buttons", false);
            _TextOnButtons = elem.GetAttributeAsBoolean("buttons_text", false);
            _LeftText = elem.GetAttributeAsString("left_text");
            _RightText = elem.GetAttributeAsString("right_text");
            _SizeType = elem.GetAttributeAsEnum<UIWidgetSizeTypeEnum>("size_type", UIWidgetSizeTypeEnum.small);
            
            _brightness = elem.GetAttributeAsBoolean("brightness", false);
            String _brightness_color_str;
            // A missing brightness_color falls back to the shared default, the same value the
            // DefaultValue attribute declares.
            if (elem.GetAttributeAsString("brightness_color", out _brightness_color_str))
                _brightness_color = new MyColor(_brightness_color_str);
            else
                _brightness_color = new MyColor(_defaultBrightnessColor); //default value

            FontEnabled = false; // Do not refresh at every change
            FontSelected = null; // To save some space in Qt we do not report font to Qt if not in use
        }

        /// <summary>
        /// Both overrides answer false, turning off these two base features for this widget.
        /// </summary>
        public override bool SupportLabelFromEts()
        {
            return false;
        }
        public override bool SupportTextFromLabel()
        {
            return false;
        }

        protected override void UpdateImagesInInterface()
        {
            base.UpdateImagesInInterface();

            // The left button shows the ON BUTTON image (index 4) and the right one shows the OFF
            // BUTTON image (index 3).
            set_qt_obj_property(_guid, "leftImg", _graphicStates[4].imgRef);
            set_qt_obj_property(_guid, "rightImg", _graphicStates[3].imgRef);
        }                
    }
}
