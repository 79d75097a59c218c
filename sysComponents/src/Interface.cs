/*
 * Models one secondary interface of a SysEtsComp as an object edited in a PropertyGrid. It holds a
 * name, a physical interface number, an IP, a port, an exported ETS file and encoding settings.
 * Init reads these from an XML element's attributes and Update writes them back, so the two must
 * agree on attribute names and on the "1"/"0" and code-page formats. Setting the ETS file, the
 * auto-encoding flag or the selected encoding asks the parent to validate and reload the file,
 * which refreshes the detected encoding. CachedDataReference, the sibling list, drives automatic
 * names and the uniqueness check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using Newtonsoft.Json;
using System.Xml;
using System.IO;
using sysComponents.Resources;

namespace sysComponents {
	public class Interface : CollectibleObject {
		private enum ValidationError { ETS, PhysicalInterfaceNumber, Port }
		public XmlElement InterfaceXmlElement = null;
		/// <summary>
		/// Index of the exported file among the parent's resources; -1 means none, and Update then
		/// omits the exported_ets_res attribute.
		/// </summary>
		internal int resourceIndex = -1;

		private SysEtsComp _parent = null;
		public int _index = -1;

		[JsonIgnore]
		public IEnumerable<object> CachedDataReference = null;


		public string _name = null;
		public string _physicalInterfaceNumber = null;
		private string _ip = null;
		private string _port = null;

		// Parameters for exporting secondary interfaces
		[Browsable(false)]
		[JsonIgnore]
		public EtsResource _exportedEts = new EtsResource();

		/// <summary>
		/// When true the grid shows DetectedEncoding and hides SelectedEncoding, and when false the
		/// reverse, as switched by updateProperties.
		/// </summary>
		private bool _autoEncoding = true;
		private Encoding _detectedEncoding = null;
		private Encoding _selectedEncoding = Encoding.Default;

		[JsonIgnore]
		public d_Refresh propEditorRefresh;

		public Interface() {
			_autoEncoding = true;
			_selectedEncoding = Encoding.Default;
			_exportedEts = new EtsResource();
		}

		public override string GetDefaultName() {
			return Resources.Interface.default_name;
		}

		[Browsable(false)][IgnoreGridView][JsonIgnore]
		public SysEtsComp parent {
			get { return _parent; }
			set { _parent = value; }
		}

		[Browsable(false)][IgnoreGridView]
		public int index {
			get { return _index; }
			set { _index = value; }
		}

		/// <summary>
		/// Numbers the label by the 1-based position in the sibling list, so the third item becomes
		/// the label followed by "-3"; an object not found in the list, or no list at all, gets the
		/// bare label.
		/// </summary>
		private string GetAutoName() {
			if (CachedDataReference == null) { return Resources.Interface.default_label; }
			int i = CachedDataReference.ToList().IndexOf(this);
			if (i != -1) { return string.Format("{0}-{1}", Resources.Interface.default_label, i + 1); }
			return Resources.Interface.default_label;
		}

		/// <summary>
		/// MemberwiseClone already copies every field; of the assignments that follow, only two
		/// change anything: _exportedEts gets its own EtsResource with the same file name, so
		/// changing the copy's resource leaves the original's alone, and a null selected encoding
		/// becomes Encoding.Default.
		/// </summary>
		public Interface Clone() {
			Interface i = (Interface)this.MemberwiseClone();
			i.parent = this.parent;
			i.resourceIndex = resourceIndex;
			i._name = this._name;
			i._physicalInterfaceNumber = this._physicalInterfaceNumber;
			i._ip = this._ip;
			i._port = this._port;
			i._exportedEts = this._exportedEts != null ? new EtsResource(this._exportedEts.SelectedFileName) : new EtsResource();
			i._autoEncoding = this._autoEncoding;
			i._detectedEncoding = this._detectedEncoding;
			i._selectedEncoding = this._selectedEncoding ?? Encoding.Default;
			i.InterfaceXmlElement = this.InterfaceXmlElement;
			i.CachedDataReference = this.CachedDataReference;
			i.propEditorRefresh = this.propEditorRefresh;
			return i;
		}

		/// <summary>
		/// Attributes missing from the element leave the field's current value, while the exported
		/// file always starts from a fresh EtsResource. Ends with updateProperties so grid
		/// visibility matches the loaded auto_encoding value.
		/// </summary>
		internal void Init(System.Xml.XmlNode interfaceXmlNode) {
			InterfaceXmlElement = (XmlElement)interfaceXmlNode;

			SetPropertyFromXml(InterfaceXmlElement.Attributes["name"], ref _name);
			SetPropertyFromXml(InterfaceXmlElement.Attributes["physical_interface_number"], ref _physicalInterfaceNumber);
			SetPropertyFromXml(InterfaceXmlElement.Attributes["ip"], ref _ip);
			SetPropertyFromXml(InterfaceXmlElement.Attributes["port"], ref _port);

			_exportedEts = new EtsResource();
			string _exportedEtsName = _exportedEts?.SelectedFileName;
			SetPropertyFromXml(InterfaceXmlElement.Attributes["exported_ets"], ref _exportedEtsName);
			_exportedEts.SelectedFileName = _exportedEtsName;

			string strIndex = string.Empty;
			SetPropertyFromXml(InterfaceXmlElement.Attributes["exported_ets_res"], ref strIndex);
			// For example exported_ets_res="3" sets resourceIndex to 3, while an absent or empty
			// attribute keeps its previous value.
			if (!string.IsNullOrEmpty(strIndex)) {
				int.TryParse(strIndex, out resourceIndex);
			}

			SetPropertyFromXml(InterfaceXmlElement.Attributes["auto_encoding"], ref _autoEncoding);
			SetPropertyFromXml(InterfaceXmlElement.Attributes["detected_encoding"], ref _detectedEncoding);
			SetPropertyFromXml(InterfaceXmlElement.Attributes["selected_encoding"], ref _selectedEncoding);
			updateProperties();
		}

		/// <summary>
		/// Writes every field as an attribute, overwriting earlier values; encodings are stored by
		/// code page, for example UTF-8 as "65001", and a null encoding as an empty string.
		/// </summary>
		internal void Update(ref XmlElement xmlElement) {
			InterfaceXmlElement = xmlElement;

			xmlElement.SetAttribute("name", _name);
			xmlElement.SetAttribute("physical_interface_number", _physicalInterfaceNumber);
			xmlElement.SetAttribute("ip", _ip);
			xmlElement.SetAttribute("port", _port);
			xmlElement.SetAttribute("exported_ets", _exportedEts?.SelectedFileName);
			if (resourceIndex > -1) {
				xmlElement.SetAttribute("exported_ets_res", resourceIndex.ToString());
			}
			xmlElement.SetAttribute("auto_encoding", _autoEncoding ? "1" : "0");
			xmlElement.SetAttribute("detected_encoding", _detectedEncoding == null ? string.Empty : _detectedEncoding.CodePage.ToString());
			xmlElement.SetAttribute("selected_encoding", _selectedEncoding == null ? string.Empty : _selectedEncoding.CodePage.ToString());
		}

		/// <summary>
		/// Only the exact text "1" reads as true, matching the "1"/"0" that Update writes.
		/// </summary>
		private void SetPropertyFromXml(XmlAttribute xmlAttribute, ref bool property) {
			if (xmlAttribute == null) { return; }
			property = (xmlAttribute.Value == "1");
		}
		private void SetPropertyFromXml(XmlAttribute xmlAttribute, ref string property) {
			if (xmlAttribute == null) { return; }
			property = xmlAttribute.Value;
		}

		private void SetPropertyFromXml(XmlAttribute xmlAttribute, ref Encoding property) {
			if (xmlAttribute == null) { return; }
			int id = 0;
			// Text that does not parse as a number, such as the empty string Update writes for a
			// null encoding, leaves the property unchanged.
			if (Int32.TryParse(xmlAttribute.Value, out id)) { property = Encoding.GetEncoding(id); }
		}

		/// <summary>
		/// Compares against the PhysicalInterfaceNumber getter of every other sibling, so a sibling
		/// with a blank number is compared using its index-derived default.
		/// </summary>
		private bool IsPhysicalInterfaceNumberUnique(string physicalInterfaceNumber) {
			if (CachedDataReference != null) {
				foreach (var interfaceObj in CachedDataReference) {
					if (interfaceObj != this && (interfaceObj as Interface).PhysicalInterfaceNumber == physicalInterfaceNumber) {
						return false; // found a duplicate
					}
				}
			}
			return true; // no duplicates found
		}

		private bool IsValidETS(string etsFilePath) {
			// Relies on parent being set.
			return parent.IsValidETS(etsFilePath);
		}

		[Browsable(true)]
		[PropertyOrder(1)]
		public string Name {
			get {
				// A generated name is never stored; it is recomputed on each read, so it follows
				// the item's position in the list.
				if (string.IsNullOrWhiteSpace(_name)) { return GetAutoName(); }
				return _name;
			}
			set { _name = value; }
		}

		[Browsable(true)][JsonIgnore]
		[PropertyOrder(2)]
		public string PhysicalInterfaceNumber {
			get {
				// The generated default is stored, so it sticks after the first read; index 0
				// yields "1".
				if (string.IsNullOrWhiteSpace(_physicalInterfaceNumber)) { _physicalInterfaceNumber = (index + 1).ToString(); }
				return _physicalInterfaceNumber;
			}
			set {
				// A blank value is stored as is so the next read regenerates the default; any
				// other value must pass KnxGroupBase.IsValidInterfaceNumber and be unique among
				// siblings, otherwise an error is shown and the old number stays.
				if (!string.IsNullOrWhiteSpace(value)) {
					if (KnxGroupBase.IsValidInterfaceNumber(value) && IsPhysicalInterfaceNumberUnique(value)) { _physicalInterfaceNumber = value; } else { PromptError(ValidationError.PhysicalInterfaceNumber); }
				} else {
					_physicalInterfaceNumber = value;
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(3)]
		public string Ip {
			get { return _ip; }
			set { _ip = value; }
		}

		[Browsable(true)]
		[PropertyOrder(4)]
		public string Port {
			get { return _port; }
			set {
				// A blank value is ignored and the current port kept; "3671" is stored, while
				// "abc" fails int.TryParse and shows the port error.
				if (!string.IsNullOrWhiteSpace(value)) {
					int port;
					if (int.TryParse(value, out port)) { _port = value; } else { PromptError(ValidationError.Port); }
				}
			}
		}

		// ETS export section

		[Browsable(true)][JsonIgnore]
		[PropertyOrder(5)]
		[Editor(typeof(MySecondaryEtsFileEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public EtsResource ExportedETS {
			get {
				return _exportedEts;
			}
			set {
				// A non-empty file is accepted only after three checks in order: a .csv or .esf
				// extension in any letter case, the parent's IsValidETS, and
				// parent.validateNewFile, which also supplies the new resource index. If
				// validateNewFile fails, nothing changes and no message is shown.
				if (!string.IsNullOrWhiteSpace(value?.SelectedFileName)) {
					string ext = Path.GetExtension(value.SelectedFileName)?.ToLowerInvariant();
					if (ext != ".csv" && ext != ".esf") {
						MessageBox.Show(commonDefs.main_form, "Secondary interfaces can only use CSV or ESF files. Please use a CSV/ESF export from ETS.", "Invalid File Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					if (IsValidETS(value?.SelectedFileName)) {
						int newResourceIndex = -1;
						if (parent != null && parent.validateNewFile(value?.SelectedFileName, ref newResourceIndex)) {
							resourceIndex = newResourceIndex;
							_exportedEts = value;
							// The load is labelled with Name and PhysicalInterfaceNumber, for
							// example "Interface-2", and overwrites _detectedEncoding with what
							// the load reports.
							if (parent.TryGetLocalResource(_exportedEts, resourceIndex, out string localFilename, out SupportedExtensions fileExt)) {
								if (fileExt == SupportedExtensions.csv) {
									parent.LoadCSV(localFilename, true, $"{Name}-{PhysicalInterfaceNumber}", out _detectedEncoding);
								} else {
									parent.loadESF(localFilename, true, $"{Name}-{PhysicalInterfaceNumber}", out _detectedEncoding);
								}
							}
						}
					} else {
						PromptError(ValidationError.ETS);
					}
				} else {
					// A blank file name clears the export; a null value is replaced by an empty
					// EtsResource so the field is not left null here.
					_exportedEts = value ?? new EtsResource();
				}
			}
		}

		[Browsable(true)][JsonIgnore]
		[PropertyOrder(6)]
		[TypeConverter(typeof(MyBoolConverter))]
		public bool AutoEncoding {
			get { return _autoEncoding; }
			set {
				// Runs only on an actual change. Turning auto off with no selected encoding picks
				// the detected one, else Encoding.Default; the file is then reloaded so the new
				// mode takes effect, and grid visibility is switched.
				if (_autoEncoding != value) {
					_autoEncoding = value;
					if (_autoEncoding == false && _selectedEncoding == null) { _selectedEncoding = _detectedEncoding != null ? _detectedEncoding : Encoding.Default; }
					if (parent != null && _exportedEts != null && !string.IsNullOrWhiteSpace(_exportedEts.SelectedFileName) && parent.TryGetLocalResource(_exportedEts, resourceIndex, out string localFilename, out SupportedExtensions fileExt)) {
						if (fileExt == SupportedExtensions.esf) {
							parent.loadESF(localFilename, true, Name + "-" + PhysicalInterfaceNumber, out _detectedEncoding);
						} else {
							parent.LoadCSV(localFilename, true, Name + "-" + PhysicalInterfaceNumber, out _detectedEncoding);
						}
					}
					UpdatePropertyEditorWhenSelected();
				}
			}
		}

		[Browsable(true)]
		[PropertyOrder(7)]
		public string DetectedEncoding {
			get { return _detectedEncoding != null ? _detectedEncoding.EncodingName : "Not detected"; }
		}

		[Browsable(false)][JsonIgnore]
		[PropertyOrder(8)]
		[TypeConverter(typeof(SysEncodingConverter))]
		public Encoding SelectedEncoding {
			get { return _selectedEncoding ?? Encoding.Default; }
			set {
				Encoding newValue = value ?? Encoding.Default;
				// Compared by reference, so only assigning a different Encoding instance triggers
				// the reload, with null treated as Encoding.Default. Unlike AutoEncoding, this
				// does not call updateProperties.
				if (ReferenceEquals(newValue, _selectedEncoding) == false) {
					_selectedEncoding = newValue;
					if (parent != null && _exportedEts != null && !string.IsNullOrWhiteSpace(_exportedEts.SelectedFileName) && parent.TryGetLocalResource(_exportedEts, resourceIndex, out string localFilename, out SupportedExtensions fileExt)) {
						if (fileExt == SupportedExtensions.esf) {
							parent.loadESF(localFilename, true, Name + "-" + PhysicalInterfaceNumber, out _detectedEncoding);
						} else {
							parent.LoadCSV(localFilename, true, Name + "-" + PhysicalInterfaceNumber, out _detectedEncoding);
						}
					}
				}
			}
		}

		#region PropertyGrid enable/disable methods

		// The following methods provide a centralized and uniform approach to
		// controlling the runtime visibility of properties within the PropertyGrid.
		// This approach simplifies property enabling/disabling, reduces repetition,
		// and provides a basis for future extensions or additional UI behavior.
		//
		// Update all properties to the correct enabled/disabled state at once
		public void updateProperties() {
			// Exactly one of the two encoding properties is browsable at a time: auto mode shows
			// the read-only detected encoding, manual mode shows the selector.
			if (_autoEncoding == true) {
				UpdateProperty("SelectedEncoding", false);
				UpdateProperty("DetectedEncoding", true);
			} else {
				UpdateProperty("SelectedEncoding", true);
				UpdateProperty("DetectedEncoding", false);
			}
			if (propEditorRefresh != null) { propEditorRefresh(); }
		}

		// Needed by other classes
		public void UpdatePropertyEditorWhenSelected() {
			updateProperties();
		}

		/// <summary>
		/// Looks up the BrowsableAttribute that TypeDescriptor reports for the named property and
		/// writes visibilityState into its non-public field named by commonDefs.BrowsableField; the
		/// grid shows the change once it is refreshed, which updateProperties triggers through
		/// propEditorRefresh.
		/// </summary>
		private void UpdateProperty(string propertyName, bool visibilityState) {
			// Get the correct Attribute instance
			BrowsableAttribute browsableAttribute = (BrowsableAttribute)TypeDescriptor
					.GetProperties(this)[propertyName]
					.Attributes[typeof(BrowsableAttribute)];

			// This might be a bad idea, but they locked it away from me
			browsableAttribute.GetType()
					.GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.SetValue(browsableAttribute, visibilityState);
		}

		/// <summary>
		/// Shows a modal error on the main form with the resource message for the given kind; the
		/// callers leave the value unchanged in these cases.
		/// </summary>
		private void PromptError(ValidationError validationErrorKind) {
			switch (validationErrorKind) {
				case ValidationError.ETS:
					MessageBox.Show(commonDefs.main_form, Resources.Interface.ETS_ERROR, Resources.Interface.Header, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case ValidationError.PhysicalInterfaceNumber:
					MessageBox.Show(commonDefs.main_form, Resources.Interface.INTERFACE_ERROR, Resources.Interface.Header, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case ValidationError.Port:
					MessageBox.Show(commonDefs.main_form, Resources.Interface.PORT_ERROR, Resources.Interface.Header, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				default: { }; return;
			}
		}
		#endregion
	}
}
