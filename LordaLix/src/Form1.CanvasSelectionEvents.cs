/*
 * Keeps the form's tree views, selection lists and property grid in step with the selection, move
 * and resize notifications raised by the elrivex canvas, and drives the two local distribution
 * menu items. Each canvas handler finds the matching TreeNode by its key, which is an object guid
 * or a function id. It then updates the shared selected_objs and selected_groups lists and either
 * sets the property grid directly or hands off to QueueSelectionUiUpdate, which merges requests
 * into one BeginInvoke pass. EnableTreeViewSelectionEvent and _suppressSelectNodeOnExpand are
 * turned off around programmatic node changes so the tree's own selection handling stays out of
 * them, and an event that merely echoes a grid edit skips the rebuild. The two export handlers
 * share one web server: clicking the active mode stops it, and clicking the other mode asks before
 * switching.
 */
using commComponents;
using commComponents.CustomAttributes;
using Pulsar.UI.Controls;
using Svg;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Diagnostics.SymbolStore;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UIComponents;
using UIComponents.UIGroups;
using Utils;
using PulsarWeb;
using AlvoNo;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Forwards the object XML to elrivex. When the function index is below 21 and the object's
        /// own type carries IsAWidget, it also sets with_Widgets on the SysComp held by the system
        /// tree's root node. IsDefined is called with inherit false, so the attribute must be
        /// declared on that exact type; a subclass that only inherits it does not set the flag.
        /// </summary>
        void AddObjectToPageInFunctionDelegatedVoid(int functionIndex, int pageOrPopupIndex, string objextXML, object obj)
        {
            elrivex.addObjectToPageInFunction(functionIndex, pageOrPopupIndex, objextXML);

            // Mark the project as containing widgets.
            if (functionIndex < 21 && obj != null && obj.GetType().IsDefined(typeof(IsAWidget), false))
            {
                // The flag is only set when the system tree exists and has a tagged root node;
                // otherwise nothing is recorded.
                if (this.systemTreeView != null && this.systemTreeView.Nodes.Count > 0 && this.systemTreeView.Nodes[0].Tag != null)
                {
                    ((sysComponents.SysComp)this.systemTreeView.Nodes[0].Tag).with_Widgets = true;
                }
            }
        }

        /// <summary>
        /// Selects the tree node of the page the canvas switched to. TryFindNode supplies the
        /// function node together with the tree view and tab page that hold it. Only the direct
        /// children of that function node are scanned for the page guid, and the main tab is
        /// switched only when a page matched.
        /// </summary>
        private void Elrivex_fromUICurrentSelectedPageChanged(string p_functId, string p_pageId)
        {
            SelTrace("ENTER", "Elrivex_fromUICurrentSelectedPageChanged functId=" + p_functId
                + " pageId=" + p_pageId
                + " proLineSel=" + NodeInfo(this.proLineTreeView.SelectedNode)
                + " trendLineSel=" + NodeInfo(this.trendLineTreeView.SelectedNode));
            // Clear a residual search highlight before selecting the page.
            if (this.SearchTextBoxHasValueToSearch)
            {
                // Clears the search filter first, so the page node can be found and selected even
                // if a search had hidden it.
                this.ResetSearchTextBoxToDefaultStatus(true);
            }

            TreeNode node;
            TreeView view;
            TabPage page;


            if (this.TryFindNode(p_functId, out node, out view, out page))
            {
                var pageFound = false;

                foreach (TreeNode pageNode in node.Nodes)
                {
                    // The tag type is compared exactly, so a tag whose type derives from
                    // Pagina_class does not match here.
                    if (pageNode.Tag.GetType() == typeof(Pagina_class) &&
                            ((Pagina_class)pageNode.Tag).guid == p_pageId)
                    {
                        // The object selection is dropped only once the target page has been
                        // matched; if no page matches, selected_objs stays as it was.
                        this.selected_objs.Clear();

                        // The selection is written only when it differs from the current node.
                        if (view.SelectedNode != pageNode)
                        {
                            view.SelectedNode = pageNode;
                        }

                        if (view.SelectedNode != null)
                        {
                            // The page is expanded only while global tree selection handling is
                            // enabled.
                            if (EnableTreeViewSelectionEventGlobally == true)
                            {
                                view.SelectedNode.Expand();
                            }
                        }

                        pageFound = true;
                        break;
                    }
                }

                if (pageFound == true)
                {
                    // Any tab page other than the pro line one leads to the trend line tab, and
                    // the tab is set only when it is not already showing.
                    if (page == this.interfaceProLineTabPage)
                    {
                        if (this.mainTabControl.SelectedTab != this.interfaceProLineTabPage)
                        {
                            this.mainTabControl.SelectedTab = this.interfaceProLineTabPage;
                        }
                    }
                    else
                    {
                        if (this.mainTabControl.SelectedTab != this.interfaceTrendLineTabPage)
                        {
                            this.mainTabControl.SelectedTab = this.interfaceTrendLineTabPage;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the canvas reports that every popup has closed. If the pro line selection is a
        /// popup or a UI object, selection moves to the first Function_class node under the tree
        /// root: to its first child page if it has one, otherwise to the function node itself. Any
        /// other selection is left alone.
        /// </summary>
        private void Elrivex_allPopupsAreClosedAdvice()
        {
            var selectedNode = this.proLineTreeView.SelectedNode;
            if (selectedNode == null) return;
            if (selectedNode.Tag == null) return;

            // The popup test is an exact type match, while the UIflashObj test with "is" also
            // accepts derived types.
            if ((selectedNode.Tag.GetType() == typeof(PopupItem)) || (selectedNode.Tag is UIflashObj))
            {
                TreeNode fnode = null;
                foreach (TreeNode node in this.proLineTreeView.Nodes[0].Nodes)
                {
                    // Only the first node under the root whose tag is exactly Function_class is
                    // used; later function nodes are ignored.
                    if (node.Tag?.GetType() == typeof(Function_class))
                    {
                        fnode = node;
                        break;
                    }
                }

                if (fnode != null)
                {
                    if (fnode.Nodes.Count > 0)
                    {
                        // Unlike the other programmatic selections in this file, this one does not
                        // switch EnableTreeViewSelectionEvent off around the assignment.
                        proLineTreeView.SelectedNode = fnode.Nodes[0];
                    }
                    else
                    {
                        proLineTreeView.SelectedNode = fnode;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides properties in the grid by rewriting the private "browsable" field of each
        /// property's BrowsableAttribute through reflection. Properties declared with the
        /// MultiSelect attribute get browsable_value, and the "Graphic" property gets
        /// uniform_selection. The change is made on the attribute instances that TypeDescriptor
        /// returns, not on a copy made for this object.
        /// </summary>
        void Set_MultiselectUnsupportedProperties(UIflashObj sel_obj, bool browsable_value, bool uniform_selection)
        {
            var properties = TypeDescriptor.GetProperties(sel_obj);
            // GetCustomAttributes is called with inherit false, so only MultiSelect attributes
            // declared on the property itself count.
            var unsupported_props = sel_obj.GetType().GetProperties()
                .Where(pi => pi.GetCustomAttributes(typeof(MultiSelect), false).Length > 0)
                .ToArray();
            foreach (var pi in unsupported_props)
            {
                // The reflection property name is used to index the TypeDescriptor collection,
                // which is where the grid reads its attributes from.
                var prop = properties[pi.Name];
                var browsable_attribute = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                var browsable_field = browsable_attribute.GetType()
                                .GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
                browsable_field.SetValue(browsable_attribute, browsable_value);
            }
            // The Graphic property is read again from a fresh TypeDescriptor collection, and its
            // visibility follows uniform_selection.
            var graphic_property = TypeDescriptor.GetProperties(sel_obj)["Graphic"];
            var graphic_browsable_attribute = (BrowsableAttribute)graphic_property.Attributes[typeof(BrowsableAttribute)];
            var graphic_browsable_field = graphic_browsable_attribute.GetType()
                            .GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);
            graphic_browsable_field.SetValue(graphic_browsable_attribute, uniform_selection);
            var res = graphic_browsable_field.GetValue(graphic_browsable_attribute);
        }

        /// <summary>
        /// Returns true when every object in sel_objs has the same simple type name as the first
        /// entry of this.selected_objs. For example, types A, A, B give false, and A, A give true.
        /// The comparison uses Type.Name only, so same-named types from different namespaces count
        /// as uniform.
        /// </summary>
        bool Get_MultiselectUniformity(ref List<UIflashObj> sel_objs)
        {
            // check selection multiplicity
            var firstObjTypeName = this.selected_objs.ToArray()[0].GetType().Name;

            // Starts at true and ANDs in each comparison, so a single mismatch makes the result
            // false for good.
            bool uniform_selection = true;
            foreach (var selObj in sel_objs)
            {
                uniform_selection &= firstObjTypeName == selObj.GetType().Name;
            }
            return uniform_selection;
        }

        // Returns true when p_objId refers to an object the focused property
        // grid is currently bound to (SelectedObject or SelectedObjects), i.e.
        // the selection event is an echo of an edit made in the grid itself.
        bool IsEchoFromOwnGridEdit(string p_objId)
        {
            // Only a property grid that currently holds the keyboard focus can be the source of an
            // echo; an empty id never matches.
            if (string.IsNullOrEmpty(p_objId) || !this.propertyGrid1.ContainsFocus)
            {
                return false;
            }
            // A UIflashObj matches on guid and a UIGroup matches on Id; an object of any other
            // type, or null, never matches.
            bool Matches(object o)
            {
                var f = o as UIflashObj;
                if (f != null) return f.guid == p_objId;
                var g = o as UIGroup;
                return g != null && g.Id == p_objId;
            }
            // The single SelectedObject is checked first, then every entry of SelectedObjects for
            // a multi-selection.
            if (Matches(this.propertyGrid1.SelectedObject))
            {
                return true;
            }
            var selObjs = this.propertyGrid1.SelectedObjects;
            if (selObjs != null)
            {
                foreach (var o in selObjs)
                {
                    if (Matches(o)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a canvas selection. p_bis true adds the object or group to the current
        /// selection; false replaces the whole selection with it. The focused tree is searched
        /// first, then the other interface tree, switching tabs if needed. The additive path only
        /// updates the lists and queues a grid update. The replace path also selects the node,
        /// updates selected_page and selected_function, and binds the grid.
        /// </summary>
        private void Elrivex_fromUISelectedObjectChanged(string p_functId, int p_page_index, string p_objId, bool p_bis)
        {
            SelTrace("ENTER", "Elrivex_fromUISelectedObjectChanged functId=" + p_functId
                + " pageIndex=" + p_page_index + " objId=" + p_objId + " bis(shift)=" + p_bis);
            // An echo of a grid edit does not change which node is selected,
            // so the tree and property grid rebuild is skipped for it.
            var fromGridEcho = this._suppressUiEchoReselect || this.IsEchoFromOwnGridEdit(p_objId);
            // Saving of grid category and selected-property state is paused while the grid is
            // rebuilt. It is turned back on by the BeginInvoke at the end of this method, so the
            // pause also covers grid work queued earlier in the same call.
            this.saveCategoryStateEnabled = false;
            this.savePropertySelectedEnabled = false;
            Console.WriteLine("Selected object: " + p_objId);
            // Starts as an empty array, so nod.FirstOrDefault later yields null when no search ran
            // or nothing was found.
            TreeNode[] nod = new TreeNode[] { };

            TreeView tv2;

            // Only the focused tree view is used here; the node it returns is discarded.
            TryGetFocusedTreeNode(out TreeNode _, out tv2);

            // When the system tree has focus, the object belongs to one of the interface trees. A
            // selected function with index 21 or more picks the trend line tree; index 20, or no
            // selected function, picks the pro line tree.
            if (tv2 == this.systemTreeView)
            {
                this.ResetSearchTextBoxToDefaultStatus(true);

                EnableTreeViewSelectionEvent = false;      // prevents selection of global tree node during object selection in HMI tab.

                if (selected_function != null && selected_function.index >= 21)
                {
                    tv2 = this.trendLineTreeView;
                    this.mainTabControl.SelectedTab = this.interfaceTrendLineTabPage;
                    nod = this.trendLineTreeView.Nodes.Find(p_objId, true);
                }
                else
                {
                    tv2 = this.proLineTreeView;
                    this.mainTabControl.SelectedTab = this.interfaceProLineTabPage;
                    nod = this.proLineTreeView.Nodes.Find(p_objId, true);
                }

                EnableTreeViewSelectionEvent = true;   // see above.
            }
            else
            {
                // Find with searchAllChildren true matches node keys at any depth of the focused
                // tree.
                nod = tv2.Nodes.Find(p_objId, true);
                if ((nod.Length == 0) && this.SearchTextBoxHasValueToSearch)
                {
                    // The tree may be filtered by a search: clear the filter and look again.
                    this.ResetSearchTextBoxToDefaultStatus(true);
                    nod = tv2.Nodes.Find(p_objId, true);
                }

                // Falls back to the other interface tree. The tab is switched only if the object
                // is found there, and tree selection events are off during the switch.
                if (nod.Length == 0)
                {
                    // look in the other tree.
                    if (tv2 == this.proLineTreeView)
                    {
                        nod = this.trendLineTreeView.Nodes.Find(p_objId, true);
                        if (nod.Length > 0)
                        {
                            tv2 = this.trendLineTreeView;
                            EnableTreeViewSelectionEvent = false;
                            this.mainTabControl.SelectedTab = this.interfaceTrendLineTabPage;
                            EnableTreeViewSelectionEvent = true;
                        }
                    }
                    else
                    {
                        nod = this.proLineTreeView.Nodes.Find(p_objId, true);
                        if (nod.Length > 0)
                        {
                            tv2 = this.proLineTreeView;
                            EnableTreeViewSelectionEvent = false;
                            this.mainTabControl.SelectedTab = this.interfaceProLineTabPage;
                            EnableTreeViewSelectionEvent = true;
                        }
                    }
                }
            }

            if (p_bis == true)
            {

                // A tree with no root node cannot hold the function, so the additive path stops
                // here.
                if (tv2.Nodes.Count == 0)
                {
                    return;
                }
                // The function node is looked up by key among the root's direct children, and the
                // page is then taken by index from that function or its popups.
                var functionNode = tv2.Nodes[0].Nodes[p_functId];
                var pageNodeFound_2 = RetrieveNodeForPageInFunctionOrPopups(functionNode, p_page_index);


                if (pageNodeFound_2 != null)
                {
                    // The object is looked up first among the page's direct children by key; if
                    // that fails, the whole tree is searched.
                    var objNodefound2 = pageNodeFound_2.Nodes[p_objId] ?? pageNodeFound_2.TreeView.Nodes.Find(p_objId, true).FirstOrDefault();
                    if (objNodefound2 != null && objNodefound2.Tag != null)
                    {
                        // IsSubclassOf is false for the UIflashObj type itself, so only tags of
                        // derived types are handled as objects, while groups must be exactly
                        // UIGroup.
                        if (objNodefound2.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                        {
                            var objFound = (UIflashObj)objNodefound2.Tag;
                            // An object already in the selection is not added again and no update
                            // is queued, so repeated shift clicks on the same object change
                            // nothing.
                            if (!selected_objs.Contains(objFound))
                            {
                                selected_objs.Add(objFound);
                                object owngroup = null;
                                // When the object belongs to a group, that group is added to
                                // selected_groups as well.
                                if (objFound.TryGetOwnGroup(out owngroup))
                                {
                                    selected_groups.Add((UIGroup)owngroup);
                                }
                                if (!fromGridEcho)
                                {
                                    // A null fallback keeps any page node stored by an earlier
                                    // deselection for the coalesced update.
                                    QueueSelectionUiUpdate(null);
                                }
                            }
                        }
                        else if (objNodefound2.Tag.GetType() == typeof(UIGroup))
                        {
                            var objFound = (UIGroup)objNodefound2.Tag;
                            if (!selected_groups.Contains(objFound))
                            {
                                selected_groups.Add(objFound);
                                if (!fromGridEcho)
                                {
                                    QueueSelectionUiUpdate(null);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (tv2.Nodes.Count == 0)
                {
                    return;
                }
                TreeNode functNode = null;
                // Replace path: the function node is again looked up by key under the root, and
                // the page node only decides whether the block below runs.
                functNode = tv2.Nodes[0].Nodes[p_functId];

                var pageNodeFound = RetrieveNodeForPageInFunctionOrPopups(functNode, p_page_index);

                if (pageNodeFound != null)
                {
                    // Tree selection events stay off for the whole replacement block and are
                    // turned back on at its end.
                    EnableTreeViewSelectionEvent = false;

                    // The object node comes from the earlier whole-tree search in nod, not from
                    // inside the page node.
                    TreeNode objNodefound = nod.FirstOrDefault();
                    if (objNodefound != null)
                    {
                        // Both lists are emptied before the single new object or group is added,
                        // so exactly one item is selected afterwards.
                        selected_objs.Clear();
                        selected_groups.Clear();
                        if (objNodefound.Tag != null && objNodefound.Tag.GetType().IsSubclassOf(typeof(UIflashObj)))
                        {
                            var objFound = (UIflashObj)objNodefound.Tag;
                            // solo se non è un'echo generata da una modifica fatta dall'utente
                            if (!fromGridEcho)
                            {
                                if (tv2.SelectedNode != objNodefound)
                                {
                                    // The try/finally puts _suppressSelectNodeOnExpand back to
                                    // false even if changing the selected node throws.
                                    _suppressSelectNodeOnExpand = true;
                                    try { tv2.SelectedNode = objNodefound; }    // needed by copy&paste to paste in right function !
                                    finally { _suppressSelectNodeOnExpand = false; }
                                    // selected_page and selected_function are only updated when
                                    // the tree selection actually moved. For a popup page,
                                    // selected_function is left unchanged.
                                    this.selected_page = (Pagina_class)pageNodeFound.Tag;
                                    if (pageNodeFound.Tag is PopupItem == false)
                                    {
                                        this.selected_function = (FunctionBaseClass)pageNodeFound.Parent.Tag;
                                    }
                                }
                                // Gives the tree the focus even when the node was already
                                // selected.
                                tv2.Select();
                            }
                            selected_objs.Add(objFound);
                            object owngroup = null;
                            if (objFound.TryGetOwnGroup(out owngroup))
                            {
                                selected_groups.Add((UIGroup)owngroup);
                            }
                            if (!fromGridEcho)
                            {
                                // The replace path binds the grid right away instead of queuing
                                // the update.
                                this.propertyGrid1.SelectedObjects = new object[] { objFound };
                            }
                        }
                        else if (objNodefound.Tag != null && objNodefound.Tag.GetType() == typeof(UIGroup))
                        {
                            var objFound = (UIGroup)objNodefound.Tag;
                            // solo se non è un'echo generata da una modifica fatta dall'utente
                            if (!fromGridEcho)
                            {
                                if (tv2.SelectedNode != objNodefound)
                                {
                                    _suppressSelectNodeOnExpand = true;
                                    try { tv2.SelectedNode = objNodefound; }    // needed by copy&paste to paste in right function !
                                    finally { _suppressSelectNodeOnExpand = false; }
                                    this.selected_page = (Pagina_class)pageNodeFound.Tag;
                                    if (pageNodeFound.Tag is PopupItem == false)
                                    {
                                        this.selected_function = (FunctionBaseClass)pageNodeFound.Parent.Tag;
                                    }
                                }
                                tv2.Select();
                            }
                            selected_groups.Add(objFound);
                            if (!fromGridEcho)
                            {
                                // The single-object binding is cleared first, then the group is
                                // bound through SelectedObjects.
                                this.propertyGrid1.SelectedObject = null;
                                this.propertyGrid1.SelectedObjects = new object[] { objNodefound.Tag };
                            }
                        }
                    }
                    EnableTreeViewSelectionEvent = true;
                }
            }

            // The group-management menu item is enabled only for more than one selected object;
            // selected groups do not count toward this.
            this.manageInterfaceGroupToolStripMenuItem.Enabled = (selected_objs.Count > 1);

            // Only a replace that is not an echo forces a full grid refresh; additive selections
            // rely on the queued update instead.
            if (!fromGridEcho && !p_bis)
            {
                invokePropertyGridRefresh();
            }
            // The group-creation menu item follows UIGroupManager.CanCreateGroup for the current
            // objects, except when the function id is "1000".
            if (p_functId != "1000")      // solo se non global tree.
            {
                UpdateCreateInterfaceGroupToolStripMenuItem(this.UIGroupManager.CanCreateGroup(selected_objs));
            }

            // Only a replace expands the tree branch around the newly selected node.
            if (p_bis == false)
            {
                ExpandTreeViewBranch(tv2.SelectedNode);
            }

            // Posted to the message queue, so the save flags come back on only after the messages
            // posted before it have run, including a queued selection update.
            this.BeginInvoke(new MethodInvoker(() => {
                this.savePropertySelectedEnabled = true;
                this.saveCategoryStateEnabled = true;
            }));

            // After a real selection change, focus returns to the property the user last had
            // selected in the grid, if there was one.
            if (!fromGridEcho && this._lastSelectedPropertyLabel != null)
            {
                this.RestoreSelectedProperty();
            }
        }

        /// <summary>
        /// Handles a canvas deselection. The function node is matched only among the root's direct
        /// children, the page by index, and the object anywhere below that page. The matching
        /// object or group is then removed from the selection lists. Any missing tree, function,
        /// page or object node ends the method without changes.
        /// </summary>
        private void Elrivex_fromUIObjectDeselected(string p_functId, int p_page_index, string p_objId)
        {
            SelTrace("ENTER", "Elrivex_fromUIObjectDeselected functId=" + p_functId
                + " pageIndex=" + p_page_index + " objId=" + p_objId);
            var fromGridEcho = this._suppressUiEchoReselect || this.IsEchoFromOwnGridEdit(p_objId);
            Console.WriteLine("Deselected object: " + p_objId);

            // Clear a residual search highlight before the deselected node is located.
            if (this.SearchTextBoxHasValueToSearch)
            {
                // Clears the search filter first, so the deselected node can be found by key.
                this.ResetSearchTextBoxToDefaultStatus(true);
            }

            TreeView tv2;

            TryGetFocusedTreeNode(out TreeNode _, out tv2);

            if (tv2.Nodes.Count == 0)
            {
                return;
            }
            var nod = tv2.Nodes[0].Nodes.Find(p_functId, false);
            if (nod.Length == 0)
            {
                return;
            }
            var functNode = nod[0];

            var pageNodeFound = RetrieveNodeForPageInFunctionOrPopups(functNode, p_page_index);

            if (pageNodeFound == null)
            {
                return;
            }


            bool search_all_page_nodes = true;
            // searchAllChildren true finds the object even when it sits inside a group node below
            // the page.
            nod = pageNodeFound.Nodes.Find(p_objId, search_all_page_nodes);

            if (nod.Length == 0)
            {
                return;
            }

            var objNodeFound = nod[0];

            if (objNodeFound.Tag is UIflashObj)
            {
                selected_objs.Remove((UIflashObj)objNodeFound.Tag);
            }
            else if (objNodeFound.Tag is UIGroup)
            {
                selected_groups.Remove((UIGroup)objNodeFound.Tag);
            }

            var sel3 = selected_objs.OfType<Object>().Union(selected_groups.OfType<Object>()).ToArray();

            if (!fromGridEcho)
            {
                // Passes the page node as a fallback, so the grid shows the page when this removal
                // leaves the selection empty.
                QueueSelectionUiUpdate(pageNodeFound);   // deferred property grid update, falls back to the page node
            }
            // For function id "1000", the menu item gets a value cast from -1 instead of a result
            // from UIGroupManager.
            if (p_functId == "1000")
            {
                UpdateCreateInterfaceGroupToolStripMenuItem((AllowedAction)(-1));
            }
            else
            {
                UpdateCreateInterfaceGroupToolStripMenuItem(this.UIGroupManager.CanCreateGroup(selected_objs));
            }
        }
        /// <summary>
        /// Writes a numbered trace line only while the static SelTraceEnabled is set. The counter
        /// is incremented before printing, so each line gets the next number in sequence.
        /// </summary>
        void SelTrace(string where, string msg)
        {
            if (!Form1.SelTraceEnabled) return;
            Console.WriteLine("[SEL#" + (++Form1._selTraceSeq) + "] " + where + " | " + msg);
        }
        /// <summary>
        /// Gives a null-safe short description of a node: its text, its key and the type name of
        /// its tag.
        /// </summary>
        string NodeInfo(TreeNode n)
        {
            if (n == null) return "<null>";
            return "'" + n.Text + "' key=" + n.Name + " tag=" + (n.Tag == null ? "<null>" : n.Tag.GetType().Name);
        }
        // Queue the property grid update for the current selection. Requests are
        // coalesced and run via BeginInvoke after the current event has returned;
        // the last non-null fallback page node is kept for an empty selection.
        void QueueSelectionUiUpdate(TreeNode fallbackPageNode)
        {
            // The fallback is stored even when an update is already queued, so the last non-null
            // page node passed in is the one used.
            if (fallbackPageNode != null) _coalescedFallbackNode = fallbackPageNode;
            // Three calls within one event therefore post a single BeginInvoke, and the grid is
            // rebuilt once.
            if (_selectionUiUpdateQueued) return;
            _selectionUiUpdateQueued = true;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // The flag is cleared before the update runs, so a call made during the update
                // queues a new pass instead of being lost.
                _selectionUiUpdateQueued = false;
                this.ApplyCoalescedSelectionUiUpdate();
            }));
        }

        /// <summary>
        /// Binds the property grid to the merged selection. With nothing selected, the stored
        /// fallback page node is selected in the focused tree, with selection events off, and the
        /// grid shows the page. Without a fallback the grid is emptied. One item binds through
        /// SelectedObject and several through SelectedObjects. Any exception is swallowed so the
        /// posted callback cannot fail.
        /// </summary>
        void ApplyCoalescedSelectionUiUpdate()
        {
            try
            {
                // Union removes duplicates, so an entry that appears more than once is shown in
                // the grid only once.
                var sel3 = this.selected_objs.OfType<Object>().Union(this.selected_groups.OfType<Object>()).ToArray();
                SelTrace("ENTER", "ApplyCoalescedSelectionUiUpdate (async) selected_objs=" + this.selected_objs.Count + " selected_groups=" + this.selected_groups.Count + " fallback=" + NodeInfo(this._coalescedFallbackNode));
                if (sel3.Length == 0)
                {
                    this.TryGetFocusedTreeNode(out TreeNode _, out TreeView tvFocused);
                    var fallback = this._coalescedFallbackNode;
                    // The fallback is cleared once read, so it applies to this one update only.
                    this._coalescedFallbackNode = null;                                // consume
                    if (tvFocused != null && fallback != null)
                    {
                        EnableTreeViewSelectionEvent = false;
                        tvFocused.SelectedNode = fallback;
                        EnableTreeViewSelectionEvent = true;
                        this.propertyGrid1.SelectedObject = fallback.Tag;
                    }
                    else
                    {
                        this.propertyGrid1.SelectedObjects = null;
                    }
                }
                else if (sel3.Length == 1)
                {
                    this.propertyGrid1.SelectedObject = sel3[0];
                }
                else
                {
                    this.propertyGrid1.SelectedObjects = sel3;
                }
                this.UpdateCreateInterfaceGroupToolStripMenuItem(this.UIGroupManager.CanCreateGroup(this.selected_objs));
                this.propertyGrid1.Invalidate();
            }
            catch { }
        }

        // Coalesce property grid invalidations to at most one per batch.
        void QueuePropertyGridInvalidate()
        {
            // Ten position updates in one batch, for example, post a single Invalidate; the flag
            // is cleared inside the callback before the repaint.
            if (_propertyGridInvalidateQueued) return;
            _propertyGridInvalidateQueued = true;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                _propertyGridInvalidateQueued = false;
                try
                {
                    this.propertyGrid1.Invalidate();
                }
                catch { }
            }));
        }
    /// <summary>
    /// Applies a canvas move to the model object. The object is taken from selected_objs by guid,
    /// or else from the pro line tree by node key. A single move is applied on its own. A batch of
    /// objectsCount moves is wrapped in one undo transaction: with 3 objects, index 0 opens it and
    /// index 2 closes it and queues one grid repaint.
    /// </summary>
    private void Elrivex_fromUIObjectPositionChanged(string objectId, int objectX, int objectY, int objectIndex, int objectsCount)
        {
            // Moves made by the arrow-key handler are handled there.
            if (_isMovingFromArrowKeys)
            {
                return;
            }
            if (this.SearchTextBoxHasValueToSearch)
            {
                this.ResetSearchTextBoxToDefaultStatus(true);
            }
            // An empty batch carries nothing to move and returns before any lookup.
            if (objectsCount == 0)
            {
                return;
            }
            var obj = this.selected_objs.FirstOrDefault(o => o._guid == objectId);
            if (obj == null)
            {
                var nodes = this.proLineTreeView.Nodes.Find(objectId, true);
                if (nodes.Length == 0)
                {
                    // A lookup failure only shows a message box while a debugger is attached;
                    // otherwise the move is dropped without notice.
                    if (Debugger.IsAttached)
                    {
                        MessageBox.Show(this, $"Error moving object " + objectId + ": ensure that TreeNode key/name has same id.", "Elrivex_fromUIObjectPositionChanged", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                var node1 = nodes[0];
                if (!(node1.Tag is UIflashObj))
                {
                    if (Debugger.IsAttached)
                    {
                        MessageBox.Show(this, $"Error: found object {objectId} that is not UIFlashObject or derived, current object type is {node1.Tag?.GetType()}.", "Elrivex_fromUIObjectPositionChanged", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }

                obj = (UIflashObj)node1.Tag;
            }


            var pnt = new Point(objectX, objectY);
            // The second argument to SetPositionFromInside is true for a lone move and false for
            // moves inside a batch transaction.
            if (objectsCount == 1)
            {
                obj.SetPositionFromInside(pnt, true);
                return;
            }
            else
            {
                if (objectIndex == 0)
                {
                    StartUndoRedoTransaction(string.Empty);
                }

                obj.SetPositionFromInside(pnt, false);

                if (objectIndex == objectsCount - 1)
                {
                    EndUndoRedoTransaction();
                    QueuePropertyGridInvalidate();
                }
            }
        }

        /// <summary>
        /// Applies a canvas resize. It only acts when the pro line tree's selected node is at depth
        /// 3 or more and is not a group at depth 3. The resized object is either the selected
        /// node's object itself or a sibling whose key equals p_objId; otherwise nothing changes.
        /// </summary>
        private void Elrivex_fromUIObjectSizeChanged(string p_objId, int p_width, int p_height)
        {
            if (this.proLineTreeView.SelectedNode == null)
            {
                return;
            }
            if (this.proLineTreeView.SelectedNode.Level < 3)
            {
                return;
            }
            if ((this.proLineTreeView.SelectedNode.Level == 3) && (this.proLineTreeView.SelectedNode.Tag is UIGroup))
            {
                return;
            }


            UIflashObj obj = null;
            if (((UIflashObj)this.proLineTreeView.SelectedNode.Tag)._guid == p_objId)
            {
                obj = (UIflashObj)this.proLineTreeView.SelectedNode.Tag;
            }
            else
            {
                // A sibling is looked up by key under the selected node's parent, so an object
                // elsewhere in the tree is not resized.
                var nod2 = this.proLineTreeView.SelectedNode.Parent.Nodes[p_objId];
                if (nod2 != null)
                {
                    obj = (UIflashObj)nod2.Tag;
                }
            }

            if (obj != null)
            {
                obj.SetSizeFromInside(new Size(p_width, p_height), false);
            }
        }






        /// <summary>
        /// Reads the localized menu text for the current UI culture from the form's resources. It
        /// falls back to the built-in text when the lookup throws or returns an empty string.
        /// </summary>
        private string GetDefaultExportForProLineText()
        {
            try
            {
                var resManager = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
                var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                string text = resManager.GetString("ExportForProLineMenuItem.Text", culture);
                if (!string.IsNullOrEmpty(text)) { return text; }
            }
            catch { }
            return "Abilita servizio locale distribuzione progetto ProLine";
        }

        /// <summary>
        /// Same lookup as the pro line default, for the trend line menu item's resource key.
        /// </summary>
        private string GetDefaultExportForTrendLineText()
        {
            try
            {
                var resManager = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
                var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                string text = resManager.GetString("ExportForTrendLineMenuItem.Text", culture);
                if (!string.IsNullOrEmpty(text)) { return text; }
            }
            catch { }
            return "Abilita servizio locale distribuzione progetto TrendLine";
        }

        /// <summary>
        /// Toggles local distribution in pro line mode. If the server already runs in this mode,
        /// the click stops it. If it runs in trend line mode, the user must confirm the switch, and
        /// the running server is stopped before the new one starts.
        /// </summary>
        private void ExportForProLineMenuItem_Click(object sender, EventArgs e)
        {
            // Stoppa eventuale altro servizio in esecuzione
            if (m_webserver != null && m_webserver.IsRunning)
            {
                if (!_isLocalDistributionForTrendLine)
                {
                    // Stessa modalità: toggle off
                    stopWebServer();
                    return;
                }

                // Modalità TrendLine attiva, passo a ProLine
                string msg = string.Format(LordaLix.Properties.MyResources.ConfirmSwitchDistributionService_format, "TrendLine", "ProLine");
                if (MessageBox.Show(commonDefs.main_form, msg, LordaLix.Properties.MyResources.Text_caution,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                stopWebServer();
            }

            // The mode flag is set before the server starts, because
            // UpdateLocalDistributionMenuItems reads it to decide which item becomes the stop
            // item.
            _isLocalDistributionForTrendLine = false;

            try
            {
                // A false result and an exception both end in stopWebServer, which puts both menu
                // items back to their defaults; only the exception also shows an error box.
                if (startWebServer(false) == true)
                {
                    UpdateLocalDistributionMenuItems(true);
                    StartOrResetLocalDistributionTimer();
                }
                else
                {
                    stopWebServer();
                }
            }
            catch (Exception ex)
            {
                stopWebServer();
                MessageBox.Show(commonDefs.main_form, "Errore durante l'avvio del servizio: " + ex.Message, LordaLix.Properties.MyResources.MessageBox_error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of the pro line handler: same toggle and confirmation logic, with the mode flag
        /// set to true and startWebServer called with true.
        /// </summary>
        private void ExportForTrendLineMenuItem_Click(object sender, EventArgs e)
        {
            // Stoppa eventuale altro servizio in esecuzione
            if (m_webserver != null && m_webserver.IsRunning)
            {
                if (_isLocalDistributionForTrendLine)
                {
                    // Stessa modalità: toggle off
                    stopWebServer();
                    return;
                }

                // Modalità ProLine attiva, passo a TrendLine
                string msg = string.Format(LordaLix.Properties.MyResources.ConfirmSwitchDistributionService_format, "ProLine", "TrendLine");
                if (MessageBox.Show(commonDefs.main_form, msg, LordaLix.Properties.MyResources.Text_caution,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                stopWebServer();
            }

            _isLocalDistributionForTrendLine = true;

            try
            {
                if (startWebServer(true) == true)
                {
                    UpdateLocalDistributionMenuItems(true);
                    StartOrResetLocalDistributionTimer();
                }
                else
                {
                    stopWebServer();
                }
            }
            catch (Exception ex)
            {
                stopWebServer();
                MessageBox.Show(commonDefs.main_form, "Errore durante l'avvio del servizio: " + ex.Message, LordaLix.Properties.MyResources.MessageBox_error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }






        /// <summary>
        /// Stops local distribution. When called off the UI thread, it reposts itself with
        /// BeginInvoke and returns at once, so the stop happens later on the UI thread. It stops
        /// the auto-shutdown timer, kills the server and the download form and drops both
        /// references, swallowing any errors, then resets the URL, the status display and the menu
        /// items.
        /// </summary>
        private void stopWebServer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { stopWebServer(); }));
                return;
            }
            // Ferma anche il timer di auto-spegnimento: stop consapevole.
            try { if (localDistributionAutoShutdownTimer != null) localDistributionAutoShutdownTimer.Stop(); } catch { }
            // The expiry time is reset to DateTime.MinValue together with the stopped timer.
            _localDistributionExpiresAt = DateTime.MinValue;
            try
            {
                if (m_webserver != null)
                {
                    m_webserver.KillServer();
                    m_webserver = null;
                }
                if (_intDownloadForm != null)
                {
                    _intDownloadForm.Kill();
                    _intDownloadForm = null;
                }
            }
            catch { }
            // The URL is cleared before the menu update, so no later tooltip can show the old
            // address.
            webserver_url = string.Empty;
            SetOrRefreshServerStatus(false);
            UpdateLocalDistributionMenuItems(false);
        }

        /// <summary>
        /// Sets the text, icon and tooltip of both distribution menu items, marshalling to the UI
        /// thread first when needed. While the server runs, the item for the active mode becomes a
        /// stop item, and the other item shows its default text; when stopped, both show their
        /// defaults. Both items are left enabled in every case.
        /// </summary>
        private void UpdateLocalDistributionMenuItems(bool isRunning)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { UpdateLocalDistributionMenuItems(isRunning); }));
                return;
            }

            if (isRunning)
            {
                if (!_isLocalDistributionForTrendLine)
                {
                    // Modalità ProLine attiva: ProLine item = stop servizio, TrendLine item = default
                    if (this.ExportForProLineMenuItem != null)
                    {
                        string text = string.Format(LordaLix.Properties.MyResources.StopLocalDistributionService_format, "ProLine");
                        this.ExportForProLineMenuItem.Text = text;
                        this.ExportForProLineMenuItem.Image = Properties.Resources.tabletserver_stopped;
                        // The tooltip repeats the stop text and adds the server URL in parentheses
                        // when one is set.
                        this.ExportForProLineMenuItem.ToolTipText = !string.IsNullOrEmpty(webserver_url) ? text + " (" + webserver_url + ")" : text;
                        this.ExportForProLineMenuItem.Enabled = true;
                    }
                    if (this.ExportForTrendLineMenuItem != null)
                    {
                        this.ExportForTrendLineMenuItem.Text = GetDefaultExportForTrendLineText();
                        this.ExportForTrendLineMenuItem.Image = Properties.Resources.export_trendline;
                        this.ExportForTrendLineMenuItem.ToolTipText = string.Empty;
                        this.ExportForTrendLineMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // Modalità TrendLine attiva: TrendLine item = stop servizio, ProLine item = default
                    if (this.ExportForTrendLineMenuItem != null)
                    {
                        string text = string.Format(LordaLix.Properties.MyResources.StopLocalDistributionService_format, "TrendLine");
                        this.ExportForTrendLineMenuItem.Text = text;
                        this.ExportForTrendLineMenuItem.Image = Properties.Resources.tabletserver_stopped;
                        this.ExportForTrendLineMenuItem.ToolTipText = !string.IsNullOrEmpty(webserver_url) ? text + " (" + webserver_url + ")" : text;
                        this.ExportForTrendLineMenuItem.Enabled = true;
                    }
                    if (this.ExportForProLineMenuItem != null)
                    {
                        this.ExportForProLineMenuItem.Text = GetDefaultExportForProLineText();
                        this.ExportForProLineMenuItem.Image = Properties.Resources.export_proline;
                        this.ExportForProLineMenuItem.ToolTipText = string.Empty;
                        this.ExportForProLineMenuItem.Enabled = true;
                    }
                }
            }
            else
            {
                // When not running, both items get their default text and icon and an empty
                // tooltip, whichever mode was active before.
                if (this.ExportForProLineMenuItem != null)
                {
                    this.ExportForProLineMenuItem.Text = GetDefaultExportForProLineText();
                    this.ExportForProLineMenuItem.Image = Properties.Resources.export_proline;
                    this.ExportForProLineMenuItem.ToolTipText = string.Empty;
                    this.ExportForProLineMenuItem.Enabled = true;
                }

                if (this.ExportForTrendLineMenuItem != null)
                {
                    this.ExportForTrendLineMenuItem.Text = GetDefaultExportForTrendLineText();
                    this.ExportForTrendLineMenuItem.Image = Properties.Resources.export_trendline;
                    this.ExportForTrendLineMenuItem.ToolTipText = string.Empty;
                    this.ExportForTrendLineMenuItem.Enabled = true;
                }
            }
        }
    }
}
