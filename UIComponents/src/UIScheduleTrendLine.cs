/*
 * Keeps one widget size choice in step between the XML element's size_type attribute and the
 * displayed object. init reads the attribute after the base init, and the SizeType setter writes
 * the new name to both places.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using sysComponents;
using System.ComponentModel;
using System.Xml;

namespace UIComponents
{
    /// <summary>
    /// Schedule chart widget sized by SizeType; the Graphic and scale-policy rows are hidden.
    /// </summary>
    [IsAWidget]
    [UIComponentPriority(200, 30)]
    public class UIScheduleTrendline : UIflashObj
    {
        private UIWidgetSizeTypeEnum _SizeType;
        
        public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);								
			_SizeType = XmlCfg.GetAttributeAsEnum("size_type", _SizeType);
			
		}
	
		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
			// These calls come after the base call, so the two rows stay hidden whatever
			// visibility the base method set for them.
			this.SetPropertyVisibility("Graphic", false);
			this.SetPropertyVisibility("obj_scale_policy", false);		
		}
		
		public override bool SupportLabelFromEts()
		{
			return false;
		}

		public override bool SupportTextFromLabel()
		{
			return false;
		}

		[Browsable(true)]
        [TypeConverter(typeof(TrendLineSizeConverter))]
		[PropertyOrder(10)]
		public UIWidgetSizeTypeEnum SizeType
		{
			get { return _SizeType; }
			set {
                _SizeType = value;
				((XmlElement)this.my_node).SetAttribute("size_type", _SizeType.ToString());
				// The element and the displayed object receive the same enum name string, so they
				// stay in step.
				set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
			}
		}
        
	}
}
