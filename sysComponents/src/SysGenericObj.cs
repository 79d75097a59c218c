/*
 * Base class for configuration objects that are each backed by an XmlElement and, optionally, a
 * TreeNode. init, or initWithContainer, which builds a fresh element and then calls init, reads
 * the label and index; generateStatusAndCommandsAfterInit then registers descriptors. On deletion,
 * removeStatusAndCommandWhenDeleted drops them again. Command and status descriptors live in the
 * shared dictionaries commonDefs.commandDescs and commonDefs.statusDescs, keyed by generated ids.
 * Texts such as the HTML name and default label come from a resource set named after the concrete
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

using commComponents;
using Microsoft.Win32;
using Ionic.Zip;

namespace sysComponents
{
    public class SysGenericObj : GenericComponent, IKNXObj
    {
        /// <summary>
        /// Static, so one value is shared by every instance of every subclass.
        /// </summary>
        public static Object MainForm;

        /// <summary>
        /// Element the object was initialised from; the name and index setters write their
        /// attributes back into it.
        /// </summary>
        public XmlNode my_node;
        /// <summary>
        /// May be null; GetTreeNodeText, SelectObject, updateNodeText and
        /// GetHierarchicalDescription each check for that case.
        /// </summary>
        public TreeNode tr_node;
        public int _index;
        public string _name;
        public string _currentDir;

        #region properties

        [Browsable(false)] // hide this property in the properties catalog
        public string From { get; set; }
        [Browsable(false)] // hide this property in the properties catalog
        public string To { get; set; }

        #endregion

        #region functions

        public SysGenericObj()
        {
        }

        /// <summary>
        /// Must run before the name or index setters, which cast my_node to XmlElement.
        /// </summary>
        public virtual void init(XmlNode XmlCfg, string dir)
        {
            my_node = XmlCfg;
            _currentDir = dir;
            _name = ((XmlElement)XmlCfg).GetAttribute("label");
            // A missing index attribute gives 0; a present but non-numeric one makes int.Parse
            // throw.
            if (XmlCfg.Attributes["index"] != null)
                _index = int.Parse(((XmlElement)XmlCfg).GetAttribute("index").ToString());
            else
                _index = 0;
        }
        /// <summary>
        /// Meant to run once init has set the name and index, since descriptor ids are built from
        /// them.
        /// </summary>
        public virtual void generateStatusAndCommandsAfterInit()
        {
            generateCommandDescs();
            generateStatusDescs();
        }

        public void removeCommandsFromSystemById(string id)
        {
            commonDefs.commandDescs.Remove(id);
        }

        public void removeCommandsFromSystemByObjectHtmlNameAndIndex(string name, int index)
        {
            string id = GenericCommandDesc.generateID(name, index);
            commonDefs.commandDescs.Remove(id);
        }

        /// <summary>
        /// Statuses are grouped per id in an inner dictionary keyed by status_type_id, so a second
        /// status with the same id and type replaces the first.
        /// </summary>
        public void addStatusToSystem(GenericStatusDesc status)
        {
            Dictionary<int, GenericStatusDesc> status_list;
            if (commonDefs.statusDescs.TryGetValue(status.id, out status_list))
                status_list[status.status_type_id] = status;
            else
            {
                status_list = new Dictionary<int, GenericStatusDesc>();
                status_list[status.status_type_id] = status;
                commonDefs.statusDescs[status.id] = status_list;
            }
        }
        /// <summary>
        /// Repoints the parent of an existing status; unknown ids or types, and null entries, are
        /// left alone silently.
        /// </summary>
        public void updateStatusLink(string id, int status_type_id, object new_obj)
        {
            Dictionary<int, GenericStatusDesc> status_list;
            if (commonDefs.statusDescs.TryGetValue(id, out status_list))
            {
                GenericStatusDesc s;
                if (status_list.TryGetValue(status_type_id, out s) && s != null)
                    s.parent = new_obj;
            }
        }
        public void removeStatusFromSystemById(string id)
        {
            commonDefs.statusDescs.Remove(id);
        }

        public void removeStatusFromSystemByObjectHtmlNameAndIndex(string name, int index)
        {
            string id = GenericStatusDesc.generateID(name, index);
            commonDefs.statusDescs.Remove(id);
        }

        /// <summary>
        /// Removes only one status type, and leaves the id's inner dictionary in place even if it
        /// becomes empty.
        /// </summary>
        public void removeSingleStatusFromSystemByObjectHtmlNameAndIndex(string name, int index, int status_id)
        {
            string id = GenericStatusDesc.generateID(name, index);
            Dictionary<int, GenericStatusDesc> status_list;
            if (commonDefs.statusDescs.TryGetValue(id, out status_list))
                status_list.Remove(status_id);
        }

        public static GenericStatusDesc getStatusFromSystem(Tuple<string, int> idAndCode)
        {
            return getStatusFromSystem(idAndCode.Item1, idAndCode.Item2);
        }

        /// <summary>
        /// Tries an exact id and code match first; a null id, no match or any thrown exception
        /// yields null.
        /// </summary>
        public static GenericStatusDesc getStatusFromSystem(string id, int code)
        {
            try
            {
                if (id != null)
                {
                    //look for the exact status
                    Dictionary<int, GenericStatusDesc> status_list;
                    GenericStatusDesc sta;
                    if (commonDefs.statusDescs.TryGetValue(id, out status_list) && status_list.TryGetValue(code, out sta))
                        return sta;
                    else
                    {
                        //try version @0  ...
                        string[] parts = id.Split(new string[] { "||" }, StringSplitOptions.None);
                        // Fallback for ids containing "||". For "lamp||on", parts[0] becomes
                        // "lamp@0", and keys starting with that are scanned.
                        if (parts.Length > 1)
                        {
                            if (!parts[0].EndsWith("@0"))
                                parts[0] = parts[0] + "@0";
                            id = string.Join("||", parts);

                            foreach (KeyValuePair<string, Dictionary<int, GenericStatusDesc>> kv in commonDefs.statusDescs.Where(cmd => cmd.Key.StartsWith(parts[0])))
                            {
                                // Keys are split on single "|", so "lamp@0||on" gives "lamp@0", ""
                                // and "on", and its last segment matches the query's "on".
                                string[] p = kv.Key.Split(new string[] { "|" }, StringSplitOptions.None);
                                GenericStatusDesc stat;
                                if (p[p.Length - 1] == parts[parts.Length - 1] && kv.Value.ContainsKey(code) && kv.Value.TryGetValue(code, out stat))
                                    return stat;
                            }
                        }
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public virtual void removeStatusAndCommandWhenDeleted()
        {
            removeCommandDescs();
            removeStatusDescs();
        }

        /// <summary>
        /// Builds an element named by getHtmlName in the container's document, with the given index
        /// and a label. When usedLabels is passed, the default label is made unique against it.
        /// </summary>
        public bool initWithContainer(XmlElement container, int index, string dir, ICollection<string> usedLabels = null)
        {
            XmlElement newXmlElem = container.OwnerDocument.CreateElement(getHtmlName());
            newXmlElem.SetAttribute("index", "", index.ToString());
            newXmlElem.SetAttribute("label", "", (usedLabels == null) ? getDefaultLabel() : GetUniqueNameForCopy(getDefaultLabel(), usedLabels));
            // Subclasses can add attributes here or return false to abort before init runs.
            if (!AdditionalInitToXmlElem(ref newXmlElem))
                return false;
            init(newXmlElem, dir);
            return true;
        }

        /// <summary>
        /// The root node's Tag of the main form's "systemTreeView" is taken to be the SysComp;
        /// false when that control is not found.
        /// </summary>
        public bool TryGetSysCompInstance(out SysComp instance)
        {
            TreeView t; bool res;
            Control c;
            if (res = commonDefs.TryFindMainFormControlByName("systemTreeView", out c))
            {
                t = (TreeView)c;
                instance = (SysComp)t.Nodes[0].Tag;
                return true;
            }
            else
            {
                instance = null;
                return false;
            }
        }

        public virtual bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        public virtual bool IsLicenseValid(LicensesManager license)
        {
            return true;
        }
        public virtual LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return LicensesManager.CfgLicenseTypes.NOLIC;
        }

        public virtual void updateAfterSystemLoadFinished()
        {
            // overload this! 
            return;
        }

        public virtual void updateAfterUILoadFinished()
        {
            // overload this! 
            return;
        }

        public virtual void updatePropertyEditorWhenSelected()
        {
            SetPropertyVisibility("name", true);
        }

        public string getDescriptionXml()
        {
            return XmlToString(my_node as XmlElement);
        }

        /// <summary>
        /// Writes a self-closing tag with the attributes in document order, e.g. element x with
        /// a="1" gives &lt;x a="1" /&gt;.
        /// </summary>
        static string XmlToString(XmlElement elem)
        {
            string res = "<" + elem.Name + " ";
            for (int i = 0; i < elem.Attributes.Count; i++)
            {
                res += elem.Attributes.Item(i).Name + "=\"";
                res += elem.Attributes.Item(i).Value + "\" ";
            }
            res += "/>";
            return res;
        }

        public void updateNodeText()
        {
            TreeNode tn = tr_node;
            if (tn != null)
            {
                // Looks up the resource set "<Namespace>.Resources.<TypeName>" in this assembly;
                // the text becomes "<default label> - <name>".
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                tn.Text = rm.GetString("object_default_label") + " - " + _name;
            }
        }

        /// <summary>
        /// Any exception while loading the type's resource set gives "", and a key missing from
        /// that set gives GetString's null.
        /// </summary>
        public string getHtmlName()
        {
            try
            {
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                return rm.GetString("object_name_in_html");
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Same lookup as getHtmlName, but uses the assembly that defines the concrete type, so
        /// subclasses compiled elsewhere find their own resources.
        /// </summary>
        public string getHtmlNameExt()
        {
            try
            {
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, this.GetType().Assembly);
                return rm.GetString("object_name_in_html");
            }
            catch
            {
                return "";
            }
        }

        public string getDefaultLabel()
        {
            try
            {
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                return rm.GetString("object_default_label");
            }
            catch
            {
                return "";
            }
        }

        public string getDescription()
        {
            try
            {
                ResourceManager rm = new ResourceManager(this.GetType().Namespace + ".Resources." + this.GetType().Name, System.Reflection.Assembly.GetExecutingAssembly());
                return rm.GetString("object_description");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Gives "&lt;parent node text&gt;-&lt;name&gt;", or just the name when there is no node or
        /// parent.
        /// </summary>
        public override string GetHierarchicalDescription()
        {
            string res = this.name;
            if (tr_node == null)
                return res;
            TreeNode par = tr_node.Parent;
            if (par == null)
                return res;
            return par.Text + "-" + res;
        }

        #endregion

        #region properties (for dynamic properties obtained from tags in the xml)

        [Browsable(true)]
        [GlobalizedPropertyGrid.PropertyOrderAttribute(1)]
        public virtual string name
        {
            // used to let a bundle define a getter (different from current _name)
            get { return _name; }

            // used to let a bundle define a setter
            set
            {
                // if I am the root of the tree, return (the name is set at SysComp initialization)
                if (this as SysComp != null)
                    return;

                // Setting the name updates the XML label and the node text (description, not
                // default label). It also regenerates descriptors so they pick up the new name.
                _name = value;
                ((XmlElement)this.my_node).SetAttribute("label", value);
                if (tr_node != null)
                    tr_node.Text = this.getDescription() + " - " + value;

                // update all status and commands whose parent is this
                generateCommandDescs();
                generateStatusDescs();
            }
        }
        /// <summary>
        /// Setter keeps the XML index attribute in step with _index; unlike name, it does not
        /// regenerate descriptors.
        /// </summary>
        [Browsable(false)] // hide this property in the properties catalog
        public int index
        {
            // used to let a bundle define a getter (different from current _index)
            get { return _index; }

            // used to let a bundle define a setter
            set
            {
                _index = value;
                ((XmlElement)this.my_node).SetAttribute("index", value.ToString());
            }
        }
        [Browsable(false)] // hide this property in the properties catalog
        public CollectionEditorPlusItemPointer CollObjPtr { get; set; } // implementation of IKNXObj

        #endregion

        #region implementation of IKNXObj

        public virtual bool HasKNXGroup(string knxGroup)
        {
            return false;
        }

        public virtual CollectionEditorPlusItemPointer IndexOfKNXGroup(string knxGroup)
        {
            return null;
        }

        /// <summary>
        /// Objects without a tree node report "System".
        /// </summary>
        public string GetTreeNodeText()
        {
            if (tr_node == null)
                return "System";
            return tr_node.Text;
        }

        /// <summary>
        /// Assumes the TreeView sits in a TabPage inside a TabControl. It switches to that tab,
        /// focuses the tree, then selects the node.
        /// </summary>
        public virtual void SelectObject()
        {
            if (tr_node != null)
            {
                (tr_node.TreeView.Parent.Parent as TabControl).SelectedTab = tr_node.TreeView.Parent as TabPage;
                tr_node.TreeView.Select();
                tr_node.TreeView.SelectedNode = tr_node;
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain holder for an object's XML, its tree node, its parent node and an integer position.
    /// </summary>
    public class SysGenObjBackup
    {
        public XmlNode object_xml;
        public TreeNode object_node;
        public TreeNode parent_node;
        public int object_position;
    }
}
