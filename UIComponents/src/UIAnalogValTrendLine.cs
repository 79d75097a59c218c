/*
 * Specializes the analog value widget with a size, a brightness background, a bar color, a
 * number-only mode and an icon option. Each property setter writes its value into the widget's XML
 * node and pushes it to the displayed object under its own key. init reads the same attributes
 * straight into the fields, so loading neither rewrites the XML nor pushes anything. The
 * brightness setter calls updatePropertyEditorWhenSelected, so the brightness_color entry appears
 * or disappears at once, while solid_btn follows use_pop_up.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using Utils;


namespace UIComponents
{
	[IsAWidget]
	[UIComponentPriority(200, 30)]
	public class UIAnalogValTrendLine : UIAnalogVal
	{
		/// <summary>
		/// Default for both the brightness color and the bar color when the XML lacks them;
		/// AdditionalInitToXmlElem also writes it into new elements.
		/// </summary>
		private const string _defaultBrightnessColor = "139,231,183";
		private UIWidgetSizeTypeEnum _SizeType;
		private bool _brightness;
		private MyColor _brightness_color;
		private MyColor _barActiveColor;

		private bool _hide_bar;
		private bool _show_icon;

		[TypeConverter(typeof(TrendLineSizeConverter))]
		[PropertyOrder(20)]
		[Browsable(true)]

		public UIWidgetSizeTypeEnum SizeType
		{
			get => _SizeType;
			set
			{
				_SizeType = value;

				// There is no equality check, so every assignment rewrites the attribute and
				// pushes the value again, even when it is unchanged.
				my_node.SetAttribute("size_type", _SizeType.ToString());

				set_qt_obj_property(_guid, "sizeType", _SizeType.ToString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(21)]
		public virtual bool brightness
		{
			get => _brightness;
			set
			{
				if (value != _brightness)
				{
					_brightness = value;
					// The XML gets 1 or 0, while the displayed object receives True or False from
					// bool.ToString.
					my_node.SetAttribute("brightness", value ? "1" : "0");


					set_qt_obj_property(_guid, "isBrightnessBg", value.ToString());


					// Refreshes grid visibility so brightness_color follows the new flag.
					updatePropertyEditorWhenSelected();
				}
			}
		}

		[MultiSelect(SupportMultiSelect = false)]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(MyColor), _defaultBrightnessColor)]
		[Browsable(true)]
		[PropertyOrder(22)]
		public virtual MyColor brightness_color
		{
			get => _brightness_color;
			set
			{
				_brightness_color = value;

				my_node.SetAttribute("brightness_color", value.ToString());

				set_qt_obj_property(_guid, "brightnessBg", value.GetHexString());
			}
		}

		[MultiSelect(SupportMultiSelect = false)]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(MyColor), _defaultBrightnessColor)]
		[Browsable(true)]
		[PropertyOrder(23)]
		public virtual MyColor barActiveColor
		{
			get => _barActiveColor;
			set
			{
				_barActiveColor = value;

				my_node.SetAttribute("barActiveColor", value.ToString());

				set_qt_obj_property(_guid, "barActiveColor", value.GetHexString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(24)]
		public bool hide_bar
		{
			get => _hide_bar;
			set
			{
				if (value != _hide_bar)
				{
					_hide_bar = value;
					// The attribute name differs from the property: hide_bar is stored as
					// onlyNumber.
					my_node.SetAttribute("onlyNumber", value ? "1" : "0");

					set_qt_obj_property(_guid, "onlyNumber", value.ToString());
				}
			}
		}


		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			SetVisibility("CurrentAnalogValueAlignment", false);
			SetVisibility("v_font_size", false);
			SetVisibility("brightness_color", _brightness);
			SetVisibility("barActiveColor", true);
			SetVisibility("solid_btn", use_pop_up);
		}

		public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);

			XmlElement xmlElement = (XmlElement)XmlCfg;

			// A missing size_type falls back to small.
			_SizeType = xmlElement.GetAttributeAsEnum("size_type", UIWidgetSizeTypeEnum.small);

			_brightness = xmlElement.GetAttributeAsBoolean("brightness");

			_hide_bar = xmlElement.GetAttributeAsBoolean("onlyNumber");

			// The graphic type is forced to value whatever the XML holds.
			_grtype = UIAnalogValGraphicType.value;
			_show_icon = true;
			if (XmlCfg.Attributes["showIcon"] != null)
			{
				// The XML holds True or False as written by show_icon. An unparsable value makes
				// TryParse set the field to false, while a missing attribute keeps the default
				// true.
				bool.TryParse(XmlCfg.Attributes["showIcon"].Value.ToString(), out _show_icon);
			}


			if (xmlElement.GetAttributeAsString("brightness_color", out string brightnessColorString))
			{
				_brightness_color = new MyColor(brightnessColorString);
			}
			else
			{
				_brightness_color = new MyColor(_defaultBrightnessColor);
			}

			if (xmlElement.GetAttributeAsString("barActiveColor", out string barActiveColorString))
			{
				_barActiveColor = new MyColor(barActiveColorString);
			}
			else
			{
				_barActiveColor = new MyColor(_defaultBrightnessColor);
			}
		}


		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(20)]
		public bool show_icon
		{
			get => _show_icon;
			set
			{
				_show_icon = value;
				// Stored as True or False so init can read it with bool.TryParse; the displayed
				// object gets 1 or 0 instead.
				my_node.SetAttribute("showIcon", value.ToString());

				set_qt_obj_property(guid, "showIcon", value ? "1" : "0");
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

		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{
			base.AdditionalInitToXmlElem(ref elem);
			// Seeds new elements with the default brightness color so init later finds the
			// attribute.
			elem.SetAttribute("brightness_color", _defaultBrightnessColor);
			return true;
		}
	}
}
