/*
 * Represents a gateway system object whose IP address, port and password are edited in the
 * property grid. Each setter also writes the value into the object's XML node, and init reads
 * those attributes back, using a built-in default password when none is stored.
 * generateCommunicationObj adds a DRIVER communication object to the shared list and records its
 * position as "main_comm_object". In non-main projects, init restores only that index.
 * generateCommandDescs registers one "request" command with a single text parameter, after first
 * removing this object's earlier commands.
 */
using System;
using System.ComponentModel;
using Utils;
using commComponents;
using sysComponents.Resources;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using UndoMethods;
using System.Data.Common;
using System.Net.Sockets;
using System.Net.WebSockets;
using Newtonsoft.Json.Linq;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;

namespace sysComponents
{
	[UIComponentPriority(10, 0)]
	public class SysVitreaGateway : SysGenericObj
	{
		/// <summary>
		/// After init in a non-main project, only _index is set on this object.
		/// </summary>
		public CommunicationObject _main_comm_object;

		private string _ip_address;
		private ushort _ip_port;
		private string _password;

		[Browsable(true)]
		[PropertyOrder(50)]
		public string ip_address {
			get {
				return _ip_address;
			}
			set {
				// Each setter writes through to my_node, which must already be an XmlElement.
				_ip_address = value;
				((XmlElement)my_node).SetAttribute("ip_address", value);
			}
		}

		[Browsable(true)]
		[PropertyOrder(60)]
		public ushort ip_port {
			get {
				return _ip_port;
			}
			set {
				_ip_port = value;
				((XmlElement)my_node).SetAttribute("ip_port", value.ToString());
			}
		}

		[Browsable(true)]
		[PropertyOrder(70)]
		[IsPassword()]
		[PasswordPropertyText(true)]
		public string password {
			get {
				return _password;
			}
			set {
				_password = value;
				((XmlElement)my_node).SetAttribute("password", value);
			}
		}


		public SysVitreaGateway() : base()
		{}

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();
		}

		public override void init(XmlNode XmlCfg, string dir)
		{
			base.init(XmlCfg, dir);

			// Missing attributes leave the address null and the port 0.
			if (XmlCfg.Attributes["ip_address"] != null)
			{
				_ip_address = XmlCfg.Attributes["ip_address"].Value;
			}

			if (XmlCfg.Attributes["password"] != null)
			{
				_password = XmlCfg.Attributes["password"].Value;
			}
			else
			{
				_password = "VITREA";
			}

			if (XmlCfg.Attributes["ip_port"] != null)
			{
				// The text is parsed as Int32 and then narrowed to ushort, and non-numeric text
				// throws FormatException.
				_ip_port = (ushort)Convert.ToInt32(XmlCfg.Attributes["ip_port"].Value);
			}

			if (!is_main_project)
			{
				int my_obj_index = -1;

				if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out my_obj_index, -1))
				{
					_main_comm_object = new CommunicationObject();
					_main_comm_object._index = my_obj_index;
				}
			}

			// Runs only after the fields above are loaded, so the generated status and commands
			// see the configured values.
			generateStatusAndCommandsAfterInit();
		}

		public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
		{
			XmlElement el = oggetto as XmlElement;
			XmlDocument doc = oggetto.OwnerDocument;

			_main_comm_object = new CommunicationObject();
			_main_comm_object._type = CommunicationObject.ObjType.DRIVER;
			// ArrayList.Add returns the new item's position, and that position becomes both the
			// object's index and the XML attribute.
			_main_comm_object._index = comm_objects.Add(_main_comm_object);

			el.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
		}

		public override void generateCommandDescs()
		{
			// Removing first keeps repeated regeneration from registering the request command
			// twice.
			removeCommandDescs();

			GenericCommandDesc request_desc = new GenericCommandDesc("request", name + "-" + sysComponents.Resources.SysVitreaGateway.Request, 1, new GenericCommandParam[] {
				new GenericCommandParam(sysComponents.Resources.SysVitreaGateway.Request_content, "content", GenericCommandParam.GenericCommandParamType.text)
				}, this.getHtmlName(), index, this, 1040, 10, 130);
			request_desc.addCommandToSystem();
		}

		public override void removeCommandDescs()
		{
			string html_name = this.getHtmlName();
			// Commands are found by the same html name and index pair passed when they were
			// created.
			removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);
		}
	}
}
