/*
 * Extends the RGB LED widget with a trend-line size type and an optional brightness background
 * colour. Setters write the field, an attribute on my_node and a property on the Qt object
 * addressed by _guid. The brightness toggle refreshes the property grid, so brightness_color
 * appears only while brightness is on. init reads the extra attributes after the base has loaded
 * its own.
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
using System.Xml.XPath;
using UndoMethods;
using sysComponents;
using System.Linq.Expressions;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 2)]
    public class UILedRGBTrendLine : UILedRGB
    {
        private UIWidgetSizeTypeEnum _SizeType;
        private bool _brightness;
        private MyColor _brightness_color;

        [TypeConverter(typeof(TrendLineSizeConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(11)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get { return _SizeType; }
            set
            {
                _SizeType = value;
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        [TypeConverter(typeof(MyBoolConverter))]
        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(510)]
        public virtual bool brightness
        {
            get { return _brightness; }
            set
            {
                // An unchanged value writes nothing and does not refresh the grid.
                if (value != _brightness)
                {
                    _brightness = value;
                    XmlElement elem = (XmlElement)my_node;
                    elem.SetAttribute("brightness", value ? "1" : "0");
                    set_qt_obj_property(_guid, "isBrightnessBg", value.ToString());
                    updatePropertyEditorWhenSelected();
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(MyColor), "0,0,0")]
        [Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
        [MultiSelect(SupportMultiSelect = false)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(511)]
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

        public override void updatePropertyEditorWhenSelected()
        {
            // Hides the base transform, scaling, graphic and background rows, and leaves
            // brightness_color visible only while _brightness is true.
            base.updatePropertyEditorWhenSelected();
            SetVisibility("Scala", false);
            SetVisibility("Mirror", false);
            SetVisibility("rotation", false);
            SetVisibility("Posizione", false);
            SetVisibility("obj_scale_policy", false);
            SetVisibility("Graphic", false);

            SetVisibility("bg_visible", false);
            
            SetVisibility("bg_color", false);
            SetVisibility("bg_opacity", false);
            SetVisibility("bg_radius", false);
            SetVisibility("bg_size", false);
            SetVisibility("bg_border_thickness", false);
            SetVisibility("bg_border_color", false);
            SetVisibility("internal_obj_scale", false);
            SetVisibility("brightness_color", _brightness);
        }

        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);

            XmlElement elem = (XmlElement)XmlCfg;
            // Missing attributes give the small size and brightness off.
            _SizeType = elem.GetAttributeAsEnum<UIWidgetSizeTypeEnum>("size_type", UIWidgetSizeTypeEnum.small);
            
            _brightness = elem.GetAttributeAsBoolean("brightness", false);
            String _brightness_color_str;
            // Without a saved colour, the parameterless MyColor is used.
            if (elem.GetAttributeAsString("brightness_color", out _brightness_color_str))
                _brightness_color = new MyColor(_brightness_color_str);
            else
                _brightness_color = new MyColor();
        }
    }
}
