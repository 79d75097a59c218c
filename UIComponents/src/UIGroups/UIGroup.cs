using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using commComponents;
using System.Xml;
using commComponents.GlobalizedPropertyGrid;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using UIComponents.UIGroups;

namespace UIComponents.UIGroups
{
    public class UIGroup : GlobalizedObject
    {
        #region Constants
        private const string GROUP_IMAGE_KEY = "UI_GROUPS";
        #endregion Constants

        #region Privates
        private XmlNode _currentGroupXmlNode;
        #endregion Privates

        #region Public 
        public const string XML_NODE_NAME = "UIGroup";
        #endregion Public 

        #region Fields
        private string _id;
        private string _name;
        private GroupParameters _currentGroupParameters;
        private bool _runtimeViewReference;
        private bool _locked;
        #endregion Fields

        #region Properties
         
        /// <summary>
        /// For every group object of UI shall have an id this id is to be read from the aplication xml tree. And it shall be stored in the 
        /// XML
        /// </summary>
        [Browsable(false)]
        public string Id
        {
            get => _id;
            set
            {
                _id = value;
                // The group XML node must be set before any attribute-backed property is assigned;
                // otherwise this cast fails on null.
                XmlElement node = (XmlElement)_currentGroupXmlNode;
                if (node.HasAttribute("guid"))
                {
                    if (node.Attributes["guid"].Value != _id)
                    {
                        node.Attributes["guid"].Value = _id;
                    }
                }
                else
                {
                    XmlAttribute attr = node.OwnerDocument.CreateAttribute("guid");
                    attr.Value = _id;
                    node.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// The name of the group
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(1)]
        public string Name
        {
            // Name is stored with the resource prefix and returned without it. For example, with
            // prefix "G_", a stored "G_Lights" reads back as "Lights".
            get => _name.Remove(0, Resources.UIGroup.NamePrefix.Length);
            set
            {
                // The prefix is added only when missing, so assigning a value that already carries
                // it does not double it.
                if (!value.StartsWith(Resources.UIGroup.NamePrefix))
                {
                    _name = Resources.UIGroup.NamePrefix + value;
                }
                else
                    _name = value;

                // The tree node shows the prefixed name, while the property grid shows the name
                // without it.
                if (GroupTreeNode != null && GroupTreeNode.Text != _name)
                {
                    GroupTreeNode.Text = _name;
                }
                XmlElement node = (XmlElement)_currentGroupXmlNode;
                if (node.HasAttribute("name"))
                {
                    if (node.Attributes["name"].Value != _name)
                    {
                        node.Attributes["name"].Value = _name;
                    }
                }
                else
                {
                    XmlAttribute attr = node.OwnerDocument.CreateAttribute("name");
                    node.Attributes.Append(attr);
                    attr.Value = _name;
                }
            }
        }

        /// <summary>
        /// The group parameters that can any subgroup to use
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(GroupParametersEditorAttribute), typeof(UITypeEditor))]
        [PropertyOrder(2)]
        public GroupParameters CurrentGroupParameters
        {
            get => _currentGroupParameters;
            set
            {
                _currentGroupParameters = value;
                AlignParameters();
            }
        }

        /// <summary>
        /// This flag sets the qt image to runtime on the group
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool RuntimeView
        {
            get => _runtimeViewReference;
            set
            {
                _runtimeViewReference = value;
                // Flags are stored in the XML as "1" or "0", and the loaders read only "1" as
                // true.
                string runtimeViewFlag = _runtimeViewReference ? "1" : "0";
                XmlElement node = (XmlElement)_currentGroupXmlNode;
                if (node.HasAttribute("runtime_view"))
                {
                    if (node.Attributes["runtime_view"].Value != runtimeViewFlag)
                    {
                        node.Attributes["runtime_view"].Value = runtimeViewFlag;
                    }
                }
                else
                {
                    XmlAttribute attr = node.OwnerDocument.CreateAttribute("runtime_view");
                    node.Attributes.Append(attr);
                    attr.Value = runtimeViewFlag;
                }
            }
        }

        /// <summary>
        /// The locked flag controls if the group is locked
        /// </summary>
        [Browsable(false)]
        public bool Locked
        {
            get => _locked;
            set
            {
                _locked = value;
                string lockedFlag = _locked ? "1" : "0";
                XmlElement node = (XmlElement)_currentGroupXmlNode;
                if (node.HasAttribute("locked"))
                {
                    if (node.Attributes["locked"].Value != lockedFlag)
                    {
                        node.Attributes["locked"].Value = lockedFlag;
                    }
                }
                else
                {
                    XmlAttribute attr = node.OwnerDocument.CreateAttribute("locked");
                    node.Attributes.Append(attr);
                    attr.Value = lockedFlag;
                }
            }
        }

        /// <summary>
        /// The UIGroup's <see cref="TreeNode"/>
        /// </summary>
        [Browsable(false)]
        public TreeNode GroupTreeNode { get; set; }
        #endregion Properties

        public static string RuntimeViewPropertyName => Resources.UIGroup.RuntimeView;

        [Browsable(false)]
        public TreeNode tr_node => GroupTreeNode;

        public const string VISIBLE_XML_ATTRIBUTE = "isHidden";
        public const string HIDDEN_QT_PROPERTY = "isHidden";

        private bool _isVisibile;
        private UIGroupManager _uiGroupManager;

        /// <summary>
        /// This property lets to show or hide the group 
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(MyBoolConverter))]
        public virtual bool IsHidden
        {
            // The field holds the hidden state despite its name, and "1" in the XML means hidden.
            get => _isVisibile;
            set
            {
                _isVisibile = value;
                string visibilyFlag = _isVisibile ? "1" : "0";
                XmlElement node = (XmlElement)_currentGroupXmlNode;
                if (node.HasAttribute(VISIBLE_XML_ATTRIBUTE))
                {
                    node.Attributes[VISIBLE_XML_ATTRIBUTE].Value = visibilyFlag;
                }
                else
                {
                    XmlAttribute attr = node.OwnerDocument.CreateAttribute(VISIBLE_XML_ATTRIBUTE);
                    node.Attributes.Append(attr);
                    attr.Value = visibilyFlag;
                }
                // Visibility is sent to the manager by Id, so Id must already be assigned.
                _uiGroupManager.ElrivexSetQtGroupVisibily(Id, _isVisibile);
                foreach (var child in GetObjectsInGroup())
                {
                    // Each child object's hidden flag is overwritten to match the group's.
                    child.IsHidden = _isVisibile;
                }
            }
        }
        public UIGroup(UIGroupManager uiGroupManager)
        {
            _uiGroupManager = uiGroupManager;
        }

        public UIGroup CloneGroupEmpty(XmlNode page_node)
        {
            // ImportNode copies the group into page_node's document without moving the original,
            // so the source group stays intact.
            XmlNode cloneNode = page_node.OwnerDocument.ImportNode(_currentGroupXmlNode, true);            
            XmlNode currentParameters = null;
            
            // Deletes all the childs of the group to be ready to inject the current page or
            // the current touch interface
            currentParameters = cloneNode["UIGroupParameters"];
            // All children are stripped, and the saved parameters node is then re-attached, so the
            // clone keeps its parameters and no objects.
            while (cloneNode.HasChildNodes)
            {
                cloneNode.RemoveChild(cloneNode.FirstChild);
            }
            if (currentParameters != null)
            {
                cloneNode.AppendChild(currentParameters);
            }

            UIGroup newGroup = new UIGroup(cloneNode, _uiGroupManager);

            // The clone receives a fresh id so it does not share the guid it copied from the
            // source.
            newGroup.Id = IdentifierManager.GenerateID();

            return newGroup;
        }

        public void PopulateGroupWithChilds(HashSet<UIflashObj> currentPageChildBackup, bool remove_from_page = false, XmlNode page_node = null)
        {
            XmlNode xmlNode;
            if (!remove_from_page)
            {
                if (currentPageChildBackup != null)
                {
                    foreach (var currentPageChild in currentPageChildBackup)
                    {
                        xmlNode = currentPageChild.my_node;
                        _currentGroupXmlNode.AppendChild(xmlNode);
                    }
                }
            }
            else
            {
                // Dictionary to store nodes in the page_node by their guid
                var pageNodeLookup = new Dictionary<string, XmlNode>();

                // Populate the dictionary with page_node children, keyed by their guid attribute
                foreach (XmlNode child in page_node.ChildNodes)
                {
                    // "trs" children are skipped before reading the guid, because every other
                    // child is expected to carry a guid attribute and the lookup would throw
                    // without one.
                    if(child.Name == "trs")
                        continue;
                    
                    var guid = child.Attributes["guid"].Value;
                    if (!string.IsNullOrEmpty(guid))
                    {
                        pageNodeLookup[guid] = child;
                    }
                }

                // List to collect matched nodes from page_node
                var matchedNodes = new List<XmlNode>();

                // Only process if currentPageChildBackup is not empty
                if (currentPageChildBackup != null)
                {
                    // Find matches based on the guid
                    foreach (var currentPageChild in currentPageChildBackup)
                    {
                        if (pageNodeLookup.ContainsKey(currentPageChild.guid))
                        {
                            matchedNodes.Add(pageNodeLookup[currentPageChild.guid]);
                        }
                    }

                    // Remove matched nodes from page_node and append them to _currentGroupXmlNode
                    foreach (var matchedNode in matchedNodes)
                    {
                        page_node.RemoveChild(matchedNode);
                        _currentGroupXmlNode.AppendChild(matchedNode);
                    }
                }
                // The group node is appended last, so it ends up after the remaining page objects.
                page_node.AppendChild(_currentGroupXmlNode);
            }
        }

        public void AssociateTreeNode(ref TreeNode groupTreeNode)
        {
            GroupTreeNode = groupTreeNode;
            GroupTreeNode.Tag = this;
            // The tree node is keyed by the group id, so tree lookups by name find the group.
            GroupTreeNode.Name = _id;
            Name = groupTreeNode.Text;
        }

        /// <summary>
        /// Class constructor for group creation
        /// </summary>
        /// <param name="groupTreeNode">The group's node</param>
        /// <param name="currentPageTreeNode">The node of the page where the group is created</param>
        /// <param name="currentPageChildBackup">The nodes of the objects moved into the group</param>
        /// <param name="uiGroupManager">The group manager</param>
        public UIGroup(ref TreeNode groupTreeNode, TreeNode currentPageTreeNode, TreeNode[] currentPageChildBackup, UIGroupManager uiGroupManager)
        {
            _id = IdentifierManager.GenerateID();
            _uiGroupManager = uiGroupManager;
            // The XML node must exist before any property setter runs, because every setter writes
            // an attribute on it.
            _currentGroupXmlNode = InitializeNewXmlGroup(currentPageTreeNode.Tag as Pagina_class, currentPageChildBackup);
            GroupTreeNode = groupTreeNode;
            GroupTreeNode.Tag = this;
            GroupTreeNode.Name = _id;

            // Parameters are set before Name, and their setter calls AlignParameters on the tree
            // children, so GroupTreeNode must already be assigned.
            CurrentGroupParameters = new GroupParameters(ref _currentGroupXmlNode);
            Name = groupTreeNode.Text;
            RuntimeView = false;
            Locked = EvaluateLockOnCreation();
        }

        /// <summary>
        /// Class constructor for group loading from stored xml node
        /// </summary>
        /// <param name="groupTreeNode">The group's node</param>
        /// <param name="storedXmlNodeForGroup">The stored xml node for the group</param>
        public UIGroup(ref TreeNode groupTreeNode, XmlNode storedXmlNodeForGroup, UIGroupManager uiGroupManager)
        {
            _uiGroupManager = uiGroupManager;
            GroupTreeNode = groupTreeNode;
            GroupTreeNode.Tag = this;
            _currentGroupXmlNode = storedXmlNodeForGroup;
            // The backing field is set directly, which skips AlignParameters while the tree is
            // still being loaded.
            _currentGroupParameters = new GroupParameters(ref _currentGroupXmlNode);
            // guid, name, runtime_view and locked are required attributes here; if any is missing,
            // loading throws. isHidden is optional and defaults to false.
            Id = storedXmlNodeForGroup.Attributes["guid"].Value;
            Name = storedXmlNodeForGroup.Attributes["name"].Value;
            RuntimeView = storedXmlNodeForGroup.Attributes["runtime_view"].Value == "1" ? true : false;
            Locked = storedXmlNodeForGroup.Attributes["locked"].Value == "1" ? true : false;
            // The IsHidden setter also pushes visibility to the manager and to every child, so it
            // runs last, once Id is known.
            IsHidden = storedXmlNodeForGroup.Attributes[VISIBLE_XML_ATTRIBUTE]?.Value == "1" ? true : false;
        }

        /// <summary>
        /// This overload has no tree node, so GroupTreeNode stays null and the IsHidden setter
        /// finds no children to update.
        /// </summary>
        public UIGroup(XmlNode storedXmlNodeForGroup, UIGroupManager uIGroupManager)
        {
            _currentGroupXmlNode = storedXmlNodeForGroup;
            _uiGroupManager = uIGroupManager;
            _currentGroupParameters = new GroupParameters(ref _currentGroupXmlNode);
            Id = storedXmlNodeForGroup.Attributes["guid"].Value;
            Name = storedXmlNodeForGroup.Attributes["name"].Value;
            RuntimeView = storedXmlNodeForGroup.Attributes["runtime_view"].Value == "1" ? true : false;
            Locked = storedXmlNodeForGroup.Attributes["locked"].Value == "1" ? true : false;
            IsHidden = storedXmlNodeForGroup.Attributes[VISIBLE_XML_ATTRIBUTE]?.Value == "1" ? true : false;
        }

        /// <summary>
        /// Obtains a new XML node
        /// </summary>
        /// <param name="doc">The xml document for the node</param>
        /// <returns>The new xml node for the object</returns>
        private XmlElement GetNewGroupXmlNode(XmlDocument doc)
        {
            XmlElement newNode = doc.CreateElement(UIGroup.XML_NODE_NAME);
            XmlAttribute attrId = doc.CreateAttribute("guid");
            attrId.Value = Id.ToString();
            newNode.Attributes.Append(attrId);
            return newNode;
        }

        /// <summary>
        /// Initializes de xml structure for this group, that is, it creates an xml node for this group in the xml tree and inserts the nodes for everyone
        /// of the nodes inside group tree node childs.
        /// </summary>
        /// <param name="page">The current page in the xml tree where this group is being created</param>
        /// <returns>The xml node of this group</returns>
        private XmlNode InitializeNewXmlGroup(Pagina_class page, TreeNode[] currentPageChildBackup = null)
        {
            List<XmlNode> movedNodesList = new List<XmlNode>();
            
            if(currentPageChildBackup != null)
            {
                IEnumerable<XmlNode> movedChildsXmlNodes = currentPageChildBackup.Select(tn => ((UIflashObj)tn.Tag).my_node);
                foreach (XmlNode childXmlNode in page.my_node.ChildNodes)
                {

                    XmlAttribute guidAttribute = childXmlNode.Attributes["guid"];
                    if (guidAttribute != null)
                    {
                        // Children are matched by guid value rather than by node reference, so an
                        // equal-guid node on the page is the one that moves.
                        var matchingChild = movedChildsXmlNodes
                            .FirstOrDefault(xn => xn.Attributes["guid"].Value == guidAttribute.Value);

                        if (matchingChild != null)
                        {
                            movedNodesList.Add(childXmlNode);
                        }
                    }
                }
                // Removal happens after the scan, because removing during the foreach over
                // ChildNodes would skip siblings.
                foreach (XmlNode node in movedNodesList)
                {
                    page.my_node.RemoveChild(node);
                }
            }

            XmlElement xmlNode = GetNewGroupXmlNode(page.my_node.OwnerDocument);
            foreach (XmlNode node in movedNodesList)
            {
                xmlNode.AppendChild(node);
            }
            // The new group element is appended to the page after the moved objects have been
            // taken out of it.
            page.my_node.AppendChild(xmlNode);
            return xmlNode;
        }

        #region Misc

        /// <summary>
        /// Copys the parameters of the xml group from other group
        /// </summary>
        /// <param name="groupParameters">The group's parameters xml node</param>
        public void CopyParametersFromXml(XmlElement groupParameters)
        {
            _currentGroupParameters = new GroupParameters(ref _currentGroupXmlNode, groupParameters);
        }

        /// <summary>
        /// When the group is created its children could be already locked, in this case the group wna't be unlocked
        /// and the editor shouldn't allow it neither
        /// </summary>
        /// <returns>True if the group should be locked on creation</returns>
        private bool EvaluateLockOnCreation()
        {
            bool toBeLoked = false;
            // All() is true for an empty sequence, so a group created with no children starts
            // locked.
            if (GroupTreeNode.Nodes.OfType<TreeNode>().Select(obj => (UIflashObj)obj.Tag).All(obj => obj.locked))
            {
                toBeLoked = true;
            }
            return toBeLoked;
        }
        #endregion Misc
        #region Add UIComponents
        /// <summary>
        /// Adds an interface object to the group from the actual page.
        /// </summary>
        /// <param name="currentPageTreeNode">The current page tree node</param>
        /// <param name="uiObjectBackup">The UI object to add</param>
        internal void AddInterfaceObjectToGroup(TreeNode currentPageTreeNode, ref TreeNode uiObjectBackup)
        {
            Pagina_class page = (Pagina_class)currentPageTreeNode.Tag;
            XmlNode node = ((UIflashObj)uiObjectBackup.Tag).my_node;
            // The node is removed from the page only when it is a direct child; otherwise
            // InsertBefore below moves it from wherever it sits.
            foreach (XmlNode child in page.my_node.ChildNodes)
            {
                if (child == node)
                {
                    page.my_node.RemoveChild(node);
                    break;
                }
            }
            // Objects are inserted before the parameters node, so the parameters element stays the
            // last child of the group.
            _currentGroupXmlNode.InsertBefore(node, CurrentGroupParameters.GetCurrentGroupParametersXmlNode());
            GroupTreeNode.Nodes.Add(uiObjectBackup);
        }

        /// <summary>
        /// Gets the last object in group
        /// </summary>
        /// <returns>The last object in group</returns>
        public UIflashObj GetLastInterfaceObjectInGroup()
        {
            // The group must have at least one child, because an empty node collection gives index
            // -1 and throws.
            int lastChildIndex = this.GroupTreeNode.Nodes.Count - 1;
            return (UIflashObj)this.GroupTreeNode.Nodes[lastChildIndex].Tag;
        }

        /// <summary>
        /// Gets the objects in group
        /// </summary>
        /// <returns>The objects in group</returns>
        public UIflashObj[] GetObjectsInGroup()
        {
            if (GroupTreeNode == null)
            {
                // Groups with no tree node, such as those built from XML alone, report no objects.
                return new UIflashObj[] { };
            }
            int childrenCount = this.GroupTreeNode.Nodes.Count;
            UIflashObj[] res = new UIflashObj[childrenCount];
            for (int i = 0; i < childrenCount; i++)
            {
                res[i] = (UIflashObj)this.GroupTreeNode.Nodes[i].Tag;
            }
            return res;
        }

        /// <summary>
        /// Gets the xml node associated with this node
        /// </summary>
        /// <returns>The Xml node associated</returns>
        public XmlNode GetCurrentGroupXmlNode()
        {
            return _currentGroupXmlNode;
        }

        public void SetGroupXmlNode(XmlNode xmlNode)
        {
            _currentGroupXmlNode = xmlNode;
        }

        public string GetXmlString()
        {
            // A deep clone is serialized so the live node is not touched while its text is
            // produced.
            XmlNode cloneNode = _currentGroupXmlNode.CloneNode(true);
            XmlElement cloneElement = (XmlElement)cloneNode;
            return cloneElement.OuterXml;
        }
        #endregion Add UIComponents
        #region Remove UIComponents
        /// <summary>
        /// Removes the node of the tree, and the associated xml node and all its children nodes, that is erases all the objects in this group
        /// and the group
        /// </summary>
        internal void EraseAll()
        {
            this.GroupTreeNode.Remove();
            // A group already detached from the document is removed only from the tree.
            if (_currentGroupXmlNode.ParentNode != null)
            {
                _currentGroupXmlNode.ParentNode.RemoveChild(_currentGroupXmlNode);
            }
        }
        #endregion Remove UIComponents

        #region Parameters
        /// <summary>
        /// Aligns the parameters when any group parameter changes
        /// </summary>
        private void AlignParameters()
        {
            // GroupTreeNode must be set before parameters are assigned through the property.
            foreach (TreeNode node in this.GroupTreeNode.Nodes)
            {
                ((UIflashObj)node.Tag).AlignParameters();
            }
        }
        #endregion Parameters

        internal void EraseGroupFromXml()
        {
            Dictionary<string, XmlElement> childs = new Dictionary<string, XmlElement>();

            foreach(XmlNode child in _currentGroupXmlNode.ChildNodes)
            {
                // The parameters node belongs to the group alone and is dropped with it.
                if (child.Name == "UIGroupParameters")
                    continue;

                // Children are cloned before the group node is removed, so the copies survive once
                // the group element leaves the document.
                XmlElement ch = (XmlElement)child.CloneNode(true);
                
                // Only children with a guid are kept, and a duplicate guid throws on Add.
                // Dictionary enumeration order is what decides the order in which they return to
                // the page.
                if (ch.HasAttribute("guid"))
                    childs.Add(ch.Attributes["guid"].Value, ch);
            }

            XmlNode parent;

            parent = _currentGroupXmlNode.ParentNode;
            // The group must still have a parent here; a detached group makes this line throw.
            _currentGroupXmlNode.ParentNode.RemoveChild(_currentGroupXmlNode);

            foreach (KeyValuePair<string, XmlElement> child in childs)
            {
                parent.AppendChild(child.Value);
            }
        }

        internal bool TryGetParameterValueByKey(string paramiterKey, out string paramiterValue)
        {
            return _currentGroupParameters.TryGetParamiterValueByKey(paramiterKey, out paramiterValue);
        }
        /// <summary>
        /// Substitutes the parameterized value in the group with its associated value
        /// </summary>
        /// <param name="parameterizedValue">The parameterized part of the value</param>
        /// <param name="clearValue">The clear value</param>
        /// <returns>true if it changed something, false if not</returns>
        public bool SubstituteKeyWithValues(string parameterizedValue, out string clearValue)
        {
            // Null and empty input both give an empty clear value and report no change.
            if (string.IsNullOrEmpty(parameterizedValue))
            {
                clearValue = string.Empty;
                return false;
            }
            clearValue = parameterizedValue;
            // The lazy quantifier makes "{a}x{b}" produce two matches, "{a}" and "{b}", instead of
            // one match spanning both.
            Regex delimiterRegex = new Regex("{(.*?)}");
            MatchCollection matches = delimiterRegex.Matches(parameterizedValue);
            Dictionary<string, string> alreadySubstitutedDictionary = new Dictionary<string, string>();
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    if (match.Success && !alreadySubstitutedDictionary.ContainsKey(match.Value))
                    {
                        string key = match.Value;
                        // The match always includes both braces, so stripping the first and last
                        // character yields the bare key. Example: "{room}" gives "room".
                        string paramName = key.Substring(1, key.Length - 2);
                        string value;
                        if (TryGetParameterValueByKey(paramName, out value))
                        {
                            // Replace swaps every occurrence at once, so a key that appears twice
                            // is looked up only once; the dictionary then skips its later matches.
                            // Keys with no known parameter stay in the text unchanged.
                            clearValue = clearValue.Replace(key, value);
                            alreadySubstitutedDictionary.Add(key, value);
                        }
                    }
                }
            }
            // The result is true only when at least one placeholder was actually replaced; unknown
            // keys alone return false with the input unchanged.
            return parameterizedValue != clearValue;
        }
        /// <summary>
        /// Sets the group image on this tree node
        /// </summary>
        public void updateNodeText()
        {
            // Groups loaded from the saved file are not yet attached to a tree view, so there is
            // no image list to update.
            if (GroupTreeNode == null || GroupTreeNode?.TreeView == null)
            {
                //   group is not associated yet with tree. We are reading this group from our save file
                return;
            }

            // The group icon is added to the shared image list once, on first use, and later
            // groups reuse it by key.
            if (!(GroupTreeNode.TreeView.ImageList.Images.IndexOfKey(GROUP_IMAGE_KEY) > -1))
            {
                GroupTreeNode.TreeView.ImageList.Images.Add(GROUP_IMAGE_KEY, UIGroupManager.TreeNodeGroupImage);
            }
            this.GroupTreeNode.ImageIndex = this.GroupTreeNode.TreeView.ImageList.Images.IndexOfKey(GROUP_IMAGE_KEY);
            this.GroupTreeNode.SelectedImageIndex = this.GroupTreeNode.TreeView.ImageList.Images.IndexOfKey(GROUP_IMAGE_KEY);
        }

        public void generateCommandDescs()
        {
            return;
        }
    }
}
