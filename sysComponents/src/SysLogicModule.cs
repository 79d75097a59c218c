/*
 * Manages a system object's logic schemes, each backed by an XML file in a "schemes" folder, and
 * connects them to property-grid editing and to export generation. updateAfterSystemLoadFinished
 * builds the scheme list from the "Schemes" child of the object's XML node. The property setter
 * and the collection editor replace that list, delete files of dropped schemes and rewrite the
 * node. At export, generateCommunicationObj must run before generateCommunicationObjPost. The
 * first asks whether to continue when files are missing, then merges and compiles the scripts of
 * the schemes that are present, and records the skipped ones. The second leaves the skipped ones
 * out of the rebuilt "Schemes" node. A static prompt key and answer are shared by all instances,
 * so the same set of missing names is asked about only once until ResetExportPrompts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace sysComponents
{
	[UIComponentPriority(7, 15, 1, true, true)]
	public class SysLogicModule : SysGenericObj
	{
		/// <summary>
		/// Null until init or updateAfterSystemLoadFinished runs; init only empties it, and the
		/// real entries come from the XML node after the system load.
		/// </summary>
		private List<SysLogicScheme> _schemes;
		/// <summary>
		/// Set in init only when no multisite is loading; SysLogicScheme.schemes_dir falls back to
		/// it for schemes without a parent.
		/// </summary>
		public static string schemes_dir;

		// Last set of missing scheme names the user was asked about, and the answer given
		private static string _missingSchemesPromptKey;
		/// <summary>
		/// Meaningful only together with _missingSchemesPromptKey; it is read only when the current
		/// missing-name key equals the stored key.
		/// </summary>
		private static DialogResult _missingSchemesPromptAnswer;

		/// <summary>
		/// Clears only the key, so the next export with missing files shows the dialog again; the
		/// old answer stays but is never read without a matching key.
		/// </summary>
		public static void ResetExportPrompts()
		{
			_missingSchemesPromptKey = null;
		}

		/// <summary>
		/// Checks file existence at the moment of the call; null entries are ignored, and the
		/// result is empty when _schemes is null or every file exists.
		/// </summary>
		public List<string> GetMissingSchemeNames()
		{
			var missing = new List<string>();
			if (_schemes != null)
			{
				foreach (SysLogicScheme scheme in _schemes)
				{
					if (scheme != null && !File.Exists(scheme._file_path))
					{
						missing.Add(scheme.name);
					}
				}
			}
			return missing;
		}

		/// <summary>
		/// Pre-records an OK answer, so the next export whose missing names give the same key
		/// continues without showing the dialog.
		/// </summary>
		public static void AcceptMissingSchemes(List<string> missingNames)
		{
			_missingSchemesPromptKey = BuildMissingKey(missingNames);
			_missingSchemesPromptAnswer = DialogResult.OK;
		}

		/// <summary>
		/// One line per name with a " - " prefix, e.g. names A and B give " - A", a newline, then "
		/// - B"; order matters, so the same names in another order form a new key. The same string
		/// is also inserted into the dialog message.
		/// </summary>
		internal static string BuildMissingKey(IEnumerable<string> missingNames)
		{
			return string.Join(Environment.NewLine, System.Linq.Enumerable.Select(missingNames, (string n) => " - " + n));
		}

		/// <summary>
		/// Schemes left out by the latest generateCommunicationObj; it is reset at the start of
		/// each run and read by generateCommunicationObjPost.
		/// </summary>
		private List<SysLogicScheme> _skippedMissingSchemes = new List<SysLogicScheme>();
		/// <summary>
		/// The field starts true, but init sets it false when the attribute is absent.
		/// </summary>
		public bool _evaluateAfterBoot = true;
		public SysLogicModule()
		{
		}

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
		}

		public override void init(System.Xml.XmlNode XmlCfg, string dir)
		{
			base.init(XmlCfg, dir);
			XmlAttribute xmlAttributeEvaluateAfterBoot = XmlCfg.Attributes["evaluateAfterBoot"];
			if (xmlAttributeEvaluateAfterBoot != null)
			{
				// Only the exact value "1" enables it; any other value, such as "true", gives
				// false.
				_evaluateAfterBoot = xmlAttributeEvaluateAfterBoot.Value == "1";
			}
			else
			{
				_evaluateAfterBoot = false;
			}
			_schemes = new List<SysLogicScheme>();

			// While a multisite is loading, the static directory keeps its previous value.
			if (String.IsNullOrEmpty(commonDefs.currentLoadingMultisiteName))
				schemes_dir = _currentDir;
		}

		/// <summary>
		/// Returns true on success; every failure throws instead: an editor that will not close,
		/// any dialog answer other than OK, or a script build error.
		/// </summary>
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			// A missing scheme file must not make the whole export fail: the client
			// asks the user (Cancel/OK) and, on OK, the schemes backed by a missing
			// file are simply left out of both the generated code and the "Schemes"
			// node of the XML, so the rest of the export proceeds normally.
			this._skippedMissingSchemes = new List<SysLogicScheme>();

			// With no schemes, nothing is merged or built and no node objects are generated here.
			if (_schemes.Count > 0)
			{

				// merge script of schemes
				StringBuilder script_for_server = new StringBuilder();
				List<string> file_uses = new List<string>();
				var rm = new System.Resources.ResourceManager(typeof(Resources.SysLogicModule));
				string missingSchemesCaption = rm.GetString("FileNotFoundCaption", System.Threading.Thread.CurrentThread.CurrentUICulture);
				// Partition the schemes first, so the prompt presented to the user lists
				// exactly the set that is skipped under OK.
				var missing = new List<SysLogicScheme>();
				foreach (SysLogicScheme scheme in _schemes)
				{
					if (scheme != null)
					{
						// An open editor is asked to close first, because the scheme is reloaded
						// from its file below; if the user keeps it open, the export stops before
						// any missing-file prompt.
						if (scheme.requireCloseForm() && (!scheme.askCloseEditorForm()))
						{
							throw new Exception("Unable to close all the open logic editors");
						}
						// Existence is checked only once here, so the prompt and the skip both use
						// this same list.
						if (!File.Exists(scheme._file_path))
						{
							missing.Add(scheme);
						}
					}
				}
				if (missing.Count > 0)
				{
					string missingNames = BuildMissingKey(System.Linq.Enumerable.Select(missing, (SysLogicScheme s) => s.name));
					string missingFilesMessage = rm.GetString("FilesNotFoundMessage", System.Threading.Thread.CurrentThread.CurrentUICulture);
					missingFilesMessage = string.Format(missingFilesMessage, missingNames);
					// One prompt per distinct set of missing names: the same set again
					// reuses the answer already given.
					DialogResult dialogResp;
					// A match means the same names in the same order as the previous prompt, or as
					// AcceptMissingSchemes recorded.
					if (_missingSchemesPromptKey == missingNames)
					{
						dialogResp = _missingSchemesPromptAnswer;
					}
					else
					{
						// The answer is stored even when it is Cancel, so a repeat of the same set
						// fails again without asking.
						dialogResp = MessageBox.Show(commonDefs.main_form, missingFilesMessage, missingSchemesCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
						_missingSchemesPromptKey = missingNames;
						_missingSchemesPromptAnswer = dialogResp;
					}
					// Cancel, or closing the dialog, throws with the message text and aborts the
					// export.
					if (dialogResp != DialogResult.OK)
					{
						throw new Exception(missingFilesMessage);
					}
					this._skippedMissingSchemes = missing;
				}
				foreach (SysLogicScheme scheme in _schemes)
				{
					if (scheme != null && !missing.Contains(scheme))
					{
						// Each present scheme is loaded from its file before its scripts are
						// merged and its objects generated.
						scheme._logic_scheme.initializeNetworkWithXml(scheme._file_path, ref commonDefs.main_form);
						// The index passed is the position in the full list, not among the present
						// schemes, so skipping a scheme does not renumber the others; file_uses
						// accumulates across all schemes through ref.
						string script = scheme._logic_scheme.MergeScriptsContent(_schemes.IndexOf(scheme), ref file_uses);
						if (!String.IsNullOrEmpty(script))
						{
							script_for_server.Append(script);
						}
						scheme._logic_scheme.generateCommunicationObj(oggetto, comm_objects, ets_coll);
					}
				}
				// The collected uses entries are trimmed and de-duplicated, then prepended one per
				// line to the merged source, so two entries that differ only in surrounding spaces
				// give one line. The result is compiled to schemes/ScriptingSources.dll under
				// project_dir.
				if (script_for_server.Length > 0)
				{
					// merge script uses and script source
					script_for_server.Insert(0, String.Join(Environment.NewLine, 
												System.Linq.Enumerable.Distinct(
													System.Linq.Enumerable.Select(file_uses, (string r) => r.Trim())
												)) + Environment.NewLine);

					// build script
					if (!AlvoNo.LogicScheme.TryBuildScriptForServer(script_for_server.ToString(),
											  Path.Combine(project_dir, "schemes", "ScriptingSources.dll")))
					{
						throw new Exception("Logic schemes script error while building");
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Depends on _skippedMissingSchemes from the generateCommunicationObj call of the same
		/// export; the "Schemes" node is emptied and rebuilt with only the schemes that were kept.
		/// </summary>
		public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll) {
			// this method is called at the end of the generation allowing the update of
			// some info about logic modules that can be added during xml gen., such
			// as the starting addr in gfc file

			XmlDocument conn_doc = oggetto.OwnerDocument;
			XmlNode schemes_node = oggetto["Schemes"];
			if (schemes_node == null) {
				schemes_node = conn_doc.CreateElement("Schemes");
				oggetto.AppendChild(schemes_node);
			}
			//update gfc scheme file (for server)
			schemes_node.RemoveAll(); // for SSC removes
			// A skipped scheme gets no LogScheme element and no server file.
			foreach (SysLogicScheme scheme in _schemes) {
				if (this._skippedMissingSchemes.Contains(scheme)) {
					continue;
				}
				if (scheme._logic_scheme != null) {
					scheme._logic_scheme.generateCommunicationObjPost(oggetto, comm_objects, ets_coll);
				}
				XmlElement scheme_node = conn_doc.CreateElement("LogScheme");
				// Also writes the scheme's server copy to disk, next to its file.
				scheme.updateNodeForServer(ref scheme_node);
				schemes_node.AppendChild(scheme_node);
			}
		}
		/// <summary>
		/// Each child of the "Schemes" node becomes one scheme; the visibility of the logic page is
		/// then updated to match.
		/// </summary>
		public override void updateAfterSystemLoadFinished() {
			_schemes = new List<SysLogicScheme>();
			//read _schemes from node
			XmlNode schemes_node = this.my_node["Schemes"];
			if (schemes_node != null) {
				foreach (XmlNode n in schemes_node.ChildNodes) {
					SysLogicScheme scheme = new SysLogicScheme();
					// The parent must be set before init, because init resolves the schemes folder
					// through the parent's _currentDir.
					scheme.parent = this;
					scheme.init(n);
					_schemes.Add(scheme);
				}
			}
			
			this.updateLogicGUI();
		}

		[Browsable(true)] 
		[Editor(typeof(SysLogicSchemeCollectionEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[commComponents.GlobalizedPropertyGrid.PropertyOrder(50)]
		[commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
		public List<SysLogicScheme> schemes {
			get {
				return this._schemes;
			}
			set {
                // Files are deleted only when the count changes; a replacement list of the same
                // size deletes none.
                if (this._schemes != null && this._schemes.Count != value.Count)
                    this.RemoveXmlOfDeletedLogicSchemes(value);

                this._schemes = value;

                this.updateLogicGUI();
			}
		}

        /// <summary>
        /// Calls the main form's LogicModuleVisibility through reflection, passing whether at least
        /// one scheme exists.
        /// </summary>
        private void updateLogicGUI()
        {
            // hide logic page when there isn't any logic scheme
            commonDefs.main_form.GetType().GetMethod("LogicModuleVisibility").
                Invoke(commonDefs.main_form, new object[] { this._schemes.Count > 0 });
        }

        /// <summary>
        /// Matches by _file_path and deletes the scheme file of every current scheme that has no
        /// match in the new list; a failed delete is ignored so the remaining files are still
        /// processed.
        /// </summary>
        private void RemoveXmlOfDeletedLogicSchemes(List<SysLogicScheme> newSchemes)
        {
            // Removes the xml of the logic schemes deleted from the collection list editor

            foreach (SysLogicScheme currentScheme in _schemes)
            {
                if (newSchemes.FirstOrDefault(ns => ns._file_path == currentScheme._file_path) == null)
                {
                    try { File.Delete(currentScheme._file_path); }
                    catch {
                    }
                }
            }
        }
	}

	/// <summary>
	/// One logic scheme: a name, an index, a file path in the parent's "schemes" folder, the loaded
	/// logic object and at most one open editor window.
	/// </summary>
	public class SysLogicScheme : CollectibleObject
	{
		[JsonIgnore]
		private SysLogicModule _parent;
		private int _index;
		private string _name;
		/// <summary>
		/// Set by init, by closing the editor and by the schemeFile setter; the collection editor
		/// deletes the files of schemes not flagged this way.
		/// </summary>
		public bool edited = false;

		[JsonIgnore]
		public AlvoNo.LogicScheme _logic_scheme;

		[Browsable(false)]
		[JsonIgnore]
		public AlvoNo.SheetEditorForm editor_form;
		
		public override String GetDefaultName()
		{
			return Resources.SysLogicScheme.default_name;
        }

		private void logicScheme_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.edited = true;
		}

		/// <summary>
		/// Reuses a live editor window, restoring it if minimized; otherwise it creates one and
		/// opens it modeless, owned by wnd_handler when that is given.
		/// </summary>
		public void ShowEditingForm(IWin32Window wnd_handler)
		{
			if (this.editor_form != null && !this.editor_form.IsDisposed)
			{
				if (editor_form.WindowState == FormWindowState.Minimized)
				{
					editor_form.WindowState = FormWindowState.Normal;
				}

				this.editor_form.BringToFront();
				return;
			}
			this.editor_form = new AlvoNo.SheetEditorForm(this._logic_scheme, ApplicationSettings.GetAutoSaveStatus(), LogicModuleClipboard.SetLogicNodes, LogicModuleClipboard.GetLogicNodes);
			// Calcolo dello schemes dir in base alla gestione del parent
			if (this._file_path == null && this.parent != null)
			{
				// A path is assigned only when there is none and a parent exists; the folder is
				// created first so the editor can save into it.
				string schemeDir = Path.Combine(this.parent._currentDir, "schemes");
				if (!System.IO.Directory.Exists(schemeDir)) System.IO.Directory.CreateDirectory(schemeDir);
				this.SetFilePath();
			}

			this.editor_form.setCurrentFilePath(this._file_path);
			this.editor_form.Text = this.editor_form.GetInfoVersions() + this.name;

			// Closing the window flags the scheme as edited.
			this.editor_form.FormClosed += new FormClosedEventHandler(logicScheme_FormClosed);
			if (wnd_handler != null)
				this.editor_form.Show(wnd_handler);
			else
				this.editor_form.Show();

			try {
				commonDefs.KnxEditorETSInstance = null;
				commonDefs.KnxEditorNoETSInstance = null;
			}
			catch {
			}
		}

        public bool requireCloseForm()
        {
            if ((this.editor_form != null) && (!this.editor_form.IsDisposed))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true when no editor is open or it closed; Close can be refused by the form,
        /// which the IsDisposed check below detects.
        /// </summary>
        public bool askCloseEditorForm()
        {
            // Closes the logic editors if exist

            if ((this.editor_form != null) && (!this.editor_form.IsDisposed))
            {
                if (this.editor_form.WindowState == FormWindowState.Minimized)
                    this.editor_form.WindowState = FormWindowState.Normal;

                this.editor_form.BringToFront();
                this.editor_form.Close();

                if (!this.editor_form.IsDisposed) // editor not closed, the user stopped the operation
                    return false;
            }

            return true;
        }

		[Browsable(false)]
        [IgnoreGridView]
		public string _file_path { get; private set; }
		[Browsable(false)]
		[IgnoreGridView]
		public string schemes_dir {
			get {
				// Calcolo dello schemes dir in base alla gestione del parent
				return Path.Combine(this._parent != null ? this._parent._currentDir : SysLogicModule.schemes_dir, "schemes");
			}
		}
		public SysLogicScheme() {
			// -1 marks an index never assigned; the index setter compares against this value.
			this._index = -1;
			this._name = Resources.SysLogicScheme.default_name;
			this._logic_scheme = new AlvoNo.LogicScheme();
			
		}

		public void SetFilePath()
		{
			// With schemes_dir D and index 3, the path is D, the separator, then "LogScheme3.xml".
			this._file_path = this.schemes_dir + Path.DirectorySeparatorChar + "LogScheme" + this.index.ToString() + ".xml";
		}

		/// <summary>
		/// Loaded schemes count as edited; a non-integer "index" attribute makes Int32.Parse throw.
		/// </summary>
		public void init(System.Xml.XmlNode node) {
			this.edited = true;
			if (node.Attributes["index"] != null)
				this._index = Int32.Parse(node.Attributes["index"].Value);
			if (node.Attributes["name"] != null)
				this._name = node.Attributes["name"].Value;
			if (node.Attributes["file"] != null)
				this._file_path = node.Attributes["file"].Value;
			// Creates the folder so the scheme's file can later be written there.
			if (!System.IO.Directory.Exists(this.schemes_dir))
				System.IO.Directory.CreateDirectory(this.schemes_dir);

			string fileName = "LogScheme" + this.index.ToString() + ".xml";
			this._file_path = this.schemes_dir + Path.DirectorySeparatorChar + fileName;

			bool exists = System.IO.File.Exists(this._file_path);
		}

		public void updateNode(ref XmlElement node) {
			node.SetAttribute("index", _index.ToString());
			node.SetAttribute("name", _name);
			// Writes the path as held, which is absolute when built from schemes_dir.
			node.SetAttribute("file", _file_path);
		}

		public void updateNodeForServer(ref XmlElement node) {
			this.updateNode(ref node);

			if (this._logic_scheme != null) {
				// The server copy goes to the scheme path with "_s" appended, e.g.
				// LogScheme3.xml_s.
				this._logic_scheme.saveXmlForServer(this._file_path + "_s");
			}
		}
		
		[Browsable(false)]
		[JsonIgnore]
		[IgnoreGridView]		
		public SysLogicModule parent {
			get { 
				return this._parent;			
			}
			set {
				this._parent = value;
			}
		}
		[Browsable(false)]
        [commComponents.GlobalizedPropertyGrid.PropertyOrder(8)]
        [ReadOnly(true)]
		[IgnoreGridView]
		public int index {
			get {return _index;}
			// The path is derived only while none exists, so changing the index later keeps the
			// earlier file name.
			set { 
				if (_index != value)
				{
					this._index = value;
					if (_file_path == null)
					{
						if (!System.IO.Directory.Exists(this.schemes_dir))
							System.IO.Directory.CreateDirectory(this.schemes_dir);
						this.SetFilePath();
					}
				}
			}
		}
        [Browsable(true)]
		[commComponents.GlobalizedPropertyGrid.PropertyOrder(10)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
        [Browsable(true)] 
		[Editor(typeof(SysLogicSchemeEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[commComponents.GlobalizedPropertyGrid.PropertyOrder(50)]
		[commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
		[System.ComponentModel.TypeConverter(typeof(SysLogicSchemeConverter))]
		public string schemeFile
		{
			// The grid always shows this fixed text; the real path stays in _file_path.
			get { 
				// Tale proprietà è serializzata da PropertiesEditorForm, quindi se ritorna this._file_path, viene serializzato l'assoluto che non è poi corretto
				return "[Click to edit]";
			}
			set {
				// Reached when SysLogicSchemeEditor returns the scheme's path, which also flags
				// the scheme as edited.
				this._file_path = value;
				this.edited = true;
            }
		}

		#region Collectible Interface

		/// <summary>
		/// Parent and path are copied onto the clone explicitly after base.Clone.
		/// </summary>
		public new SysLogicScheme Clone()
		{
			SysLogicScheme sched = (SysLogicScheme)base.Clone();
			sched.parent = this.parent;
			sched._file_path = this._file_path;
			return sched;
		}
        #endregion
    }

    /// <summary>
    /// Displays fixed localized text for any non-null value and accepts no conversion from other
    /// types.
    /// </summary>
    public class SysLogicSchemeConverter : System.ComponentModel.TypeConverter
    {
        public SysLogicSchemeConverter()
            : base()
        {
        }

        public override bool CanConvertFrom(
            System.ComponentModel.ITypeDescriptorContext context,
            Type sourceType) {

            return false;
        }

        public override object ConvertFrom(
            System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value) {

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(
            System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture,
            object value,
            Type destinationType)  {
            
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            
            if ((destinationType == typeof(string)) && (value != null)) {
				return commComponents.Resources.strings.Priv_edit;
            }
            // Always call the base to see if it can perform the conversion.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Edits the scheme list as clones inside a modal collection dialog; on OK it rebuilds the
    /// "Schemes" XML node and deletes the files of schemes not flagged as edited.
    /// </summary>
    public class SysLogicSchemeCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The edited object must be a SysGenericObj, because its XML node is rewritten on OK.
			SysGenericObj me = (SysGenericObj)context.Instance;

			commComponents.CollectionEditorPlus coll = new CollectionEditorPlus();
			coll.SetObjType(typeof(SysLogicScheme));

			List<SysLogicScheme> origValues = (List<SysLogicScheme>)value;
			coll.getTextDel = new commComponents.CollectionEditorPlus.getTextDelegate(getTextForObject);
			coll.max_elements = -1;
			coll.SetObjParent(me);

			// Clonazione con update indici referenziati
			UndoMethods.UndoRedoManager.Instance().saveStackCondition();

			coll.my_list = new List<SysLogicScheme>();

			// Keyed by scheme index; Add throws if two schemes share an index.
			Dictionary<int, SysLogicScheme> oldSchemes = new Dictionary<int, SysLogicScheme>();

			// Controllo di tutte le schede aperte
			foreach (var scheme in origValues)
			{
				// Verifica delle schede logiche aperte dall'editor
				if (scheme.requireCloseForm() && (!scheme.askCloseEditorForm()))
				{
					throw new Exception("Unable to close all the open logic editors");
				}

				var newScheme = scheme.Clone();

				coll.my_list.Add(newScheme);
				oldSchemes.Add(newScheme.index, newScheme);
			}

			// The undo stack state saved before cloning is restored and saved again, and it is
			// restored once more after the dialog, whatever the result.
			UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
			UndoMethods.UndoRedoManager.Instance().saveStackCondition();

			coll.Populate();

			coll.Text = Resources.SysLogicScheme.editor_tile;

			// On Cancel the original list is returned unchanged and no file or node is touched.
			if (coll.ShowDialog() == DialogResult.OK)
			{
				value = coll.my_list;	// update gfc info

				List<SysLogicScheme> res = (List<SysLogicScheme>)value;

				//update xml node
				XmlDocument conn_doc = me.my_node.OwnerDocument;
				XmlNode schemes_node = me.my_node["Schemes"];
				if (schemes_node == null) {
					schemes_node = conn_doc.CreateElement("Schemes");
					me.my_node.AppendChild(schemes_node);
				}
				schemes_node.RemoveAll(); // for SSC removes
				foreach (SysLogicScheme scheme in res) {
					// Only schemes flagged edited are removed from the deletion map; any other
					// index still in the map has its file deleted below when it exists.
					if (scheme.edited)
					{
						oldSchemes.Remove(scheme.index);
					}
					XmlElement scheme_node = conn_doc.CreateElement("LogScheme");
					scheme.updateNode(ref scheme_node);
					schemes_node.AppendChild(scheme_node);
				}

				// Remove the unused files
				foreach (SysLogicScheme scheme in oldSchemes.Values)
				{
					if (System.IO.File.Exists(scheme._file_path))
						System.IO.File.Delete(scheme._file_path);
				}
			}

			UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

			return value;
		}

		/// <summary>
		/// Falls back to the localized default name when the name is null or empty.
		/// </summary>
		public string getTextForObject(object obj)
		{
			SysLogicScheme scheme = (SysLogicScheme)obj;
			if (scheme.name != null && scheme.name != string.Empty)
			{
				return scheme.name;
			}
			else
			{
				return Resources.SysLogicScheme.default_name;
			}
		}
	}


	// Anche se inutilizzato riempie la propertygrid dell'oggetto scheda logica
	public class SysLogicSchemeEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}
		/// <summary>
		/// Opens a modal editor for the scheme that owns the property, assigning a path first when
		/// none exists and a parent is present.
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			SysLogicScheme scheme = (SysLogicScheme)context.Instance;
			AlvoNo.SheetEditorForm editor = new AlvoNo.SheetEditorForm(scheme._logic_scheme, ApplicationSettings.GetAutoSaveStatus(), LogicModuleClipboard.SetLogicNodes, LogicModuleClipboard.GetLogicNodes);
			// Calcolo dello schemes dir in base alla gestione del parent
			if (scheme._file_path == null && scheme.parent != null)
			{
				string schemeDir = Path.Combine(scheme.parent._currentDir, "schemes");
				if (!System.IO.Directory.Exists(schemeDir)) System.IO.Directory.CreateDirectory(schemeDir);
				scheme.SetFilePath();
			}			
			
			editor.setCurrentFilePath(scheme._file_path);
            editor.Text = editor.GetInfoVersions() + scheme.name;
			editor.ShowDialog();
			// Set after the dialog closes, whether or not anything was saved.
			scheme.edited = true;

			try {
				commonDefs.KnxEditorETSInstance = null;
				commonDefs.KnxEditorNoETSInstance = null;
			}
			catch {
			}

			// The returned path is stored through the schemeFile setter.
			return scheme._file_path;
		}
		/// <summary>
		/// Same naming rule as the collection editor: the scheme name, or the default name when it
		/// is empty.
		/// </summary>
		public string getTextForObject(object obj)
		{
			SysLogicScheme scheme = (SysLogicScheme)obj;
			if (scheme.name != null && scheme.name != string.Empty)
			{
				return scheme.name;
			}
			else
			{
				return Resources.SysLogicScheme.default_name;
			}
		}
	}
}
