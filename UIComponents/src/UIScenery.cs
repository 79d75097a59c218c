/*
 * Binds a UI element to one SysScenery and exposes it in the property grid. init resets the
 * element's graphic to a single image, reads the force_cfg_name and scenery_index attributes, then
 * picks the first SysScenery that searchObjByType returns whose index matches. When the output is
 * generated, generateCommunicationObj marks that scenery as used and writes the indexes of its
 * communication objects onto the output element. It also hands the main and name objects to the
 * voice control element, if one is set. UISceneryEditor turns the scenery property into a
 * drop-down list of every scenery found, converting between a SysScenery and its name.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using commComponents.ModColorDialog;
using sysComponents;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace UIComponents
{
	[UIComponentPriority(5, 20)]
	public class UIScenery : UIflashObj
	{
		/// <summary>
		/// Null until init finds a scenery whose index equals _scenery_index, or until the scenery
		/// property sets it.
		/// </summary>
		private SysScenery _scenery;
		/// <summary>
		/// Set to -1 when the attribute is absent, so only a scenery whose own index is -1 could
		/// match in init.
		/// </summary>
		private int _scenery_index;
		/// <summary>
		/// When not null, generateCommunicationObj copies the scenery's main and name communication
		/// objects into it.
		/// </summary>
		public SysVoiceCScene _voiceControlElement;

		/// <summary>
		/// True only when the attribute value is exactly "1"; the property writes it back as "1" or
		/// "0".
		/// </summary>
		private bool _force_cfg_name;

		public UIScenery() {
			this.TypeForTrendLine = typeof(UISceneryTrendLine);
		}

		public override void init(XmlNode XmlCfg, int page, int funct) {
			// The graphic states are replaced with a single image state before base.init runs, so
			// UpdateImagesInInterface can always read _graphicStates[0].
			_graphicStates.Clear();
			_graphicStates.Add(new UIGraphicState("IMAGE", false, "scenes_0_0"));
			base.UpdateImagesInInterface();

			base.init(XmlCfg, page, funct);

			if (XmlCfg.Attributes["force_cfg_name"] != null)
				_force_cfg_name = XmlCfg.Attributes["force_cfg_name"].Value == "1";

			// int.Parse throws on a value that is not an integer.
			if (XmlCfg.Attributes["scenery_index"] != null)
				_scenery_index = int.Parse(XmlCfg.Attributes["scenery_index"].Value);
			else
				_scenery_index = -1;

			// The first match wins because of the break; if nothing matches, _scenery keeps its
			// previous value.
			List<object> sceneries = searchObjByType(typeof(SysScenery), true);
			if (sceneries != null) {
				foreach (SysScenery sc in sceneries) {
					if (sc.index == _scenery_index) {
						_scenery = sc;
						break;
					}
				}
			}

			updatePropertyEditorWhenSelected();
			CleanSavedProperties();
		}

		
		public override bool AdditionalInitToXmlElem(ref XmlElement elem) {
			base.AdditionalInitToXmlElem(ref elem);
			return true;
		}

		public override bool SupportTextFromLabel() {
			return false;
		}
		public override bool SupportIntegratedText() {
			return true;
		}

		public override void updatePropertyEditorWhenSelected() {
			base.updatePropertyEditorWhenSelected();
		}

		public override System.Collections.ArrayList getImagesForWeb() {
			return getUsedResources();
		}

		/// <summary>
		/// Writes attributes onto the output node only when a scenery is bound, and returns true in
		/// every case.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement xel = (XmlElement)oggetto;
			XmlNode node = oggetto.OwnerDocument;

			if (_scenery != null) {

				// The scenery is flagged as used by the interface whether or not it has any
				// communication objects.
				_scenery._used_in_ui = true;

				if (_scenery._main_comm_object != null) {
					// Each attribute holds the comm object's _index, so the reader finds the
					// object by position rather than by name.
					xel.SetAttribute("main_comm_obj", _scenery._main_comm_object._index.ToString());
                    if(_voiceControlElement != null) _voiceControlElement.main_obj = _scenery._main_comm_object;
				}

				if (_scenery._name_comm_object != null) {
					xel.SetAttribute("name_comm_obj", _scenery._name_comm_object._index.ToString());
					if (_voiceControlElement != null) _voiceControlElement.name_obj = _scenery._name_comm_object;
				}

				if (_scenery._time_comm_object != null)
					xel.SetAttribute("time_comm_obj", _scenery._time_comm_object._index.ToString());

				// bool.ToString gives "True" or "False", not "1"/"0" as the other boolean
				// attributes use.
				xel.SetAttribute("recordable", _scenery.recordable.ToString());
			}

			return true;
		}

		/// <summary>
		/// Sends the first graphic state's image reference to the preview object under "imgFile".
		/// </summary>
		protected override void UpdateImagesInInterface() {
			set_qt_obj_property(_guid, "imgFile", _graphicStates[0].imgRef);
		}


		[Browsable(true)]
		[TypeConverter(typeof(UISceneryEditor))]		
		[PropertyOrder(20)]
		public SysScenery scenery {
			get { return _scenery; }
			// Also writes scenery_index on the node, so the next init binds the same scenery.
			set { 
				_scenery = value;
				((XmlElement)this.my_node).SetAttribute("scenery_index", _scenery.index.ToString());
			}
		}


		[Browsable(true)]
		[TypeConverter(typeof(MyBoolConverter))]
		[PropertyOrder(21)]
		public bool force_cfg_name {
			get { return _force_cfg_name; }
			// Keeps the field and the node attribute in step using the "1"/"0" form that init
			// parses.
			set { 
				_force_cfg_name = value;
				((XmlElement)this.my_node).SetAttribute("force_cfg_name", value ? "1" : "0");
			}
		}
	}

	#region UISceneryEditor
	/// <summary>
	/// Property-grid converter that shows a list of sceneries and displays each one by its name.
	/// </summary>
	public class UISceneryEditor : System.ComponentModel.ExpandableObjectConverter
	{
		private List<object> m_list = null;

		/// <summary>
		/// Returning false makes the grid show a drop-down list instead of an expandable set of
		/// sub-properties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			//true se voglio visualizzare le proprietà, false se voglio cambiare scegliere dalla drop-list
			return false;
		}
		/// <summary>
		/// Rebuilds m_list each time the grid asks, and only when the edited instance is a
		/// UIScenery or a subclass. It always answers true, so GetStandardValues and the
		/// conversions use whatever list was built last.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{

			Type t = context.Instance.GetType();
			if (t.IsSubclassOf(typeof(UIScenery)) || t == typeof(UIScenery)) {

				UIScenery uie = (UIScenery)context.Instance;
				m_list = uie.searchObjByType(typeof(SysScenery), true);
			}
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(m_list);
		}


		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string)) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{

			// Only a SysScenery present in the current m_list gets its name; any other value is
			// shown as null.
			if (value != null && destinationType == typeof(string) && value.GetType() == typeof(SysScenery) && m_list.Contains(value)) {
				return ((SysScenery)value).name;
			}
			return null;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		/// <summary>
		/// Returns the first scenery in m_list whose name equals the text. An empty string or a
		/// name with no match goes to the base converter. Any exception raised on the way is
		/// rethrown as an ArgumentException.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{

			if (value is string) {
				try {
					if (value.ToString().Length > 0) {
						foreach (SysScenery scenery in m_list) {
							if (scenery.name == value.ToString())
								return scenery;
						}
					}


					return base.ConvertFrom(context, culture, value);
				} catch {
					throw new ArgumentException("Can not convert '" + (string)value);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
	#endregion
}
