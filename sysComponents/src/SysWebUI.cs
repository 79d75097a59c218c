/*
 * Configuration object for a web UI that holds a list of users and stays in step with an XML node.
 * init reads the enabled attribute and the WebUser children of WebUsers into SysWebUIUser objects.
 * The enabled setter writes straight back to the node. The user list is written back by
 * SysWebUsersCollectionEditor, which edits cloned users in a dialog and on OK replaces the
 * WebUsers children. Each user carries a storage_id, generated on load when absent, which
 * updateNode writes and updateNodeForServer leaves out.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using commComponents.GlobalizedPropertyGrid;
using commComponents.CustomAttributes;
using sysComponents.Resources;
using Utils;
using UndoMethods;

namespace sysComponents
{
    [UIComponentPriority(2, 100, 1)]
    public class SysWebUI : SysGenericObj
    {


        List<SysWebUIUser> _users;

        bool _enabled;

        /// <summary>
        /// A fresh object is enabled and has no users; init later sets enabled to false if the XML
        /// has no enabled attribute.
        /// </summary>
        public SysWebUI()
        {
            _users = new List<SysWebUIUser>();
            _enabled = true;
        }

        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // bool.Parse accepts "True" or "False" in any case and throws FormatException on
            // anything else; a missing attribute means disabled.
            if (XmlCfg.Attributes["enabled"] != null)
            {
                _enabled = bool.Parse(XmlCfg.Attributes["enabled"].Value);
            }
            else
            {
                _enabled = false;
            }

            XmlNode node = XmlCfg["WebUsers"];
            if (node != null)
            {
                // Only children named WebUser are read, and other nodes are skipped. Loaded users
                // are appended, so _users keeps whatever it already held.
                foreach(XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "WebUser")
                    {
                        SysWebUIUser user = new SysWebUIUser();
                        user.init(child);
                        _users.Add(user);
                    }
                }
            }

            updatePropertyEditorWhenSelected();
        }

        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Either a LITE or a PRO stored license is accepted, while LITE is reported as the
        /// required one.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.LITE) ||
                   license.HasStoredLicense(LicensesManager.CfgLicenseTypes.PRO);
        }
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.LITE;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();

            propEditorRefresh(); //update the UI content on the selected object
        }

        [Browsable(true)]
        [Editor(typeof(SysWebUsersCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(60)]
        [EvokeCollectionEditor]
        [IgnoreSetUndo]
        public List<SysWebUIUser> users
        {
            get { return _users; }
            set {
                _users = value;
            }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter)), PropertyOrder(80)]
        public bool enabled
        {
            get { return _enabled; }
            // The attribute is written at once as "True" or "False", which init reads back through
            // bool.Parse; my_node must be an XmlElement.
            set { _enabled = value;
                ((XmlElement)my_node).SetAttribute("enabled", _enabled.ToString());
            }
        }
    }

    [Browsable(true)]
    public class SysWebUIUser : CollectibleObject
    {
        string _label;
        string _name;

        int _index;

        bool _enabled;

        /// <summary>
        /// Identifier that stays with the user across saves and reloads; it is set from XML or
        /// generated in init.
        /// </summary>
        public string _storage_id;

        public override string GetDefaultName()
        {
            return Resources.SysWebUIUser.default_name;
        }

        public SysWebUIUser()
        {
            _label = "User";
        }

        public SysWebUIUser Clone()
        {
            return (SysWebUIUser)base.Clone();
        }

        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, so label and name become
        /// empty rather than null, and a missing or unparsable enabled defaults to true.
        /// </summary>
        public void init(XmlNode node)
        {
            XmlElement element = (XmlElement)node;

            _label = element.GetAttribute("label");
            _name = element.GetAttribute("name");
            if (!bool.TryParse(element.GetAttribute("enabled"), out _enabled))
            {
                _enabled = true;
            }
            if (!string.IsNullOrEmpty(element.GetAttribute("storage_id")))
            {
                _storage_id = element.GetAttribute("storage_id");
            }
            else
            {
                // The generated id is also written into the source element, so loading can change
                // the node.
                _storage_id = Utilities.GenerateId();
                element.SetAttribute("storage_id", _storage_id);
            }

            // index must be present and an integer. int.Parse throws on an empty or non-numeric
            // value, and by then storage_id may already have been added to the element.
            _index = int.Parse(element.GetAttribute("index"));
        }

        public void updateNode(ref XmlElement node)
        {
            // storage_id is written too, so the id survives RemoveAll on the parent node and a
            // reload.
            node.SetAttribute("label", _label);
            node.SetAttribute("name", _name);

            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("enabled", _enabled.ToString());
            node.SetAttribute("storage_id", _storage_id);
        }

        /// <summary>
        /// Same as updateNode, except that storage_id is not written.
        /// </summary>
        public void updateNodeForServer(ref XmlElement node){
            node.SetAttribute("label", _label);
            node.SetAttribute("name", _name);

            node.SetAttribute("index", _index.ToString());
            node.SetAttribute("enabled", _enabled.ToString());
        }


        [Browsable(true)]
        public string label
        {
            get { return _label; }
            set { _label = value; }
        }

        [Browsable(false)]
        [IgnoreGridView]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [Browsable(true)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter)), PropertyOrder(80)]
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }

    public class SysWebUsersCollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits cloned users in a CollectionEditorPlus whose max_elements is 24. value must be a
        /// non-null List&lt;SysWebUIUser&gt; and context.Instance a SysWebUI.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            SysWebUI obj = (SysWebUI)context.Instance;

            CollectionEditorPlus c = new CollectionEditorPlus();
            c.SetObjType(typeof(SysWebUIUser));
            List<SysWebUIUser> original = (List<SysWebUIUser>)value;

            c.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
            c.max_elements = 24;

            UndoRedoManager.Instance().saveStackCondition();

            c.my_list = new List<SysWebUIUser>();
            foreach (SysWebUIUser item in original)
            {
                SysWebUIUser cl = item.Clone();
                c.my_list.Add(cl);
            }

            UndoRedoManager.Instance().restoreStackCondition();

            UndoRedoManager.Instance().saveStackCondition();

            c.Populate();
            c.Text = "Web Users";
            if (c.ShowDialog() == DialogResult.OK)
            {
                // On OK the editor's own list becomes the property value. WebUsers is created if
                // missing, cleared, then refilled with one WebUser element per user in list order.
                value = c.my_list;

                List<SysWebUIUser> dictionary = (List<SysWebUIUser>)value;
                XmlDocument xmlDoc = obj.my_node.OwnerDocument;
                XmlNode mynode = obj.my_node["WebUsers"];
                if (mynode == null)
                {
                    mynode = xmlDoc.CreateElement("WebUsers");
                    obj.my_node.AppendChild(mynode);
                }
                mynode.RemoveAll();

                foreach (SysWebUIUser item in dictionary)
                {
                    XmlElement nodeElem = xmlDoc.CreateElement("WebUser");
                    item.updateNode(ref nodeElem);

                    mynode.AppendChild(nodeElem);
                }
            }

            // This restore runs whether the dialog ended with OK or Cancel; on Cancel the original
            // list is returned.
            UndoRedoManager.Instance().restoreStackCondition();

            return value;
        }
        public string getTextForObject(object obj)
        {
            SysWebUIUser item = (SysWebUIUser)obj;
            // A null or empty label shows as the literal "User".
            if (item.label != null && item.label != string.Empty)
                return item.label;
            return "User";
        }
    }
}
