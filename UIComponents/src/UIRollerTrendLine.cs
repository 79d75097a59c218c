/*
 * Adds a size type and an optional brightness background to the roller widget, stored on the XML
 * node and mirrored to the Qt object. init reads size_type (default small), brightness (default
 * false) and brightness_color, falling back to _defaultBrightnessColor. Size and movement type
 * constrain each other: choosing Both forces medium size, and smallLong is refused while the
 * movement type is Both. AdditionalInitToXmlElem seeds the default colour in a new element.
 */
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using UIComponents.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using commComponents.ModColorDialog;
using Utils;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 20)]
    public class UIRollerTrendLine : UIRoller
    {
        /// <summary>
        /// Shared by the field initializer, the DefaultValue attribute, init's fallback and
        /// AdditionalInitToXmlElem, so all four agree.
        /// </summary>
        private const string _defaultBrightnessColor = "64,194,215";

        private UIWidgetSizeTypeEnum _SizeType;
        private bool _brightness;
        private MyColor _brightness_color = new MyColor(_defaultBrightnessColor);


        [TypeConverter(typeof(TrendLineSizeConverter))]
        [PropertyOrder(20), Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get 
            { 

                return _SizeType; 
            }
            set
            {
                // Refuses this pair with a message box and returns, leaving the size, the XML and
                // Qt unchanged.
                if (movement_type == UIRollerMovementType.Both && value == UIWidgetSizeTypeEnum.smallLong)
                {
                    MessageBox.Show(commonDefs.main_form, strings.InvalidSizeCombination);
                    return;
                }
                _SizeType = value;
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(21), Browsable(true)]
        public virtual bool brightness
        {
            get
            {
                return _brightness;
            }
            set
            {
                // Skipping an unchanged value avoids rewriting the XML and refreshing the grid
                // needlessly.
                if (value != _brightness)
                {
                    _brightness = value;
                    ((XmlElement)my_node).SetAttribute("brightness", value ? "1" : "0");
                    set_qt_obj_property(_guid, "isBrightnessBg", value.ToString());
                    // Refreshes the grid so brightness_color appears or disappears with the flag.
                    updatePropertyEditorWhenSelected();
                }
            }
        }

        [Editor(typeof(MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(typeof(MyColor), _defaultBrightnessColor)]
        [PropertyOrder(22), Browsable(true), MultiSelect(SupportMultiSelect = false)]
        public virtual MyColor brightness_color
        {
            get
            {
                return _brightness_color;
            }
            set {
                _brightness_color = value;
                ((XmlElement)my_node).SetAttribute("brightness_color", value.ToString());
                // The XML keeps the colour's string form, while Qt receives its hex form.
                set_qt_obj_property(_guid, "brightnessBg", value.GetHexString());
            }
        }


        [TypeConverter(typeof(MyEnumExpandableConverter))]
        [PropertyOrder(41), Browsable(true), IgnoreSetUndo]
        public override UIRollerMovementType movement_type
        {
            get 
            {
                return base.movement_type; 
            }
            set 
            { 
                base.movement_type = value;
                
                if (value == UIRollerMovementType.Both)
                {
                    // Set through the property, so the XML and Qt are updated too. This keeps
                    // smallLong from surviving a switch to Both.
                    this.SizeType = UIWidgetSizeTypeEnum.medium;
                }
            }
        }


        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Hides the inherited layout and background settings, which this widget does not use.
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

            // The colour is only editable while the brightness background is on.
            SetVisibility("brightness_color", _brightness);
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            var xmlCfgAsElem = (XmlElement)XmlCfg;

            // init only fills the fields; it pushes nothing to Qt and writes nothing to the XML.
            _SizeType = xmlCfgAsElem.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.small);
            _brightness = xmlCfgAsElem.GetAttributeAsBoolean("brightness", false);
            string tmpColor;
            if (xmlCfgAsElem.GetAttributeAsString("brightness_color", out tmpColor))
                _brightness_color = new MyColor(tmpColor);
            else
                _brightness_color = new MyColor(_defaultBrightnessColor);
        }


        /// <summary>
        /// Labels from ETS and text from labels are both turned off for this widget.
        /// </summary>
        public override bool SupportLabelFromEts()
        {
            return false;
        }
        public override bool SupportTextFromLabel()
        {
            return false;
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            base.AdditionalInitToXmlElem(ref elem);
            // A new element starts with the default brightness colour, so init finds it on first
            // load.
            elem.SetAttribute("brightness_color", _defaultBrightnessColor);
            return true;
        }
    }
}
