/*
 * Represents one user of a SysSecDevice, with a username, a user number and an optional command.
 * init reads it from an XML element and keeps that element; updateNode writes the editor form and
 * updateNodeForServer the server form. The command is stored only as an id and a code. The command
 * property rebuilds it through GenericCommandDesc.getCommandFromSystem on each read, and setting
 * it stores the pair, or "" and -1 for none.
 */
using System.Drawing.Design;
using UndoMethods;
using commComponents;
using commComponents.GlobalizedPropertyGrid;
using sysComponents.Resources;
using System.ComponentModel;
using System.Xml;
using Newtonsoft.Json;

namespace sysComponents
{
    /// <summary>
    /// Class for user
    /// </summary>
    public class SysSecUser : CollectibleObject
    {


        #region Attributi

        /// <summary>
        /// user index
        /// </summary>
		private int _index;
		private string _username;
		[Newtonsoft.Json.JsonIgnore]
		private CommunicationObject _comm_obj = null;

        /// <summary>
        /// Parametri dell'user
        /// </summary>
		public string _command_id=null;
		/// <summary>
		/// -1 together with an empty _command_id means no command; init and the command setter both
		/// use this pair.
		/// </summary>
		public int _command_code;
		public string _cmd_params=null;

		[Newtonsoft.Json.JsonIgnore]
		public SysSecDevice _parent;

        #endregion



    public override string GetDefaultName()
        {
            return sysComponents.Resources.SysSecUser.default_name;
        }

		/// <summary>
		/// -1 when user_num is absent from the XML; a non-numeric attribute gives 0 through
		/// TryParse.
		/// </summary>
		private int _user_num = -1;
		public XmlElement XmlElement;

		/// <summary>
		/// Missing index or username attributes leave those fields unchanged, while the command
		/// fields fall back to "", -1 and "". A non-numeric command_code makes int.Parse throw.
		/// </summary>
		public void init(XmlNode XmlCfg)
        {
            this.XmlElement = (XmlElement)XmlCfg;
            if (XmlCfg.Attributes["index"] != null)
            {
                _index = int.Parse(XmlCfg.Attributes["index"].Value);
            }
            if (XmlCfg.Attributes["username"] != null)
            {
                _username = XmlCfg.Attributes["username"].Value;
            }
            _user_num = -1;
            if (XmlCfg.Attributes["user_num"] != null)
            {
                int.TryParse(XmlCfg.Attributes["user_num"].Value, out _user_num);
            }

            if (XmlCfg.Attributes["command_id"] != null)
            {
                _command_id = XmlCfg.Attributes["command_id"].Value;
            }
            else
            {
                _command_id = "";
            }

            if (XmlCfg.Attributes["command_code"] != null)
            {
                _command_code = int.Parse(XmlCfg.Attributes["command_code"].Value);
            }
            else
            {
                _command_code = -1;
            }
            if (XmlCfg.Attributes["cmd_params"] != null)
            {
                _cmd_params = XmlCfg.Attributes["cmd_params"].Value;
            }
            else
            {
                _cmd_params = "";
            }

		}

        /// <summary>
        /// Update data after whole system is loaded.
        /// </summary>
        public void updateAfterSystemLoadFinished() {
        }

        /// <summary>
        /// The command attributes are written only when the command property resolves to a non-null
        /// command, which means a lookup through getCommandFromSystem at save time.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("username", _username);
            node.SetAttribute("user_num", _user_num.ToString());
            if (command != null)
            {
                node.SetAttribute("command_id", _command_id);
                node.SetAttribute("command_code", _command_code.ToString());
                node.SetAttribute("cmd_params", _cmd_params);
            }
		}

		/// <summary>
		/// Leaves out command_id and adds the comm_obj index. When the command resolves, comm_obj
		/// must already be assigned, since its _index is read.
		/// </summary>
		public void updateNodeForServer(ref XmlElement node)
		{
			node.SetAttribute("index", _index.ToString());
			node.SetAttribute("username", _username);
			node.SetAttribute("user_num", _user_num.ToString());
			if (command != null)
			{
				node.SetAttribute("command_code", _command_code.ToString());
				node.SetAttribute("cmd_params", _cmd_params);
				node.SetAttribute("comm_obj", _comm_obj._index.ToString());
			}

		}
		#region Attributi

		[Browsable(true)]
        [PropertyOrder(1)]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
		[Browsable(true)]
		[PropertyOrder(2)]
		public int user_num
		{
			get { return _user_num; }
			set { _user_num = value; }
		}

		/// <summary> 
		/// Operazione associata allo user
		/// </summary>
		[Editor(typeof(commComponents.GenericCommandDesc.GenericCommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(GenericCommandDescConverter))]
		[Browsable(true)]
        [PropertyOrder(3)]
		[Newtonsoft.Json.JsonIgnore]
        public GenericCommandDesc command
        {
            get
            {
                return commComponents.GenericCommandDesc.getCommandFromSystem(_command_id, _command_code);
            }
            set
            {
                // Setting null clears the pair to "" and -1, so later saves skip the command
                // attributes. cmd_params is not changed here.
                if (value != null)
                {
                    _command_id = value.id;
                    _command_code = value.command_code;
                }
                else
                {
                    _command_id = "";
                    _command_code = -1;
                }
            }
        }


        [Browsable(false)]
		[IgnoreGridView]
		public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [Browsable(false)]
		[Newtonsoft.Json.JsonIgnore]
		[IgnoreGridView]
		public SysSecDevice parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

		[Browsable(false)]
		[IgnoreGridView]
		public string cmd_params
		{
			get { return _cmd_params; }
			set { _cmd_params = value; }
		}

		[Browsable(false)]
		[Newtonsoft.Json.JsonIgnore]
		public CommunicationObject comm_obj
		{
			get { return _comm_obj; }
			set { _comm_obj = value; }
		}

		/// <summary>
		/// The clone shares the parent, and its command is copied by assigning the looked-up
		/// command, which stores its id and code again.
		/// </summary>
		public SysSecUser Clone()
        {
            var ret = (SysSecUser)(base.Clone());
            ret.parent = parent;
            ret.command = command;
            return ret;
        }
        #endregion
    }
		

}
