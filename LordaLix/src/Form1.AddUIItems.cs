/*
 * Adds pages, popups, interface objects and trendline devices to the project configuration from
 * the editor, and copies page contents to the clipboard. Each add takes the same route: find the
 * target tree node, build the component and wire it to the form's delegates, append its XmlNode
 * into _primaryFlashCfgFile, create a TreeNode tagged with the component, tell elrivex, and push
 * an undo step whose action reverses the add. The partial Form1 members share the tree views,
 * treeViewIcons, PopupItemManager, _primaryFlashCfgFile (which also allocates indexes) and the
 * undo/redo stacks. Menu clicks enter through addMenu2_ItemClicked, which routes on an
 * assembly-qualified type name. The copy methods gather each page's objects and groups and hand
 * them to the visible clipboard UI or to the clipboard manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using commComponents;
using UIComponents;
using System.Xml;
using LordaLix.Clipboard;
using UIComponents.UIGroups;
using UndoMethods;
using Ionic.Zip;
using sysComponents;
using ProjectManager.Business;

namespace LordaLix
{
    partial class Form1 : Form
    {
		#region ~UI~Cfg~PAGES
		/// <summary>
		/// Dispatches on the clicked item's Name, which holds an assembly-qualified type name. A
		/// page type adds a page to the current function. PopupItem goes through AddContainer's
		/// popup path. Any other name is treated as an interface object type.
		/// </summary>
		private void addMenu2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ResetSearchTextBoxToDefaultStatus(true);	
            // All three add menus and the tree menu are closed, whichever of them raised the
            // click.
            addInterfaceItemsContextMenuStrip.Hide();
            addInterfaceWidgetItemsContextMenuStrip.Hide();
            addDeviceItemsContextMenuStrip.Hide();
            if (treeUIMenu.Visible) treeUIMenu.Hide();
            if (e.ClickedItem.Name == typeof(Pagina_class).AssemblyQualifiedName)
            {
                AddContainer();
            }
            else if (e.ClickedItem.Name == typeof(PopupItem).AssemblyQualifiedName)
            {
                // The popup container is selected before AddContainer runs. AddContainer also
                // receives the PopupItem type name, so bAddingPopup is set by the name check and
                // by the selected node.
                proLineTreeView.SelectedNode = PopupItemManager.Container;
                AddContainer(typeof(PopupItem).Name);
            }
            else
            {
                // The name is passed on unchanged. AddInterfaceObject resolves it with
                // Type.GetType and returns without doing anything if that yields null.
                AddInterfaceObject(e.ClickedItem.Name);
            }
        }

        /// <summary>
        /// Adds a new page (or popup) to the currently selected function.
        /// </summary>
        /// <param name="uiObjectName"></param>
        /// <param name="xmlNodeBackup">the tuple content: 1st - child node index, 2nd - parentNode, 3rd - function index</param>
        public InterfaceContainer AddContainer(string uiObjectName = "", Tuple<int, XmlNode, int> xmlNodeBackup = null)
        {
            // Restoring a backup first switches to the tab that owns the saved function. The tree
            // selection is then normalised to a level-1 function node, and the page is built and
            // its XML inserted. Afterwards the tree node is created, elrivex is told and an undo
            // step is pushed. A non-empty uiObjectName that is not the popup name means an
            // interface object was requested. In that case QtCallBackUI is set at the end so the
            // object can be added to the new page.
            bool bAddingPopup = false;

            if (xmlNodeBackup != null)
            {
                int? functionIndex = xmlNodeBackup.Item3;

                if (functionIndex != null)
                {
                    // Function indexes of 21 and above belong to the trendline tab, which is the
                    // same threshold AddInterfaceObject uses; lower indexes belong to the proLine
                    // tab. The tab is switched before TryGetFocusedTreeNode is called below.
                    if (functionIndex >= 21 && mainTabControl.SelectedTab != interfaceTrendLineTabPage)
                    {
                        mainTabControl.SelectedTab = interfaceTrendLineTabPage;
                    }
                    else if (functionIndex < 21 && mainTabControl.SelectedTab != interfaceProLineTabPage)
                    {
                        mainTabControl.SelectedTab = interfaceProLineTabPage;
                    }
                }
            }

            TreeNode activeNode;
            TreeView activeTreeView;

            TryGetFocusedTreeNode(out activeNode, out activeTreeView);
            if (activeNode != null && activeTreeView == trendLineTreeView || activeTreeView == proLineTreeView)
            {
                // A popup is chosen either because the caller asked for one by name or because the
                // focused node is itself a PopupItem. Either way the selection moves to the popup
                // container.
                if (uiObjectName == typeof(PopupItem).Name || activeNode.Tag is PopupItem)
                {
                    bAddingPopup = true;
                    activeTreeView.SelectedNode = PopupItemManager.Container;
                    activeNode = activeTreeView.SelectedNode;
                }
                else
                {
                    bAddingPopup = false;

                    // Deeper selections climb to their level-1 ancestor, the function. For
                    // example, an object at level 3 climbs twice: first to its page at level 2,
                    // then to the function.
                    while (activeTreeView.SelectedNode.Level > 1)
                    {
                        activeTreeView.SelectedNode = activeTreeView.SelectedNode.Parent;
                        activeNode = activeTreeView.SelectedNode;
                    }

                    // From a level-0 root the selection descends to the first child. If the root
                    // has no children there is no function to add to, so null is returned and
                    // nothing is created.
                    while (activeTreeView.SelectedNode.Level < 1)
                    {
                        if (activeTreeView.SelectedNode.FirstNode != null)
                        {
                            activeTreeView.SelectedNode = activeTreeView.SelectedNode.FirstNode;
                            activeNode = activeTreeView.SelectedNode;
                        }
                        else
                            return null;
                    }
                }
            }
            else if (uiObjectName == typeof(PopupItem).Name)
            {
                // When the focused tree is neither tree view, a request made by name still takes
                // the popup path.
                bAddingPopup = true;
            }
            else
            {
                // This is the same climb to level 1 and descent from level 0 as above, applied to
                // whichever tree TryGetFocusedTreeNode returned.
                bAddingPopup = false;

                while (activeTreeView.SelectedNode.Level > 1)
                {
                    activeTreeView.SelectedNode = activeTreeView.SelectedNode.Parent;
                    activeNode = activeTreeView.SelectedNode;
                }

                while (activeTreeView.SelectedNode.Level < 1)
                {
                    if (activeTreeView.SelectedNode.FirstNode != null)
                    {
                        activeTreeView.SelectedNode = activeTreeView.SelectedNode.FirstNode;
                        activeNode = activeTreeView.SelectedNode;
                    }
                    else
                        return null;
                }
            }

            int nextIndexForAdd;
            int functionIndexAdd = -1;
            XmlNode functionNodeAdd = null;
            string pageType = string.Empty;
            bool bAdded;

            InterfaceContainer newContainer;

            // Popups take their own path. AddPopup builds the tree node, sends the popup to
            // elrivex and pushes its own undo step, so nothing below runs for them.
            if (bAddingPopup)
            {
                newContainer = AddPopup();
                bAdded = true;
                return newContainer;
            }

            // The page is wired to the form's property, refresh, font, search and validation
            // delegates and to the loaded project directory before any XML is created for it.
            newContainer = new Pagina_class();
            ((GenericComponent)newContainer).initWithDelegate(m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);

            FunctionBaseClass currentSelectredFunction;
            if (xmlNodeBackup == null)
            {
                // Without a backup, the function is the Tag of the normalised level-1 selection.
                // With a backup it is looked up from the saved function index, so the selection
                // does not matter.
                currentSelectredFunction = (FunctionBaseClass)activeTreeView.SelectedNode.Tag;
            }
            else
            {
                currentSelectredFunction = GetFunctionByIndex(xmlNodeBackup.Item3);
            }

            // The page index is allocated within the function's XML node before the new page node
            // is appended to it.
            nextIndexForAdd = _primaryFlashCfgFile.GetNextAvailableIndexForPage((XmlElement)currentSelectredFunction.my_node);
            functionIndexAdd = currentSelectredFunction._index;
            functionNodeAdd = currentSelectredFunction.my_node;

            if (xmlNodeBackup == null)
            {
                // The bool returned by initWithFunction gates the tree node, the elrivex call and
                // the undo step below. A restored page always counts as added.
                bAdded = ((Pagina_class)newContainer).initWithFunction((XmlElement)currentSelectredFunction.my_node, nextIndexForAdd);
                // The tree label is the page description and the page name joined by " - ".
                pageType = page_description + " - " + ((Pagina_class)newContainer).name;
            }
            else
            {
                ((Pagina_class)newContainer).init(xmlNodeBackup.Item2, currentSelectredFunction._index);
                bAdded = true;
                pageType = page_description + " - " + ((Pagina_class)newContainer).name;
            }

            if (xmlNodeBackup == null)
            {
                // A new page always goes last among the function's child nodes.
                functionNodeAdd.AppendChild(newContainer.my_node);
            }
            else
            {
                // The sibling is looked up at the saved child index before the append. After the
                // append, InsertBefore(newNode, node) moves the restored page right before that
                // sibling, so the page ends up where it was.
                var node = functionNodeAdd.ChildNodes[xmlNodeBackup.Item1];
                functionNodeAdd.AppendChild(newContainer.my_node);
                // XmlNodeList returns null for an index past the end, so the page then stays
                // appended last. Example: with pages P0, P1, P2 and a saved index of 1, node is
                // P1. The page is appended after P2 and then moved before P1, which puts it back
                // at index 1.
                if (node != null)
                {
                    functionNodeAdd.InsertBefore(newContainer.my_node, node);
                }
            }

            if (bAdded)
            {
            	#region PushUndoStep
                TreeNode pageTreeNode = new TreeNode();
                // The tree node is named by the guid, so it can be found by key in Nodes[...]. Its
                // icon is looked up by the type's full name.
                pageTreeNode.Name = newContainer.guid;
                pageTreeNode.Text = pageType;
                pageTreeNode.ImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                pageTreeNode.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                pageTreeNode.Tag = newContainer;
                newContainer.tr_node = pageTreeNode;
                if (xmlNodeBackup == null)
                {
                    activeNode.Nodes.Add(pageTreeNode);
                }
                else
                {
                    // A restored page goes under its function's own tree node at the saved index,
                    // not under the current selection. AddUINode is then given the page XML and
                    // the new tree node, as CancelPopup's restore paths do for popups that have
                    // children.
                    activeNode = currentSelectredFunction.tr_node;
                    activeNode.Nodes.Insert(xmlNodeBackup.Item1, pageTreeNode);
                    this.AddUINode(newContainer.my_node, pageTreeNode, null);
                }
                activeTreeView.SelectedNode = pageTreeNode;
                activeNode.Expand();
                if (bAddingPopup)
                {
                    elrivex.createNewPopup(newContainer.my_node.OuterXml);
                }
                else
                {
                    if (xmlNodeBackup == null)
                    {
                        // A new page is sent to elrivex as description XML. A restored page is
                        // sent as its full OuterXml, together with the saved child index as a
                        // string.
                        elrivex.addPageToFunction(functionIndexAdd, newContainer.getDescriptionXml());
                    }
                    else
                    {
                        Pagina_class backupPageInstance = (Pagina_class)newContainer;
                        elrivex.addPageToFunctionAtPos(functionIndexAdd, ((Pagina_class)newContainer).my_node.OuterXml, xmlNodeBackup.Item1.ToString());
                    }
                }
                // Undoing this step works through selection. The page's tree node is selected and
                // CancelObjects is then called. The undo label is UndoAddObject formatted with the
                // tree text.
                this.PushUndo(
                                    new UndoRedoOperation<Pagina_class>((containerInstance) =>
                                    {
                                        containerInstance.my_node.CloneNode(true);
                                        activeTreeView.SelectedNode = newContainer.tr_node;
                                        CancelObjects();
                                    })
                                , (Pagina_class)newContainer, string.Format(LordaLix.Properties.MyResources.UndoAddObject, pageTreeNode.Text));
                

				#endregion
                if (!string.IsNullOrWhiteSpace(uiObjectName))
                {
                    // This runs when an object was requested on a function that had no page;
                    // AddInterfaceObject calls AddContainer in that case. QtCallBackUI is stored
                    // with AddInterfaceObject as its callback and the requested type name.
                    var addInterfaceObjectCallbackDelegate = new QtCallBackUI.AddInterfaceObjectDelegate(AddInterfaceObject);
                    QtCallBackUI = new QtCallBackUI(addInterfaceObjectCallbackDelegate, uiObjectName);
                }
            }

            return newContainer;
        }

        /// <summary>
        /// Creates a popup, or re-inserts a saved one when xNodeBackup is given. It registers the
        /// popup with the manager, the tree and elrivex, pushes an undo step that removes it, and
        /// selects the new node.
        /// </summary>
        private InterfaceContainer AddPopup(XmlNode xNodeBackup = null)
        {
            // A non-empty search box is reset before the popup tree is changed.
            if (SearchTextBoxHasValueToSearch)
            {
                ResetSearchTextBoxToDefaultStatus(true);
            }

            // The manager builds the instance and receives the backup node when restoring. In that
            // case the instance already carries a tree node, which the restore branch below
            // reuses. Property edits on the popup go through elrivex.setPopupPropertyByGuid.
            PopupItem newContainer = PopupItemManager.GetNewPopupInstance(xNodeBackup);
            newContainer.SetEditUiDelegate(new d_setObjProperty(elrivex.setPopupPropertyByGuid));
            newContainer.initWithDelegate(false, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory);

            // Popup indexes are allocated within the popup manager's XML node, separately from
            // page indexes.
            int nextIndex = _primaryFlashCfgFile.GetNextAvailableIndexForPopup((XmlElement)PopupItemManager.PopupItemManagerNode);

            if (xNodeBackup == null)
            {
                // A new popup is initialised under the manager node. A restored popup's saved XML
                // node is appended back to that node as it is.
                newContainer.initWithFunction((XmlElement)PopupItemManager.PopupItemManagerNode, nextIndex);
            }
            else
            {
                PopupItemManager.PopupItemManagerNode.AppendChild(xNodeBackup);
            }

            var functionNodeAdd = PopupItemManager.PopupItemManagerNode;

            string newItemText = newContainer.DefaultLabel + " - " + newContainer.name;

            // The popup is registered with the manager before the command descriptions of the
            // system tree's root component are regenerated.
            PopupItemManager.AddPopup(newContainer);
            (systemTreeView.Nodes[0].Tag as SysComp).generateCommandDescs();

            // The popup icon is added to the image list the first time it is needed, keyed by the
            // type's full name. This ensures the IndexOfKey lookups below return a real index
            // instead of -1.
            if (treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName) == -1)
            {
                treeViewIcons.Images.Add(newContainer.GetType().FullName, Properties.Resources.popup_container);
            }

            TreeNode pageTreeNode;
            if (xNodeBackup == null)
            {

                pageTreeNode = new TreeNode();
                pageTreeNode.Name = newContainer.guid;
                pageTreeNode.Text = newItemText;
                pageTreeNode.ImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                pageTreeNode.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                pageTreeNode.Tag = newContainer;
                newContainer.tr_node = pageTreeNode;
                PopupItemManager.Container.Nodes.Add(pageTreeNode);
                // The collection index is taken from the node's position, so it can only be set
                // after Nodes.Add. A later restore reads it back through GetCollectionIndex to
                // pass to PopupItemManager.Insert.
                newContainer.SetCollectionIndex(pageTreeNode.Index);
            }
            else
            {
                newContainer.tr_node.ImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                newContainer.tr_node.SelectedImageIndex = treeViewIcons.Images.IndexOfKey(newContainer.GetType().FullName);
                newContainer.tr_node.Tag = newContainer;
                pageTreeNode = newContainer.tr_node;
                // The restored tree node is put back at its recorded position, together with its
                // XML node.
                PopupItemManager.Insert(newContainer.GetCollectionIndex(), pageTreeNode, newContainer.my_node);
            }

            elrivex.createNewPopup(newContainer.my_node.OuterXml);

            // Undoing the add calls CancelPopup with isUndoAction false. The re-add therefore
            // lands on the redo stack, and running that redo calls AddPopup again, which pushes a
            // fresh undo step.
            this.PushUndo(new UndoRedoOperation<PopupItem>((popupUndo) =>
                            {
                                CancelPopup(popupUndo, false);
                            })
                                , newContainer, string.Format(LordaLix.Properties.MyResources.UndoObjectRemove, pageTreeNode.Text));

            // The new node is found by its guid key among the popup container's children. The
            // selection is always made in proLineTreeView.
            proLineTreeView.SelectedNode = PopupItemManager.Container.Nodes[pageTreeNode.Name];
            proLineTreeView.SelectedNode.Expand();

            return newContainer;
        }

        /// <summary>
        /// Removes a popup from elrivex and from the manager. It then pushes the inverse step: onto
        /// the undo stack when isUndoAction is true, and onto the redo stack otherwise.
        /// </summary>
        private void CancelPopup(PopupItem popupItem, bool isUndoAction)
        {
            XmlNode backupNode;
            // elrivex is told to delete the popup by guid before the manager erases it and hands
            // back its XML in backupNode.
            elrivex.deletePopup(popupItem.guid);

            PopupItem instanceBackup = popupItem;
            // The bool returned by ErasePopupItem selects how the inverse is rebuilt. When it is
            // true, the inverse restores from backupNode through
            // TryAddStoredProjectPopupsAlsoAfterEraseAll. When it is false, the inverse re-adds
            // the captured PopupItem through AddPopup.
            var canProcessRedo = PopupItemManager.ErasePopupItem(popupItem, out backupNode);
            (systemTreeView.Nodes[0].Tag as SysComp).generateCommandDescs();

            if (canProcessRedo)
            {
                if (isUndoAction)
                {
                    PushUndo(new UndoRedoOperation<XmlNode>((xN) =>
                    {
                        TryAddStoredProjectPopupsAlsoAfterEraseAll(backupNode, true);
                    }), backupNode, string.Empty);
                }
                else
                {
                    PushRedo(new UndoRedoOperation<XmlNode>((xN) =>
                    {
                        TryAddStoredProjectPopupsAlsoAfterEraseAll(backupNode, true);
                    }), backupNode, string.Empty);
                }
            }
            else
            {
                if (isUndoAction)
                {
                    PushUndo(new UndoRedoOperation<PopupItem>((popupNodeUndo) =>
                    {
                        // The inverse re-adds the popup from its saved XML. If the old tree node
                        // had child object nodes, AddUINode is then given that XML and the new
                        // popup's tree node.
                        var location = (PopupItem)AddPopup(instanceBackup.my_node);
                        if (instanceBackup.tr_node.Nodes.Count > 0)
                        {
                            AddUINode(instanceBackup.my_node, location.tr_node, new Dictionary<string, string>());
                        }
                    }), instanceBackup, string.Empty);
                }
                else
                {
                    PushRedo(new UndoRedoOperation<PopupItem>((popupNodeRedo) =>
                    {
                        // This is the same re-add as the undo branch, but it refers to popupItem
                        // directly. The inverse goes onto the redo stack.
                        var location = (PopupItem)AddPopup(popupItem.my_node);
                        if (popupItem.tr_node.Nodes.Count > 0)
                        {
                            AddUINode(popupItem.my_node, location.tr_node, new Dictionary<string, string>());
                        }
                    }
                    ), popupItem, string.Empty);
                }
            }
        }

        #endregion 

        #region ~~~ ~UI~Cfg~Pages~Objects

        internal void AddInterfaceObject(string clickedItemName)
        {
            // A call from another thread is re-entered on the UI thread through Invoke, since
            // everything below reads and changes WinForms controls.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { AddInterfaceObject(clickedItemName); }));
            }
            else
            {
                // clickedItemName must resolve through Type.GetType, for example an
                // assembly-qualified name. Otherwise nothing is added.
                Type type = Type.GetType(clickedItemName);
                if (type == null)
                    return;

                if (SearchTextBoxHasValueToSearch)
                {
                    ResetSearchTextBoxToDefaultStatus(true);
                }

                TreeNode activeTreeNode;
                TreeView activeTreeView;

                // Without a focused tree node there is no page to add to, so the method stops.
                if (!TryGetFocusedTreeNode(out activeTreeNode, out activeTreeView))
                {
                    return;
                }

                #region ~check functionality

                Pagina_class actual_page = null;
                TreeNode _tnActiveNode = activeTreeView.SelectedNode;

                while (_tnActiveNode.Level > 2)
                    _tnActiveNode = _tnActiveNode.Parent; //we need the page node not child items 
                                                          //constrain: cannot add user interface components on any other levels except the pages level (level 2)

                if (_tnActiveNode.Level < 2)
                {
                    // From a function (level 1) or a root (level 0), the walk descends through
                    // first children until it reaches page level. If a node on the way has no
                    // children, AddContainer creates a page with this type name, and the object
                    // request is carried on through QtCallBackUI.
                    while (_tnActiveNode.Level < 2)
                    {
                        if (_tnActiveNode.FirstNode == null)
                        {
                            //is popup level
                            actual_page = AddContainer(clickedItemName) as Pagina_class;
                            return;
                        }
                        else
                        {
                            //trendline first page
                            _tnActiveNode = _tnActiveNode.FirstNode;
                            // A page is accepted only when its parent is a function or the popup
                            // manager. Otherwise actual_page stays null and the method returns
                            // below.
                            if (_tnActiveNode.Parent.Tag is FunctionBaseClass || _tnActiveNode.Parent.Tag is PopupItemManager)
                            {
                                //add box or module
                                if (_tnActiveNode.Parent.Nodes.Count > 0)
                                {
                                    actual_page = _tnActiveNode.Tag as Pagina_class;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // At level 2 the node's Tag is the page. PopupItem instances also pass this
                    // cast, which is why the popup checks below compare the exact runtime type.
                    actual_page = (Pagina_class)_tnActiveNode.Tag;
                }
                
                if(actual_page==null)
                    return;
                
                #region ~TrendLine~RestrictedObjectsPerFunction~

                // These system types are refused when commonDefs.GetLineType reports a
                // trendline-only project.
                List<Type> restrictedSystems = new List<Type>()
                    {
                        typeof (SysSecDevice),
                        typeof (SysAccessControl),
                        typeof (SysDatabase),
                        typeof (SysMatrixVideo),
                        typeof (SysMatrixAudio),
                        typeof (SysTVSet),
                        typeof (SysHomeTheater),
                        typeof (SysXBMCDevice),
                        typeof (SysSonosPlayer),
                        typeof (SysIRTrans),                        
                        typeof (SysGenericGw),
                        typeof (SysGatewayMQTTClient),
                        typeof (SysGatewayMQTTServer),
                        typeof (SysVoiceControl),
                        typeof(SysLoadModule)
                    };

                if ((commonDefs.GetLineType.Invoke() == LineTypeEnum.TrendLine) && restrictedSystems.Contains(type))
                {
                    MessageBox.Show(this, "System object not supported in trendline only projects", "Unsupported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                #endregion ~TrendLine~RestrictedObjectsPerFunction

                #region ~restricted level item insertion prevention

                // A page that already holds objects cannot take UIMeteo, UIRoomManager or
                // UIPowerManager. A page whose single child is one of those three takes nothing
                // else. Through this method, each of the three can therefore only be the sole
                // object on its page.
                if (_tnActiveNode.Nodes.Count > 0)
                {
                    if (type == typeof(UIMeteo) || type == typeof(UIRoomManager))
                    {
                        MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (type == typeof(UIPowerManager))
                    {
                        MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (_tnActiveNode.Nodes.Count == 1)
                    {
                        Type typeContainedInActiveNode = _tnActiveNode.Nodes[0].Tag.GetType();

                        if (typeContainedInActiveNode == typeof(UIMeteo) || typeContainedInActiveNode == typeof(UIPowerManager)
                            || typeContainedInActiveNode == typeof(UIRoomManager))
                        {
                            MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                #endregion ~restricted level item insertion prevention 

                #region ~popup restrictions

                // Popups refuse UIMeteo, UIIrrigation, UIWebBrowser and UIRoomManager; plain pages
                // are not checked here.
                if (actual_page.GetType() == typeof(PopupItem))
                {
                    if (type == typeof(UIMeteo) || type == typeof(UIIrrigation) || type == typeof(UIWebBrowser)
                        || type == typeof(UIRoomManager))
                    {
                        MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                #endregion ~popup restrictions

                #region ~TrendLine~RestrictedObjectsPerPage~
                if(selected_function!=null)
                {
                    // On trendline functions (index 21 and above), UIGuestroomOutsideTrendLine and
                    // UIMultibuttonTrendLine go only on a plain page with at most one child XML
                    // node. For example, a page with two child nodes refuses them. Any other type
                    // is refused once the page already contains one of those two.
                    if (selected_function.index >= 21) //trendline specific
                    {
                        if (actual_page.GetType() == typeof(Pagina_class))
                        {
                            var page = actual_page;
                            if (type == typeof(UIGuestroomOutsideTrendLine) || 
                                type == typeof(UIMultibuttonTrendLine))
                            {
                                if (actual_page.my_node.ChildNodes.Count > 1)
                                {
                                    MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty, 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                            else
                            {
                                List<Object> chilrenNodesObjs = new List<object>();
                                // Both searches append into chilrenNodesObjs. A match of either
                                // type therefore makes its Count positive.
                                searchObjectsInProjectIteration(ref chilrenNodesObjs, new Type[] { typeof(UIGuestroomOutsideTrendLine)}, page.tr_node);
                                List<Object> chilrenNodesObjs1 = new List<object>();
                                searchObjectsInProjectIteration(ref chilrenNodesObjs, new Type[] { typeof(UIMultibuttonTrendLine)}, page.tr_node);

                                if (chilrenNodesObjs.Count > 0 || chilrenNodesObjs1.Count > 0)
                                {
                                    MessageBox.Show(this, LordaLix.Properties.MyResources.Add_obj_failed, string.Empty, 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                }

                #endregion

                #endregion ~check functionality

                // The object index is allocated by the object's HTML name, and its portrait
                // position is taken from the page XML. The labels of the page's existing UIGroup
                // children are passed to initWithPage.
                UIflashObj new_object = (UIflashObj)GetNewObject(type);
                setDelegatesToUIComp(new_object);
                int nextIndex = _primaryFlashCfgFile.getNextAvailableIndexForObject(new_object.getHtmlName());
                int num_obj_on_page = _primaryFlashCfgFile.getPortraitPositionForObject(actual_page.my_node);

                var groupLables = GenericComponent.GetChildAttributeValues(actual_page.my_node,"label", "UIGroup");

                // Only a successful initWithPage leads to the XML append, the tree node, the undo
                // step and the notification. When it returns false the page is left untouched.
                if (new_object.initWithPage((XmlElement)actual_page.my_node, nextIndex, num_obj_on_page, groupLables))
                {
                    actual_page.my_node.AppendChild(new_object.my_node);
                    int imageIndex = treeViewIcons.Images.IndexOfKey(type.FullName);
                    TreeNode new_node = new TreeNode(new_object.getDescription() + " - " + new_object._name, imageIndex, imageIndex);
                    new_node.Name = new_object._guid;
                    new_node.Tag = new_object;
                    new_object.tr_node = new_node;

                    _tnActiveNode.Nodes.Add(new_node);

                    if (!new_node.Parent.IsExpanded)
                    {
                        new_node.Parent.Expand();
                    }

                    // The backup records the node's sibling index, the object XML, its tree node,
                    // the page node and the page's parent. ReverseAddUIObject receives all of
                    // these when the add is undone.
                    UIflashObjBackup backup = new UIflashObjBackup(new_object.tr_node.Index, new_object.my_node,
                        new_node, actual_page.tr_node, actual_page.tr_node.Parent);

                    this.PushUndo(
                                    new UndoRedoOperation<UIflashObjBackup>((a) =>
                        {
                            ReverseAddUIObject(a);
                        })
                    , backup
                    , string.Format(LordaLix.Properties.MyResources.UndoAddObject, new_object._name));                  
                    
                    new_object.Graphic = new_object.Graphic;
                    // Qt is told last, after the undo step exists. The call passes the function
                    // index, the page index and the object's description XML.
                    m_AddObjectToPageInFuntion(new_object.m_funct_index, actual_page.m_index, new_object.getDescriptionXml(), new_object);
                }
            }
        }

        internal void AddProduct(TrendLineProductTypes pType, TreeView treeView, string Sender, int Count)
        {            
            // The flag is set before the thread check, so it is set on the caller's thread whether
            // or not the work is then marshalled through Invoke.
            AddingProduct = true;
            if (InvokeRequired)
            {
                Invoke(new Action(() => { AddProduct(pType, treeView, Sender, Count); }));
            }
            else
            {
                if (SearchTextBoxHasValueToSearch)
                {
                    ResetSearchTextBoxToDefaultStatus(true);
                }

                mainTabControl.SelectedTab = interfaceTrendLineTabPage;                
                                
                int nextIndexForAdd = _primaryFlashCfgFile.getNextAvailableIndexForDevices();
                // An empty device list yields 0, so the first device gets 21. Later devices take
                // whatever index the configuration returns.
                if (nextIndexForAdd == 0)
                    nextIndexForAdd = 21;               //first index in the configuration for a trendline function object

                XmlElement deviceXmlElement = _primaryFlashCfgFile.CreateElement("Device");
                deviceXmlElement.SetAttribute("index", nextIndexForAdd.ToString());
                // Each device gets a fresh guid, active set to "1", and product-type stored as the
                // enum's integer value.
                string newProdGuid = IdentifierManager.GenerateID();
                deviceXmlElement.SetAttribute("guid", newProdGuid);
                deviceXmlElement.SetAttribute("active", "1");
                deviceXmlElement.SetAttribute("product-type", ((int)pType).ToString());
                // The default name is looked up in resources under "t_" followed by the enum
                // member's name.
                string productDefaultName = commComponents.Resources.TrendLineProductTypes.ResourceManager.GetString("t_" + pType.ToString());
                // When the caller passes 0 and a tree with products exists, Count becomes the
                // number of products of the same type under the first root. Every child there is
                // cast to TrendLine.
                if (Count == 0 &&
                    treeView != null && treeView.Nodes[0].Nodes.Count > 0)
                {
                    foreach (TreeNode a in treeView.Nodes[0].Nodes)
                    {
                        if (((TrendLine)a.Tag).ProductType == pType)
                        {
                            Count++;
                        }
                    }
                }
                // The label is made unique against the label attributes of the existing children
                // of the devices element.
                deviceXmlElement.SetAttribute("label", GenericComponent.GetUniqueNameForCopy(productDefaultName, GenericComponent.GetChildAttributeValues(_primaryFlashCfgFile.TrendLineConfiguration, "label")));

                TrendLine newTrendlineProduct = new TrendLine();
                newTrendlineProduct.init(deviceXmlElement);

                newTrendlineProduct.initWithDelegate(m_set_qt_function_property_by_guid, m_set_qt_funct_property, m_set_qt_page_property, m_set_qt_page_property_by_guid, m_refresh_delegate, m_validateNewFile_delegate, m_addFont_delegate, m_getFont_delegate, m_fontExists_delegate, m_viewInLandscape_delegate, m_searchObjByType_delegate, m_searchCommandDescs_delegate, m_searchStatusDescs_delegate, RuntimeCurrentLoadedProjectInfo.CurrentLoadedProjectDirectory, true);

                setDelegatesToUIComp(newTrendlineProduct);

                //fix: add Devices element if not present
                if (_primaryFlashCfgFile.TrendLineConfiguration == null)
                {
                    _primaryFlashCfgFile.TrendLineConfiguration = _primaryFlashCfgFile.CreateElement("Devices");
                }


                // The devices element is attached to the document root only when no element with
                // its name exists there yet, so repeated calls never add a second one.
                if (_primaryFlashCfgFile.DocumentElement.GetElementsByTagName(_primaryFlashCfgFile.TrendLineConfiguration.Name).Count < 1)
                {
                    _primaryFlashCfgFile.DocumentElement.AppendChild(_primaryFlashCfgFile.TrendLineConfiguration);
                }

                _primaryFlashCfgFile.TrendLineConfiguration.AppendChild(newTrendlineProduct.my_node);
                // Wizard calls only update the XML: no tree node is added, elrivex is not told and
                // no undo step is pushed. GraphicEditor adds under the tree's second root; any
                // other sender adds under the first.
                if (Sender != "WIZARD")
                {
                    if (Sender == "GraphicEditor")
                    {
                        treeView.Nodes[1].Nodes.Add(newTrendlineProduct.tr_node);
                    }
                    else
                    {
                        treeView.Nodes[0].Nodes.Add(newTrendlineProduct.tr_node);
                    }
                    if (!newTrendlineProduct.tr_node.Parent.IsExpanded)
                    {
                        newTrendlineProduct.tr_node.Parent.Expand();
                    }
                    elrivex.addNewDevice(newTrendlineProduct.my_node.OuterXml);

                    // The backup holds the device's sibling index, XML and tree node for
                    // ReverseAddDevice.
                    TrendLineBackup backupData = new TrendLineBackup(newTrendlineProduct.tr_node.Index, newTrendlineProduct.my_node,
                                                                        newTrendlineProduct.tr_node);


                    this.PushUndo(
                                   new UndoRedoOperation<TrendLineBackup>((a) =>
                                   {
                                       this.ReverseAddDevice(a);
                                   })
                               , backupData
                               , string.Format(LordaLix.Properties.MyResources.UndoAddObject, newTrendlineProduct.name));

                    // This runs when the first root of trendLineTreeView has no children and
                    // currentTheme is 1. The theme is set to 0, editTheme is called and
                    // intThemeButton is hidden.
                    if (this.trendLineTreeView.Nodes[0].Nodes.Count == 0 && currentTheme == 1)//interface vs header
                    {
                        currentTheme = 0;
                        this.editTheme(true, false);
                        this.intThemeButton.Visible = false;
                    }
                }
            }
        }

        private List<UIflashObj> OrderByView(HashSet<UIflashObj> selected_objs)
        {
            // Orders selected_objs by their position on the focused object's page, with group
            // members listed in place. Example: page children [A, Group{B, C}, D] with selection
            // {D, B} gives [B, D]. If the focused node is not an object at level 3 or deeper, the
            // list comes back empty.
            List<UIflashObj> selectedObjs = new List<UIflashObj>();
            TreeNode activeTreeNode;
            TreeView activeTreeView;

            if (TryGetFocusedTreeNode(out activeTreeNode, out activeTreeView))
            {
                if (activeTreeNode != null)
                {
                    if (activeTreeNode.Tag is UIflashObj)
                    {
                        UIflashObj copyItem = (UIflashObj)activeTreeNode.Tag;
                        if (copyItem == null)
                        {//not supported
                            return null;
                        }

                        if (activeTreeNode.Level >= 3)
                        {
                            TreeNode parentPageTreeNode = null;
                            if (activeTreeNode.Level == 4)
                            {
                                parentPageTreeNode = activeTreeNode.Parent.Parent;
                            }

                            if (activeTreeNode.Level == 3)
                            {
                                parentPageTreeNode = activeTreeNode.Parent;
                            }

                            foreach (TreeNode t_n in parentPageTreeNode.Nodes)
                            {
                                if (t_n.Tag is UIGroup)
                                {
                                    foreach (TreeNode groupMemberTnNode in t_n.Nodes)
                                    {
                                        // Group members are cast straight to UIflashObj. The
                                        // continue below keeps the group itself out of the result.
                                        UIflashObj resultA = (UIflashObj)groupMemberTnNode.Tag;
                                        if (selected_objs.Contains(resultA))
                                        {
                                            selectedObjs.Add(resultA);
                                        }
                                    }

                                    continue;
                                }

                                if (t_n.Tag is UIflashObj)
                                {
                                    UIflashObj result = (UIflashObj)t_n.Tag;
                                    if (selected_objs.Contains(result))
                                    {
                                        selectedObjs.Add(result);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            return selectedObjs;
        }
        #endregion
        #region  Copy and paste 
        /// <summary>
        /// Copies every page of a function or trendline node. For each child node with a Tag, it
        /// collects the objects and groups through CopyPage and keys them by the page. The set goes
        /// to _clipboardUI when that is visible, or to _clipboardManager as a live item otherwise.
        /// The return value is always null; the effect is the clipboard entry and the enabled paste
        /// button.
        /// </summary>
        private List<Pagina_class> CopyFirstLevel(TreeNode searchNode)
        {
            Dictionary<Pagina_class, Tuple<UIflashObj[], UIGroup[]>> selectedPages = new Dictionary<Pagina_class, Tuple<UIflashObj[], UIGroup[]>>();
            foreach (TreeNode tn in searchNode.Nodes)
            {
                if (tn.Tag != null)
                {
                    List<UIflashObj> copyAddUI = null;
                    List<UIGroup> uiGroupsCopy = null;
                    CopyPage(tn, out copyAddUI, out uiGroupsCopy);
                    var tuple = new Tuple<UIflashObj[], UIGroup[]>(copyAddUI.ToArray(), uiGroupsCopy.ToArray());
                    // Each tagged child must be a Pagina_class, and each page can be added to the
                    // dictionary only once.
                    selectedPages.Add(((Pagina_class)tn.Tag), tuple);
                }
            }

            if (_clipboardUI?.Visible ?? false)
            {
                // Only an exact TrendLine tag is treated as a trendline. Any other tag is cast to
                // Function_class.
                if (searchNode.Tag.GetType() == typeof(TrendLine))
                {
                    _clipboardUI.Add((TrendLine)searchNode.Tag, selectedPages);
                }
                else
                {
                    _clipboardUI.Add((Function_class)searchNode.Tag, selectedPages);
                }
            }
            else
            {
                ClipboardLiveItem result;
                if (searchNode.Tag.GetType() == typeof(TrendLine))
                {
                    _clipboardManager.TryAddLiveItem(out result, (TrendLine)searchNode.Tag, selectedPages);
                }
                else
                {
                    _clipboardManager.TryAddLiveItem(out result, (Function_class)searchNode.Tag, selectedPages);
                }
            }
            
            pasteToolStripButton.Enabled = true;
            return null;
        }
        /// <summary>
        /// Splits a page's direct children into objects and groups, returned through the out lists;
        /// the return value is always null. Group members are not flattened here.
        /// </summary>
        private List<UIflashObj> CopyPage(TreeNode searchNode, out List<UIflashObj> pageObjects, 
            out List<UIGroup> pageGroups)
        {
            pageObjects = new List<UIflashObj>();
            pageGroups = new List<UIGroup>();
            foreach (TreeNode t_n in searchNode.Nodes)
            {
                if (t_n.Tag != null)
                {
                    // IsSubclassOf excludes an object whose type is exactly UIflashObj. Groups are
                    // matched by exact type only.
                    if (t_n.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                    {
                        pageObjects.Add(t_n.Tag as UIflashObj);
                    } else if (t_n.Tag.GetType() == typeof(UIGroup))
                    {
                        pageGroups.Add(t_n.Tag as UIGroup);
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
