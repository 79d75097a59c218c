/*
 * Holds one IR command of an IR transmitter device, lets a property grid edit it and stores it as
 * an IRcommand XML element. A command resolves in one of two ways: by remote name and command name
 * against the parent's remotes table, or from a raw commandData string parsed according to the
 * parent's transmitter model. Because of that, init and reInit need parent set first. A command
 * that cannot be resolved gets a "***" prefix on its label, and updateNode strips that prefix when
 * writing. The collection editor refreshes the remote definitions, edits clones of the list and,
 * on OK, rewrites the IRcommands node from them, while the two converters fill the remote and
 * command drop-downs.
 */
using System;
using System.Reflection;
using System.Xml;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Newtonsoft.Json;
using commComponents;
using commComponents.GlobalizedPropertyGrid;


namespace sysComponents
{
	/// <summary>
	/// Class storing an IR Command
	/// </summary>
	
	[Browsable(true)]
	public class SysIRTransCommand : CollectibleObject {
				
		// Command name definition
		public string _name;
		
		// Command alias
		public string _command;
		
		// Name of the remote control to use for this command
		public string _remoteName;
				
		// Name of the command on the remote control
		public string _commandName;

        // Reference to the connection 
		[JsonIgnore]
		private SysIRTrans _parent;
        
        // Reference to the Remote object
        [JsonIgnore]
		private SysIRTrans.SysRemote _remote;
		
		// Reference to the remote control command
		[JsonIgnore]
		private SysIRTrans.Command_Data _cmd; 
		
		public override string GetDefaultName()
		{
			return Resources.SysIRTransCommand.default_name;
		}

		
		public SysIRTransCommand() 
		{
			_name = Resources.SysIRTransCommand.default_name;
		}
		
		/// <summary>
		/// Reads label, alias and the optional remoteName/commandName attributes from an IRcommand
		/// element, then resolves _remote and _cmd through parent. The parent property must already
		/// be set, or only the raw label and alias are kept.
		/// </summary>
		public void init(XmlNode node)
		{
			// The flag stays true while no command has been resolved; each successful lookup or
			// parse sets it to false.
			bool success = true;
			
			XmlElement e = (System.Xml.XmlElement)node;
			
			//Read the data	
			_name = e.GetAttribute("label");
			_command = e.GetAttribute("commandAlias");
			
			// Read the (new) remote information
			if (e.Attributes["commandName"] != null) {
				_commandName = e.GetAttribute("commandName");
			}
			
			if (e.Attributes["remoteName"] != null) {
                _remoteName = e.GetAttribute("remoteName");
            }
			
			// The named lookup wins. The commandData attribute is only read when this lookup does
			// not produce a command.
			if (_remoteName != null && _commandName != null && parent != null && parent.remotes != null && parent.remotes.Contains(_remoteName))
			{
				_remote = (SysIRTrans.SysRemote)parent.remotes[_remoteName];
				if (_remote.commands.Contains(_commandName))
				{
					_cmd = (SysIRTrans.Command_Data)_remote.commands[_commandName];
					success = false;
				}
			
			}
			
			if (success)
			{
				// No remote name and command defined, default to raw data
				// get the raw command data
				XmlAttribute a = e.Attributes["commandData"];
				if (a != null)
				{
					string cmdData = a.Value;
					
					// An empty commandData, a missing parent or a model other than IRTrans or GC
					// leaves _cmd unset, so the label gets the "***" mark below.
					if (!string.IsNullOrEmpty(cmdData) && parent != null)
					{
						if (parent.ir_tx_model == SysIRTrans.SysIRTXModel.IRTrans) {
							_cmd = new SysIRTrans.IRTrans_Command_Data(cmdData);
							if (_cmd != null) {
								success = false;
							}
						} else if (parent.ir_tx_model == SysIRTrans.SysIRTXModel.GC) {
							_cmd = new SysIRTrans.GC_Command_Data(cmdData);
							if (_cmd != null) {
								success = false;
							}
						}
					}
				}
				

			}
			
			// The StartsWith check keeps the mark from stacking, so "Power" becomes "***Power"
			// once and stays that way.
			if (success && !_name.StartsWith("***"))
            {
                _name = "***" + _name;
            }
			
			
			// Update UI
			updateProperties();
			
		}
		

		 // Try to re-initialize after a command deletion
        public void reInit() {
        	bool success = true;
			// When parent or its remotes table is missing, the label is not stripped here. The
			// block below then re-marks the command and clears its references.
			if (_remoteName != null && _commandName != null && parent != null && parent.remotes != null) {
				if (_name.StartsWith("***")) {
					_name = _name.Substring(3);
				}
				
				if (parent.remotes.Contains(_remoteName) && parent.remotes.Contains(_remoteName)) {
                    _remote = (SysIRTrans.SysRemote)parent.remotes[_remoteName];
                    if (_remote.commands.Contains(_commandName)) {
                        _cmd = (SysIRTrans.Command_Data)_remote.commands[_commandName];
                        success = false;
                    }
                }

			}
			
			if (success && _remoteName != null && _commandName != null) {
				if (!_name.StartsWith("***")) {
                    _name = "***" + _name;
                }
                _remote = null;
                _cmd = null;
			}
		
			
			// Update UI
			updateProperties();
		}
		
	
		/// <summary>
		/// Writes the label without any "***" mark, so the stored file never carries it. remoteName
		/// and commandName are written only when the objects are resolved, while commandData holds
		/// the serialized current command.
		/// </summary>
		public void updateNode(ref XmlElement node)
		{
			if (_name != null)
			{
				if (_name.StartsWith("***"))
				{
					node.SetAttribute("label", _name.Substring(3));
				} else {
					node.SetAttribute("label", _name);
				}
			}
			
			node.SetAttribute("commandAlias", _command);
			
			if (_remote != null)
			{
				node.SetAttribute("remoteName", _remote.name);
			}
			
			if (_cmd != null)
			{
				node.SetAttribute("commandName", _cmd.command_name);
			}
			
			if (_cmd != null)
			{
				node.SetAttribute("commandData", dataForCommand(_cmd));
			}
		}
		
		/// <summary>
		/// Writes the same attributes, with the same rules, as updateNode.
		/// </summary>
		public void updateNodeForServer(ref XmlElement node)
		{
			if (_name != null)
			{
				if (_name.StartsWith("***"))
				{
					node.SetAttribute("label", _name.Substring(3));
				} else {
					node.SetAttribute("label", _name);
				}
			}
			
			node.SetAttribute("commandAlias", _command);
			
			if (_remote != null)
			{
				node.SetAttribute("remoteName", _remote.name);
			}
			
			if (_cmd != null)
			{
				node.SetAttribute("commandName", _cmd.command_name);
			}
			
			if (_cmd != null)
			{
				node.SetAttribute("commandData", dataForCommand(_cmd));
			}
		}
		
		
		// Returns a string descript of the systemCmd data portion
		static string dataForCommand(SysIRTrans.Command_Data cmd_pam)
		{

			if (cmd_pam.GetType() == typeof(SysIRTrans.IRTrans_Command_Data)) {
				SysIRTrans.IRTrans_Command_Data cmd = (SysIRTrans.IRTrans_Command_Data)cmd_pam;
				SysIRTrans.IRTrans_Timing_Data t = cmd.timing;
				
				// The IRTrans result has the shape
				// "TIMING|repeat|pause|freq|num|p0-p1-|q0-q1-|flag&&COMMAND|d0|d1|". For example,
				// pauses {10,20} produce "10-20-" with a trailing dash.
				string str1 = "TIMING|";
				str1 += t.ir_repeat.ToString() + "|";
				str1 += t.repeat_pause.ToString() + "|";
				str1 += t.freq.ToString() + "|";
				str1 += t.num_timings.ToString() + "|";
				
				string pause_string = "";
				string pulse_string = "";
				// The loop runs over pause.Length and indexes pulse too, so pulse must hold at
				// least as many entries as pause.
				for (int i = 0; i < t.pause.Length; i++) {
					pause_string += t.pause[i].ToString() + "-";
					pulse_string += t.pulse[i].ToString() + "-";
				}
				
				str1 += pause_string + "|" + pulse_string + "|";
				str1 += t.flag.ToString();
				
				string commandPayload = "COMMAND|";
				
				for (int i = 0; i < cmd.data.Length; i++)
				{
					commandPayload += cmd.data[i] + "|";
				}
				
				return str1 + "&&" + commandPayload;
			} else if (cmd_pam.GetType() == typeof(SysIRTrans.GC_Command_Data)) {
				// The GC form is gc_data, then "|" and hex_data when present. With only hex_data
				// set, the result starts with "|".
				SysIRTrans.GC_Command_Data cmd = (SysIRTrans.GC_Command_Data)cmd_pam;
				
				string command = "";
				
				if (cmd.gc_data != null) {
					command = cmd.gc_data;
				}
				
				if (cmd.hex_data != null) {
					command = command + "|" + cmd.hex_data;
				}
				
				return command;
			}
			
			return null;
		}
		
		/// <summary>
		/// Makes command_data read-only in the grid while a remote is chosen, because the data then
		/// comes from the remote definition.
		/// </summary>
		public void updateProperties()
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
			AttributeCollection attributes = pdc["command_data"].Attributes;
			ReadOnlyAttribute attributeForReflection = (ReadOnlyAttribute)attributes[typeof(ReadOnlyAttribute)];
			// ReadOnlyAttribute has no public setter, so reflection writes the private field named
			// by commonDefs.ReadOnlyField on the attribute instance that the property descriptor
			// returns.
			FieldInfo fieldToChange = attributeForReflection.GetType().GetField(commonDefs.ReadOnlyField, BindingFlags.NonPublic | BindingFlags.Instance);

			fieldToChange.SetValue(attributeForReflection, remote != null);
		}

		[Browsable(true)]
		[PropertyOrder(10)]
		[ReadOnly(false)]
		public string name {
			get {
				return _name;
			}
			set {
				_name = value;
				// The alias follows the name only while the alias is empty. Once an alias exists,
				// renaming leaves it alone.
				if (string.IsNullOrEmpty(_command)) {
					_command = _name;	
				}
				
			}
		}
		
		[Browsable(true)]
		[PropertyOrder(11)]
		[ReadOnly(false)]
		public string command {
			get {
				return _command;
			}
			set {
				_command = value;
			}
		}

        [JsonIgnore]
		[Browsable(true)]
		[TypeConverter(typeof(RemotesConverter))]
		[PropertyOrder(50)]
		[ReadOnly(false)]
		public SysIRTrans.SysRemote remote {
			get {
				return _remote;
			}
			set {
				_remote = value;
				// Setting null clears _remote but keeps the old _remoteName. updateProperties then
				// unlocks command_data.
				if (value != null) {
					_remoteName = value.name;
				}
				updateProperties();
			}
		}
		
		[JsonIgnore]
		[Browsable(true)]
		[TypeConverter(typeof(CommandsConverter))]
		[PropertyOrder(51)]
		[ReadOnly(false)]
		public SysIRTrans.Command_Data cmd {
			get {
				return _cmd;
			}
			set {
				// A null selection is ignored, so the grid cannot clear the command through this
				// property.
				if (value != null) {
					_cmd = value;
					// commandName is recorded only for remote-based commands; raw-data commands
					// keep theirs unchanged.
					if (_remote != null) {
						_commandName = _cmd.command_name;
					}
					// For a new, unnamed command, the label defaults to remote and command name.
					// For example, remote "TV" and command "POWER" give "TV - POWER", and the name
					// setter also copies that into the alias.
					if (string.IsNullOrEmpty(_name) && string.IsNullOrEmpty(_command)) {
						name = remote.name + " - " + _cmd.command_name;
						command = name;
					}
				}
			}
		}
		
		
		[JsonIgnore]
		[Browsable(true)]
		[PropertyOrder(52)]
		[ReadOnly(false)]
		public string command_data {
			// Each read re-serializes _cmd through dataForCommand, so the grid always shows the
			// current data.
			get {
				if (_cmd != null) {
					Console.WriteLine("Invoked command data refresh for " + _cmd.command_name);
					return dataForCommand(_cmd);
				} else {
					return null;
				}

			}
			set {
				// Raw data is accepted only when nothing is resolved yet. Once a command or remote
				// is set, edited text is discarded.
				if (_cmd == null && _remote == null) {
			
					if (parent.ir_tx_model == SysIRTrans.SysIRTXModel.IRTrans) {
						_cmd = new SysIRTrans.IRTrans_Command_Data(value);
					} else if (parent.ir_tx_model == SysIRTrans.SysIRTXModel.GC) {
						_cmd = new SysIRTrans.GC_Command_Data(value);
					}
				}
			}
		}
		
		// Reference to the parent device
		[Browsable(false)]
		[ReadOnly(false)]
		[JsonIgnore]
		[IgnoreGridView]
		public SysIRTrans parent {
			get {
				return _parent;
			}
			set {
				_parent = value;
			}
		}
		
		/// <summary>
		/// Copies the object through the base Clone, then assigns parent, remote and cmd through
		/// their setters. The clone therefore refers to the same remote and command objects, and
		/// the remote setter refreshes the read-only state.
		/// </summary>
		public SysIRTransCommand Clone()
		{
			SysIRTransCommand clone = (SysIRTransCommand)base.Clone();
			clone.parent = parent;
			clone.remote = remote;
			clone.cmd = cmd;
			return clone;
		}
	}


	
	/// <summary>
	/// Opens a modal collection editor for a device's IR command list and writes the result back
	/// into the device's XML node.
	/// </summary>
	public class SysIRTransCommandsCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			SysIRTrans my_ir = ((SysIRTrans)context.Instance);
			
			Form f = new Form {
					Size = new System.Drawing.Size(350, 50),
					StartPosition = FormStartPosition.CenterScreen,
					FormBorderStyle = FormBorderStyle.FixedToolWindow,
					Text = Resources.SysIRTrans.updatingRemoteDefinitions
				};
			
			
			// The small form only shows a message while the remote definitions are reloaded. It is
			// closed as soon as the reload returns.
			f.Show();
			
			
			if (my_ir.ir_tx_model == SysIRTrans.SysIRTXModel.IRTrans) {
				// Any model other than IRTrans is treated as GC here.
				my_ir.updateRemoteFileIRTrans();
			} else {
				my_ir.updateRemoteFileGC();
			}
			
			
			f.Close();
			
			
			CollectionEditorPlus ce1 = new CollectionEditorPlus();

			ce1.ShowImportExportBtn();

			ce1.SetObjType(typeof(SysIRTransCommand));
			ce1.SetObjParent(my_ir);
			
			
			// The editor accepts at most 300 commands.
			ce1.max_elements = 300;
			
			List<SysIRTransCommand> cmdList = (List<SysIRTransCommand>)value;
			
			ce1.getTextDel = getTextForObject;
			ce1.getXmlForExport = exportXmlForObject;
			
			UndoMethods.UndoRedoManager manager = UndoMethods.UndoRedoManager.Instance();
			
			// The clones are built between one save and restore of the undo stack condition. The
			// dialog then runs inside a second save/restore pair that closes at the end of this
			// method.
			manager.saveStackCondition();
			
			ce1.my_list = new List<SysIRTransCommand>();
			// The editor works on clones, so Cancel leaves the original command objects unchanged.
			foreach (SysIRTransCommand cmd in cmdList) {
				SysIRTransCommand clone = cmd.Clone();
				ce1.my_list.Add(clone);
			}
			
			manager.restoreStackCondition();
			manager.saveStackCondition();
			ce1.Populate();
			
			ce1.Text = Resources.SysIRTransCommand.editor_title;
			// Only OK replaces the value and rewrites XML. On cancel, the original list and node
			// are returned unchanged.
			if (ce1.ShowDialog() == DialogResult.OK) {
				value = ce1.my_list;
				
				List<SysIRTransCommand> returnedList = (List<SysIRTransCommand>)value;
				
				XmlDocument doc = my_ir.my_node.OwnerDocument;
				XmlNode cmdListNode = my_ir.my_node["IRcommands"];
				if (cmdListNode == null){
					cmdListNode = doc.CreateElement("IRcommands");
					my_ir.my_node.AppendChild(cmdListNode);
				}
				
				// RemoveAll drops every child and attribute of IRcommands before the edited list
				// is written back in order.
				cmdListNode.RemoveAll();
				
				// create new children
				foreach (SysIRTransCommand cmd in returnedList) {
					XmlElement newChild = doc.CreateElement("IRcommand");
					cmd.updateNode(ref newChild);
					cmdListNode.AppendChild(newChild);
				}
			}
			
			manager.restoreStackCondition();


			return value;
		}
		

		/// <summary>
		/// Supplies the editor's list text, falling back to the default name for a null or empty
		/// name.
		/// </summary>
		public string getTextForObject(object obj) {
			SysIRTransCommand cmd = (SysIRTransCommand)(obj);

			if (cmd.name != null && cmd.name != string.Empty) {
				return cmd.name;
			} else {
				return Resources.SysIRTransCommand.default_name;
			}
		}
		
		/// <summary>
		/// Unlike the OK path in EditValue, existing IRcommand children are not removed here, so
		/// the listed commands are appended after any already present.
		/// </summary>
		public XmlNode exportXmlForObject(IList ls, XmlNode my_node)
		{
			XmlDocument doc = my_node.OwnerDocument;
			XmlNode cmdListNode = my_node["IRcommands"];
			if (cmdListNode == null){
				cmdListNode = doc.CreateElement("IRcommands");
				my_node.AppendChild(cmdListNode);
			}
			
			
			// create new children
			foreach (SysIRTransCommand cmd in ls) {
				XmlElement newChild = doc.CreateElement("IRcommand");
				cmd.updateNode(ref newChild);
				cmdListNode.AppendChild(newChild);
			}
			
			return my_node;
		}
	}
	
	
	/// <summary>
	/// Fills the remote drop-down from the parent's remotes table and maps between a remote and its
	/// name.
	/// </summary>
	public class RemotesConverter : ExpandableObjectConverter
	{
		Hashtable remotes;
		string res_string;

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
        
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
        	// Caches the parent's remotes table for the calls that follow. GetStandardValues and
        	// ConvertFrom depend on this call having run first.
        	SysIRTransCommand cmd = (SysIRTransCommand)context.Instance;
        	remotes = cmd.parent.remotes;
            return true;
        }
        
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (remotes != null) {
            	// The remotes are listed in key order, so the drop-down is alphabetical by key.
            	ArrayList keys = new ArrayList(remotes.Keys);
            	keys.Sort();
            	
            	ArrayList list = new ArrayList();
            	foreach(string key in keys ) {
            		list.Add(remotes[key]);
            	}
            	
            	
            	return new StandardValuesCollection(list);
            } else {
            	return null;
            }
        }
		
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// The check compares the base type, so it matches types derived directly from
			// SysRemote.
			if (destinationType.BaseType == typeof(SysIRTrans.SysRemote)) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		
		
		public override object ConvertTo(ITypeDescriptorContext context,
		                                 System.Globalization.CultureInfo culture,
		                                 object value, Type destinationType)
		{
			
			if (value == null) {
				return "";
			} else {
				// The same base-type rule applies here; any other object goes to the base
				// conversion.
				if (destinationType == typeof(String) && value.GetType().BaseType == typeof(SysIRTrans.SysRemote)) {
					return ((SysIRTrans.SysRemote)value).name;
				}
				
				
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
				return true;
			
			return base.CanConvertFrom(context, sourceType);
		}
		
		public override object ConvertFrom(ITypeDescriptorContext context,
		                                   System.Globalization.CultureInfo culture, object value)
		{
			
			if (value is string) {
				try {
					// An empty string or an unknown name gives null, so the remote is cleared.
					if (value.ToString().Length > 0 && remotes.ContainsKey(value)) {
						return remotes[value];  
					} else {
						return null;
					}
				}
				catch
				{
					// Any failure, for example when the remotes table has not been cached yet, is
					// reported as an ArgumentException naming the text.
					throw new System.ArgumentException("Can not convert '" + (String)value + "' to IRRemote");
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		
		
	}

	/// <summary>
	/// Lists the commands of the remote chosen on the same IR command, by name.
	/// </summary>
	public class CommandsConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Commands of the remote chosen on the edited IR command, cached by
		/// GetStandardValuesSupported; it is null when no remote is chosen.
		/// </summary>
		Hashtable commands;

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			SysIRTransCommand cmd = (SysIRTransCommand)context.Instance;
			// Reloaded each time the grid asks, so changing the remote switches the list of
			// commands offered.
			commands = cmd.remote?.commands;
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (commands == null)
				return null;
			ArrayList keys = new ArrayList(commands.Keys);
			keys.Sort();
			ArrayList list = new ArrayList();
			foreach (string key in keys)
				list.Add(commands[key]);
			return new StandardValuesCollection(list);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (value == null)
				return "";
			if (destinationType == typeof(String) && value is SysIRTrans.Command_Data)
				return ((SysIRTrans.Command_Data)value).command_name;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(String) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// Unknown names, or having no remote, give null, which the cmd setter ignores.
			if (value is string)
				return commands != null && commands.ContainsKey(value) ? commands[value] : null;
			return base.ConvertFrom(context, culture, value);
		}
	}
}
