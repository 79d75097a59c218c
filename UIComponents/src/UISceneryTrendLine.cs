/*
 * A scenery widget adds a size type, read from size_type and falling back to small when the
 * attribute is absent. Changes are written back to the XML node and sent to the displayed object
 * as sizeType.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.ComponentModel;
using System.Xml;
using Utils;

namespace UIComponents
{
    [IsAWidget]
    [UIComponentPriority(200, 10)]
    
    public class UISceneryTrendLine : UIScenery

    {
        private UIWidgetSizeTypeEnum _SizeType;
        public override void init(XmlNode _XmlCfg, int page, int funct)
        {
            
            base.init(_XmlCfg, page, funct);
            XmlElement xe = (XmlElement)_XmlCfg;
           
            _SizeType = xe.GetAttributeAsEnum(
            "size_type",
            UIWidgetSizeTypeEnum.small
            );
            
        }
        [TypeConverter(typeof(TrendLineSizeConverter))]
        [PropertyOrder(20)]
        [Browsable(true)]
        public UIWidgetSizeTypeEnum SizeType
        {
            get
            {
                return _SizeType;
            }
            set
            {
               
                // Any enum value is stored as given; there is no rule like the multibutton's,
                // which forces big.
                _SizeType = value;
                ((XmlElement)my_node).SetAttribute("size_type", _SizeType.ToString());
                set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
            }
        }
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
        }
    }
}
