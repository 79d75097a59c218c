/*
 * Keeps a set of popup items in step across three places: a dictionary keyed by guid, an XML
 * element named "Popups" under the project root node, and a tree node inserted as the first child
 * of the tree view's first root node. The constructor registers the container image, and
 * SeteDelegates must run before TryReloadStoredPopups so that every rebuilt popup receives the
 * callbacks. Reloading builds one popup per XML child, hangs its tree node under Container and
 * indexes it by guid. Erasing the last popup tears down both containers through EraseAll and hands
 * back the detached XML, which a later TryReloadStoredPopups(backup) can reattach; the reorder
 * methods move XML elements only.
 */
using commComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace UIComponents
{
    public class PopupItemManager
    {
        public const string XML_NODE_CONTAINER_NAME = "Popups";
        /// <summary>
        /// Key used by ExistContainer to find the container tree node; the node's display text is
        /// XML_NODE_CONTAINER_NAME instead.
        /// </summary>
        public const string TREE_NODE_CONTAINER_NAME = "1000";
        public const int FUNCTION_INDEX = 1000;

        private TreeView _treeView;
        private int _containerImageIndex;
        private d_setObjProperty setObjPropertyByGuidDelegate;
        private d_setPageProperty m_set_qt_page_property;
        private d_setPagePropertyByGuid m_set_qt_page_property_by_guid;
        private d_Refresh m_refresh_delegate;
        private d_validateNewFile m_validateNewFile_delegate;
        private d_AddFont m_addFont_delegate;
        private d_GetFont m_getFont_delegate;
        private d_FontExists m_fontExists_delegate;
        private d_ViewInLandscape m_viewInLandscape_delegate;
        private d_searchObjByType m_searchObjByType_delegate;
        private d_searchCommandDescs m_searchCommandDescs_delegate;
        private d_searchStatusDescs m_searchStatusDescs_delegate;
        private string projectDirectory;
        private XmlNode _xmlNodeRootProject;
        private TreeNode _container;

        [Browsable(false)]
        public XmlNode PopupItemManagerNode;

        [Browsable(false)]
        private Bitmap _treeNodeImage;

        /// <summary>
        /// First root node of the tree view, so the tree must hold at least one root node before
        /// any container lookup or insertion.
        /// </summary>
        private TreeNode _rootTreeNodeContainer
        {
            get { return _treeView.Nodes[0]; }
        }

        [Browsable(false)]
        public TreeNode Container
        {
            // Creates the tree container lazily on first access; a node found by key is returned.
            get
            {
                TreeNode existing;
                // Only direct children of the root are searched, so an existing node keyed "1000"
                // there is adopted rather than duplicated.
                if (!ExistContainer(out existing))
                {
                    CreateTreeNodeContainer();
                }
                else
                {
                    _container = existing;
                }
                return _container;
            }
        }

        /// <summary>
        /// Keyed by popup guid; AddPopup skips a guid already present, while TryReloadStoredPopups
        /// adds without checking.
        /// </summary>
        [Browsable(false)]
        private Dictionary<string, PopupItem> AllPopups { get; } = new Dictionary<string, PopupItem>();

        /// <summary>
        /// The tree view must already have an ImageList; the index returned for the container image
        /// is cached and reused for the container and every popup node.
        /// </summary>
        public PopupItemManager(Bitmap treeNodeImage, TreeView interfaceTreView, XmlNode xmlParent)
        {
            _treeView = interfaceTreView;
            _treeNodeImage = treeNodeImage;
            _xmlNodeRootProject = xmlParent;
            _containerImageIndex = AddGroupImageInList(treeNodeImage, interfaceTreView.ImageList);
        }

        /// <summary>
        /// Stores the callbacks and project directory that TryReloadStoredPopups later passes to
        /// each popup it rebuilds.
        /// </summary>
        public void SeteDelegates(d_setObjProperty setObjPropertyByGuidDelegate, d_setPageProperty m_set_qt_page_property, d_setPagePropertyByGuid m_set_qt_page_property_by_guid, d_Refresh m_refresh_delegate, d_validateNewFile m_validateNewFile_delegate, d_AddFont m_addFontDelegate, d_searchObjByType m_searchObjByType_delegate, d_searchCommandDescs m_searchCommandDescs_delegate, d_searchStatusDescs m_searchStatusDescs_delegate, string projectDirectory)
        {
            this.setObjPropertyByGuidDelegate = setObjPropertyByGuidDelegate;
            this.m_set_qt_page_property = m_set_qt_page_property;
            this.m_set_qt_page_property_by_guid = m_set_qt_page_property_by_guid;
            this.m_refresh_delegate = m_refresh_delegate;
            this.m_validateNewFile_delegate = m_validateNewFile_delegate;
            m_addFont_delegate = m_addFontDelegate;
            this.m_searchObjByType_delegate = m_searchObjByType_delegate;
            this.m_searchCommandDescs_delegate = m_searchCommandDescs_delegate;
            this.m_searchStatusDescs_delegate = m_searchStatusDescs_delegate;
            this.projectDirectory = projectDirectory;
        }

        /// <summary>
        /// Adds the image under the key "Popups" only when that key is missing, so repeated calls
        /// return the same index and leave the list size unchanged.
        /// </summary>
        private int AddGroupImageInList(Bitmap treeNodeImage, ImageList imageList)
        {
            if (!imageList.Images.ContainsKey(XML_NODE_CONTAINER_NAME))
            {
                imageList.Images.Add(XML_NODE_CONTAINER_NAME, treeNodeImage);
            }
            return imageList.Images.IndexOfKey(XML_NODE_CONTAINER_NAME);
        }

        /// <summary>
        /// Reuses the root's existing "Popups" element when present; otherwise creates one in the
        /// root's owner document and appends it.
        /// </summary>
        private void CreateXmlNodeContainer()
        {
            if (_xmlNodeRootProject[XML_NODE_CONTAINER_NAME] == null)
            {
                PopupItemManagerNode = _xmlNodeRootProject.OwnerDocument.CreateElement(XML_NODE_CONTAINER_NAME);
                _xmlNodeRootProject.AppendChild(PopupItemManagerNode);
            }
            else
            {
                PopupItemManagerNode = _xmlNodeRootProject[XML_NODE_CONTAINER_NAME];
            }
        }

        /// <summary>
        /// Reattaches a previously detached container only when the root has none; if one exists,
        /// the backup is ignored and PopupItemManagerNode keeps its current value.
        /// </summary>
        private void AppendXmlNodeContainerBackup(XmlNode xmlNodeContainer)
        {
            if (_xmlNodeRootProject[XML_NODE_CONTAINER_NAME] == null)
            {
                PopupItemManagerNode = xmlNodeContainer;
                _xmlNodeRootProject.AppendChild(PopupItemManagerNode);
            }
        }

        private void CreateTreeNodeContainer()
        {
            _container = new TreeNode(XML_NODE_CONTAINER_NAME, _containerImageIndex, _containerImageIndex);
            _container.Name = TREE_NODE_CONTAINER_NAME;
            _container.Tag = this;

            // When called off the UI thread the insertion is marshalled through Invoke; either way
            // the container goes to index 0, ahead of its siblings.
            if (_rootTreeNodeContainer.TreeView.InvokeRequired)
            {
                _rootTreeNodeContainer.TreeView.Invoke(new Action(() => _rootTreeNodeContainer.Nodes.Insert(0, _container)));
            }
            else
            {
                _rootTreeNodeContainer.Nodes.Insert(0, _container);
            }
        }

        public void updatePropertyEditorWhenSelected()
        {
        }

        public bool ExistContainer(out TreeNode container)
        {
            // The false argument limits the search to direct children of the root node.
            TreeNode[] found = _rootTreeNodeContainer.Nodes.Find(TREE_NODE_CONTAINER_NAME, false);
            bool exists = found.Length != 0;
            container = exists ? found[0] : null;
            return exists;
        }

        /// <summary>
        /// Registers the popup in the dictionary only; its tree node and XML element are not
        /// touched here.
        /// </summary>
        public void AddPopup(PopupItem newInstance)
        {
            if (!AllPopups.ContainsKey(newInstance.guid))
            {
                AllPopups.Add(newInstance.guid, newInstance);
            }
        }

        public PopupItem GetNewPopupInstance(XmlNode xNode = null)
        {
            // Makes sure the XML container exists before a popup is created, since callers such as
            // Insert work on PopupItemManagerNode; the new popup is not registered, so AddPopup
            // must follow.
            if (PopupItemManagerNode == null)
            {
                CreateXmlNodeContainer();
            }

            if (xNode == null)
            {
                return new PopupItem();
            }
            return new PopupItem((XmlElement)xNode);
        }

        public IEnumerable<PopupItem> GetPopups()
        {
            return AllPopups.Values;
        }

        public bool TryGetPopup(string guid, out PopupItem popupItem)
        {
            // A null or empty guid returns false without a lookup.
            if (!string.IsNullOrEmpty(guid) && AllPopups.ContainsKey(guid))
            {
                popupItem = AllPopups[guid];
                return true;
            }
            popupItem = null;
            return false;
        }

        public bool TryReloadStoredPopups(XmlNode xmlNodeContainer = null)
        {
            // Refreshes the cached index of the container image before nodes are styled below.
            _containerImageIndex = AddGroupImageInList(_treeNodeImage, _treeView.ImageList);

            if (xmlNodeContainer == null)
            {
                // Without a backup, whatever "Popups" element the root holds is used, which may be
                // null.
                PopupItemManagerNode = _xmlNodeRootProject[XML_NODE_CONTAINER_NAME];
            }
            else
            {
                AppendXmlNodeContainerBackup(xmlNodeContainer);
            }

            // Returns false with nothing loaded when the container is missing or has no children.
            if (PopupItemManagerNode == null || PopupItemManagerNode.ChildNodes.Count == 0)
            {
                return false;
            }

            foreach (XmlNode childNode in PopupItemManagerNode.ChildNodes)
            {
                PopupItem popup = new PopupItem(childNode as XmlElement);
                popup.initWithDelegate(true, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, projectDirectory);
                // Node text is the popup's default label, " - ", and its name.
                popup.tr_node.Text = popup.DefaultLabel + " - " + popup.name;
                popup.tr_node.ImageIndex = _containerImageIndex;
                popup.tr_node.SelectedImageIndex = _containerImageIndex;
                popup.tr_node.Tag = popup;
                // The Container getter creates the tree container on first use, so it appears only
                // when at least one popup is loaded.
                Container.Nodes.Add(popup.tr_node);
                // The tree position becomes the popup's collection index, so the third child
                // loaded gets index 2.
                popup.SetCollectionIndex(popup.tr_node.Index);
                // Dictionary.Add throws if the guid is already present, so the dictionary must not
                // already hold these popups.
                AllPopups.Add(popup.guid, popup);
            }
            return true;
        }

        /// <summary>
        /// Returns true when the removed popup was the last one; xNodeBackup is then the whole
        /// container element, otherwise only the popup's own element.
        /// </summary>
        public bool ErasePopupItem(PopupItem popupItem, out XmlNode xNodeBackup)
        {
            // Tree node and dictionary entry go first, so the count check below sees the remaining
            // popups.
            popupItem.tr_node.Remove();
            AllPopups.Remove(popupItem.guid);

            if (AllPopups.Count == 0)
            {
                xNodeBackup = PopupItemManagerNode;
                XmlNode rootContainer;
                EraseAll(out rootContainer);
                return true;
            }

            xNodeBackup = popupItem.my_node;
            PopupItemManagerNode.RemoveChild(popupItem.my_node);
            // Relies on _container having been set by an earlier Container access.
            _container.TreeView.SelectedNode = _container;
            return false;
        }

        /// <summary>
        /// Places the tree node and the XML element at the same position under their containers.
        /// </summary>
        public void Insert(int collectionIndex, TreeNode containerTreeNode, XmlNode xNode)
        {
            Container.Nodes.Insert(collectionIndex, containerTreeNode);
            if (xNode.ParentNode == PopupItemManagerNode)
            {
                // Removing an element that is already a child first makes collectionIndex count
                // only its siblings.
                PopupItemManagerNode.RemoveChild(xNode);
            }
            // With three remaining children and collectionIndex 3, ChildNodes[3] is null and
            // InsertBefore appends at the end.
            PopupItemManagerNode.InsertBefore(xNode, PopupItemManagerNode.ChildNodes[collectionIndex]);
        }

        /// <summary>
        /// Detaches the tree container and the XML container, returns the XML element for later
        /// restoration, and clears the dictionary.
        /// </summary>
        public void EraseAll(out XmlNode rootContainerXmlNode)
        {
            _container.Parent.Nodes.Remove(_container);
            _container = null;

            rootContainerXmlNode = PopupItemManagerNode;
            _xmlNodeRootProject.RemoveChild(PopupItemManagerNode);
            PopupItemManagerNode = null;

            if (AllPopups.Count > 0)
            {
                AllPopups.Clear();
            }

            // Selection moves to the root's first remaining child, or that child's first child, so
            // the root must keep at least one other child after the container is removed.
            _rootTreeNodeContainer.TreeView.SelectedNode = _rootTreeNodeContainer.Nodes[0];
            if (_rootTreeNodeContainer.TreeView.SelectedNode.Nodes.Count > 0)
            {
                _rootTreeNodeContainer.TreeView.SelectedNode = _rootTreeNodeContainer.TreeView.SelectedNode.Nodes[0];
            }
        }

        /// <summary>
        /// Drops references only; tree nodes and XML elements stay attached to their parents.
        /// </summary>
        public void Free()
        {
            AllPopups.Clear();
            _container = null;
            _treeView = null;
            _xmlNodeRootProject = null;
            projectDirectory = string.Empty;
            PopupItemManagerNode = null;
        }

        public void generateCommandDescs()
        {
        }

        public Dictionary<string, string> GetPopupsName()
        {
            // Maps each popup guid to its name.
            return AllPopups.ToDictionary(keyVal => keyVal.Key, keyVal => keyVal.Value.name);
        }

        /// <summary>
        /// Moves the popup's XML element to just after the given neighbour; tree order is not
        /// changed here.
        /// </summary>
        public void BringForward(PopupItem toBringForwardPopupItem, PopupItem nextPopupItem)
        {
            PopupItemManagerNode.InsertAfter(toBringForwardPopupItem.my_node, nextPopupItem.my_node);
        }

        public void SendBackward(PopupItem toSendBackwardPopupItem, PopupItem previousPopupItem)
        {
            // Moves the popup's XML element to just before the given neighbour.
            PopupItemManagerNode.InsertBefore(toSendBackwardPopupItem.my_node, previousPopupItem.my_node);
        }

        /// <summary>
        /// Performs the same single step as BringForward with the caller's chosen neighbour.
        /// </summary>
        public void BringToFront(PopupItem toBringForwardPopupItem, PopupItem nextPopupItem)
        {
            BringForward(toBringForwardPopupItem, nextPopupItem);
        }

        /// <summary>
        /// Performs the same single step as SendBackward with the caller's chosen neighbour.
        /// </summary>
        public void SentToBack(PopupItem toSendBackwardPopupItem, PopupItem previousPopupItem)
        {
            SendBackward(toSendBackwardPopupItem, previousPopupItem);
        }

        public void updateNodeText()
        {
            // Nothing to restyle when the container was never created or is detached from a tree
            // view.
            if (_container == null || _container.TreeView == null)
            {
                return;
            }

            // Re-registers the image in the current image list and applies the resulting index to
            // the container node.
            int imageIndex = AddGroupImageInList(_treeNodeImage, _container.TreeView.ImageList);
            _container.ImageIndex = imageIndex;
            _container.SelectedImageIndex = imageIndex;
        }
    }
}
