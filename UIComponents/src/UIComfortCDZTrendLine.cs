/*
 * Comfort CDZ widget variant with an optional brightness background and its color. Setters write
 * to the XML node and push to the displayed object, while init loads both values from attributes
 * directly. The property grid hides the scale, mirror, rotation, position and background entries.
 * brightness_color shows only while brightness is on, and the brightness setter refreshes this at
 * once.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Utils;


namespace UIComponents
{
	[IsAWidget]
	[UIComponentPriority(200, 11)]
	public class UIComfortCDZTrendLine : UIComfortCDZ
	{
		private bool _brightness;
		private MyColor _brightness_color;

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(45)]
		public virtual bool brightness
		{
			get => _brightness;
			set
			{
				if (value != _brightness)
				{
					_brightness = value;
					// Stored as 1 or 0 in the XML but passed to the displayed object as True or
					// False.
					my_node.SetAttribute("brightness", value ? "1" : "0");

					set_qt_obj_property(_guid, "isBrightnessBg", value.ToString());

					updatePropertyEditorWhenSelected();
				}
			}
		}

		[MultiSelect(SupportMultiSelect = false)]
		[Editor(typeof(MyColorEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(MyColor), "0,0,0")]
		[Browsable(true)]
		[PropertyOrder(46)]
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

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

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
			// Set last, so the brightness flag decides this entry whatever the base set.
			SetVisibility("brightness_color", _brightness);
		}

		public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);

			XmlElement xmlElement = (XmlElement)XmlCfg;
			_brightness = xmlElement.GetAttributeAsBoolean("brightness");
			if (xmlElement.GetAttributeAsString("brightness_color", out string brightnessColorString))
			{
				_brightness_color = new MyColor(brightnessColorString);
			}
			else
			{
				// Without the attribute the color comes from the parameterless MyColor
				// constructor; the grid's DefaultValue is 0,0,0.
				_brightness_color = new MyColor();
			}
		}
	}
}
