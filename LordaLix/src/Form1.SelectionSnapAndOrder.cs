/*
 * Handles tree selection, snap-grid settings, auto-save and object ordering for the editor's tree
 * views of lines, pages, popups, groups and objects. A selected node is mapped by the type of its
 * Tag onto the selection fields (selected_function, selected_page, selected_popup, selected_objs,
 * selected_groups), onto the property grid, and onto elrivex calls that show the same selection in
 * the preview. Ordering commands either renumber PortraitOrder across a page's listed objects or
 * move tree nodes. Page and line moves also move their XmlNode in the project document. While tree
 * nodes are moved, EnableTreeViewSelectionEvent is switched off, so the programmatic reselection
 * does not run the selection handler again.
 */
using commComponents;
using LordaLix.Properties;
using sysComponents;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using calnoRel;
using UIComponents;
using CustomFontDialog;

namespace LordaLix
{
    // This item manages the Form1 class. This class partially manages the GUI of the application

    public partial class Form1
    {
        #region Public Utility Methods

        /// <summary>
        /// Handles only root nodes (Level 0). Double-clicking one expands it, makes it the
        /// selection in proLineTreeView and opens the add-objects window for the ProLine tab.
        /// Deeper nodes do nothing here.
        /// </summary>
        private void TreeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Level == 0)
            {                
                e.Node.Expand();
                proLineTreeView.SelectedNode = e.Node;
                ShowAddObjectsWindow(TabTypeEnum.ProLine);
                return;
            }                    
        }

        /// <summary>
        /// Root nodes of proLineTreeView are never selectable, so selections from this tree reach
        /// the selection handler at Level 1 or deeper.
        /// </summary>
        private void proLineTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// In trendLineTreeView a root node is blocked only when it has children; a root without
        /// children can still be selected.
        /// </summary>
        private void trendLineTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Level == 0 && e.Node.Nodes.Count > 0)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Selection handler shared by both tree views. A null sender makes it take the node and
        /// tree from TryGetFocusedTreeNode. A null e marks a synthetic call, and then the tree's
        /// current SelectedNode is used. The node's Tag type picks one branch, and the shared steps
        /// at the end run for every branch.
        /// </summary>
        private void linesTreeViews_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelTrace("ENTER",
                "linesTreeViews_AfterSelect synthetic=" + (e == null).ToString() +
                " EnableTreeViewSelectionEvent=" + EnableTreeViewSelectionEvent.ToString() +
                " eventNode=" + (e == null ? "<synthetic>" : NodeInfo(e.Node)));
            // Returns before any state changes while the ordering commands have the flag off, so
            // their SelectedNode assignments do not re-run this logic.
            if (!EnableTreeViewSelectionEvent) { return; }

            TreeView myTreeView = null;
            TreeNode currentSelectedNode = null;
            if (sender == null)
            {
                TryGetFocusedTreeNode(out currentSelectedNode, out myTreeView);
            }
            else
            {
                myTreeView = (TreeView)sender;
                currentSelectedNode = e != null ? e.Node : myTreeView.SelectedNode;
            }

            // Nothing to map: there is no focused node, or the tree has no selection.
            if (currentSelectedNode == null)
            {
                return;
            }
            
            // An extra-text node is never handled itself. The call re-enters this handler with the
            // node of its owning object, as if proLineTreeView had selected that node.
            if (currentSelectedNode.Tag is UIExtraText)
            {
                TreeNode parentNode = (currentSelectedNode.Tag as UIExtraText).Parent.tr_node;
                linesTreeViews_AfterSelect(proLineTreeView, new TreeViewEventArgs(parentNode));
                return;
            }

            // IsSubclassOf is strict, so a Tag whose type is exactly FunctionBaseClass skips this
            // branch and reaches the last one. Derived line types such as TrendLine are handled
            // here.
            if (currentSelectedNode.Tag != null && currentSelectedNode.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass)))
            {
                elrivex.closeAllPopup();
                this.selected_function = (FunctionBaseClass)currentSelectedNode.Tag;
                propertyGrid1.SelectedObject = currentSelectedNode.Tag;

                // Selecting a line drops every object and group selection.
                selected_objs.Clear();
                selected_groups.Clear();

                // If the line's first child is a page, the preview switches to that first page;
                // otherwise the line is selected by guid. GetType is called on Nodes[0].Tag, so
                // that Tag must not be null.
                if (this.selected_function.tr_node.Nodes.Count > 0 && this.selected_function.tr_node.Nodes[0].Tag.GetType() == typeof(Pagina_class))
                {
                    Pagina_class temp_p = (Pagina_class)this.selected_function.tr_node.Nodes[0].Tag;
                    elrivex.setPageOfFunctionByIndex(this.selected_function.index, temp_p.index);
                }
                else
                {
                    elrivex.selectFunctionOrDevByGuid(selected_function.guid);
                }

                // TrendLine lines show the trend-line tab and all other lines show the ProLine
                // tab. SelectedTab is assigned only when it differs.
                if (this.selected_function is TrendLine)
                {
                    if (mainTabControl.SelectedTab != interfaceTrendLineTabPage)
                        mainTabControl.SelectedTab = interfaceTrendLineTabPage;
                }
                else
                {
                    if (mainTabControl.SelectedTab != interfaceProLineTabPage) 
                        mainTabControl.SelectedTab = interfaceProLineTabPage;
                }
            }
            else if (currentSelectedNode.Tag != null && currentSelectedNode.Tag.GetType() == typeof(Pagina_class))
            {
                elrivex.closeAllPopup();
                this.selected_page = (Pagina_class)currentSelectedNode.Tag;
                // The parent's Tag is cast to FunctionBaseClass, so a page node must sit directly
                // under a line node for this cast to succeed.
                this.selected_function = (FunctionBaseClass)currentSelectedNode.Parent.Tag;
                propertyGrid1.SelectedObject = currentSelectedNode.Tag;

                selected_objs.Clear();
                selected_groups.Clear();

                elrivex.setPageOfFunctionByIndex(this.selected_function._index, this.selected_page.m_index);
            }
            else if (currentSelectedNode.Tag != null && currentSelectedNode.Tag.GetType() == typeof(PopupItem))
            {
                // Selecting a popup clears selected_function, leaves selected_page unchanged and
                // opens the popup in the preview by guid.
                selected_popup = (PopupItem)currentSelectedNode.Tag;
                propertyGrid1.SelectedObject = currentSelectedNode.Tag;
                selected_function = null;

                selected_objs.Clear();
                selected_groups.Clear();

                elrivex.setPopupByGuid(((PopupItem)currentSelectedNode.Tag).guid);
            }
            else if (currentSelectedNode.Tag != null && currentSelectedNode.Tag.GetType() == typeof(PopupItemManager))
            {
                // The popup container has nothing to edit, so the grid is emptied and every popup
                // is closed.
                propertyGrid1.SelectedObject = null;

                selected_objs.Clear();
                selected_groups.Clear();

                elrivex.closeAllPopup();
            }
            else if (currentSelectedNode.Tag is UIComponents.UIGroups.UIGroup)
            {
                selected_objs.Clear();
                selected_groups.Clear();

                // A group is addressed by function index, page index and node name. On a page, the
                // owning line is found two levels above the page's tree node. In a popup,
                // QT_POPUPS_FUNCTION takes the place of a function index. With any other parent
                // the preview is not told, but the group still becomes the selection below.
                if (currentSelectedNode.Parent.Tag.GetType() == typeof(Pagina_class))
                {
                    this.selected_page = (Pagina_class)currentSelectedNode.Parent.Tag;
                    elrivex.closeAllPopup();
                    this.selected_function = (FunctionBaseClass)this.selected_page.tr_node.Parent.Tag;
                    elrivex.selectGroupOfPage(this.selected_function._index, this.selected_page.m_index, currentSelectedNode.Name);
                }
                else if (currentSelectedNode.Parent.Tag.GetType() == typeof(PopupItem))
                {
                    this.selected_popup = (PopupItem)currentSelectedNode.Parent.Tag;
                    this.selected_function = null;
                    elrivex.closeAllPopup();
                    elrivex.selectGroupOfPage(QT_POPUPS_FUNCTION, this.selected_popup.m_index, currentSelectedNode.Name);
                }

                // A new set is assigned rather than adding to the cleared one, so the selection
                // holds exactly this group.
                selected_groups = new HashSet<UIComponents.UIGroups.UIGroup>() { (UIComponents.UIGroups.UIGroup)currentSelectedNode.Tag };

                propertyGrid1.SelectedObject = currentSelectedNode.Tag;

            }
            else if (currentSelectedNode.Tag is UIflashObj)
            {                
                selected_objs.Clear();
                selected_groups.Clear();
                selected_objs = new HashSet<UIflashObj> { (UIflashObj)currentSelectedNode.Tag };

                // Three parent shapes are handled: an object on a page, an object in a popup, and
                // an object inside a group, where the page or popup is the grandparent. A grouped
                // object is still addressed by its own node name on the enclosing page or popup.
                if (currentSelectedNode.Parent.Tag.GetType() == typeof(Pagina_class))
                {
                    elrivex.closeAllPopup();
                    this.selected_page = (Pagina_class)currentSelectedNode.Parent.Tag;
                    this.selected_function = (FunctionBaseClass)this.selected_page.tr_node.Parent.Tag;
                    elrivex.selectObjectOfPage(this.selected_function._index, this.selected_page.m_index, currentSelectedNode.Name, false);
                    propertyGrid1.SelectedObject = currentSelectedNode.Tag;
                }
                else if (currentSelectedNode.Parent.Tag.GetType() == typeof(PopupItem))
                {
                    this.selected_popup = (PopupItem)currentSelectedNode.Parent.Tag;
                    this.selected_function = null;
                    elrivex.selectObjectOfPage(QT_POPUPS_FUNCTION, ((PopupItem)currentSelectedNode.Parent.Tag).index, currentSelectedNode.Name, false);
                }
                else if (currentSelectedNode.Parent.Tag.GetType() == typeof(UIComponents.UIGroups.UIGroup))
                {
                    TreeNode temp_node1 = currentSelectedNode.Parent.Parent;
                    if (temp_node1.Tag.GetType() == typeof(Pagina_class))
                    {
                        elrivex.closeAllPopup();
                        this.selected_page = (Pagina_class)temp_node1.Tag;
                        this.selected_function = (FunctionBaseClass)this.selected_page.tr_node.Parent.Tag;
                        elrivex.selectObjectOfPage(this.selected_function.index, this.selected_page.m_index, currentSelectedNode.Name, false);
                    }
                    else if (temp_node1.Tag.GetType() == typeof(PopupItem))
                    {
                        this.selected_popup = (PopupItem)temp_node1.Tag;
                        elrivex.selectObjectOfPage(QT_POPUPS_FUNCTION, this.selected_popup.m_index, currentSelectedNode.Name, false);
                    }
                }

                // Runs after every object branch, so the grid shows the object even when its
                // parent matches none of the handled types.
                propertyGrid1.SelectedObject = currentSelectedNode.Tag;
            }
            else if (currentSelectedNode.Tag != null)
            {
                // Any other node with a Tag clears the grid. A node without a Tag leaves the grid
                // as it was.
                propertyGrid1.SelectedObject = null;
            }

            // zoom sul trendline in base al prodotto scelto
            if (selected_function != null)
            {
                // When the current line is a TrendLine, the page ratio follows its product type:
                // Piccolo uses the pageRatioPiccolo handler, and K or K2 use the pageRatioK
                // handler. Each handler is called only when its item is not already checked. Other
                // product types leave the ratio as it is.
                if (selected_function is TrendLine selTL)
                {
                    TrendLineProductTypes tipoTrendLine = selTL.ProductType;
                    switch (tipoTrendLine)
                    {
                        case TrendLineProductTypes.Piccolo:
                            {
                                if (!pageRatioPiccolo.Checked)
                                    pageRationPiccolo_Click(null, null);
                            }
                            break;
                        case TrendLineProductTypes.K:
                        case TrendLineProductTypes.K2:
                            {
                                if (!pageRatioK.Checked)
                                    pageRatioK_Click(null, null);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
                                 
                        
            // A tree whose scrolling was turned off gets scrolling back here and is fully expanded
            // at the same time.
            if (!myTreeView.Scrollable)
            {
                myTreeView.Scrollable = true;
                myTreeView.ExpandAll();
            }

            // This is gated by the global switch, not by EnableTreeViewSelectionEvent. It expands
            // the branch of the tree's SelectedNode.
            if (EnableTreeViewSelectionEventGlobally)
                ExpandTreeViewBranch(myTreeView.SelectedNode);

            // Keeps an open ProLine portrait arrange window in step with the main selection. A
            // disposed or hidden window is skipped.
            if (_prolinePortraitArrangeForm != null && !_prolinePortraitArrangeForm.IsDisposed && _prolinePortraitArrangeForm.Visible)
                    _prolinePortraitArrangeForm.OnMainSelectionChanged(currentSelectedNode);
        }

        internal void updatePasswordAfterModify(object passwords)
        {
            // The argument arrives as object and must be a List<SysSecurityPassword>, or the cast
            // throws. Only the first root of proLineTreeView is walked.
            List<SysSecurityPassword> sysPsw = (List<SysSecurityPassword>)passwords;
            updatePasswordAfterModifyInNodeUI(sysPsw, proLineTreeView.Nodes[0]);
        }

        /// <summary>
        /// Walks depth-first below nodeToCheck, not including nodeToCheck itself. Every UIflashObj
        /// found at any depth gets the new password list, including objects inside groups.
        /// </summary>
        internal void updatePasswordAfterModifyInNodeUI(List<SysSecurityPassword> passwords, TreeNode nodeToCheck)
        {
            foreach (TreeNode node in nodeToCheck.Nodes)
            {
                if (node.Tag is UIflashObj)
                {
                    UIflashObj uiFlashObj = (UIflashObj)node.Tag;
                    uiFlashObj.updatePasswordAfterEdit(passwords);
                }

                if (node.Nodes.Count > 0)
                {
                    updatePasswordAfterModifyInNodeUI(passwords, node);
                }
            }
        }

        //Per settare la dimensione in pixel della snap-size sulle griglie
        private void snapSize5_Click(object sender, EventArgs e)
        {
            // Each preset sets SnapSize and empties the custom size box so it does not show an old
            // value. It then writes the size into the toolbar label through the SnapOn format.
            SnapSize = 5;
            if (!string.IsNullOrEmpty(toolStripSnapSizeTextBox.Text))
            {
                toolStripSnapSizeTextBox.Text = string.Empty;
            }
            toolStripSizeSel.Text = string.Format(MyResources.SnapOn, 5);
        }

        private void snapSize10_Click(object sender, EventArgs e)
        {
            // Same steps as the 5-pixel preset, with 10.
            SnapSize = 10;
            if (!string.IsNullOrEmpty(toolStripSnapSizeTextBox.Text))
            {
                toolStripSnapSizeTextBox.Text = string.Empty;
            }
            toolStripSizeSel.Text = string.Format(MyResources.SnapOn, 10);
        }

        private void snapSize15_Click(object sender, EventArgs e)
        {
            SnapSize = 15;
            if (!string.IsNullOrEmpty(toolStripSnapSizeTextBox.Text))
            {
                toolStripSnapSizeTextBox.Text = string.Empty;
            }
            toolStripSizeSel.Text = string.Format(MyResources.SnapOn, 15);
        }

        private void snapSize25_Click(object sender, EventArgs e)
        {
            SnapSize = 25;
            if (!string.IsNullOrEmpty(toolStripSnapSizeTextBox.Text))
            {
                toolStripSnapSizeTextBox.Text = string.Empty;
            }
            toolStripSizeSel.Text = string.Format(MyResources.SnapOn, 25);
        }

        /// <summary>
        /// Same steps as the other presets, with 50; the 15 and 25 handlers above follow the same
        /// pattern.
        /// </summary>
        private void snapSize50_Click(object sender, EventArgs e)
        {
            SnapSize = 50;
            if (!string.IsNullOrEmpty(toolStripSnapSizeTextBox.Text))
            {
                toolStripSnapSizeTextBox.Text = string.Empty;
            }
            toolStripSizeSel.Text = string.Format(MyResources.SnapOn, 50);
        }

        private void ToolStripSnapSizeTextBox_LostFocus(object sender, EventArgs e)
        {
            // Empty or blank text keeps the current SnapSize. Text that does not parse as an
            // integer, such as "12px", is ignored. A parsed value is clamped to the range
            // minSnapSize to maxSnapSize, so a value below the minimum becomes the minimum. The
            // toolbar label is not rewritten here.
            if (string.IsNullOrWhiteSpace(toolStripSnapSizeTextBox.Text)) return;
            
            int tmp_num;
            if (int.TryParse(toolStripSnapSizeTextBox.Text, out tmp_num))
            {
                if (tmp_num < minSnapSize)
                    tmp_num = minSnapSize;
                else if (tmp_num > maxSnapSize)
                    tmp_num = maxSnapSize;

                SnapSize = tmp_num;
            }
        }

        private void SnapSizeCustom_Click(object sender, EventArgs e)
        {
            // Uses the same parse-and-clamp rule as the LostFocus handler, but runs when the
            // custom entry is clicked.
            if (string.IsNullOrWhiteSpace(toolStripSnapSizeTextBox.Text)) return;

            int tmp_num;
            if (int.TryParse(toolStripSnapSizeTextBox.Text, out tmp_num))
            {
                if (tmp_num < minSnapSize)
                    tmp_num = minSnapSize;
                else if (tmp_num > maxSnapSize)
                    tmp_num = maxSnapSize;

                SnapSize = tmp_num;
            }
        }

        private void mousePosEnableBtn_Click(object sender, EventArgs e)
        {
            // Always passes true, so this button only turns mouse-position sending on.
            elrivex.changeSendMousePositionEnable(true);
        }

        //Attiva e disattiva la Snap Grid
        private void snapGridEnableBtn_Click(object sender, EventArgs e)
        {
            // Toggles snapping and passes both the new state and the current SnapSize to the
            // preview. The label shows the size only while snapping is on, and it is disabled
            // while snapping is off.
            SnapEnabled = !SnapEnabled;
            elrivex.setSnapGrid(SnapEnabled, SnapSize);
            if (SnapEnabled)
            {
                snapGridEnableBtn.Image = Resources._16px_snap_icon_on;
                toolStripSizeSel.Text = string.Format(MyResources.SnapOn, SnapSize);
                toolStripSizeSel.Enabled = true;
            }
            else
            {
                snapGridEnableBtn.Image = Resources._16px_snap_icon_off; 
                toolStripSizeSel.Text = MyResources.SnapOff;
                toolStripSizeSel.Enabled = false;
            }
        }

        public List<object> CheckRestrictedObjectsEntry(object groupUser)
        {
            // The scan starts under the first root of proLineTreeView; the root's own Tag is not
            // checked.
            TreeNode proLineNode = proLineTreeView.Nodes[0];

            return CheckRestrictedNodeRecursive(proLineNode, groupUser);
        }

        /// <summary>
        /// Returns the Tag of every descendant whose restrictions name the given group or user. The
        /// order is pre-order, so a node's own match comes before its children's matches. Only Tags
        /// that are exactly Function_class or Pagina_class, or any UIflashObj, are checked.
        /// Recursion goes on under every node, whether it matched or not.
        /// </summary>
        public List<object> CheckRestrictedNodeRecursive(TreeNode currentNode, object groupUser)
        {
            List<object> listRestrictedObject = new List<object>();

            //Cerchiamo nel primo livello di nodi di quello corrente
            foreach (TreeNode node in currentNode.Nodes)
            {
                PrivilegesObj nodeRestrictionObject = null;

                if (node.Tag?.GetType() == typeof(Function_class))
                {
                    nodeRestrictionObject = ((Function_class)node.Tag).restrictions;
                }
                else if (node.Tag?.GetType() == typeof(Pagina_class))
                {
                    nodeRestrictionObject = ((Pagina_class)node.Tag).restrictions;
                }
                else if (node.Tag is UIflashObj)
                {
                    nodeRestrictionObject = ((UIflashObj)node.Tag).restrictions;
                }

                if (nodeRestrictionObject != null)
                {
                    // A node whose groups and users lists are both empty never matches.
                    if (nodeRestrictionObject.groups.Count > 0 || nodeRestrictionObject.users.Count > 0)
                    {
                        // A group matches only if it is listed in groups. A user matches if its
                        // memberOf group is in groups or the user itself is in users; when
                        // memberOf is null, only users is checked. Any other kind of groupUser
                        // never matches.
                        if (groupUser is GroupObj)
                        {
                            if (nodeRestrictionObject.groups.IndexOf((GroupObj)groupUser) >= 0)
                            {
                                listRestrictedObject.Add(node.Tag);
                            }
                        }
                        else if (groupUser is UserObj)
                        {
                            if (((UserObj)groupUser).memberOf != null)
                            {
                                if (nodeRestrictionObject.groups.IndexOf(((UserObj)groupUser).memberOf) >= 0)
                                {
                                    listRestrictedObject.Add(node.Tag);
                                }
                                else if (nodeRestrictionObject.users.IndexOf((UserObj)groupUser) >= 0)
                                {
                                    listRestrictedObject.Add(node.Tag);
                                }
                            }
                            else if (nodeRestrictionObject.users.IndexOf((UserObj)groupUser) >= 0)
                            {
                                listRestrictedObject.Add(node.Tag);
                            }
                        }
                    }
                }

                if(node.Nodes.Count > 0)
                {
                    listRestrictedObject.AddRange(CheckRestrictedNodeRecursive(node, groupUser));
                }                    
            }

            return listRestrictedObject;
        }

        /// <summary>
        /// This item saves the primary configuration file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the tick and restarted at the end whatever the setting,
            // so a changed interval applies from the restart. The setting is in seconds: for
            // example, 120 becomes 120000 ms.
            autoSave.Stop();
            if (ApplicationSettings.GetAutoSaveStatus())
            {
                //Settiamo il timer in base a quello che dice l'intervallo della configurazione
                autoSave.Interval = ApplicationSettings.GetAutoSaveTime() * 1000;

                // A save runs only while the save button is enabled. The status label is shown and
                // autoSaveMess is started, and its next tick hides the label again.
                if (saveProjectToolStripButton.Enabled)
                {
                    SetAutoSaveToolStripStatusLabel(true);
                    autoSaveMess.Start();

                    // With the Backup target the project is written as a temporary copy and the
                    // save button stays enabled. Any other target writes the main file and
                    // disables the button.
                    bool isTempFile = ApplicationSettings.GetAutoSaveTarget() == ApplicationSettings.AutoSaveTarget.Backup;
                    _primaryFlashCfgFile.SaveXmlChange_tmp(isTempFile);

                    if (!isTempFile)
                    {
                        // The button change is queued with BeginInvoke, so it runs on the form's
                        // UI thread after this handler returns.
                        this.BeginInvoke((Action)(() =>
                        {
                            saveProjectToolStripButton.Enabled = false;
                            return;
                        }));
                    }
                }
            }
            autoSave.Start();
        }

        private void autoSaveMess_Tick(object sender, EventArgs e)
        {
            // Runs once per save: the timer stops itself on its first tick and hides the auto-save
            // label.
            autoSaveMess.Stop();
            SetAutoSaveToolStripStatusLabel(false);
        }

        #endregion

        #region Ordering (Portrait Order)

        /// <summary>
        /// Returns the list of "sortable" objects (Object_class or ElrivexWeb.CompleteMenu.Device_class)
        /// for a given page-container node (PULSAR LINE Pagina_class node or TREND LINE TrendLine node),
        /// recursively covering UIGroups, ordered by PortraitOrder.
        /// </summary>
        public List<UIflashObj> GetPortraitOrderedObjects(TreeNode pageTreeNode)
        {
            // Collects the direct children and the children of a direct UIGroup child; deeper
            // nesting is not searched. Objects with show_in_list false are left out.
            List<UIflashObj> list = new List<UIflashObj>();
            foreach (TreeNode child in pageTreeNode.Nodes)
            {
                if (child.Tag is UIComponents.UIGroups.UIGroup)
                {
                    foreach (TreeNode groupChild in child.Nodes)
                    {
                        UIflashObj obj = groupChild.Tag as UIflashObj;
                        if (obj != null && obj.show_in_list)
                            list.Add(obj);
                    }
                }
                else
                {
                    UIflashObj obj = child.Tag as UIflashObj;
                    if (obj != null && obj.show_in_list)
                        list.Add(obj);
                }
            }
            // OrderBy is a stable sort, so equal PortraitOrder values keep tree order. For
            // example, nodes A, B, C with orders 3, 1, 3 come out as B, A, C.
            return list.OrderBy(o => o.PortraitOrder).ToList();
        }

        /// <summary>
        /// Normalizes PortraitOrder values 0..N-1 following the order of the passed list and
        /// sends the changes to the CGI. Returns true if at least one value was changed.
        /// </summary>
        public bool NormalizePortraitOrders(List<UIflashObj> orderedList)
        {
            // Each entry whose PortraitOrder differs from its position is rewritten. For example,
            // orders 2, 5, 7 become 0, 1, 2 with three setPortraitOrderForObject calls, while 0,
            // 1, 2 makes no call and returns false. reorderPortraitList is sent once, after all
            // values are set, and only if something changed.
            bool changed = false;
            try
            {
                for (int i = 0; i < orderedList.Count; i++)
                {
                    if (orderedList[i].PortraitOrder != i)
                    {
                        orderedList[i].PortraitOrder = i;
                        // When elrivex is null the preview calls are skipped, but the local values
                        // still change.
                        if (this.elrivex != null)
                            elrivex.setPortraitOrderForObject(orderedList[i].guid, i);
                        changed = true;
                    }
                }
                if (changed && this.elrivex != null)
                    elrivex.reorderPortraitList();
            }
            catch (Exception) { }
            // Any exception ends the loop and is swallowed. The result then reports only the
            // changes made before it, and reorderPortraitList may not have been sent.
            return changed;
        }

        #endregion

        #region Arrange / Select Form

        /// <summary>
        /// Returns the node Pagina_class / TrendLine of the "active" page, using (in order):
        /// 1. selected node of proLineTreeView itself, if it is the page node or a child (Level 3 or 4)
        /// 2. selected_page
        /// 3. selected_popup
        /// </summary>
        public TreeNode GetActivePageTreeNode()
        {
            // Priority 1: selection in proLineTreeView
            if (proLineTreeView?.SelectedNode != null)
            {
                // Selections at Level 0 or 1 fall through to the fields below.
                TreeNode sel = proLineTreeView.SelectedNode;
                // Level 4 = UIflashObj inside UIGroup (child of UIGroup at Level 3)
                if (sel.Level == 4)
                    return sel.Parent?.Parent;
                // Level 3 = UIflashObj or UIGroup (child of Pagina_class at Level 2)
                if (sel.Level == 3)
                    return sel.Parent; // may be UIGroup or Pagina_class
                // Level 2 = the node itself is the page (Pagina_class / TrendLine / PopupItem)
                if (sel.Level == 2)
                    return sel;
            }

            // Fallback: selected_page and selected_popup
            if (selected_page?.tr_node != null)
                return selected_page.tr_node;
            // Used only when no page node was found and selected_page gives no tree node.
            if (selected_popup?.tr_node != null)
                return selected_popup.tr_node;

            // Null when neither the tree selection nor the fields name a page.
            return null;
        }

        /// <summary>
        /// Closes every open arrange window (Pulsar landscape, portrait, ProLine portrait).
        /// </summary>
        public void CloseAllArrangeWindows()
        {
            // CloseWindow is called for each of the three fields, whether or not that window was
            // ever opened.
            CloseWindow(_landscapeArrangeForm);
            CloseWindow(_portraitArrangeForm);
            CloseWindow(_prolinePortraitArrangeForm);
        }

        /// <summary>
        /// Moves the focused object to the front of its page's portrait order. It is taken out of
        /// the ordered list, put at position 0, and NormalizePortraitOrders renumbers the list. A
        /// selected page or TrendLine node is instead moved to the top of the tree by setObjBack.
        /// </summary>
        public void setObjTopMost()
        {
            if (!TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
                return;
            if (selectedNode == null)
                return;

            if (selectedNode.Tag is UIflashObj)
            {
                UIflashObj obj = (UIflashObj)selectedNode.Tag;
                if (obj == null)
                    return;

                // Level-3 / Level-4 nodes (inside a page or group) go via PortraitOrder.
                if (selectedNode.Level >= 3)
                {
                    // A Level 4 node sits in a group, so its page is the grandparent. The ordered
                    // list therefore covers the whole page, including objects in other groups.
                    TreeNode topMostParent = null;
                    if (selectedNode.Level == 4)
                        topMostParent = selectedNode.Parent.Parent;
                    if (selectedNode.Level == 3)
                        topMostParent = selectedNode.Parent;

                    // For example, the list A, B, C with C selected becomes C, A, B, with orders
                    // 0, 1, 2. An object already first, or one hidden from the list, is left as it
                    // is.
                    List<UIflashObj> ordered = GetPortraitOrderedObjects(topMostParent);
                    int idx = ordered.IndexOf(obj);
                    if (idx < 0)
                        return;
                    if (idx != 0)
                    {
                        ordered.RemoveAt(idx);
                        ordered.Insert(0, obj);
                        NormalizePortraitOrders(ordered);

                        // Only in trendLineTreeView does the tree node also move, through
                        // setObjBack. In proLineTreeView just PortraitOrder changes.
                        if (srcTV == trendLineTreeView)
                        {
                            setObjBack(null, null);
                            return;
                        }
                    }
                }
            }
            else if (selectedNode.Tag is UIComponents.Pagina_class || selectedNode.Tag is TrendLine)
            {
                setObjBack(null, null);
            }
        }

        /// <summary>
        /// Moves the object one place earlier in portrait order: A, B, C with C selected becomes A,
        /// C, B, and an object at index 0 stays. This pairs with setObjBackward for
        /// trendLineTreeView and for page or TrendLine nodes.
        /// </summary>
        public void setObjTop()
        {
            if (!TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
                return;
            if (selectedNode == null)
                return;

            if (selectedNode.Tag is UIflashObj)
            {
                UIflashObj obj = (UIflashObj)selectedNode.Tag;
                if (obj == null)
                    return;

                if (selectedNode.Level >= 3)
                {
                    TreeNode topMostParent = null;
                    if (selectedNode.Level == 4)
                        topMostParent = selectedNode.Parent.Parent;
                    if (selectedNode.Level == 3)
                        topMostParent = selectedNode.Parent;

                    List<UIflashObj> ordered = GetPortraitOrderedObjects(topMostParent);
                    int idx = ordered.IndexOf(obj);
                    if (idx < 0)
                        return;
                    if (idx > 0)
                    {
                        ordered.RemoveAt(idx);
                        ordered.Insert(idx - 1, obj);
                        NormalizePortraitOrders(ordered);

                        if (srcTV == trendLineTreeView)
                        {
                            setObjBackward(null, null);
                            return;
                        }
                    }
                }
            }
            else if (selectedNode.Tag is UIComponents.Pagina_class || selectedNode.Tag is TrendLine)
            {
                setObjBackward(null, null);
            }
        }

        /// <summary>
        /// Moves the object one place later in portrait order: A, B, C with A selected becomes B,
        /// A, C, and the last object stays. This pairs with setObjForward for trendLineTreeView and
        /// for page or TrendLine nodes.
        /// </summary>
        public void setObjBottom()
        {
            if (!TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
                return;
            if (selectedNode == null)
                return;

            if (selectedNode.Tag is UIflashObj)
            {
                UIflashObj obj = (UIflashObj)selectedNode.Tag;
                if (obj == null)
                    return;

                if (selectedNode.Level >= 3)
                {
                    TreeNode topMostParent = null;
                    if (selectedNode.Level == 4)
                        topMostParent = selectedNode.Parent.Parent;
                    if (selectedNode.Level == 3)
                        topMostParent = selectedNode.Parent;

                    List<UIflashObj> ordered = GetPortraitOrderedObjects(topMostParent);
                    int idx = ordered.IndexOf(obj);
                    if (idx < 0)
                        return;
                    if (idx < ordered.Count - 1)
                    {
                        ordered.RemoveAt(idx);
                        ordered.Insert(idx + 1, obj);
                        NormalizePortraitOrders(ordered);

                        if (srcTV == trendLineTreeView)
                        {
                            setObjForward(null, null);
                            return;
                        }
                    }
                }
            }
            else if (selectedNode.Tag is UIComponents.Pagina_class || selectedNode.Tag is TrendLine)
            {
                setObjForward(null, null);
            }
        }

        /// <summary>
        /// Moves the object to the end of the portrait order: A, B, C with A selected becomes B, C,
        /// A. This pairs with setObjFront for trendLineTreeView and for page or TrendLine nodes.
        /// </summary>
        public void setObjBottomMost()
        {
            if (!TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
                return;
            if (selectedNode == null)
                return;

            if (selectedNode.Tag is UIflashObj)
            {
                UIflashObj obj = (UIflashObj)selectedNode.Tag;
                if (obj == null)
                    return;

                // An object that is the only child of its tree parent is left as it is. For a
                // grouped object this counts only the group's children.
                if (selectedNode.Parent.Nodes.Count <= 1)
                    return;

                if (selectedNode.Level >= 3)
                {
                    TreeNode topMostParent = null;
                    if (selectedNode.Level == 4)
                        topMostParent = selectedNode.Parent.Parent;
                    if (selectedNode.Level == 3)
                        topMostParent = selectedNode.Parent;

                    List<UIflashObj> ordered = GetPortraitOrderedObjects(topMostParent);
                    int idx = ordered.IndexOf(obj);
                    if (idx < 0)
                        return;
                    if (idx != ordered.Count - 1)
                    {
                        ordered.RemoveAt(idx);
                        ordered.Add(obj);
                        NormalizePortraitOrders(ordered);

                        if (srcTV == trendLineTreeView)
                        {
                            setObjFront(null, null);
                            return;
                        }
                    }
                }
            }
            else if (selectedNode.Tag is UIComponents.Pagina_class || selectedNode.Tag is TrendLine)
            {
                setObjFront(null, null);
            }
        }

        /// <summary>
        /// Moves the focused node to the first position among its siblings. Objects and groups at
        /// Level 3 or 4 go through MoveInterfaceNodeToIndex with index 0. Pages at Level 2 and
        /// lines at Level 1 are moved here: a clone of the node replaces it at the new index, and
        /// the matching XmlNode is moved in the project document.
        /// </summary>
        public void setObjBack(object sender, EventArgs e)
        {
            // Selection sync is off for the whole move; it is turned back on however the method
            // exits.
            EnableTreeViewSelectionEvent = false;
            try {
            if (TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
            {
                if (selectedNode != null)
                {                    
                    int level = selectedNode.Level;
                    if (level == 3 || level == 4)
                    {
                        // Drag/edit nell'editor: ordine locale (Index), stesso metodo di drag & drop.
                        MoveInterfaceNodeToIndex(srcTV, selectedNode, 0);
                    }
                    else if (level == 2)
                    {
                        // Pages can be reordered only under a line or under the popup container.
                        // The first page, or a page with no siblings, stays where it is.
                        TreeNode parentNode = selectedNode.Parent;
                        FunctionBaseClass f = new FunctionBaseClass();
                        bool isFunciton = false;
                        bool isPopuoItemManager = false;

                        if (parentNode.Tag != null)
                        {
                            isFunciton = parentNode.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass));
                            isPopuoItemManager = parentNode.Tag.GetType() == typeof(PopupItemManager);
                        }

                        if (!(isFunciton || isPopuoItemManager)) { return; }
                        if (isFunciton) { f = (FunctionBaseClass)parentNode.Tag; }

                        if (parentNode.Nodes.Count <= 1) { return; }
                        if (selectedNode.Index == 0) { return; }

                        // The current first page is taken before the move; its XmlNode is the
                        // anchor the moved page's XmlNode is inserted before.
                        TreeNode prevNode = parentNode.Nodes[0];

                        // The clone carries the same Tag, so tr_node is pointed at it to keep the
                        // page linked to the node that is now in the tree.
                        TreeNode tmp_node = (TreeNode)selectedNode.Clone();
                        parentNode.Nodes.Remove(selectedNode);
                        parentNode.Nodes.Insert(0, tmp_node);

                        selectedNode = tmp_node;

                        Pagina_class prevPage = ((Pagina_class)prevNode.Tag);
                        Pagina_class selectedPage = ((Pagina_class)tmp_node.Tag);

                        selectedPage.tr_node = tmp_node;

                        // From here isFunciton means exactly Function_class. Only then is
                        // sendPageInFunctionBackward sent with true; pages under a TrendLine or
                        // the popup container are only reselected.
                        isFunciton = tmp_node.Parent.Tag.GetType() == typeof(Function_class);
                        if (isFunciton)
                        {
                            Function_class functionParent = (Function_class)tmp_node.Parent.Tag;
                        }
                        else if (tmp_node.Parent.Tag.GetType() == typeof(TrendLine))
                        { }
                        else if (isPopuoItemManager) { }
                        else { return; }

                        if (selectedPage != null && prevPage != null)
                        {
                            if (isFunciton) { elrivex.sendPageInFunctionBackward(selectedPage.m_funct_index, selectedPage.index, true); }
                            else { srcTV.SelectedNode = tmp_node; }

                            // The XML element is detached and put back before the former first
                            // page's element, in the same place as the tree move.
                            XmlNode parentMXml = selectedPage.my_node.ParentNode;

                            parentMXml.RemoveChild(selectedPage.my_node);
                            parentMXml.InsertBefore(selectedPage.my_node, prevPage.my_node);
                        }
                        // Reselects the moved clone. With the flag off, the selection handler
                        // returns at once.
                        srcTV.SelectedNode = selectedNode;
                    }
                    else if (level == 1)
                    {
                        // Lines move to the top, but a PopupItemManager at position 0 keeps that
                        // slot: adder becomes 1 and the line goes to index 1. For example,
                        // children Popups, L1, L2 with L2 selected become Popups, L2, L1. With L1
                        // selected, index equals adder and nothing moves. The popup container
                        // itself is never moved.
                        if (selectedNode.Parent.Nodes.Count <= 1) { return; }

                        int index = selectedNode.Index;
                        if (index == 0) { return; }

                        int adder = 0;

                        TreeNode tmp_node = (TreeNode)selectedNode.Clone();
                        if (tmp_node.Tag == null) { return; }
                        if (tmp_node.Tag.GetType() == typeof(PopupItemManager)) { return; }
                        TreeNode parentNode = selectedNode.Parent;
                        TreeNode prevNode = parentNode.Nodes[0];
                        if (prevNode.Tag == null) { return; }
                        if (prevNode.Tag.GetType() == typeof(PopupItemManager)) { adder = 1; }
                        if (index == adder) { return; }
                        parentNode.Nodes.Remove(selectedNode);
                        parentNode.Nodes.Insert(adder, tmp_node);

                        selectedNode = tmp_node;

                        // The preview gets sendFunctionBackward with true. The line's XML element
                        // is inserted before the parent element's child at index adder, the same
                        // position the tree node took.
                        FunctionBaseClass function = ((FunctionBaseClass)tmp_node.Tag);

                        function.tr_node = tmp_node;
                        if (function != null)
                        {
                            elrivex.sendFunctionBackward(function.index, true);
                            function.my_node.ParentNode.InsertBefore(function.my_node, function.my_node.ParentNode.ChildNodes[adder]);
                        }
                        srcTV.SelectedNode = selectedNode;
                    }
                }
            }
            } finally { EnableTreeViewSelectionEvent = true; }
        }

        /// <summary>
        /// Moves the focused node one place earlier. Objects and groups go through
        /// MoveInterfaceNodeToIndex with Index - 1. Pages and lines change places with their
        /// previous sibling, both in the tree and in the XML.
        /// </summary>
        public void setObjBackward(object sender, EventArgs e)
        {
            EnableTreeViewSelectionEvent = false;
            try {
            if (TryGetFocusedTreeNode(out TreeNode selectedNode, out TreeView srcTV))
            {
                if (selectedNode != null)
                {                    
                    int level = selectedNode.Level;
                    if (level == 3 || level == 4)
                    {
                        // Drag/edit nell'editor: ordine locale (Index), stesso metodo di drag & drop.
                        MoveInterfaceNodeToIndex(srcTV, selectedNode, selectedNode.Index - 1);
                    }
                    else if (level == 2)
                    {
                        if (selectedNode.Index > 0)
                        {
                            TreeNode parentNode = selectedNode.Parent;

                            FunctionBaseClass f = new FunctionBaseClass();
                            bool isFunciton = false;
                            bool isPopuoItemManager = false;

                            if (parentNode.Tag != null)
                            {
                                isFunciton = parentNode.Tag.GetType().IsSubclassOf(typeof(FunctionBaseClass));
                                isPopuoItemManager = parentNode.Tag.GetType() == typeof(PopupItemManager);
                            }

                            if (!(isFunciton || isPopuoItemManager)) { return; }
                            if (isFunciton) { f = (FunctionBaseClass)parentNode.Tag; }

                            TreeNode tmp_node = (TreeNode)selectedNode.Clone();

                            // prevNode is read before the insert. Inserting the clone at Index - 1
                            // shifts the original one place down, and Remove then deletes it by
                            // reference. For example, P0, P1, P2 with P2 selected becomes P0, P2',
                            // P1, P2 after the insert and P0, P2', P1 after the remove.
                            TreeNode prevNode = parentNode.Nodes[selectedNode.Index - 1];

                            parentNode.Nodes.Insert(selectedNode.Index - 1, tmp_node);
                            parentNode.Nodes.Remove(selectedNode);

                            selectedNode = tmp_node;

                            Pagina_class prevPage = ((Pagina_class)prevNode.Tag);
                            Pagina_class selectedPage = ((Pagina_class)tmp_node.Tag);

                            selectedPage.tr_node = tmp_node;

                            if (selectedPage != null && prevPage != null)
                            {
                                // Any line parent, including a TrendLine, sends
                                // sendPageInFunctionBackward here, with false where setObjBack
                                // passes true. Pages in the popup container are only reselected.
                                if (isFunciton) { elrivex.sendPageInFunctionBackward(selectedPage.m_funct_index, selectedPage.index, false); }
                                else { srcTV.SelectedNode = tmp_node; }

                                XmlNode parentMXml = selectedPage.my_node.ParentNode;

                                parentMXml.RemoveChild(selectedPage.my_node);
                                parentMXml.InsertBefore(selectedPage.my_node, prevPage.my_node);
                            }
                            srcTV.SelectedNode = selectedNode;
                        }
                    }
                    else if (level == 1)
                    {
                        // A line steps back past its previous sibling, except that neither the
                        // popup container nor the line directly after it moves.
                        if (selectedNode.Index > 0)
                        {
                            TreeNode tmp_node = (TreeNode)selectedNode.Clone();
                            if (tmp_node.Tag == null) { return; }
                            if (tmp_node.Tag.GetType() == typeof(PopupItemManager)) { return; }
                            TreeNode parentNode = selectedNode.Parent;

                            TreeNode prevNode = parentNode.Nodes[selectedNode.Index - 1];
                            if (prevNode.Tag is PopupItemManager) { return; }

                            parentNode.Nodes.Insert(selectedNode.Index - 1, tmp_node);
                            parentNode.Nodes.Remove(selectedNode);

                            selectedNode = tmp_node;

                            FunctionBaseClass prevFun = ((FunctionBaseClass)prevNode.Tag);
                            FunctionBaseClass selectedFun = ((FunctionBaseClass)tmp_node.Tag);

                            selectedFun.tr_node = tmp_node;

                            if (selectedFun != null && prevFun != null)
                            {
                                // The preview gets sendFunctionBackward with false, and the line's
                                // XML element is placed before the previous line's element.
                                elrivex.sendFunctionBackward(selectedFun.index, false);

                                selectedFun.my_node.ParentNode.InsertBefore(selectedFun.my_node, prevFun.my_node);
                            }
                            srcTV.SelectedNode = selectedNode;
                        }
                    }
                }
            }
            } finally { EnableTreeViewSelectionEvent = true; }
        }

        #endregion
    }
}
