/*
 * Adds a trend-line size type to the weather widget. The size is stored on my_node as the enum
 * name, sent to the Qt object as sizeType and read back in init with small as the default.
 */
using System.ComponentModel;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.ModColorDialog;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using Utils;
using System.Windows.Forms.Design;
using commComponents.GlobalizedPropertyGrid;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 20)]
    public class UIMeteoTrendLine : UIMeteo
    {
        private UIWidgetSizeTypeEnum _SizeType;

        //SizeType
        [TypeConverter(typeof(TrendLineSizeConverter))]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(11)]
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
                string param = ((int)value).ToString();
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // The solid button row inherited from the base is hidden for this widget.
            SetVisibility("solid_btn", false);
        }
        public override void init(XmlNode XmlCfg, int page, int funct)
        {
            base.init(XmlCfg, page, funct);
            XmlElement elem = (XmlElement)XmlCfg;

            // Read only after base.init has loaded the rest of the node.
            _SizeType = elem.GetAttributeAsEnum<UIWidgetSizeTypeEnum>("size_type", UIWidgetSizeTypeEnum.small);
        }
    }
}
