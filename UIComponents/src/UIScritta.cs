/*
 * Text label element whose settings live both in its XML node and in the live preview object. Most
 * property setters store the value in a field, write an attribute on my_node, and push the value
 * to the preview through set_qt_obj_property. init reads the bg_size_man flag and hides the label
 * from the logic scene list. The background size follows the object size until bg_size_man is set;
 * assigning a different background size sets that flag on its own. The font properties record the
 * chosen font resource and its style flags on the node and keep the preview in sync.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using commComponents.ModColorDialog;

namespace UIComponents
{
	[UIComponentPriority(100,10)]
	public class UIScritta : UIflashObj
	{
		/// <summary>
		/// While false, SetSizeFromInside copies each new object size into the background size. The
		/// bg_size setter turns it on when the background is resized to a different value.
		/// </summary>
		private bool _bg_size_man;

		
		public UIScritta()
		{
			// init clears this again after base.init, so the label stays out of the list whatever
			// the config says.
			_show_in_list = false;
		}
				
		public override bool AdditionalInitToXmlElem(ref XmlElement elem)
		{			
			base.AdditionalInitToXmlElem(ref elem);		
			return true;
		}


		public override void init(XmlNode XmlCfg, int page, int funct) {
			
			base.init(XmlCfg, page, funct);

			// Defaults to false. The attribute counts as true for "1" or for "true" in any letter
			// case, so "True" gives true and "yes" gives false.
			_bg_size_man = false;
			XmlAttribute resAttr = XmlCfg.Attributes["bg_size_man"];
			if (resAttr != null) {
				string sStart = resAttr.Value;
				if (!string.IsNullOrEmpty(sStart)) {
					_bg_size_man = sStart == "1" || sStart.ToLower() == "true";
				}
			}

	
			//Non voglio mai che sia mostato tra le scenette logiche.
			_show_in_list = false;

			updatePropertyEditorWhenSelected();
			CleanSavedProperties();
		}


		public override bool SupportPinCode()
		{
			return false;
		}

		public override bool SupportIntegratedText()
		{
			return false;
		}

     
        /// <summary>
        /// When undo is enabled, the old size is pushed before it is overwritten; undoing goes
        /// through the obj_size property. Writes width and height as separate node attributes. With
        /// bg_size_man false, a new size of 120x40 also becomes the background size through
        /// base.bg_size. That call skips this class's override, so bg_size_man stays false.
        /// </summary>
        public override void SetSizeFromInside(Size new_value, bool undoEnabled = true)
		{
			if (undoEnabled) {
				UndoMethods.UndoRedoManager.Instance().Push<Size>((Size v) => { this.obj_size = v; }, _obj_size, "Change Position");
			}

			//Salvo il nuovo valore sulla variabile interna...
			_obj_size = new_value;
			((XmlElement)this.my_node).SetAttribute("obj_width", new_value.Width.ToString());
			((XmlElement)this.my_node).SetAttribute("obj_height", new_value.Height.ToString());

			if (!bg_size_man)
				base.bg_size = new_value;

			// Refreshes the grid so the new size and background size are shown.
			propEditorRefresh();
		}

		/// <summary>
		/// max_width and text_alignment only apply to multiline text, so they are shown only when
		/// _multiline is true. bg_size_man is shown only when the background is visible. The
		/// multiline and bg_size_man setters call this again so the grid reacts at once.
		/// </summary>
		public override void updatePropertyEditorWhenSelected() {

			base.updatePropertyEditorWhenSelected();

			this.SetVisibility("FontEnabled", true);
			this.SetVisibility("FontSelected", true);
			this.SetVisibility("font_size", true);
			this.SetVisibility("text_color", true);
			this.SetVisibility("multiline", true);
			this.SetVisibility("max_width", _multiline);
			this.SetVisibility("text_alignment", _multiline);
			this.SetVisibility("bg_size_man", _bg_visible);
			this.SetVisibility("Scala", false);
			this.SetVisibility("Graphic", false);
			this.SetVisibility("Mirror", false);
			this.SetVisibility("show_in_list", false);
			this.SetVisibility("obj_scale_policy", false);
		}
		


		#region Proprieta
		[TypeConverter(typeof(MyBoolConverter))]
		[PropertyOrder(514)]
        [Browsable(true)]
        public bool bg_size_man {
			get { return _bg_size_man; }
			set {
				_bg_size_man = value;
				((XmlElement)this.my_node).SetAttribute("bg_size_man", (value ? "1" : "0"));
				
				this.updatePropertyEditorWhenSelected();
				
				set_qt_obj_property(_guid, "bgSizeMan", value.ToString());
			}
		}

		[Browsable(false)]
		[TypeConverter(typeof(MyBoolConverter))]
		[PropertyOrder(21)]
        public override bool FontEnabled {
			get { return _enable_custom_font; }

			set {

				this._enable_custom_font = value;
				if (value) {
					((XmlElement)this.my_node).SetAttribute("custom_fnt", "1");
					// Il vecchio font re non esiste piu? lo elimino
					if (_custom_font != null && !fontExists(_custom_font.ResourceIndex)) {
						((XmlElement)this.my_node).RemoveAttribute("font_selected");
					}
				} else {
					((XmlElement)this.my_node).RemoveAttribute("custom_fnt");
				}
				
				this.SetVisibility("FontSelected", value);

				set_qt_obj_property(guid, "useCFont", _enable_custom_font ? "1" : "0");
				if (_custom_font != null) {
					// A non-empty FontStyle is sent in preference to the family name.
					if (_custom_font.FontStyle != "") {
						set_qt_obj_property(guid, "fontSelected", _custom_font.FontStyle);
					} else {
						set_qt_obj_property(guid, "fontSelected", _custom_font.FontName);
					}
					set_qt_obj_property(guid, "isBold", _custom_font.IsBold ? "1" : "0");
					set_qt_obj_property(guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
					set_qt_obj_property(guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
					set_qt_obj_property(guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");
				}
			}
		}

		/// <summary>
		/// Passes the field by reference so addFont can update the stored font entry.
		/// </summary>
		private bool AddFontEntry()
		{
			return this.addFont(ref this._custom_font);
		}

		[Browsable(false)]
		[Editor(typeof(FontEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		[PropertyOrder(22)]
		public override FontSelected FontSelected {
			get { return this._custom_font; }

			set {
				LordaLix.WaitDialog dlg = new LordaLix.WaitDialog();
				dlg.Show(commonDefs.main_form);
				try {
					FontSelected old_font = this._custom_font;
					this._custom_font = value;
					if (old_font != null)
						commonDefs.FontChanged = true;


					((XmlElement)this.my_node).SetAttribute("custom_fnt", _enable_custom_font ? "1" : "0");

					if (_custom_font != null) {

						this.AddFontEntry();
						FontContainer.AddUsedFamily(_custom_font.FontName);

						if (_custom_font.ResourceIndex != -1) {
							((XmlElement)this.my_node).SetAttribute("font_selected", _custom_font.ResourceIndex.ToString());
						} else {
							((XmlElement)this.my_node).RemoveAttribute("font_selected");
						}
						((XmlElement)this.my_node).SetAttribute("use_bold", _custom_font.IsBold ? "1" : "0");
						((XmlElement)this.my_node).SetAttribute("use_italic", _custom_font.IsItalic ? "1" : "0");
						((XmlElement)this.my_node).SetAttribute("use_underline", _custom_font.IsUnderline ? "1" : "0");
						((XmlElement)this.my_node).SetAttribute("use_strike", _custom_font.IsStrikeout ? "1" : "0");

						set_qt_obj_property(guid, "useCFont", _enable_custom_font ? "1" : "0");
						if (_custom_font.FontStyle != "") {
							set_qt_obj_property(guid, "fontSelected", _custom_font.FontStyle);
						} else {
							set_qt_obj_property(guid, "fontSelected", _custom_font.FontName);
						}
						set_qt_obj_property(guid, "isBold", _custom_font.IsBold ? "1" : "0");
						set_qt_obj_property(guid, "isItalic", _custom_font.IsItalic ? "1" : "0");
						set_qt_obj_property(guid, "isStrike", _custom_font.IsStrikeout ? "1" : "0");
						set_qt_obj_property(guid, "isUnderline", _custom_font.IsUnderline ? "1" : "0");
					} else {
						((XmlElement)this.my_node).RemoveAttribute("use_bold");
						((XmlElement)this.my_node).RemoveAttribute("use_italic");
						((XmlElement)this.my_node).RemoveAttribute("use_underline");
						((XmlElement)this.my_node).RemoveAttribute("use_strike");
					}
				} catch {
				}
				dlg.Close();
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Returns a one-item list only when the custom font is enabled and its ResourceIndex is 0
		/// or more. Resource index 3 with font file "x.ttf" gives "font3.ttf". With no font, the
		/// null-conditional comparison is false and null is returned.
		/// </summary>
		public override ArrayList GetUsedFonts()
		{
			if (_enable_custom_font) {
				if (_custom_font?.ResourceIndex > -1) {
					return new ArrayList() { string.Format("font{0}{1}", _custom_font.ResourceIndex, Path.GetExtension(_custom_font.FontFile)) };
				}
			}

			return null;
		}

		[Category("Aspetto")]
		[Browsable(true)]
        [PropertyOrder(20)]
		public override int font_size {
			get { return _font_size; }
			set {
				if (value > 1000) value = 1000;
				if (value < 1)
					value = 1;
				
				this._font_size = value;
				((XmlElement)this.my_node).SetAttribute("font-size", value.ToString());
				set_qt_obj_property(_guid, "fontSize", value.ToString());
			}
		}

		[Editor(typeof(MyColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Aspetto")]
		[DefaultValue(typeof(MyColor), "0,0,0")]
		[Browsable(true)]
        [PropertyOrder(23)]
		public override MyColor text_color {
			get { return _text_color; }
			set {
				this._text_color = value;
				((XmlElement)this.my_node).SetAttribute("color", value.ToString());
				set_qt_obj_property(_guid, "color", value.GetHexString());
			}
		}

		[TypeConverter(typeof(MyBoolConverter))]
		[Browsable(true)]
		[PropertyOrder(24)]
		public override bool multiline {
			get { return _multiline; }
			set {
				_multiline = value;
				((XmlElement)this.my_node).SetAttribute("multiline", value ? "1" : "0");
				
				this.updatePropertyEditorWhenSelected();
				
				set_qt_obj_property(_guid, "multiline", value.ToString());
			}
		}

		[MultiSelect(SupportMultiSelect = false)]
		[Browsable(false)]
		[PropertyOrder(25)]
		public override int max_width {
			get { return _max_width; }
			set {
				_max_width = value;
				((XmlElement)this.my_node).SetAttribute("max_width", value.ToString());
				set_qt_obj_property(_guid, "maxWidth", value.ToString());
			}
		}

		[MultiSelect(SupportMultiSelect = false)]
		[Browsable(false)]
		[TypeConverter(typeof(MyEnumExpandableConverter))]
		[PropertyOrder(26)]
		public override UIScrittaAlignment text_alignment {
			get { return _text_alignment; }
			set {
				_text_alignment = value;
				((XmlElement)this.my_node).SetAttribute("text_alignment", ((int)_text_alignment).ToString());
				set_qt_obj_property(_guid, "textAlign", ((int)_text_alignment).ToString());
			}
		}

		/// <summary>
		/// Does nothing when the size is unchanged. A different size first turns bg_size_man on, so
		/// later object resizes no longer overwrite the manually chosen background.
		/// </summary>
		public override Size bg_size
		{
			set
			{
				if (!base.bg_size.Equals(value)) {
					if (!bg_size_man) this.bg_size_man = true;
				
					base.bg_size = value;
				}
			}
		}

		#endregion
	}	
}
