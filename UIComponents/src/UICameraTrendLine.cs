/*
 * Camera widget variant that adds a size setting and hides the background and inner-scale entries
 * of the property grid. The size setter writes size_type to the XML node and pushes sizeType to
 * the displayed object. init reads the value back without calling the setter, so loading pushes
 * nothing.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using Utils;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using UndoMethods;

namespace UIComponents
{
	[IsAWidget]
	[UIComponentPriority(200, 40)]
	public class UICameraTrendLine : UICamera
	{
		private UIWidgetSizeTypeEnum _SizeType;

		[TypeConverter(typeof(TrendLineSizeConverter))]
		[PropertyOrder(11)]
		[Browsable(true)]
		public UIWidgetSizeTypeEnum SizeType
		{
			get => _SizeType;
			set
			{
				_SizeType = value;
				my_node.SetAttribute("size_type", _SizeType.ToString());
				set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
			}
		}

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			SetVisibility("bg_visible", false);
			SetVisibility("bg_color", false);
			SetVisibility("bg_opacity", false);
			SetVisibility("bg_radius", false);
			SetVisibility("bg_size", false);
			SetVisibility("bg_border_thickness", false);
			SetVisibility("bg_border_color", false);
			// These run after the base call, so the entries stay hidden whatever the base made
			// visible.
			SetVisibility("internal_obj_scale", false);
		}

		public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);

			XmlElement xmlElement = (XmlElement)XmlCfg;
			// A missing size_type attribute falls back to small.
			_SizeType = xmlElement.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.small);
		}
	}
}
