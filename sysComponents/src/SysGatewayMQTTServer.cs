using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using UndoMethods;

namespace sysComponents
{
    /// <summary>
    /// A listener of the gateway's MQTT broker: its port, whether it speaks TLS and whether clients
    /// must log in or show a certificate. The local MQTT clients pick one by Guid.
    /// </summary>
    public class SysGatewayMQTTServerInterfaces : CollectibleObject
    {
        private string _name;
        private int _index;

        public SysGatewayMQTTServerInterfaces()
        {
            // A new listener gets its own Guid at once; init replaces it with the saved one.
            Guid = System.Guid.NewGuid().ToString();
            _name = Resources.SysGatewayMQTTServerInterfaces.DefaultName;
            // 1883 is the standard port for MQTT without TLS; init falls back to the same value.
            IpPort = 1883;
        }

        public override string GetDefaultName() { return Resources.SysGatewayMQTTServerInterfaces.default_name; }

        /// <summary>
        /// The editor lists listeners by this text, e.g. "Main (8883)".
        /// </summary>
        public override string ToString() { return _name + " (" + IpPort + ")"; }

        [Browsable(false)]
        [IgnoreGridView]
        public string Guid { get; set; }

        [Browsable(false)]
        [IgnoreGridView]
        public int index { get { return _index; } set { _index = value; } }

        [Browsable(true), PropertyOrder(10)]
        public string name { get { return _name; } set { _name = value; } }

        [Browsable(true), PropertyOrder(20)]
        public int IpPort { get; set; }

        [Browsable(true), PropertyOrder(30)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool UseTLS { get; set; }

        [Browsable(true), PropertyOrder(40)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool RequireAuthentication { get; set; }

        [Browsable(true), PropertyOrder(50)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool RequiredClientCertificate { get; set; }

        public void init(XmlNode node)
        {
            XmlElement el = (XmlElement)node;
            Guid = el.GetAttribute("guid");
            // A listener saved without a guid gets a fresh one here, and the next save writes it
            // back. Until then no client choice can match it.
            if (string.IsNullOrEmpty(Guid)) Guid = System.Guid.NewGuid().ToString();
            _name = el.GetAttribute("label");
            // A missing or non-numeric index leaves _index at 0.
            int.TryParse(el.GetAttribute("index"), out _index);
            int port;
            // A missing or non-numeric ip_port gives 1883; the number itself is not range-checked.
            IpPort = int.TryParse(el.GetAttribute("ip_port"), out port) ? port : 1883;
            // Only "1" reads as true; "0", "true" or a missing attribute read as false.
            UseTLS = el.GetAttribute("use_tls") == "1";
            RequireAuthentication = el.GetAttribute("require_authentication") == "1";
            RequiredClientCertificate = el.GetAttribute("require_client_certificate") == "1";
        }

        /// <summary>
        /// Writes exactly the attributes init reads, with flags as "1" or "0", so a save and reload
        /// round-trips.
        /// </summary>
        public void updateNode(ref XmlElement node)
        {
            node.SetAttribute("guid", Guid);
            node.SetAttribute("label", _name);
            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("ip_port", IpPort.ToString());
            node.SetAttribute("use_tls", UseTLS ? "1" : "0");
            node.SetAttribute("require_authentication", RequireAuthentication ? "1" : "0");
            node.SetAttribute("require_client_certificate", RequiredClientCertificate ? "1" : "0");
        }

        /// <summary>A copy for the editor: the Guid stays, so the clients that chose it keep their choice.</summary>
        public new SysGatewayMQTTServerInterfaces Clone()
        {
            return (SysGatewayMQTTServerInterfaces)base.Clone();
        }
    }

    /// <summary>
    /// The gateway's own MQTT broker: the listeners it opens and the accounts clients log in with.
    /// The local MQTT clients read both through commonDefs (GetMqttServerInterfacesDelegate,
    /// GetMqttServerCredentials), which the main window answers from this component.
    /// </summary>
    [UIComponentPriority(10, 160, 1, true, false)]
    public class SysGatewayMQTTServer : SysGenericObj
    {
        private List<SysGatewayMQTTServerInterfaces> _interfaces = new List<SysGatewayMQTTServerInterfaces>();
        private Dictionary<string, string> _users = new Dictionary<string, string>();

        public Type LocalResource = typeof(sysComponents.Resources.SysGatewayMQTTServer);

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // Both collections are rebuilt, so a second init replaces the earlier entries instead
            // of adding to them.
            _interfaces = new List<SysGatewayMQTTServerInterfaces>();
            XmlNode interfaces = XmlCfg["Interfaces"];
            if (interfaces != null)
            {
                foreach (XmlNode child in interfaces.ChildNodes)
                {
                    // Only Interface elements count; comments, whitespace and other elements are
                    // skipped.
                    if (child.Name != "Interface") continue;
                    SysGatewayMQTTServerInterfaces i = new SysGatewayMQTTServerInterfaces();
                    i.init(child);
                    _interfaces.Add(i);
                }
            }
            // Users without a username are skipped. A repeated username keeps the password of its
            // last element, and a missing password reads as an empty string.
            _users = new Dictionary<string, string>();
            XmlNode users = XmlCfg["Users"];
            if (users != null)
                foreach (XmlNode child in users.ChildNodes)
                    if (child.Name == "User" && !string.IsNullOrEmpty(((XmlElement)child).GetAttribute("username")))
                        _users[((XmlElement)child).GetAttribute("username")] = ((XmlElement)child).GetAttribute("password");
            generateStatusAndCommandsAfterInit();
        }

        void WriteInterfaces(XmlNode parent)
        {
            XmlNode list = parent["Interfaces"];
            // The list element is made on the first save and reused after that.
            if (list == null) list = parent.AppendChild(parent.OwnerDocument.CreateElement("Interfaces"));
            // RemoveAll drops the earlier entries, so saving again never duplicates them; the list
            // follows the order of _interfaces.
            list.RemoveAll();
            foreach (SysGatewayMQTTServerInterfaces i in _interfaces)
            {
                XmlElement el = parent.OwnerDocument.CreateElement("Interface");
                i.updateNode(ref el);
                list.AppendChild(el);
            }
        }

        void WriteUsers(XmlNode parent)
        {
            XmlNode list = parent["Users"];
            if (list == null) list = parent.AppendChild(parent.OwnerDocument.CreateElement("Users"));
            list.RemoveAll();
            foreach (KeyValuePair<string, string> user in _users)
            {
                XmlElement el = parent.OwnerDocument.CreateElement("User");
                el.SetAttribute("username", user.Key);
                // A null password is stored as an empty attribute, which init reads back as "".
                el.SetAttribute("password", user.Value ?? "");
                list.AppendChild(el);
            }
        }

        public bool generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            // The broker makes no communication objects; the listeners and accounts are written in
            // the second pass.
            return true;
        }

        /// <summary>The gateway gets the listeners and accounts as they are saved.</summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            WriteInterfaces(oggetto);
            WriteUsers(oggetto);
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        [Browsable(true)]
        [PropertyOrder(40)]
        [Editor(typeof(SysGatewayMQTTServerInterfacesCollectionEditor), typeof(UITypeEditor))]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public List<SysGatewayMQTTServerInterfaces> SysGatewayMQTTServerInterfaces
        {
            get { return _interfaces; }
            set
            {
                // The new list is written at once when the component has a node. Otherwise it is
                // only held until generateCommunicationObjPost writes it.
                _interfaces = value;
                if (my_node != null) WriteInterfaces(my_node);
            }
        }

        /// <summary>Username to password of the accounts the broker accepts.</summary>
        [Browsable(true)]
        [PropertyOrder(50)]
        [Editor(typeof(SysGatewayMQTTServerUsersEditor), typeof(UITypeEditor))]
        [IgnoreSetUndo]
        public Dictionary<string, string> UsernameAndPasswordDictionary
        {
            get { return _users; }
            set
            {
                // As with the listeners, the accounts reach the node only when there is one.
                _users = value;
                if (my_node != null) WriteUsers(my_node);
            }
        }
    }

    /// <summary>Edits the broker's listeners on copies; OK replaces the list.</summary>
    public class SysGatewayMQTTServerInterfacesCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // context.Instance must be a single SysGatewayMQTTServer; a multi-selection fails this
            // cast.
            SysGatewayMQTTServer server = (SysGatewayMQTTServer)context.Instance;
            CollectionEditorPlus editor = new CollectionEditorPlus();
            editor.SetObjType(typeof(SysGatewayMQTTServerInterfaces));
            editor.SetObjParent(server);
            editor.getTextDel = obj => obj.ToString();
            UndoRedoManager.Instance().saveStackCondition();
            // The editor works on clones, so Cancel leaves the listeners in the component
            // untouched.
            editor.my_list = new List<SysGatewayMQTTServerInterfaces>();
            foreach (SysGatewayMQTTServerInterfaces i in (List<SysGatewayMQTTServerInterfaces>)value)
                editor.my_list.Add(i.Clone());
            UndoRedoManager.Instance().restoreStackCondition();
            editor.Populate();
            editor.Text = Resources.SysGatewayMQTTServer.SysGatewayMQTTServerInterfaces;
            if (editor.ShowDialog() == DialogResult.OK)
                value = editor.my_list.Cast<SysGatewayMQTTServerInterfaces>().ToList();
            return value;
        }
    }

    /// <summary>Edits the broker's accounts in a two-column table; rows without a username are dropped.</summary>
    public class SysGatewayMQTTServerUsersEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null dictionary opens an empty table.
            Dictionary<string, string> users = (Dictionary<string, string>)value ?? new Dictionary<string, string>();
            using (Form form = new Form { Text = Resources.SysGatewayMQTTServer.UsernameAndPasswordDictionary, Size = new Size(420, 320), StartPosition = FormStartPosition.CenterParent })
            {
                // The empty row for new entries is left out when the rows are read on return.
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };
                grid.Columns.Add("username", "Username");
                grid.Columns.Add("password", "Password");
                foreach (KeyValuePair<string, string> user in users)
                    grid.Rows.Add(user.Key, user.Value);
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                // The grid is added before the button so that, in WinForms docking, it fills the
                // space the bottom button leaves.
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                // Closing the window any way other than OK returns the dictionary unchanged.
                if (form.ShowDialog(commonDefs.main_form) != DialogResult.OK)
                    return value;
                // An untouched cell holds null; the as string cast keeps it null for ReadRows to
                // handle.
                return ReadRows(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => new KeyValuePair<string, string>(r.Cells[0].Value as string, r.Cells[1].Value as string)));
            }
        }

        /// <summary>The accounts of the table: rows without a username are dropped, a repeated username keeps its last password.</summary>
        public static Dictionary<string, string> ReadRows(IEnumerable<KeyValuePair<string, string>> rows)
        {
            Dictionary<string, string> users = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> row in rows)
                if (!string.IsNullOrWhiteSpace(row.Key))
                    users[row.Key.Trim()] = row.Value ?? "";
            return users;
        }
    }
}
