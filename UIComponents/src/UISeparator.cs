/*
 * Shows a text separator whose text color, font size, bar color and bar visibility live as
 * attributes on the XML element. AdditionalInitToXmlElem seeds a new element with defaults, init
 * parses those attributes into fields, and each setter writes both the element's attribute and the
 * displayed object's property. Selecting the object leaves font size and text color visible and
 * hides text position and the other common rows set in UpdatePropertyGridVisibleItems.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using System;
using System.ComponentModel;
using System.Xml;

namespace UIComponents
{
	/// <summary>
	/// Text separator with an optional bar below it.
	/// </summary>
	[UIComponentPriority(100,20)]
	public class UISeparator : UIflashObj
	{
		#region Variabili
		private MyColor _bar_color;
		private bool _bar_visible;
			
		#endregion

		#region Init Methods
		
		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{			
			// These defaults must be present, because init reads color, font-size and barColor
			// without null checks.
			elem.SetAttribute("font-size", "", "12");
			// Colors are kept as comma-separated component strings, the form that init passes to
			// the MyColor constructor.
			elem.SetAttribute("color", "", "255,255,255");

			elem.SetAttribute("barColor", "", "255,255,255");
			elem.SetAttribute("barVisible", "", "1");

			return true;
		}		

		public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);
			XmlElement xel = (XmlElement)XmlCfg;

	
			this._text_color = new MyColor(XmlCfg.Attributes["color"].Value);
			// font-size must be an integer string, or int.Parse throws.
			this._font_size = int.Parse(XmlCfg.Attributes["font-size"].Value);

			this._bar_color = new MyColor(XmlCfg.Attributes["barColor"].Value);
			
			// Bar visibility defaults to true when the attribute is missing or empty; "1" or
			// "true" in any case means visible.
			this._bar_visible = true;
			XmlAttribute resAttr = XmlCfg.Attributes["barVisible"];
			if (resAttr != null) {
				string sStart = resAttr.Value;
				if (!string.IsNullOrEmpty(sStart)) {
					// Any other non-empty value, such as "0" or "no", hides the bar, so "True" and
					// "TRUE" both show it.
					this._bar_visible = sStart == "1" || sStart.ToLower() == "true";
				}
			}

			this.updatePropertyEditorWhenSelected();
			CleanSavedProperties();
		}
		#endregion

		#region PropertyBrowser

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
			UpdatePropertyGridVisibleItems();
		}		

		/// <summary>
		/// The rows shown here do not depend on the bar flag or any other state, so each call
		/// applies the same fixed list after the base method has run.
		/// </summary>
		private void UpdatePropertyGridVisibleItems()
        {
			this.SetPropertyVisibility("font_size", true);
			this.SetPropertyVisibility("text_color", true);
			this.SetPropertyVisibility("text_position", false);

			this.SetPropertyVisibility("Graphic", false);
			this.SetPropertyVisibility("Scala", false);
			this.SetPropertyVisibility("Mirror", false);
			this.SetPropertyVisibility("rotation", false);
			this.SetPropertyVisibility("Posizione", false);
			this.SetPropertyVisibility("bg_visible", false);
			this.SetPropertyVisibility("obj_scale_policy", false);

			this.SetPropertyVisibility("obj_size", false);
			this.SetPropertyVisibility("IsHidden", false);
			this.SetPropertyVisibility("web", false);
			this.SetPropertyVisibility("BiometricalProtection", false);
			this.SetPropertyVisibility("pin_protected", false);
			this.SetPropertyVisibility("restrictions", false);
		}

		public override bool SupportLabelFromEts()
		{
			return false;
		}
		public override bool SupportTextFromLabel()
		{
			return false;
		}

		#endregion

		#region Properties

		[Editor(typeof(MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Aspetto")]
		[DefaultValue(typeof(MyColor), "0,0,0")]
		[Browsable(true)]
        [PropertyOrder(21)]
		public MyColor bar_color {
			get { return this._bar_color; }
			set {
				this._bar_color = value;
				((XmlElement)this.my_node).SetAttribute("barColor", value.ToString());
				// The element keeps the comma-separated ToString form that init reads back, while
				// the displayed object gets the hex form.
				set_qt_obj_property(_guid, "barColor", value.GetHexString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(22)]
		public bool bar_visible {
			get { return _bar_visible; }
			set {
				_bar_visible = value;

				// Reapplies the same fixed row list on every change, because the visible rows here
				// do not depend on the bar flag.
				this.updatePropertyEditorWhenSelected();


				((XmlElement)this.my_node).SetAttribute("barVisible", (value ? "1" : "0"));
				// The displayed object gets "True" or "False" from bool.ToString, unlike the "1"
				// or "0" written to the element.
				set_qt_obj_property(_guid, "barVisible", value.ToString());
			}
		}


		#endregion

	}
}
