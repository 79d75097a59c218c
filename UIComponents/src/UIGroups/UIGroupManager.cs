/*
 * Keeps a registry of interface-object groups by Id and mirrors each grouping in three places: the
 * tree view (object nodes move under a group node), the page XML (via the group and object XML
 * nodes), and external listeners notified through the public delegates. Creating a group detaches
 * the selected object nodes, builds a group node around them, binds each object to the group and
 * registers it. Ungrouping reverses this, placing objects just before the group in both tree and
 * XML, and drops the group once it is empty. Creation and full ungrouping push opposite undo
 * steps. The constructor records the instance in the static Current, which the static cloning
 * helper registers into.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIComponents.UIGroups;
using UIComponents.UIGroups.Resources;
using UndoMethods;
namespace UIComponents.UIGroups
{
    /// <summary>
    /// One manager owns the AllGroups registry; the static TreeNodeGroupImage and Current are
    /// shared by all instances and hold the last constructed manager's values.
    /// </summary>
    public class UIGroupManager
    {
        /// <summary>
        /// Delegate that add a group to the current functionPage.
        /// </summary>
        public delegate void ElrivexAddGroupToPageInFunctionDelegate(int functionIndex, int pageIndex, string groupIdentifier, string objectsIdentifiers);

        /// <summary>
        /// Delegate that removes a group.
        /// </summary>
        public delegate void ElrivexDeleteGroupDelegate(string groupIdentifier);

        /// <summary>
        /// Delegate that uningroups some objects in a group.
        /// </summary>
        public delegate void ElrivexDeleteObjectsInGroupDelegate(string groupIdentifier, string objectsIndefiers);

        /// <summary>
        /// Delegate that changes the visibility of a group.
        /// </summary>
        public delegate void ElrivexSetQtObjectVisibility(string id, bool value);

        /// <summary>
        /// InitializeGroup calls this once per saved child element. It passes null for the first
        /// node, the page node, the index map, the child XML, a fresh tree node named by the
        /// child's guid, and the group as object. It expects the returned object's tr_node to be
        /// the node to place under the group.
        /// </summary>
        public delegate UIflashObj AddUiFlashObjectFromXmlDelegate(TreeNode groupTreeNode, TreeNode pageOfObjectTreeNode, Dictionary<string, string> exchangedIndexes, XmlNode xmlNode, TreeNode treeNode, object uiGroup);

        /// <summary>
        /// With a value of 1, CanCreateGroup answers None for an empty selection before inspecting
        /// anything.
        /// </summary>
        private const int MINIMUN_INTERFACE_OBJECTS_SELECTED_REQUIRED_FOR_GROUP_CREATION = 1;

        /// <summary>
        /// Key of the group image in the tree view image lists.
        /// </summary>
        public const string GROUP_IMAGE_KEY = "UI_GROUPS";

        private int ProLineGroupImageIndex;
        private int TrendLineGroupImageIndex;

        /// <summary>Elrivex AddGroupToPageInFunction delegate.</summary>
        public ElrivexAddGroupToPageInFunctionDelegate ElrivexAddGroupToPageInFunction;

        /// <summary>Elrivex DeleteGroup delegate.</summary>
        public ElrivexDeleteGroupDelegate ElrivexDeleteGroup;

        /// <summary>Elrivex DeleteObjectsInGroup delegate.</summary>
        public ElrivexDeleteObjectsInGroupDelegate ElrivexDeleteObjectsInGroup;

        /// <summary>Elrivex SetQtObjectVisibility delegate.</summary>
        public ElrivexSetQtObjectVisibility ElrivexSetQtGroupVisibily;

        /// <summary>
        /// Keyed by UIGroup.Id, so Dictionary.Add throws if a group with the same Id is registered
        /// twice. Ungroup and EraseGroup act only on groups found here.
        /// </summary>
        private Dictionary<string, UIGroup> AllGroups { get; }


        /// <summary>
        /// Constructor.
        /// </summary>
        public UIGroupManager(Bitmap treeNodeGroupImage, ref TreeView proLineTreeView, ref TreeView trendLineTreeView)
        {
            // Overwrites the static image for every manager, since GetNewGroup and
            // CreateTreeNodeForGroup take the group icon from this static.
            TreeNodeGroupImage = treeNodeGroupImage;
            // Each tree view keeps its own image list, so the same bitmap may sit at different
            // indexes in the two lists.
            ProLineGroupImageIndex = AddGroupImageInList(treeNodeGroupImage, proLineTreeView.ImageList);
            TrendLineGroupImageIndex = AddGroupImageInList(treeNodeGroupImage, trendLineTreeView.ImageList);

            AllGroups = new Dictionary<string, UIGroup>();
            // The last constructed manager becomes the target of CloneGroupEmpty. Before any
            // manager exists, Current is null.
            Current = this;
        }

        /// <summary>The manager the program made last; the static members register groups in it.</summary>
        private static UIGroupManager Current;

        public static Bitmap TreeNodeGroupImage;

        /// <summary>
        /// Adds the image under GROUP_IMAGE_KEY only if that key is missing, then returns its index
        /// by key. Repeated calls on one list return the same index without adding duplicates. A
        /// null list returns -1, which is what tree nodes get as image index in that case.
        /// </summary>
        public int AddGroupImageInList(Bitmap treeNodeGroupImage, ImageList imageList)
        {
            if (imageList == null)
            {
                return -1;
            }

            if (!imageList.Images.ContainsKey(GROUP_IMAGE_KEY))
            {
                imageList.Images.Add(GROUP_IMAGE_KEY, treeNodeGroupImage);
            }

            return imageList.Images.IndexOfKey(GROUP_IMAGE_KEY);
        }

        /// <summary>
        /// Returns the tree nodes of the passed Ui objects.
        /// </summary>
        private TreeNode[] GetChildNodesBackupForAdd(params UIflashObj[] uiObjects)
        {
            // Objects whose tr_node is null are skipped, so the result can be shorter than the
            // input. Callers that index into it, such as AddInterfaceObjectToGroup with element 0,
            // need objects that have tree nodes.
            List<TreeNode> childNodesBackup = new List<TreeNode>();

            foreach (UIflashObj uiObject in uiObjects)
            {
                if (uiObject.tr_node != null)
                {
                    childNodesBackup.Add(uiObject.tr_node);
                }
            }

            return childNodesBackup.ToArray();
        }

        /// <summary>
        /// Calculates the new group name based on the groups of the current page.
        /// </summary>
        /// <param name="currentPageTreeNode">Current page treeview node.</param>
        private string GetNameForNewGroup(TreeNode currentPageTreeNode)
        {
            // Tries indexes 1, 2, 3 and so on, formatting each with NamePattern behind NamePrefix,
            // until no group on the same page has a tree node with exactly that text. Example: if
            // the names for 1 and 2 are taken, the loop runs twice and returns the name built from
            // 3.
            int currentIndex = 1;
            string currentIndexString = string.Format(Resources.UIGroup.NamePattern,currentIndex);

            string defaultName = Resources.UIGroup.NamePrefix + currentIndexString;

            IEnumerable<UIGroup> groupsInPage = GetGroupsByPage(currentPageTreeNode);

            if (groupsInPage.Count() > 0)
            {
                while (groupsInPage.Where(g => g.GroupTreeNode.Text == defaultName).Count() > 0)
                {
                    currentIndex++;

                    currentIndexString = string.Format(Resources.UIGroup.NamePattern, currentIndex);

                    defaultName = Resources.UIGroup.NamePrefix + currentIndexString;
                }
            }

            return defaultName;
        }


        public static string GetNameForPastedGroup(UIGroup pastedGroup, XmlNode pageNode)
        {
            // Ordinal comparison, so names differing only in case count as distinct.
            HashSet<string> loadGroupNames = new HashSet<string>(StringComparer.Ordinal);

            // Pasted group's XML node (in its current page)
            var pastedGroupXmlNode = pastedGroup.GetCurrentGroupXmlNode();

            // Collects the names of the other UIGroup elements on the page. The pasted group's own
            // element is skipped by reference, as are non-group children and groups without a name
            // attribute.
            foreach (XmlNode existingGroupXmlNode in pageNode.ChildNodes)
            {
                // Skip if iterating over the group being renamed
                if (ReferenceEquals(existingGroupXmlNode, pastedGroupXmlNode))
                    continue;

                // Skip if it's not a group
                if (existingGroupXmlNode.Name != "UIGroup")
                    continue;

                if (existingGroupXmlNode.Attributes?["name"] is null)
                    continue;

                string nameWithoutTag = existingGroupXmlNode.Attributes["name"].Value;

                // A leading NamePrefix is stripped before the name is stored, so the set holds
                // names without the prefix.
                if (nameWithoutTag.StartsWith(Resources.UIGroup.NamePrefix))
                    nameWithoutTag = nameWithoutTag.Remove(0, Resources.UIGroup.NamePrefix.Length);

                loadGroupNames.Add(nameWithoutTag);
            }

            // The pasted group's current name and the collected set are handed to
            // GenericComponent.GetUniqueNameForCopy, which produces the returned name.
            return GenericComponent.GetUniqueNameForCopy(pastedGroup.Name, loadGroupNames);
        }

        private IEnumerable<UIGroup> GetGroupsByPage(TreeNode currentPageTreeNode)
        {
            // Tag values are typed as object, so == compares references: a group belongs to the
            // page when its node's parent carries the very same Tag object as the page node. Every
            // registered group's tree node must have a parent here.
            return AllGroups.Values.Where(group => group.GroupTreeNode.Parent.Tag == currentPageTreeNode.Tag);
        }

        /// <summary>
        /// A stored XML node supplies the name and the group state. Without one, a fresh name is
        /// generated for the page and the group is built from the page node and the moved children.
        /// In both cases the children are attached before the UIGroup is built, then bound and
        /// registered.
        /// </summary>
        private TreeNode GetNewGroup(TreeNode currentPageTreeNode, TreeNode[] currentPageChildBackup, XmlNode storedXmlNodeForGroup, ref TreeView _interfaceTreeView)
        {
            //Determine image index for the TreeView's image list.
            int imageIndex = AddGroupImageInList(TreeNodeGroupImage, _interfaceTreeView.ImageList);

            UIGroup newGroup;
            TreeNode groupTreeNode;
            if (storedXmlNodeForGroup != null)
            {
                // The stored element must carry a name attribute, or indexing Attributes throws.
                groupTreeNode = new TreeNode(storedXmlNodeForGroup.Attributes["name"].Value, imageIndex, imageIndex);
                groupTreeNode.Nodes.AddRange(currentPageChildBackup);
                newGroup = new UIGroup(ref groupTreeNode, storedXmlNodeForGroup, this);
            }
            else
            {
                groupTreeNode = new TreeNode(GetNameForNewGroup(currentPageTreeNode), imageIndex, imageIndex);
                groupTreeNode.Nodes.AddRange(currentPageChildBackup);
                newGroup = new UIGroup(ref groupTreeNode, currentPageTreeNode, currentPageChildBackup, this);
            }

            BindGroup(ref newGroup);
            AllGroups.Add(newGroup.Id, newGroup);
            // CreateGroup casts this node's Tag to UIGroup, so the group constructor is relied on
            // to link itself to the node.
            return groupTreeNode;
        }

        /// <summary>
        /// Without a tree view, the node is created without an image index. AssociateTreeNode then
        /// links the group and the node.
        /// </summary>
        private TreeNode CreateTreeNodeForGroup(ref UIGroup m_group, ref TreeView _interfaceTreeView)
        {
            TreeNode groupTreeNode;
            if (_interfaceTreeView != null)
            {
                //Determine image index for the TreeView's image list.
                int imageIndex = AddGroupImageInList(TreeNodeGroupImage, _interfaceTreeView.ImageList);

                groupTreeNode = new TreeNode(m_group.Name, imageIndex, imageIndex);
            }
            else
            {
                groupTreeNode = new TreeNode(m_group.Name);
            }

            m_group.AssociateTreeNode(ref groupTreeNode);


            return groupTreeNode;
        }

        /// <summary>
        /// Loads a group from its stored element alone, without a tree node. A null element yields
        /// null.
        /// </summary>
        private UIGroup GetNewGroupFromXml(XmlNode storedXmlNodeForGroup)
        {
            if (storedXmlNodeForGroup != null)
            {
                return new UIGroup(storedXmlNodeForGroup, this);
            }
            else
            {
                return null;
            }
        }

        private void BindGroup(ref UIGroup uiGroup, ref TreeNode objectTreeNode)
        {
            // SetGroup takes the group by ref as object, so it is first copied into an
            // object-typed local.
            object refGroup = uiGroup;

            UIflashObj uiObject = (UIflashObj)(objectTreeNode.Tag);

            uiObject.SetGroup(ref refGroup);

        }

        /// <summary>
        /// Detaches each node from its parent and returns the container unchanged.
        /// </summary>
        private TreeNode RemoveSelectedNodes(TreeNode container, ref TreeNode[] childBackup)
        {
            foreach (TreeNode node in childBackup)
            {
                node.Remove();
            }

            return container;
        }

        /// <summary>
        /// Each child node's Tag must be a UIflashObj, or the cast throws. Call this after the
        /// children have been added to the group node, because only current children are bound.
        /// </summary>
        public void BindGroup(ref UIGroup uiGroup)
        {
            foreach (TreeNode treeNode in uiGroup.GroupTreeNode.Nodes)
            {
                object refGroup = uiGroup;

                UIflashObj uiObject = (UIflashObj)(treeNode.Tag);

                uiObject.SetGroup(ref refGroup);
            }
        }

        public void AddInterfaceObjectToGroup(ref UIGroup uIGroup, TreeNode objectTreeNode)
        {
            // The parent is read first, because TreeNode.Remove clears Parent.
            TreeNode objectParentTreeNode = objectTreeNode.Parent;

            UIflashObj uIflashObj = (UIflashObj)objectTreeNode.Tag;

            UIflashObj[] uIflashObjs = new UIflashObj[1] { uIflashObj };

            TreeNode[] childNodesBackup = GetChildNodesBackupForAdd(uIflashObjs);

            // Detaching first lets the group re-parent the same node instance.
            RemoveSelectedNodes(objectParentTreeNode, ref childNodesBackup);

            uIGroup.AddInterfaceObjectToGroup(objectParentTreeNode, ref childNodesBackup[0]);

            BindGroup(ref uIGroup, ref objectTreeNode);

            uIGroup.GroupTreeNode.Expand();

            if (ElrivexAddGroupToPageInFunction != null)
            {
                // Listeners get a single guid here, without the trailing semicolon that the
                // multi-object notifications append.
                ElrivexAddGroupToPageInFunction(uIflashObj.m_funct_index, uIflashObj.m_page_index, uIGroup.Id, uIflashObj.guid);
            }
        }

        /// <summary>
        /// Rebuilds a group and its objects from a saved UIGroup element. Elements without a guid
        /// attribute return null. Every child except UIGroupParameters must carry a guid attribute.
        /// With enable_new_functionality false, the group is not registered in AllGroups.
        /// </summary>
        public TreeNode InitializeGroup(XmlElement xmlElement, TreeNode pageTreeNode, Dictionary<string, string> exchangeIndexes, AddUiFlashObjectFromXmlDelegate addUiFlashObjectFromXmlDelegate, bool enable_new_functionality = true)
        {
            if (xmlElement.HasAttribute("guid"))
            {
                string groupGuid = xmlElement.GetAttribute("guid");

                // A HashSet keeps each returned object once, even if the delegate hands back the
                // same instance for two elements.
                var _xml_node_children = new HashSet<UIflashObj>();

                // UIGroupParameters is skipped below, so it is assumed to be handled when the
                // group is built from the element.
                UIGroup uIGroup = GetNewGroupFromXml(xmlElement);

                var _interfaceTreeView = pageTreeNode.TreeView;
                TreeNode groupTreeNode = CreateTreeNodeForGroup(ref uIGroup, ref _interfaceTreeView);

                foreach (XmlNode objXmlNode in xmlElement.ChildNodes)
                {
                    if (objXmlNode.Name == "UIGroupParameters")
                    {
                        continue;
                    }

                    // The node's Name is set to the object's guid, which is the key CreateGroup
                    // later uses with Nodes.Find and RecoveryGroupRecursively compares against.
                    TreeNode objTreeNode = new TreeNode(objXmlNode.Name);

                    objTreeNode.Name = objXmlNode.Attributes["guid"].Value;

                    var ret1 = addUiFlashObjectFromXmlDelegate(null, pageTreeNode, exchangeIndexes, objXmlNode, objTreeNode, uIGroup);

                    _xml_node_children.Add(ret1);


                }

                // Children are attached only after every object is created, taking each returned
                // object's tr_node. The group node is returned without being inserted under the
                // page node.
                var _childTreeNodes = _xml_node_children.Select(uiobj => uiobj.tr_node).ToArray();
                groupTreeNode.Nodes.AddRange(_childTreeNodes);

                if (enable_new_functionality)
                {
                    AllGroups.Add(uIGroup.Id, uIGroup);
                }

                return groupTreeNode;
            }

            return null;
        }

        public AllowedAction CanCreateGroup(HashSet<UIflashObj> uiObjects)
        {
            // Objects whose tree node has no parent are not counted at all. containsUngroup stays
            // true until a counted object is found in a group, so a selection with no grouped
            // objects yields Add.
            AllowedAction action = AllowedAction.None;

            if (uiObjects.Count < MINIMUN_INTERFACE_OBJECTS_SELECTED_REQUIRED_FOR_GROUP_CREATION)
            {
                return action;
            }

            bool containsUngroup= true;
            List<UIGroup> groupedGroups = new List<UIGroup>();

            int noGroupedInterfaceObjects = 0;

            foreach (var uiObject in uiObjects)
            {
                if (uiObject.tr_node.Parent != null)
                {
                    object level;

                    if (uiObject.TryGetOwnGroup(out level))
                    {
                        UIGroup uiGroup = (UIGroup)level;

                        containsUngroup = false;

                        if (!groupedGroups.Contains(uiGroup))
                        {
                            groupedGroups.Add(uiGroup);
                        }
                    }
                    else
                    {
                        noGroupedInterfaceObjects++;
                    }
                }
            }

            bool containsAllObjectsGroups = false;

            // Ungroup is offered only when every counted object sits in one and the same group.
            // Examples: two objects in G give Ungroup; one in G plus one free give None; one in G1
            // plus one in G2 give None.
            if (groupedGroups.Count == 1 && noGroupedInterfaceObjects == 0)
            {
                containsAllObjectsGroups = true;
            }


            if (containsUngroup)
            {
                action = AllowedAction.Add;
            }
            else if (containsAllObjectsGroups)
            {
                // The first object in set order must itself report a group, or the result stays
                // None.
                if (uiObjects.First().TryGetOwnGroup(out object _))
                {
                    action = AllowedAction.Ungroup;
                }
            }
            else
            {
                action = AllowedAction.None;
            }


            return action;

        }

        /// <summary>
        /// Clones the group's empty shell for the given page XML node and registers it in the
        /// manager stored in Current.
        /// </summary>
        public static UIGroup CloneGroupEmpty(UIGroup source, XmlNode page_node)
        {
            var ret = source.CloneGroupEmpty(page_node);

            Current.AllGroups.Add(ret.Id, ret);

            return ret;
        }

        public static void RemoveChildNodesFromGroupExceptParameters(XmlNode groupNode)
        {
            // The index advances only when a child is kept, because RemoveChild shifts later
            // children down. Example: children [UIGroupParameters, A, B] leave i at 1 while A and
            // then B are removed, leaving only the parameters.
            for (int i = 0; i < groupNode.ChildNodes.Count;)
            {
                if (groupNode.ChildNodes[i].Name != "UIGroupParameters")
                {
                    groupNode.RemoveChild(groupNode.ChildNodes[i]);
                }
                else
                {
                    i++;
                }
            }
        }

        public void PopulateGroup(ref UIGroup m_group, HashSet<UIflashObj> uiObjects, bool modifyQt = true)
        {
            // The set must be non-empty and its first object must have a tree node with a parent,
            // since both are dereferenced right away.
            UIflashObj firstUiObject = uiObjects.FirstOrDefault();
            int uiflashobj_index = firstUiObject.tr_node.Index;
            TreeNode uiflashobj_parent = firstUiObject.tr_node.Parent;

            UIflashObj[] uIflashObjs = uiObjects.ToArray();
            TreeNode[] childNodesBackup = GetChildNodesBackupForAdd(uIflashObjs);

            // When the selection already sits inside a group node directly under a page, the page
            // node is used instead, so the group XML is populated against the page's my_node. The
            // type check is exact and does not match subclasses of UIGroup.
            if ((uiflashobj_parent.Tag?.GetType() == typeof(UIGroup)) && (uiflashobj_parent.Parent.Tag.GetType() == typeof(Pagina_class)))
            {
                uiflashobj_parent = uiflashobj_parent.Parent;
            }

            uiflashobj_parent = RemoveSelectedNodes(uiflashobj_parent, ref childNodesBackup);

            m_group.PopulateGroupWithChilds(uiObjects, true, ((Pagina_class)uiflashobj_parent.Tag).my_node);

            var _interfaceTreeView = uiflashobj_parent.TreeView;

            // The returned group node is not inserted into the tree here; only the moved children
            // are attached to it.
            TreeNode groupTreeNode = CreateTreeNodeForGroup(ref m_group, ref _interfaceTreeView);
            groupTreeNode.Nodes.AddRange(childNodesBackup);

            // Binding runs after the children are attached, because BindGroup walks the group
            // node's current children.
            BindGroup(ref m_group);

            if (ElrivexAddGroupToPageInFunction != null)
            {
                if (modifyQt)
                {
                    // Builds the guids as "a;b;" with a trailing separator, which is the format
                    // the add-group listener receives.
                    string uIObjGuid = string.Empty;
                    foreach (UIflashObj uiObject in uiObjects)
                    {
                        uIObjGuid += uiObject.guid + ";";
                    }

                    ElrivexAddGroupToPageInFunction(firstUiObject.m_funct_index, firstUiObject.m_page_index, m_group.Id, uIObjGuid);
                }
            }
            groupTreeNode.Expand();
        }

        public UIGroup CreateGroup(HashSet<UIflashObj> uiObjects, ref TreeView ActiveTreeView, bool modifyQt = true)
        {
            UIflashObj firstUiObject = uiObjects.FirstOrDefault();

            int uiflashobj_index = firstUiObject.tr_node.Index;


            // Searches the whole tree view recursively for a node named with the object's guid and
            // takes the first match's parent as the container. Nodes created by InitializeGroup
            // carry the guid as Name.
            TreeNode[] found = ActiveTreeView.Nodes.Find(firstUiObject.tr_node.Name, true);

            if (found.Length == 0)
            {

                // The message box appears only with a debugger attached. Otherwise the method
                // quietly returns null and nothing in the tree changes.
                if (System.Diagnostics.Debugger.IsAttached) MessageBox.Show(commonDefs.main_form, "GUID " + firstUiObject.tr_node.Name + " NOT FOUND.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);


                return null;
            }


            TreeNode uiflashobj_parent = found[0].Parent;
            UIflashObj[] uIflashObjs = uiObjects.ToArray();
            TreeNode[] childNodesBackup = GetChildNodesBackupForAdd(uIflashObjs);

            uiflashobj_parent = RemoveSelectedNodes(uiflashobj_parent, ref childNodesBackup);

            var _interfaceTreeView = uiflashobj_parent.TreeView;

            TreeNode groupTreeNode = GetNewGroup(uiflashobj_parent, childNodesBackup, null, ref _interfaceTreeView);

            UIGroup newGroup = (UIGroup)(groupTreeNode.Tag);

            // The index was read before the nodes were removed. If earlier siblings were also
            // selected, the group lands after where the first object had been, at most last.
            uiflashobj_parent.Nodes.Insert(Math.Min(uiflashobj_index, uiflashobj_parent.Nodes.Count), groupTreeNode);

            if (ElrivexAddGroupToPageInFunction != null)
            {
                if (modifyQt)
                {
                    string uIObjGuid = string.Empty;
                    foreach (UIflashObj uiObject in uiObjects)
                    {
                        uIObjGuid += uiObject.guid + ";";
                        // Hidden objects are made visible only on this path, when a listener is
                        // set and modifyQt is true.
                        if (uiObject.IsHidden)
                        {
                            uiObject.IsHidden = false;
                        }
                    }

                    ElrivexAddGroupToPageInFunction(firstUiObject.m_funct_index, firstUiObject.m_page_index, newGroup.Id, uIObjGuid);
                }
            }
            groupTreeNode.Expand();

            // Requires the group node to be in a tree view, which the insert above ensures.
            groupTreeNode.TreeView.SelectedNode = groupTreeNode;

            // The undo step ungroups the same group instance, whose full ungroup in turn pushes a
            // step that recreates it.
            UndoRedoManager.Instance().Push<string>(
                (op) =>
                {
                    Ungroup(newGroup);
                }, "Group Created", "");

            return newGroup;
        }

        public void Ungroup(params UIGroup[] uiGroups)
        {
            // Each group's current children are gathered and ungrouped together, which matches the
            // object overload's rule that all objects passed share one group parent.
            foreach (UIGroup group in uiGroups)
            {
                HashSet<UIflashObj> uiObjects = new HashSet<UIflashObj>();

                foreach (TreeNode nodeInGroup in group.GroupTreeNode.Nodes)
                {
                    uiObjects.Add((UIflashObj)nodeInGroup.Tag);
                }

                Ungroup(uiObjects.ToArray());
            }
        }

        public void Ungroup(params UIflashObj[] uiObjects)
        {
            // The group is taken from the first object's parent node, whose parent is the page.
            // Every object passed must sit in that same group.
            TreeNode groupPageTreeNode = uiObjects.First().tr_node.Parent;
            TreeNode groupInUseTreeNode = groupPageTreeNode.Parent;
            UIGroup uiGroup = (UIGroup)groupPageTreeNode.Tag;
            string uIObjGuid = string.Empty;
            // Unregistered groups are left untouched, but the page node is still selected at the
            // end.
            if (AllGroups.ContainsKey(uiGroup.Id))
            {
                TreeNode[] childNodesBackup = GetChildNodesBackupForAdd(uiObjects);
                foreach (TreeNode node in childNodesBackup)
                {
                    UIflashObj uiObject = (UIflashObj)node.Tag;
                    uIObjGuid += uiObject.guid + ";";

                    uiObject.Ungroup();
                    // The group's index is read anew for each object, so each object lands just
                    // before the group and keeps its order. Example: page [X, G], objects a then
                    // b: a is inserted at 1 giving [X, a, G], then b at 2 giving [X, a, b, G].
                    int groupIndex = groupInUseTreeNode.Nodes.IndexOf(uiGroup.GroupTreeNode);
                    groupPageTreeNode.Nodes.Remove(node);
                    groupInUseTreeNode.Nodes.Insert(groupIndex, node);

                    uiGroup.GetCurrentGroupXmlNode().RemoveChild(uiObject.my_node);
                    var _pagina_class = groupInUseTreeNode.Tag as Pagina_class;
                    // AppendChild attaches the element to the page, and InsertBefore then moves
                    // that same element in front of the group's element, so the XML order matches
                    // the tree.
                    var appendChild = _pagina_class.my_node.AppendChild(uiObject.my_node);
                    _pagina_class.my_node.InsertBefore(appendChild, uiGroup.GetCurrentGroupXmlNode());


                }

                // The undo step is pushed while the group tree node is still attached. The tree
                // view is read before the group node is removed, and the group's parameters
                // are copied onto the recreated group.
                if (uiGroup.GroupTreeNode.Nodes.Count == 0)
                {
                    // A group left without children is removed entirely; otherwise only the moved
                    // guids are reported to listeners as leaving the group.
                    var groupTreeView = uiGroup.GroupTreeNode.TreeView;
                    UndoRedoManager.Instance().Push<UIGroup>(
                        (g) =>
                        {

                            var _interfaceTreeView = groupTreeView;

                            var new_one = CreateGroup(new HashSet<UIflashObj>(uiObjects), ref _interfaceTreeView);

                            new_one.CurrentGroupParameters = g.CurrentGroupParameters;

                        }, uiGroup, "Recreate group " + uiGroup.Name);

                    AllGroups.Remove(uiGroup.Id);

                    uiGroup.GroupTreeNode.Remove();

                    uiGroup.EraseGroupFromXml();

                    ElrivexDeleteGroup(uiGroup.Id);

                }
                else
                {
                    ElrivexDeleteObjectsInGroup(uiGroup.Id,uIObjGuid);
                }
            }

            groupInUseTreeNode.TreeView.SelectedNode = groupInUseTreeNode;
        }

        /// <summary>
        /// Only registered groups are erased. EraseAll runs before unregistering.
        /// </summary>
        public void EraseGroup(ref UIGroup uiGroup)
        {
            if (AllGroups.ContainsKey(uiGroup.Id))
            {
                uiGroup.EraseAll();

                AllGroups.Remove(uiGroup.Id);
            }
        }

        /// <summary>
        /// Returns true when any object inside a group had a duplicate guid and received a new one.
        /// The caller uses this to decide further handling.
        /// </summary>
        public bool RefreshGuidOfObjectsInGroup(TreeNode root)
        {
            // Only objects under group nodes are recorded, so duplicates among ungrouped objects
            // are not detected.
            HashSet<string> hittedGuid = new HashSet<string>();

            bool needRestart = false;

            RecoveryGroupRecursively(root.Nodes, hittedGuid, ref needRestart);

            return needRestart;
        }

        private void RecoveryGroupRecursively(TreeNodeCollection treeNodeCollection, HashSet<string> hittedGuid, ref bool needRestart)
        {
            foreach (TreeNode item in treeNodeCollection)
            {
                if (item.Tag is UIGroup group)
                {
                    foreach (TreeNode subItem in group.GroupTreeNode.Nodes)
                    {
                        // The comparison uses the node's Name, while the set receives the object's
                        // _guid. These agree when the node was named with the guid.
                        if (hittedGuid.Contains(subItem.Name))
                        {
                            ((UIflashObj)subItem.Tag)._guid = IdentifierManager.GenerateID();
                            ((UIflashObj)subItem.Tag).my_node.Attributes["guid"].Value = ((UIflashObj)subItem.Tag)._guid;
                            if (System.Diagnostics.Debugger.IsAttached) MessageBox.Show(commonDefs.main_form, "DUPLICATED FOUND: " + subItem.Text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if(needRestart==false)
                                {  needRestart = true; }

                        }

                        // After a regeneration, the new guid is recorded, so a later clash with it
                        // is also caught. Example: two grouped objects share a guid; the first is
                        // recorded, the second gets a new ID and needRestart becomes true.
                        hittedGuid.Add(((UIflashObj)subItem.Tag)._guid);
                    }
                }
                // Recursion reaches groups nested anywhere below the root, including below other
                // groups.
                if (item.Nodes.Count > 0)
                {
                    RecoveryGroupRecursively(item.Nodes, hittedGuid, ref needRestart);
                }
            }
        }

    }
}
