/*
 * Models an Ethernet gateway component that holds two index-keyed collections of virtual inputs
 * and virtual outputs, keeps them mirrored into the component's XML node, and publishes commands,
 * statuses and communication objects for them. On load, init reads the VirtualInputs and
 * VirtualOutputs child elements into the dictionaries and then lets the base class build commands
 * and statuses. After that, the property setters rewrite the XML and re-register descriptors
 * whenever a whole collection is replaced. generateCommandDescs registers a fixed set of
 * module-level request commands plus one command per virtual item. generateCommunicationObj
 * appends communication objects to a shared list and writes the gateway's list index back into the
 * XML node, where a later init reads it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using sysComponents.Resources;
using Utils;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

#endregion

namespace sysComponents
{
	/// <summary>
	/// The 10 and 130 here are the same pair passed to every command and status descriptor below,
	/// and 10 also forms the resource key group_10_description looked up in generateCommandDescs.
	/// </summary>
	[UIComponentPriority(10, 130, 1, true, true)]
	public class SysEthernetGateway : SysGenericObj
	{
		/// <summary>
		/// Gateway-level communication object. generateCommunicationObj creates it fully typed,
		/// while init, for a project that is not the main one, creates one that carries only the
		/// index read from the main_comm_object attribute.
		/// </summary>
		public CommunicationObject _main_comm_object;
		
		/// <summary>
		/// Resource class type for this component's localized strings; the same class is referenced
		/// statically throughout generateCommandDescs.
		/// </summary>
		public System.Type LocalResource = typeof(sysComponents.Resources.SysEthernetGateway);
		
		/// <summary>
		/// Static, so a single delegate is shared by every gateway instance; each call to
		/// generateCommandDescs overwrites it with a closure over the calling instance.
		/// </summary>
		public static System.Delegate VinDelegate;

		/// <summary>
		/// Signature stored in VinDelegate: it returns the virtual inputs keyed by their dictionary
		/// key as a string.
		/// </summary>
		public delegate Dictionary<string, commComponents.ComponentInfo> GetVirtualInputsDelegate();

		/// <summary>
		/// XML element captured by init, and read only by UnserializeInputs to rebuild
		/// _virtualInputs.
		/// </summary>
		private XmlNode _virtualInputsXmlNode;
		/// <summary>
		/// Keyed by each input's own index, as set by UnserializeInputs, so two inputs with the
		/// same index cannot both be loaded.
		/// </summary>
		private Dictionary<int, SysGatewayVirtualInput> _virtualInputs;

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(VirtualInputsDataTypeCollectionEditor), typeof(UITypeEditor))]
		[commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
		[PropertyOrder(52)]
        [commComponents.EvokeCollectionEditor]
		public Dictionary<int, SysGatewayVirtualInput> VirtualInputs
		{
			// Returns the live dictionary, so callers that add or remove entries directly bypass
			// the setter's XML rewrite and status refresh.
			get	{ return _virtualInputs; }
			set
			{
				// Statuses are removed while the old collection is still in the field, because
				// removeStatusDescs enumerates VirtualInputs to find the item indices to
				// unregister; doing it after the assignment would leave statuses of dropped items
				// registered.
				this.removeStatusDescs();
				// The value must be non-null, because both the XML loop below and
				// generateStatusDescs enumerate it.
				_virtualInputs = value;
				// Without an XML node yet (before init), only the in-memory collection and the
				// status descriptors are updated.
				if (this.my_node != null)
				{
                    XmlDocument doc = this.my_node.OwnerDocument;

                    // look up the virtualInputs node, if there is none create it
                    XmlNode vi_node = this.my_node["VirtualInputs"];
                    // The VirtualInputs element is created on first use and appended to the
                    // component node, so later assignments reuse the same element.
                    if (vi_node == null)
                    {
                        vi_node = doc.CreateElement("VirtualInputs");
                        this.my_node.AppendChild(vi_node);
                    }

                    // clear the node
                    vi_node.RemoveAll();

                    // insert a node for each child into the node
                    foreach (SysGatewayVirtualInput v in value.Values)
                    {
                        XmlElement vi_elem = doc.CreateElement("VirtualInput");
                        // Each input writes its own attributes into the fresh element through
                        // UpdateNode, and the element is then appended in dictionary enumeration
                        // order.
                        v.UpdateNode(ref vi_elem);
                        vi_node.AppendChild(vi_elem);
                    }
				}
				// Statuses are rebuilt from the new collection, giving three statuses per input.
				this.generateStatusDescs();
            }
		}

		/// <summary>
		/// XML element captured by init, and read only by UnserializeOutputs to rebuild
		/// _virtualOutputs.
		/// </summary>
		private XmlNode _virtualOutputsXmlNode;
		/// <summary>
		/// Keyed by each output's own index; a duplicate index in the loaded XML makes
		/// Dictionary.Add throw.
		/// </summary>
		private Dictionary<int, SysGatewayVirtualOutput> _virtualOutputs;

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(VirtualOutputsDataTypeCollectionEditor), typeof(UITypeEditor))]
		[commComponents.GlobalizedPropertyGrid.IgnoreSetUndo]
		[PropertyOrder(52)]
        [commComponents.EvokeCollectionEditor]
		public Dictionary<int, SysGatewayVirtualOutput> VirtualOutputs
		{
			// Returns the live dictionary; edits through it do not touch the XML or the registered
			// commands.
			get	{ return _virtualOutputs; }
			set
			{
				// Commands for the old outputs are removed while the old collection is still
				// assigned, since removeCommandDescs looks up item indices from VirtualOutputs.
				this.removeCommandDescs();
				_virtualOutputs = value;
				// Same rewrite as the VirtualInputs setter, but into a VirtualOutputs element with
				// one VirtualOutput child per item.
				if (this.my_node != null)
				{
                    XmlDocument doc = this.my_node.OwnerDocument;

                    // look up the virtualOutputs node, if there is none create it
                    XmlNode vi_node = this.my_node["VirtualOutputs"];
                    if (vi_node == null)
                    {
                        vi_node = doc.CreateElement("VirtualOutputs");
                        this.my_node.AppendChild(vi_node);
                    }

                    // clear the node
                    vi_node.RemoveAll();

                    // insert a node for each child into the node
                    foreach (SysGatewayVirtualOutput v in value.Values)
                    {
                        XmlElement vi_elem = doc.CreateElement("VirtualOutput");
                        // UpdateNode fills the element from the output; the element is appended
                        // only after it has been filled.
                        v.UpdateNode(ref vi_elem);
                        vi_node.AppendChild(vi_elem);
                    }
				}
				// Outputs carry commands (send_value) rather than statuses, so the command set is
				// rebuilt instead of the status set.
				this.generateCommandDescs();
            }
		}
		
		
		/// <summary>
		/// Both dictionaries start empty, so the getters and the remove and generate methods can
		/// enumerate them before any XML has been loaded.
		/// </summary>
		public SysEthernetGateway():base()
		{ 
			this._virtualInputs = new Dictionary<int, SysGatewayVirtualInput>();
			this._virtualOutputs = new Dictionary<int, SysGatewayVirtualOutput>();
		}
		
		/// <summary>
		/// Adds nothing to the base behaviour when the component is selected.
		/// </summary>
		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
		}
		
		/// <summary>
		/// The order matters here: base.init runs first so that is_main_project and the component
		/// node are available, both dictionaries are filled next, and only then does
		/// generateStatusAndCommandsAfterInit register descriptors that enumerate them.
		/// </summary>
		public override void init(XmlNode xmlCfg, string dir)
		{
			base.init (xmlCfg, dir);

			// XmlNode's string indexer returns the first child element with that name, or null
			// when none exists, which the Unserialize methods treat as an empty collection.
			this._virtualInputsXmlNode = xmlCfg["VirtualInputs"];
            this._virtualOutputsXmlNode = xmlCfg["VirtualOutputs"];

            
            // Inputs are loaded before outputs; each call adds to the dictionaries created by the
            // constructor rather than replacing them.
            UnserializeInputs();
            UnserializeOutputs();

			// Only a project that is not the main one reads back the communication-object index
			// that generateCommunicationObj stored as the main_comm_object attribute.
			if (!this.is_main_project)
			{
				int main_comm_object_index = -1;
				// The default of -1 is written to the out variable when the attribute cannot be
				// read, and the object is created only when the helper returns true.
				if (((XmlElement)xmlCfg).GetAttributeAsInt("main_comm_object", out main_comm_object_index, -1))
				{
					this._main_comm_object = new CommunicationObject();
					this._main_comm_object._index = main_comm_object_index;
				}
			}

			// This call registers commands and statuses against the dictionaries that were just
			// filled.
			base.generateStatusAndCommandsAfterInit();
		}
		
		/// <summary>
		/// Writes nothing extra to the element and always reports success.
		/// </summary>
		public override bool AdditionalInitToXmlElem(ref System.Xml.XmlElement elem)
		{
			return true;
		}
		
		public override void generateCommandDescs()
		{
			// removeCommandDescs walks the current VirtualOutputs and VirtualInputs. The
			// VirtualOutputs setter removes the old commands before it replaces the field, so
			// commands for items dropped from the new collection are also removed.
			removeCommandDescs();
			// The plain HTML name is used for all module-level commands; the "@index" suffix is
			// added only at the reassignment further down.
			string moduleHtmlName = this.getHtmlName();

			string groupInternationalizedName = "";
			// Looks up group_10_description in the SysComp resources of this type's assembly;
			// ResourceManager.GetString returns null when the key is missing. The result is passed
			// only to the per-item commands.
			groupInternationalizedName = new System.Resources.ResourceManager(
				"sysComponents.Resources.SysComp",
				this.GetType().Assembly).GetString("group_" + 10.ToString() + "_description");

			// The display label joins the component name and a localized command name with "-", so
			// renaming the component changes every command label on the next regeneration.
			GenericCommandDesc cd1 = new GenericCommandDesc(
				"makeHttpGet",
				name + "-" + Resources.SysComp.makeHttpGet,
				2,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				index,
				this,
				1040,
				10,
				130,
				0);
			// Category 1 groups the eight HTTP commands from cd1 through cd8.
			cd1.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd1.addCommandToSystem();

			// This is the authenticated variant of cd1; it inserts username and password between
			// url and conn_timeout.
			GenericCommandDesc cd2 = new GenericCommandDesc(
				"makeHttpGetAuth",
				name + "-" + Resources.SysComp.makeHttpGetAuth,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.username, "username", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.password, "password", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				index,
				this,
				1041,
				10,
				130,
				1);
			cd2.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd2.addCommandToSystem();

			GenericCommandDesc cd3 = new GenericCommandDesc(
				"makeHttpPost",
				name + "-" + Resources.SysComp.makeHttpPost,
				3,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				index,
				this,
				1042,
				10,
				130,
				2);
			cd3.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd3.addCommandToSystem();

			GenericCommandDesc cd4 = new GenericCommandDesc(
				"makeHttpPostAuth",
				name + "-" + Resources.SysComp.makeHttpPostAuth,
				5,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.username, "username", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.password, "password", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				index,
				this,
				1043,
				10,
				130,
				3);
			cd4.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd4.addCommandToSystem();

			// From cd5 on, this.index is written out explicitly; it is the same value as index in
			// cd1 through cd4.
			GenericCommandDesc cd5 = new GenericCommandDesc(
				"makeHttpPut",
				name + "-" + Resources.SysComp.makeHttpPut,
				3,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1056,
				10,
				130,
				4);
			cd5.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd5.addCommandToSystem();

			GenericCommandDesc cd6 = new GenericCommandDesc(
				"makeHttpPutAuth",
				name + "-" + Resources.SysComp.makeHttpPutAuth,
				5,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.username, "username", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.password, "password", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1057,
				10,
				130,
				5);
			cd6.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd6.addCommandToSystem();

			GenericCommandDesc cd7 = new GenericCommandDesc(
				"makeHttpDelete",
				name + "-" + Resources.SysComp.makeHttpDelete,
				3,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1058,
				10,
				130,
				6);
			cd7.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd7.addCommandToSystem();

			GenericCommandDesc cd8 = new GenericCommandDesc(
				"makeHttpDeleteAuth",
				name + "-" + Resources.SysComp.makeHttpDeleteAuth,
				5,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.content, "content", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.username, "username", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.password, "password", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1059,
				10,
				130,
				7);
			cd8.SetCategory(1, Resources.SysEthernetGateway.HTTP_requests_commands);
			cd8.addCommandToSystem();

			// Category 2 starts here. The direct-connection commands cd9 through cd18 share a
			// four-parameter layout: payload, host_port, conn_timeout and conn_wait_before_close.
			GenericCommandDesc cd9 = new GenericCommandDesc(
				"sendStringToTCPPortNoTerm",
				name + "-" + Resources.SysEthernetGateway.sendStringNoTermTCP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1044,
				10,
				130,
				8);
			// SetCategory receives both a numeric category and its localized label.
			cd9.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd9.addCommandToSystem();

			GenericCommandDesc cd10 = new GenericCommandDesc(
				"sendStringToTCPPortCRTerm",
				name + "-" + Resources.SysEthernetGateway.sendStringCRTermTCP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1045,
				10,
				130,
				9);
			cd10.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd10.addCommandToSystem();

			GenericCommandDesc cd11 = new GenericCommandDesc(
				"sendHexToTCPPortNoTerm",
				name + "-" + Resources.SysEthernetGateway.sendHexNoTermTCP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.text)},
				moduleHtmlName,
				this.index,
				this,
				1046,
				10,
				130,
				10);
			cd11.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd11.addCommandToSystem();

			GenericCommandDesc cd12 = new GenericCommandDesc(
				"sendHexToTCPPortCRTerm",
				name + "-" + Resources.SysEthernetGateway.sendHexCRTermTCP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1047,
				10,
				130,
				11);
			cd12.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd12.addCommandToSystem();
			
			GenericCommandDesc cd13 = new GenericCommandDesc(
				"sendStringToUDPPortNoTerm",
				name + "-" + Resources.SysEthernetGateway.sendStringNoTermUDP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1048,
				10,
				130,
				12);
			cd13.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd13.addCommandToSystem();

			GenericCommandDesc cd14 = new GenericCommandDesc(
				"sendStringToUDPPortCRTerm",
				name + "-" + Resources.SysEthernetGateway.sendStringCRTermUDP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1049,
				10,
				130,
				13);
			cd14.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd14.addCommandToSystem();

			GenericCommandDesc cd15 = new GenericCommandDesc(
				"sendHexToUDPPortNoTerm",
				name + "-" + Resources.SysEthernetGateway.sendHexNoTermUDP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1050,
				10,
				130,
				14);
			cd15.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd15.addCommandToSystem();

			GenericCommandDesc cd16 = new GenericCommandDesc(
				"sendHexToUDPPortCRTerm",
				name + "-" + Resources.SysEthernetGateway.sendHexCRTermUDP,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1051,
				10,
				130,
				15);
			cd16.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd16.addCommandToSystem();

			GenericCommandDesc cd17 = new GenericCommandDesc(
				"sendStringToUDPPortNoTermMulticast",
				name + "-" + Resources.SysEthernetGateway.sendStringNoTermUDPMulticast,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1054,
				10,
				130,
				16);
			cd17.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd17.addCommandToSystem();

			GenericCommandDesc cd18 = new GenericCommandDesc(
				"sendHexToUDPPortNoTermMulticast",
				name + "-" + Resources.SysEthernetGateway.sendHexNoTermUDPMulticast,
				4,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.string_to_send, "string_to_send", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.host_port, "host_port", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_timeout, "conn_timeout", GenericCommandParam.GenericCommandParamType.numeric),
					new GenericCommandParam(Resources.SysEthernetGateway.conn_wait_before_close, "conn_wait_before_close", GenericCommandParam.GenericCommandParamType.numeric)},
				moduleHtmlName,
				this.index,
				this,
				1055,
				10,
				130,
				17);
			cd18.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd18.addCommandToSystem();

			// cd19 and cd20 are also filed under category 2 with the direct-connection label.
			GenericCommandDesc cd19 = new GenericCommandDesc(
				"sendSOAPrequest",
				name + "-" + Resources.SysEthernetGateway.sendSOAPrequest,
				2,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.url, "url", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SoapEnvelope, "SoapEnvelope", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SoapAction, "SoapAction", GenericCommandParam.GenericCommandParamType.text)},
				moduleHtmlName,
				this.index,
				this,
				1052,
				10,
				130,
				18);
			cd19.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd19.addCommandToSystem();

			GenericCommandDesc cd20 = new GenericCommandDesc(
				"makeSSHSession",
				name + "-" + Resources.SysEthernetGateway.makeSSHSession,
				2,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.SSHhostname, "SSHhostname", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SSHport, "SSHport", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SSHusername, "SSHusername", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SSHpasword, "SSHpasword", GenericCommandParam.GenericCommandParamType.text),
					new GenericCommandParam(Resources.SysEthernetGateway.SSHcommands, "SSHcommands", GenericCommandParam.GenericCommandParamType.text)},
				moduleHtmlName,
				this.index,
				this,
				1053,
				10,
				130,
				19);
			cd20.SetCategory(2, Resources.SysEthernetGateway.Direct_connection_commands);
			cd20.addCommandToSystem();

			// Wake-on-LAN keeps category number 2 but gets its own label, and uses ordinal 20, the
			// last of the module-level sequence.
			GenericCommandDesc cd25 = new GenericCommandDesc(
				"wol",
				name + "-" + Resources.SysEthernetGateway.WOLcommand,
				2,
				new GenericCommandParam[] {
					new GenericCommandParam(Resources.SysEthernetGateway.MACAddress, "MACAdress", GenericCommandParam.GenericCommandParamType.text)},
				moduleHtmlName,
				this.index,
				this,
				1060,
				10,
				130,
				20);
			cd25.SetCategory(2, Resources.SysEthernetGateway.Wake_on_LAN);
			cd25.addCommandToSystem();

			// The lambda reads this.VirtualInputs each time it is invoked, not when it is created,
			// so it reflects later changes to the collection. Because VinDelegate is static, the
			// last gateway to run generateCommandDescs is the one it reports on.
			VinDelegate = (GetVirtualInputsDelegate)(() =>
			{
				Dictionary<string, commComponents.ComponentInfo> ret = new Dictionary<string, commComponents.ComponentInfo>();
				// Each entry becomes a ComponentInfo built from the item's name and index, keyed
				// by the dictionary key as a string; for example, key 5 gives "5".
				foreach (KeyValuePair<int, sysComponents.SysGatewayVirtualInput> koValue in this.VirtualInputs)
				{
					commComponents.ComponentInfo info = new commComponents.ComponentInfo(koValue.Value.name, koValue.Value.index, true);
					// Dictionary.Add cannot collide here because the source keys are distinct
					// integers, and so are their string forms.
					ret.Add(koValue.Key.ToString(), info);
				}
				return ret;
			});

			// From here on, commands are keyed per item. For example, HTML name "gw" with index 3
			// gives "gw@3", and each item is then distinguished by its own index.
			moduleHtmlName = moduleHtmlName + "@" + this.index.ToString();

			// One send_value command per output. The output itself is the owner object, and the
			// gateway and its name are passed as the parent.
			foreach (SysGatewayVirtualOutput vi in VirtualOutputs.Values)
			{
				// The label starts with the output's name rather than the gateway's, and the
				// single text parameter carries the data to send.
				GenericCommandDesc cd_v = new GenericCommandDesc(
					"send_value",
					vi.name + "-" + Resources.SysGatewayVirtualOutput.SendDataCommand,
					2,
					new GenericCommandParam[] {
						new GenericCommandParam(Resources.SysGatewayVirtualOutput.SendDataCommandParameter, "SendDataCommandParameter", GenericCommandParam.GenericCommandParamType.text)},
					moduleHtmlName,
					vi.index,
					vi,
					1500,
					10,
					130,
					0,
					this,
					this.name,
					groupInternationalizedName);
				// Category 3 holds the per-output commands.
				cd_v.SetCategory(3, Resources.SysGatewayVirtualOutput.CommandCategory);
				cd_v.addCommandToSystem();
			}

			// One parameterless get_value command per input, filed under category 4.
			foreach (SysGatewayVirtualInput vi in VirtualInputs.Values)
			{
				// This overload receives two empty string arrays in place of a GenericCommandParam
				// array, matching the parameter count of 0.
				GenericCommandDesc cd_v = new GenericCommandDesc(
					"get_value",
					vi.name + "-" + Resources.SysGatewayVirtualInput.GetDataCommand,
					0,
					new string[] {},
					new string[] {},
					moduleHtmlName,
					vi.index,
					vi,
					1510,
					10,
					130,
					0,
					this,
					this.name,
					groupInternationalizedName);
				cd_v.SetCategory(4, Resources.SysGatewayVirtualInput.CommandCategory);
				cd_v.addCommandToSystem();
			}
		}

		/// <summary>
		/// Rewrites the VirtualOutputs and VirtualInputs children of the given node with the
		/// updateNodeForServer form of each item, instead of the UpdateNode form used by the
		/// property setters. Outputs are written before inputs.
		/// </summary>
		public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement my_node = (XmlElement) oggetto;
			XmlDocument doc = oggetto.OwnerDocument;

			// serialize value to store to virtual output
			XmlNode vo_node = oggetto["VirtualOutputs"];
			// The same create-if-missing step as the setters, but on the node passed in rather
			// than on my_node.
			if (vo_node == null)
			{
				vo_node = doc.CreateElement("VirtualOutputs");
				oggetto.AppendChild(vo_node);
			}
			// RemoveAll clears both the child elements and the attributes of the container, so
			// nothing from a previous export survives.
			vo_node.RemoveAll();
			foreach (SysGatewayVirtualOutput vo in this.VirtualOutputs.Values)
			{
				XmlElement vo_elem = doc.CreateElement("VirtualOutput");
				// The element is passed by ref so that the item can fill it before it is appended.
				vo.updateNodeForServer(ref vo_elem);
				vo_node.AppendChild(vo_elem);
			}

			// serialize object to receive from virtual input
			XmlNode vi_node = oggetto["VirtualInputs"];
			// Inputs go to a separate container, created the same way when it is absent.
			if (vi_node == null)
			{
				vi_node = doc.CreateElement("VirtualInputs");
				oggetto.AppendChild(vi_node);
			}
			vi_node.RemoveAll();
			foreach (SysGatewayVirtualInput vi in VirtualInputs.Values)
			{
				XmlElement vi_elem = doc.CreateElement("VirtualInput");
				// Each input writes its server form into its own fresh element.
				vi.updateNodeForServer(ref vi_elem);
				vi_node.AppendChild(vi_elem);
			}
		}
		
		/// <summary>
		/// Registers three statuses per virtual input under "htmlName@index" and the input's index,
		/// which is the key removeStatusDescs uses. Each status names a field of the input whose
		/// communication object it reads.
		/// </summary>
		public override void generateStatusDescs()
		{
			removeStatusDescs();
			// Uses the same "@index" keying as the per-item commands, so removing the statuses of
			// one input also relies on that input's index.
			string moduleHtmlName = this.getHtmlName() + "@" + this.index.ToString();
			GenericStatusDesc sd;
			foreach (SysGatewayVirtualInput vi in VirtualInputs.Values)
			{
				// Encoded-string view of the last value, read from the input's _value_fb_comm_obj.
				sd = new GenericStatusDesc(
					"getLastValue",
					vi.name + "-Get last received value(value)",
					GenericStatusDesc.GenericStatusDescType.StatusEncodedString,
					0,
					null,
					moduleHtmlName,
					vi.index,
					vi,
					2,
					"_value_fb_comm_obj",
					10,
					161,
					0,
					this,
					this.name);
				sd.SetCategory(1, Resources.SysGatewayVirtualInput.CommandCategory);
				addStatusToSystem(sd);

				// Binary (lamp) view, read from _ui_comm_obj. generateCommunicationObj allocates
				// that object for every input.
				sd = new GenericStatusDesc(
					"getLastValueBin",
					vi.name + "-Get last received value(lamp)",
					GenericStatusDesc.GenericStatusDescType.ValueBin,
					0,
					null,
					moduleHtmlName,
					vi.index,
					vi,
					3,
					"_ui_comm_obj",
					10,
					161,
					0,
					this,
					this.name);
				sd.SetCategory(1, Resources.SysGatewayVirtualInput.CommandCategory);
				addStatusToSystem(sd);

				// Plain string view, read from _string_fb_comm_obj. generateCommunicationObj sets
				// that field to null.
				sd = new GenericStatusDesc(
					"getLastValueString",
					vi.name + "-Get last received value(string)",
					GenericStatusDesc.GenericStatusDescType.String,
					0,
					null,
					moduleHtmlName,
					vi.index,
					vi,
					4,
					"_string_fb_comm_obj",
					10,
					161,
					0,
					this,
					this.name);
				sd.SetCategory(1, Resources.SysGatewayVirtualInput.CommandCategory);
				addStatusToSystem(sd);
			}
		}

		/// <summary>
		/// Removes everything generateCommandDescs registers. Module-level commands are removed by
		/// the plain HTML name and this.index. Per-item commands are removed by "htmlName@index"
		/// and each item index found in the current collections.
		/// </summary>
		public override void removeCommandDescs()
		{
			string moduleHtmlName = this.getHtmlName();
			// This single call covers all 21 module-level commands, because they share one name
			// and index pair.
			removeCommandsFromSystemByObjectHtmlNameAndIndex(moduleHtmlName, this.index);

			// For example, HTML name "gw" and index 3 give "gw@3"; an output with index 7 is then
			// removed with ("gw@3", 7).
			moduleHtmlName = moduleHtmlName + "@" + this.index.ToString();
			// Only items present in the collections at the time of the call are found, which is
			// why the setters call this before swapping collections.
			foreach (SysGatewayVirtualOutput vi in this.VirtualOutputs.Values)
			{
				removeCommandsFromSystemByObjectHtmlNameAndIndex(moduleHtmlName, vi.index);
			}
			// Inputs are included because their get_value commands share the same "@index" key.
			foreach (SysGatewayVirtualInput vi in this.VirtualInputs.Values)
			{
				removeCommandsFromSystemByObjectHtmlNameAndIndex(moduleHtmlName, vi.index);
			}
		}
		
		/// <summary>
		/// Removes the statuses of the inputs currently in VirtualInputs; outputs have no statuses
		/// to remove.
		/// </summary>
		public override void removeStatusDescs()
		{
			// Must build the same key as generateStatusDescs, or the registered statuses would not
			// be matched.
			string moduleHtmlName = this.getHtmlName() + "@" + this.index.ToString();
			foreach (SysGatewayVirtualInput vi in VirtualInputs.Values)
			{
				removeStatusFromSystemByObjectHtmlNameAndIndex(moduleHtmlName, vi.index);
			}
		}

		//interfaccia di registra comm obj ---------------------------------------------------------
		public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement my_node = (XmlElement)oggetto;
			XmlDocument doc = oggetto.OwnerDocument;

			// Each call creates a new gateway object and appends it to the shared list, so calling
			// this twice on the same list adds duplicate entries.
			_main_comm_object = new CommunicationObject();
			_main_comm_object._type = CommunicationObject.ObjType.OT_MEASUREMENT_UINT8;
			// ArrayList.Add returns the position of the new element, and that position becomes the
			// object's index.
			_main_comm_object._index = comm_objects.Add(_main_comm_object);
			// The index is stored as an attribute so that init can restore it for a project that
			// is not the main one.
			my_node.SetAttribute("main_comm_object", _main_comm_object._index.ToString());

			// Each output gets two objects appended in a fixed order, main then UI. For example,
			// on an empty list with one output that has no KNX mapping and one input, the gateway
			// gets 0, the output gets 1 and 2, and the input gets 3 and 4.
			foreach (SysGatewayVirtualOutput output in VirtualOutputs.Values)
			{
				output._main_comm_object = new CommunicationObject();
				output._main_comm_object._type = CommunicationObject.ObjType.OT_BINARY_TOGGLE_SHORT;
				output._main_comm_object._index = comm_objects.Add(output._main_comm_object);

				output._ui_comm_obj = new CommunicationObject();
				output._ui_comm_obj._type = CommunicationObject.ObjType.OT_BINARY_TOGGLE_SHORT;
				output._ui_comm_obj._index = comm_objects.Add(output._ui_comm_obj);

				// registra l'oggetto
				output._knx_value_comm_obj = null;
				// A KNX object is bound only when the gateway flag is set and at least one group
				// address exists whose text is non-empty. Only the first group is used.
				if ((output.use_gateway) && ((output.knx_value_group != null) && (output.knx_value_group.groups.Count > 0) && (output.knx_value_group.groups[0].ToString().Length > 0)))
				{
					CommunicationObject c = null;
					// The value type picks the function type passed to KnxGroupIntoCommObjExt;
					// every branch uses the same address, text, read-at-startup flag and shared
					// collections.
					switch (output.val_type)
					{
						case SysLogValueType.UInt_1byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll);
							break;
						case SysLogValueType.Int_1byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value1bytesigned, comm_objects, ets_coll);
							break;
						case SysLogValueType.float_4byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value4byte, comm_objects, ets_coll);
							break;
						case SysLogValueType.SLVT_ANGLE:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.DPT_Angle, comm_objects, ets_coll);
							break;
						// An 8-bit percentage maps to the same value1byte function as UInt_1byte.
						case SysLogValueType.SLVT_PERCENT_U8BIT:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll);
							break;
						case SysLogValueType.SLVT_PERCENT_U32BIT:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.DPT_Percent_U32, comm_objects, ets_coll);
							break;
						case SysLogValueType.UInt_2byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value2byteunsigned, comm_objects, ets_coll);
							break;
						case SysLogValueType.Int_2byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value2bytesigned, comm_objects, ets_coll);
							break;
						case SysLogValueType.UInt_4byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value4byteunsigned, comm_objects, ets_coll);
							break;
						case SysLogValueType.Int_4byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value4bytesigned, comm_objects, ets_coll);
							break;
						case SysLogValueType.float_2byte:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value2byte, comm_objects, ets_coll);
							break;
						case SysLogValueType.SLVT_64BIT_SIGNED:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.DPT_Value_8_Count, comm_objects, ets_coll);
							break;
						case SysLogValueType.SLVT_STRING:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value14byte, comm_objects, ets_coll);
							break;
						case SysLogValueType.bit:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.on_off, comm_objects, ets_coll);
							break;
						case SysLogValueType.SLVT_SCALING:
						// SLVT_SCALING and any type not listed above both fall back to value1byte.
						default:
							c = GenericComponent.KnxGroupIntoCommObjExt(this, output.knx_value_group.groups[0].RawAddress, output.knx_value_group.groups[0].ToString(), output._read_at_startup, CommunicationObject.ObjFunctionType.value1byte, comm_objects, ets_coll);
							break;
					}
					// A null result leaves _knx_value_comm_obj at the null set before the switch.
					if (c != null)
					{
						output._knx_value_comm_obj = c;
					}
				}
			}

			// Inputs get the same pair of objects as outputs, main then UI, appended after all
			// outputs.
			foreach (SysGatewayVirtualInput view in VirtualInputs.Values)
			{
				view._main_comm_object = new CommunicationObject();
				view._main_comm_object._type = CommunicationObject.ObjType.OT_BINARY_TOGGLE_SHORT;
				view._main_comm_object._index = comm_objects.Add(view._main_comm_object);

				view._ui_comm_obj = new CommunicationObject();
				view._ui_comm_obj._type = CommunicationObject.ObjType.OT_BINARY_TOGGLE_SHORT;
				view._ui_comm_obj._index = comm_objects.Add(view._ui_comm_obj);

				// Inputs are not bound to KNX objects here, and both feedback references are reset
				// to null.
				view._value_fb_comm_obj = null;
				view._string_fb_comm_obj = null;
			}
			// Always returns true.
			return true;
		}

		
#region ILicensable
		/// <summary>
		/// Valid only when the stored license includes the ETHERNET_GATEWAY type, the same type
		/// getRequiredLicense reports.
		/// </summary>
		public override bool IsLicenseValid(LicensesManager license)
		{
			return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.ETHERNET_GATEWAY);
		}

		/// <summary>
		/// Must stay in step with the check in IsLicenseValid.
		/// </summary>
		public override LicensesManager.CfgLicenseTypes getRequiredLicense()
		{
			return LicensesManager.CfgLicenseTypes.ETHERNET_GATEWAY;
		}
#endregion

		#region Serialization of objects
		/// <summary>
		/// Takes the element name as a parameter, but otherwise performs the same rewrite as the
		/// VirtualInputs setter. It requires my_node to be non-null.
		/// </summary>
		private void SerializeInputs(string nodeName, Dictionary<int, SysGatewayVirtualInput> virtualInputs)
		{
			XmlDocument doc = my_node.OwnerDocument;

			// look up the virtualInputs node, if there is none create it
			XmlNode vi_node = my_node[nodeName];
			// The named element is created and appended on first use.
			if (vi_node == null)
			{
				vi_node = doc.CreateElement(nodeName);
				my_node.AppendChild(vi_node);
			}

			// clear the node
			vi_node.RemoveAll();

			// insert a node for each child into the node
			foreach (SysGatewayVirtualInput v in virtualInputs.Values)
			{
				XmlElement vi_elem = doc.CreateElement("VirtualInput");
				v.UpdateNode(ref vi_elem);
				vi_node.AppendChild(vi_elem);
			}
		}

		
		/// <summary>
		/// Builds one virtual input for each child of the captured element. The parent is set
		/// before Init, so Init can already reach the gateway.
		/// </summary>
		private void UnserializeInputs()
		{
			// With no VirtualInputs element in the configuration, the dictionary keeps whatever it
			// already holds, which is empty after construction.
			if (_virtualInputsXmlNode != null){
				// Every child node is processed, not only VirtualInput elements, so the container
				// is expected to hold only item nodes.
				for (int i = 0; i < _virtualInputsXmlNode.ChildNodes.Count; i++)
				{
					SysGatewayVirtualInput si = new SysGatewayVirtualInput();
					si.parent = this;
					si.Init(_virtualInputsXmlNode.ChildNodes[i]);

					// For a project that is not the main one, each item also reads back its stored
					// communication-object index, as the gateway does in init.
					if(!this.is_main_project)
					{
						si.readMainCommObjFromXml(_virtualInputsXmlNode.ChildNodes[i]);
					}

					// Keyed by the index Init read from the item, so a duplicate index makes
					// Dictionary.Add throw and stops loading.
					this._virtualInputs.Add(si.index, si);
				}
			}
		}

		
		/// <summary>
		/// The output counterpart of UnserializeInputs: parent first, then Init, then an optional
		/// read of the communication-object index.
		/// </summary>
		private void UnserializeOutputs()
		{
			if (_virtualOutputsXmlNode != null)
			{
				for (int i = 0; i < _virtualOutputsXmlNode.ChildNodes.Count; i++)
				{
					SysGatewayVirtualOutput so = new SysGatewayVirtualOutput();
					so.parent = this;
					so.Init(_virtualOutputsXmlNode.ChildNodes[i]);

					// Reads the output's stored communication-object index only when this is not
					// the main project.
					if (!this.is_main_project)
					{
						so.readMainCommObjFromXml(_virtualOutputsXmlNode.ChildNodes[i]);
					}

					// A duplicate output index throws here in the same way as for inputs.
					this._virtualOutputs.Add(so.index, so);
				}
			}
		}

		/// <summary>
		/// The output counterpart of SerializeInputs; it writes one VirtualOutput element per item
		/// into the named container under my_node.
		/// </summary>
		private void SerializeOutputs(string nodeName, Dictionary<int, SysGatewayVirtualOutput> virtualOutputs)
		{
			XmlDocument doc = my_node.OwnerDocument;

			// look up the virtualOutputs node, if there is none create it
			XmlNode vo_node = my_node[nodeName];
			if (vo_node == null)
			{
				vo_node = doc.CreateElement(nodeName);
				my_node.AppendChild(vo_node);
			}

			// clear the node
			vo_node.RemoveAll();

			// insert a node for each child into the node
			foreach (SysGatewayVirtualOutput v in virtualOutputs.Values)
			{
				// Each element is filled by the output's UpdateNode and then appended, in
				// dictionary enumeration order.
				XmlElement vo_elem = doc.CreateElement("VirtualOutput");
				v.UpdateNode(ref vo_elem);
				vo_node.AppendChild(vo_elem);
			}
		}
		#endregion
	}
}
