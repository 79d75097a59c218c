/*
 * Handles the main form's keyboard shortcuts and several menu handlers, and reorders nodes in the
 * form's tree views. ProcessCmdKey tests each key in a fixed order: search box focus, then Tab,
 * Shift+F and Shift+Tab, then keys aimed at the property grid, then Ctrl shortcuts, then plain
 * arrows, Delete and Insert. A key is consumed when a branch returns true. The menu handlers pass
 * z-order, alignment, grid-layout and select-all commands to form methods and to elrivex. A node
 * reorder clamps the target index and moves the TreeNode. It then moves the matching XML node next
 * to a sibling's XML node and, for interface trees, compares order keys from before and after the
 * move to call elrivex's "frontward" methods. While a node moves, EnableTreeViewSelectionEvent is
 * turned off and the previous selection is restored afterwards.
 */
using commComponents;
using LordaLix;
using LordaLix.Properties;
using Pulsar.UI.Controls;
using sysComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using UIComponents;
using UIComponents.UIGroups;
using calnoRel;

namespace LordaLix
{
    public partial class Form1 : Form
    {
        #region KeyPressEventHandling

        /// <summary>
        /// Returns true when a key is consumed. The checks run in order, and the order matters: Tab
        /// and Shift+Tab navigation return early only when a move actually happened, otherwise they
        /// fall through. Property-grid handling of Up/Down and Ctrl+A runs before the Ctrl switch,
        /// so Ctrl+A inside the grid never reaches select-all-objects.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // With the search box focused, every key, Ctrl shortcuts included, gets default
            // processing, so typing there never triggers the commands below.
            if (searchTextBox.Focused)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            TreeNode focusedNode;
            TreeView focusedTreeView;
            // The focused node and tree are read once here and reused by Tab, Ctrl+G, the arrow
            // keys and Delete. Either may be null when no tree node has focus.
            TryGetFocusedTreeNode(out focusedNode, out focusedTreeView);

            // keyData must equal Keys.Tab exactly, so Tab with any modifier skips this block
            // (Shift+Tab has its own block below).
            if (keyData == Keys.Tab)
            {
                if (propertyGrid1.ContainsFocus)
                {
                    Control focusedControl = FindFocusedControl(propertyGrid1);
                    // Item-to-item Tab navigation only runs when the focused control's direct base
                    // type is not Control. When SelectNextPropertyGridItem returns false at the
                    // last item, the key falls through to the later checks.
                    if (focusedControl != null && focusedControl.GetType().BaseType != typeof(Control))
                    {
                        if (SelectNextPropertyGridItem(true)) return true;
                    }
                }
                else
                {
                    // In a tree, Tab moves the selection to the next visible node. On the last
                    // visible node nothing moves and the key falls through.
                    if (focusedNode != null && SelectNextTreeViewItemActive(true))
                    {
                        return true;
                    }
                }
            }

            // Shift+F jumps to the search box unless a text field should receive the capital
            // letter instead.
            if (keyData == (Keys.F | Keys.Shift))
            {
                if (propertyGrid1.ContainsFocus)
                {
                    Control focusedControl = FindFocusedControl(propertyGrid1);
                    if (focusedControl != null)
                    {
                        // For a TextBox-derived grid editor, returning false leaves the key
                        // unhandled here so the editor can type the letter.
                        if (focusedControl.GetType().BaseType == typeof(TextBox))
                        {
                            return false;
                        }
                        else
                        {
                            searchTextBox.Focus();
                            return true;
                        }
                    }
                }
                else
                {
                    // Text fields, including native editors such as a tree label editor, keep the key.
                    Control keyTarget = Control.FromHandle(msg.HWnd);
                    if (!searchTextBox.Focused && keyTarget != null && !(keyTarget is TextBoxBase))
                    {
                        searchTextBox.Focus();
                        return true;
                    }
                    else return false;
                }
            }

            // Shift+Tab mirrors the Tab block above, stepping backwards through grid items or
            // visible tree nodes.
            if (keyData == (Keys.Shift | Keys.Tab))
            {
                if (propertyGrid1.ContainsFocus)
                {
                    Control focusedControl = FindFocusedControl(propertyGrid1);
                    if (focusedControl != null && focusedControl.GetType().BaseType != typeof(Control))
                    {
                        if (SelectNextPropertyGridItem(false)) return true;
                    }
                }
                else
                {
                    if (focusedNode != null && SelectNextTreeViewItemActive(false))
                    {
                        return true;
                    }
                }
            }

            // From here the property grid gets the remaining keys before the Ctrl shortcuts run,
            // as long as it contains focus and a focused control is found inside it.
            if (propertyGrid1.ContainsFocus)
            {
                Control focusedControl = FindFocusedControl(propertyGrid1);
                if (focusedControl != null)
                {
                    if (keyData == Keys.Up || keyData == Keys.Down)
                    {
                        // Since the mouse hovering over PropertyGrid editor control doesn't mean the user always manipulats the UIObject with the mouse.
                        if (propertyGrid1.SelectedGridItem?.Value != null)
                        {
                            // Up steps the selected value by +1 and Down by -1, passed to
                            // TryChangeSelectedGridItemValue.
                            int value = keyData == Keys.Up ? 1 : -1;

                            // Prevent changing the text of TextBox by Up/Down key
                            if (focusedControl.GetType().BaseType == typeof(TextBox))
                            {
                                // For a text editor, the key is consumed when the value was
                                // stepped. When it was not, the key is still swallowed unless the
                                // property is an enum, which falls through to default processing
                                // below.
                                if (TryChangeSelectedGridItemValue(value, focusedControl))
                                {
                                    return true;
                                }
                                else if (!(propertyGrid1.SelectedGridItem.PropertyDescriptor?.PropertyType?.IsEnum ?? false))
                                {
                                    return true;
                                }
                            }

                            //Let the PropertyGrid control process the key as default first and get the default return value.
                            bool result = base.ProcessCmdKey(ref msg, keyData);

                            // After PropertyGrid control processed the key, find the editorControl out on a/the delegated thread. 
                            // And let it get focused for further user manipulation.
                            propertyGrid1.BeginInvoke(new System.Action(() =>
                            {
                                Control editorControl = FindPropertyGridEditor(propertyGrid1);
                                if (editorControl != null)
                                {
                                    editorControl.Focus();
                                }
                                else
                                {
                                    FindFocusedControl(propertyGrid1)?.Focus();
                                }
                            }));

                            return result;
                        }
                        else
                        {
                            // With no selected value, default processing is not run and the
                            // IsInputKey result is returned.
                            return base.IsInputKey(keyData);
                        }
                    }

                    TextBoxBase textBoxBase = focusedControl as TextBoxBase;
                    if (textBoxBase != null)
                    {
                        // Capturing ctrl+A for the selected text in the TextBox focused.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (keyData & (Keys.KeyCode)) == Keys.A)
                        {
                            textBoxBase.SelectAll();
                            return true;
                        }
                        else
                        {
                            // Any other key in a grid text editor returns here, so Ctrl shortcuts
                            // such as Ctrl+S or Ctrl+Z are not run while editing a grid text
                            // value.
                            return base.ProcessCmdKey(ref msg, keyData);
                        }

                    }
                    else
                    {
                        // Capturing ctrl+A on PropertyGrid to prevent switching to the other area.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (keyData & (Keys.KeyCode)) == Keys.A)
                        {
                            return true;
                        }
                    }
                }
            }

            // The Ctrl test reads the live keyboard state from Control.ModifierKeys, while the
            // switch masks keyData with Keys.KeyCode. So Ctrl+Shift+V still matches the V case.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                switch ((keyData & (Keys.KeyCode)))
                {
                    // Duplicate page
                    case Keys.D:
                        {
                            DuplicateMainEntryPoint();
                            return true;

                        }
                    // New page
                    case Keys.N:
                        {

                            // An open editor reported by commonDefs.IsEtsEditorVisible is closed
                            // before the wizard opens.
                            if (commonDefs.IsEtsEditorVisible)
                            {
                                ETSStopLight.CloseETS();
                            }

                            // The wizard is cleared, reset to step 1 and the search box reset
                            // before ShowDialog blocks. After the dialog closes, the paste button
                            // is enabled when the clipboard manager still holds live items.
                            _wizardForm.ClearAllItems();
                            _wizardForm.DrawStep1();
                            ResetSearchTextBoxToDefaultStatus(true);
                            _wizardForm.ShowDialog();

                            if (_clipboardManager.ClipboardLiveItems.Count > 0)
                            {
                                pasteToolStripButton.Enabled = true;
                            }
                            return true;
                        }
                    // Open
                    case Keys.O:
                        {
                            OpenOrBringToFrontProjectManager(false);
                            return true;
                        }
                    // Save
                    case Keys.S:
                        {
                            Save();
                            return true;
                        }
                    // Show Search ToolWindow
                    case Keys.F:
                        {
                            ShowSearchToolWindow();
                            return true;
                        }
                    // Group/UnGroup UI Objects
                    case Keys.G:
                        {
                            // Ctrl+G does nothing in trendLineTreeView and is not consumed there.
                            if (focusedTreeView == this.trendLineTreeView)
                            {
                                return base.IsInputKey(keyData);
                            }
                            // Objects plus groups selected sets the Add action. Objects only lets
                            // UIGroupManager.CanCreateGroup choose the action. Groups only sets
                            // Remove. The menu click handler then carries it out. With nothing
                            // selected, the key is still consumed.
                            if (selected_objs.Count > 0 && selected_groups.Count > 0)
                            {
                                UpdateCreateInterfaceGroupToolStripMenuItem(AllowedAction.Add);
                                UpdateInterfaceGroupToolStripMenuItem_Click(this, new EventArgs());
                            }
                            else if (selected_objs.Count > 0)
                            {
                                AllowedAction action = UIGroupManager.CanCreateGroup(selected_objs);
                                UpdateCreateInterfaceGroupToolStripMenuItem(action);
                                UpdateInterfaceGroupToolStripMenuItem_Click(this, new EventArgs());
                            }
                            else if (selected_groups.Count > 0)
                            {
                                UpdateCreateInterfaceGroupToolStripMenuItem(AllowedAction.Remove);
                                UpdateInterfaceGroupToolStripMenuItem_Click(this, new EventArgs());
                            }

                            return true;
                        }
                    // Show Add Objects Form
                    case Keys.Space:
                        {
                            ShowAddObjectsWindow(GetTabType());
                            return true;
                        }

                    // select all
                    case Keys.A:
                        {
                            selectAllObjectsToolStripMenuItem_Click(null, null);
                            return true;
                        }
                    //Delete all objects
                    case Keys.Delete:
                        {
                            removeSuffixes();
                            return true;
                        }
                    case Keys.C:
                        {
                            copyUImenuItem_Click(null, null);
                            return true;
                        }
                    // Ctrl+Insert and Ctrl+V share the paste call with first argument true; Ctrl+W
                    // below passes false. In each case the second argument tells whether Shift is
                    // also held.
                    case Keys.Insert:
                    case Keys.V:
                        {
                            pasteUImenuItem_Action(true, (ModifierKeys & Keys.Shift) == Keys.Shift);
                            return true;
                        }

                    case Keys.P: // Toggle Snap
                        {
                            SnapEnabled = !SnapEnabled;
                            return true;
                        }
                    case Keys.W:
                        {
                            pasteUImenuItem_Action(false, (ModifierKeys & Keys.Shift) == Keys.Shift);
                            return true;
                        }
                    case Keys.Z:
                        {
                            Undo();
                            return true;
                        }
                    case Keys.Y:
                        {
                            // Redo runs only while the redo button is enabled, but Ctrl+Y is
                            // consumed either way.
                            if (redoToolStripButton.Enabled) Redo();
                            return true;
                        }
                    case Keys.Add:
                        {
                            zoomInBtn_Click(null, null);
                            return true;
                        }
                    case Keys.Subtract:
                        {
                            zoomOutBtn_Click(null, null);
                            return true;
                        }
                    // Ctrl+arrow keys scroll panel1 by 7 per press: negative values go left or up,
                    // positive values go right or down.
                    case Keys.Left:
                        {
                            this.panel1.HorizontalScrollOf(-7);
                            return true;
                        }
                    case Keys.Up:
                        {
                            this.panel1.VerticalScrollOf(-7);
                            return true;
                        }
                    case Keys.Right:
                        {
                            this.panel1.HorizontalScrollOf(7);
                            return true;
                        }
                    case Keys.Down:
                        {
                            this.panel1.VerticalScrollOf(7);
                            return true;
                        }
                    case Keys.F1: //Help file F1
                        {
                            pulsarTitleBar_HelpRequested(this, null);
                            return true;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            else
            {
                // Without Ctrl, arrow keys nudge the selected objects. Delete and Insert map to
                // cancel, copy and paste depending on Shift.
                switch ((keyData & (Keys.KeyCode)) )
                {
                    case Keys.Left:
                        {
                            // Objects move only when the selected node is below level 2. In
                            // addition, either the tree is not the pro-line tree or the node's
                            // parent is tagged PopupItem. Shift (alone, since ModifierKeys is
                            // compared for equality) moves 5 steps, otherwise 1. For example,
                            // Shift+Left calls MoveSelectedObjectsFromArrowKeys(true, -5). When
                            // the conditions fail, the key falls to the final return.
                            if (focusedTreeView?.SelectedNode?.Level > 2)
                            {

                                Type type = focusedNode.Parent.Tag?.GetType();
                                if (focusedTreeView.SelectedNode != null )
                                {
                                    if ((!this.IsProLineTreeView || (type == typeof(PopupItem))))
                                    {
                                        if (ModifierKeys == Keys.Shift)
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(true, -5);
                                        }
                                        else
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(true, -1);
                                        }
                                        return true;
                                    } 
                                }

                            }
                            break;
                        }
                    // Right mirrors Left with positive steps; the first argument true selects the
                    // horizontal direction.
                    case Keys.Right:
                        {
                            if (focusedTreeView?.SelectedNode?.Level > 2)
                            {

                                Type type = focusedNode.Parent.Tag?.GetType();
                                if (focusedTreeView.SelectedNode != null )
                                {
                                    if ((!this.IsProLineTreeView || (type == typeof(PopupItem))))
                                    {
                                        if (ModifierKeys == Keys.Shift)
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(true, 5);
                                        }
                                        else
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(true, 1);
                                        }
                                        return true;

                                    }
                                }

                            }
                            break;
                        }
                    // Up and Down pass false as the first argument, with negative steps for Up and
                    // positive for Down.
                    case Keys.Up:
                        {
                            if (focusedTreeView?.SelectedNode?.Level > 2)
                            {

                                Type type = focusedNode.Parent.Tag?.GetType();
                                if (focusedTreeView.SelectedNode != null)
                                {
                                    if ((!this.IsProLineTreeView || (type == typeof(PopupItem))))
                                    {

                                        if (ModifierKeys == Keys.Shift)
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(false, -5);
                                        }
                                        else
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(false, -1);
                                        }
                                        return true;

                                    }
                                }

                            }
                            break;
                        }
                    case Keys.Down:
                        {
                            if (focusedTreeView?.SelectedNode?.Level > 2)
                            {

                                Type type = focusedNode.Parent.Tag?.GetType();
                                if (focusedTreeView.SelectedNode != null)
                                {
                                    if ((!this.IsProLineTreeView || (type == typeof(PopupItem))))
                                    {
                                        if (ModifierKeys == Keys.Shift)
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(false, 5);
                                        }
                                        else
                                        {
                                            this.MoveSelectedObjectsFromArrowKeys(false, 1);
                                        }
                                        return true;

                                    }
                                }

                            }
                            break;
                        }
                        // copy
                    case Keys.Delete:
                        {
                            // Shift+Delete runs copy. Plain Delete cancels the selected objects
                            // only when a tree node has focus, otherwise it falls through.
                            if (ModifierKeys == Keys.Shift)
                            {
                                copyUImenuItem_Click(null, null);
                                return true;
                            }
                            if (focusedNode != null)
                            {
                                CancelObjects();
                                return true;
                            }

                            break;
                        }
                    // paste
                    case Keys.Insert:
                        {
                            // Shift+Insert pastes through the click handler. Plain Insert is not
                            // handled here.
                            if (ModifierKeys == Keys.Shift)
                            {
                                pasteUImenuItem_Click(null, null);
                                return true;
                            }
                            break;
                        }
                }
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Moves the property grid selection one row forward or back among the visible property
        /// rows. It climbs to the root item, flattens the rows in display order, then steps by one.
        /// It returns false at either end without wrapping, so Tab can fall through. For example,
        /// with 5 rows and the selection at index 4, moving forward gives index 5, which is not
        /// less than 5, so false. If the selection is not in the list, IndexOf gives -1: forward
        /// selects row 0, backward gives -2 and returns false.
        /// </summary>
        private bool SelectNextPropertyGridItem(bool increase)
        {
            GridItem selectedGridItem = propertyGrid1.SelectedGridItem;
            if (selectedGridItem == null) return false;
            GridItem rootItem = selectedGridItem;
            while (rootItem != null && rootItem.GridItemType != GridItemType.Root) rootItem = rootItem.Parent;

            List<GridItem> items = new List<GridItem>();
            FindPropertyGridItems(rootItem, items);

            int targetIndex = items.IndexOf(selectedGridItem);

            if (increase)
            {
                targetIndex++;
                if (targetIndex < items.Count)
                {
                    // The target's parent categories are expanded before selecting it, so the
                    // selected row is shown.
                    ExpandItemCategory(items[targetIndex]);
                    propertyGrid1.SelectedGridItem = items[targetIndex];
                    return true;
                }
                else return false;
            }
            else
            {
                targetIndex--;
                if (targetIndex >= 0)
                {
                    ExpandItemCategory(items[targetIndex]);
                    propertyGrid1.SelectedGridItem = items[targetIndex];
                    return true;
                }
                else return false;
            }
        }

        // Expand the Category of the GV(GridItemType.Property) items in PropertyGrid.
        public static void ExpandItemCategory(GridItem item)
        {
            GridItem parent = item?.Parent;
            while (parent != null && parent.GridItemType != GridItemType.Root)
            {
                if (!parent.Expanded)
                {
                    parent.Expanded = true;
                }
                parent = parent.Parent;
            }
        }

        /// <summary>
        /// Focus is looked up again and the selection moves to the next or previous visible node,
        /// so children of collapsed nodes are skipped. Callers first check that a focused node
        /// exists, since it is dereferenced without a null check. Returns false at the first or
        /// last visible node.
        /// </summary>
        private bool SelectNextTreeViewItemActive(bool increase)
        {
            TreeNode targetNode = null;

            TreeNode focusedNode;
            TreeView focusedTreeView;
            TryGetFocusedTreeNode(out focusedNode, out focusedTreeView);

            if (increase)
            {
                targetNode = focusedNode.NextVisibleNode;
            }
            else
            {
                targetNode = focusedNode.PrevVisibleNode;
            }

            if (targetNode != null)
            {
                focusedTreeView.SelectedNode = targetNode;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Depth-first walk that collects Property items in display order. Root and Category items
        /// add only their children. A Property is added and its children are visited only when it
        /// is expanded, so the list matches the visible rows. ArrayValue and any other item types
        /// are skipped.
        /// </summary>
        private void FindPropertyGridItems(GridItem item, List<GridItem> gridItems)
        {
            switch (item.GridItemType)
            {
                default:
                    break;

                case GridItemType.Category:
                case GridItemType.Root:

                    foreach (GridItem subItem in item.GridItems)
                    {
                        FindPropertyGridItems(subItem, gridItems);
                    }
                    break;

                case GridItemType.Property:

                    gridItems.Add(item);
                    if (item.Expanded)
                    {
                        foreach (GridItem subItem in item.GridItems)
                        {
                            FindPropertyGridItems(subItem, gridItems);
                        }
                    }
                    break;

                case GridItemType.ArrayValue:
                    break;
            }
        }

        #endregion

        #region EventHandling

        /// <summary>Opens the help page: Ctrl+F1 and the title bar's help button.</summary>
        private void pulsarTitleBar_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Exceptions from launching the help page are swallowed, so a failed launch does not
            // escape the key or help event handler.
            try
            {
                System.Diagnostics.Process.Start("https://wiki.helpdocs.example/doku.php?id=start");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches status strip items to image-only when the form, not the strip, is narrower than
        /// WORKING_AREA_BOTTON_STATUS_STRIP_MINIMUM_SIZE, and back to image and text otherwise.
        /// toolStripStatusLabel2 stays image-only in both branches. Nothing changes while the strip
        /// is hidden.
        /// </summary>
        private void m_StatusStrip_Resize(object sender, EventArgs e)
        {
            if (m_StatusStrip.Visible)
            {
                if (this.Size.Width < WORKING_AREA_BOTTON_STATUS_STRIP_MINIMUM_SIZE)
                {
                    pageRatioButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    intRatioButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    intOrientationBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    intThemeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStripStatusLabel2.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStripSizeSel.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
                else
                {
                    pageRatioButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    intRatioButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    intOrientationBtn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    intThemeButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    toolStripStatusLabel2.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStripSizeSel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
        }

        private void windowBottonStatusStrip_Resize(object sender, EventArgs e)
        {
            OnResizingWindowBottonStatusStrip();
        }

        private void deleteObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelObjects();
        }

        /// <summary>
        /// Selects every object of one page. The level of the focused node decides where the page
        /// and function are found: level 4 uses the grandparent, level 3 the parent or grandparent,
        /// level 2 the node itself, level 1 its first child. Each break exits only the switch, so
        /// ResumeLayout always runs after SuspendLayout. The early return for a missing tree comes
        /// before SuspendLayout.
        /// </summary>
        private void selectAllObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode;
            TreeView focusedTreeView;
            TryGetFocusedTreeNode(out selectedNode, out focusedTreeView);
            if (focusedTreeView == null) return;
            focusedTreeView.SuspendLayout();
            if (selectedNode != null)
            {
                switch (selectedNode.Level)
                {
                    case 4: //object selected
                        {
                            // At levels 2 to 4 the object selection is cleared first, so it stays
                            // cleared even when a missing page or function tag ends the case
                            // early.
                            selected_objs.Clear();
                            Pagina_class page = selectedNode.Parent?.Parent?.Tag as Pagina_class; // Tag = Pagina_class
                            if (page == null)
                            {
                                break;
                            }
                            selected_page = page;
                            // The function comes from the parent of the page's own tr_node, not
                            // from the focused node's ancestors.
                            FunctionBaseClass function = selected_page.tr_node?.Parent?.Tag as FunctionBaseClass;
                            if (function == null)
                            {
                                break;
                            }
                            selected_function = function;
                            elrivex.selectAllObjectsOfPage(selected_function._index, selected_page.m_index);
                            break;
                        }
                    case 3: //page selected
                        {
                            selected_objs.Clear();
                            Pagina_class page = selectedNode.Parent?.Tag as Pagina_class ?? selectedNode.Parent?.Parent?.Tag as Pagina_class; // Tag =  Pagina_class
                            if (page == null)
                            {
                                break;
                            }
                            selected_page = page;
                            FunctionBaseClass function = selected_page.tr_node?.Parent?.Tag as FunctionBaseClass;
                            int functionIndex;
                            if (function != null)
                            {
                                selected_function = function;
                                functionIndex = selected_function.index;
                            }
                            else
                            {
                                // A page with no function above it is handled with
                                // QT_POPUPS_FUNCTION as its function index.
                                functionIndex = QT_POPUPS_FUNCTION;
                            }

                            elrivex.selectAllObjectsOfPage(functionIndex, selected_page.m_index);
                            break;
                        }
                    case 2: //single page selected
                        {
                            selected_objs.Clear();
                            Pagina_class page = selectedNode.Tag as Pagina_class; // Tag =  Pagina_class => SelectedPageNode
                            if (page == null)
                            {
                                break;
                            }
                            selected_page = page;
                            // A page tagged PopupItem also uses QT_POPUPS_FUNCTION instead of
                            // looking up a parent function.
                            if (selectedNode.Tag is PopupItem)
                            {
                                elrivex.selectAllObjectsOfPage(QT_POPUPS_FUNCTION, selected_page.m_index);
                            }
                            else
                            {
                                FunctionBaseClass function = selectedNode.Parent?.Tag as FunctionBaseClass; // Tag = FunctionBaseClass
                                if (function == null)
                                {
                                    break;
                                }
                                selected_function = function;
                                elrivex.selectAllObjectsOfPage(selected_function._index, selected_page.m_index);
                            }
                            break;
                        }
                    case 1: //function selected
                        {
                            // For a function node, nothing is cleared or selected unless its first
                            // child is a page and the node itself is tagged with a function.
                            if (selectedNode.Nodes.Count > 0)
                            {
                                Pagina_class page = selectedNode.Nodes[0].Tag as Pagina_class; // Tag =  Pagina_class => if the Node.Level == 2 => node.Nodes[0] : SelectedPageNode
                                if (page != null)
                                {
                                    FunctionBaseClass function = selectedNode.Tag as FunctionBaseClass; // Tag = FunctionBaseClass
                                    if (function != null)
                                    {
                                        selected_objs.Clear();
                                        selected_page = page;
                                        selected_function = function;
                                        elrivex.selectAllObjectsOfPage(selected_function._index, selected_page.m_index);
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            focusedTreeView.ResumeLayout();
        }

        private void bringToTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjTopMost();
        }

        private void bringUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjTop();
        }

        private void sendDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBottom();
        }

        private void sendToBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBottomMost();
        }

        private void bringForwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjForward(sender, e);
        }

        private void sendBackwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBackward(sender, e);
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjFront(sender, e);
        }
        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjBack(sender, e);
        }
        private void centerHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_CENTER4_HORIZONTAL);
        }

        private void centerVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_CENTER4_VERTICAL);
        }

        private void alignRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_RIGHT);
        }

        private void alignCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_CENTER);
        }

        private void alignLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_LEFT);
        }

        private void alignTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_TOP);
        }

        private void alignMiddleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_MIDDLE);
        }

        private void alignBottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_BOTTOM);
        }

        private void spaceHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_SPACE4_HORIZONTAL);
        }

        private void spaceVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setObjAlign(ALIGN4.ALIGN_SPACE4_VERTICAL);
        }

        /// <summary>
        /// Does nothing without selected objects. The dialog is seeded with limits from
        /// GetGridLayoutContext, the arrangement runs only when it returns OK, and the using block
        /// disposes the dialog either way.
        /// </summary>
        private void gridLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selected_objs == null || selected_objs.Count == 0) return;

            using (ArrangeObjInTableUI dlg = new ArrangeObjInTableUI())
            {
                GetGridLayoutContext(out var maxCols, out var maxRows, out var maxSize, out var maxX, out var maxY,
                    out var minX, out var minY);
                dlg.SetContext(maxCols, maxRows, maxSize, maxX, maxY, minX, minY);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ArrangeSelectedObjectsInGrid(dlg.Rows, dlg.Cols, dlg.ColSpacing, dlg.RowSpacing, dlg.PortraitOrder,
                        dlg.FillPage);
                }
            }
        }

        #endregion

        #region TreeView Node Reordering

        /// <summary>
        /// Only functions, pages, objects and groups that have a parent can be moved. Root nodes,
        /// untagged nodes, the popup manager and mibera are excluded.
        /// </summary>
        private static bool CanReorderInterfaceNode(TreeNode node)
        {
            if (node?.Parent == null || node.Tag == null)
            {
                return false;
            }
            if (node.Tag is PopupItemManager || node.Tag is SysGenericObj)
            {
                return false;
            }
            return node.Tag is FunctionBaseClass || node.Tag is Pagina_class || node.Tag is UIflashObj
                   || node.Tag is UIGroup;
        }

        /// <summary>
        /// When the first sibling is the PopupItemManager, index 0 is reserved for it. For example,
        /// with siblings [manager, A, B], moving B to index 0 is clamped to 1.
        /// </summary>
        private static int GetMinReorderIndex(TreeNode node)
        {
            TreeNodeCollection siblings = node.Parent.Nodes;
            if (siblings.Count > 0 && siblings[0].Tag is PopupItemManager)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// A system node needs a parent tree node and a SysGenericObj tag whose XML node has a
        /// parent, because the XML move needs that parent to reinsert it.
        /// </summary>
        private static bool CanReorderSystemNode(TreeNode node)
        {
            if (node?.Parent == null)
            {
                return false;
            }
            SysGenericObj obj = node.Tag as SysGenericObj;
            return obj != null && obj.my_node?.ParentNode != null;
        }

        /// <summary>
        /// systemTreeView uses the system rules; every other tree uses the interface rules.
        /// </summary>
        private bool CanReorderTreeNode(TreeView tree, TreeNode node)
        {
            return tree == systemTreeView ? CanReorderSystemNode(node) : CanReorderInterfaceNode(node);
        }

        private void MoveTreeNodeToIndex(TreeView tree, TreeNode node, int newIndex)
        {
            if (tree == systemTreeView)
            {
                MoveSystemNodeToIndex(node, newIndex);
            }
            else
            {
                MoveInterfaceNodeToIndex(tree, node, newIndex);
            }
        }

        /// <summary>
        /// The target index is clamped to 0..Count-1. For example, with 4 siblings, 9 becomes 3 and
        /// -2 becomes 0. A move to the current index does nothing. Remove followed by Insert at the
        /// clamped index leaves the node at exactly that final position.
        /// </summary>
        private void MoveSystemNodeToIndex(TreeNode node, int newIndex)
        {
            if (!CanReorderSystemNode(node))
            {
                return;
            }

            TreeNode parent = node.Parent;
            // Only the TreeView and the XML documents are reordered here.
            newIndex = Math.Max(0, Math.Min(newIndex, parent.Nodes.Count - 1));
            if (newIndex == node.Index)
            {
                return;
            }

            TreeNode wasSelected = systemTreeView.SelectedNode;
            // Selection events stay off while nodes are removed, inserted and reselected, and the
            // finally block turns them back on even if a step throws.
            EnableTreeViewSelectionEvent = false;
            try
            {
                systemTreeView.BeginUpdate();
                try
                {
                    parent.Nodes.Remove(node);
                    parent.Nodes.Insert(newIndex, node);
                }
                finally
                {
                    systemTreeView.EndUpdate();
                }

                MoveInterfaceNodeXml(node);
                // The previous selection is restored only if that node still belongs to this tree.
                if (wasSelected != null && wasSelected.TreeView == systemTreeView)
                {
                    systemTreeView.SelectedNode = wasSelected;
                }
            }
            finally
            {
                EnableTreeViewSelectionEvent = true;
            }
        }

        /// <summary>
        /// Maps a node's tag to its XML node. A group computes its node through
        /// GetCurrentGroupXmlNode; a null or unknown tag gives null.
        /// </summary>
        private static XmlNode GetInterfaceNodeXml(TreeNode node)
        {
            switch (node?.Tag)
            {
                case SysGenericObj obj:
                    return obj.my_node;
                case UIGroup group:
                    return group.GetCurrentGroupXmlNode();
                case UIflashObj uiObj:
                    return uiObj.my_node;
                case Pagina_class page:
                    return page.my_node;
                case FunctionBaseClass function:
                    return function.my_node;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same move steps as the system version, with the popup manager's reserved index used as
        /// the lower bound. After the move, the engine order is also synced for objects, groups,
        /// pages and functions.
        /// </summary>
        private void MoveInterfaceNodeToIndex(TreeView tree, TreeNode node, int newIndex)
        {
            if (!CanReorderInterfaceNode(node))
            {
                return;
            }

            TreeNode parent = node.Parent;
            newIndex = Math.Max(GetMinReorderIndex(node), Math.Min(newIndex, parent.Nodes.Count - 1));
            if (newIndex == node.Index)
            {
                return;
            }

            // The order keys are captured before the tree changes, because the comparison in
            // SyncQtOrder needs the old order.
            List<object> beforeOrder = GetQtOrderKeys(node);
            TreeNode wasSelected = tree.SelectedNode;

            EnableTreeViewSelectionEvent = false;
            try
            {
                tree.BeginUpdate();
                try
                {
                    parent.Nodes.Remove(node);
                    parent.Nodes.Insert(newIndex, node);
                }
                finally
                {
                    tree.EndUpdate();
                }

                MoveInterfaceNodeXml(node);
                SyncQtOrder(node, beforeOrder, GetQtOrderKeys(node));

                if (wasSelected != null && wasSelected.TreeView == tree)
                {
                    tree.SelectedNode = wasSelected;
                }
            }
            finally
            {
                EnableTreeViewSelectionEvent = true;
            }
        }

        /// <summary>
        /// Puts the moved node's XML right after the XML of the nearest earlier tree sibling that
        /// shares the same XML parent. If there is none, it goes right before the nearest later
        /// such sibling; if neither exists, the XML is left as is. Siblings with no XML node or a
        /// different XML parent are skipped. For example, after moving X into tree order [A, X, B],
        /// X's XML is inserted after A's. XmlNode.InsertAfter and InsertBefore first remove a node
        /// that is already in the tree, so this moves the XML rather than copying it.
        /// </summary>
        private static void MoveInterfaceNodeXml(TreeNode node)
        {
            XmlNode moved = GetInterfaceNodeXml(node);
            XmlNode siblingsParent = moved?.ParentNode;
            if (siblingsParent == null)
            {
                return;
            }

            for (TreeNode prev = node.PrevNode; prev != null; prev = prev.PrevNode)
            {
                XmlNode anchor = GetInterfaceNodeXml(prev);
                if (anchor != null && ReferenceEquals(anchor.ParentNode, siblingsParent))
                {
                    siblingsParent.InsertAfter(moved, anchor);
                    return;
                }
            }

            for (TreeNode next = node.NextNode; next != null; next = next.NextNode)
            {
                XmlNode anchor = GetInterfaceNodeXml(next);
                if (anchor != null && ReferenceEquals(anchor.ParentNode, siblingsParent))
                {
                    siblingsParent.InsertBefore(moved, anchor);
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the sibling order that SyncQtOrder compares. For objects and groups, it lists the
        /// page's objects, with each group's members placed where the group sits. For pages under a
        /// function, it lists the page tags; for functions, the function tags. Any other node gives
        /// an empty list.
        /// </summary>
        private static List<object> GetQtOrderKeys(TreeNode node)
        {
            List<object> keys = new List<object>();
            if (node.Tag is UIflashObj || node.Tag is UIGroup)
            {
                // A level 4 object or group sits inside a group, so its page node is two levels
                // up; otherwise the page is the parent.
                TreeNode container = node.Level == 4 ? node.Parent.Parent : node.Parent;
                foreach (TreeNode child in container.Nodes)
                {
                    if (child.Tag is UIGroup)
                    {
                        foreach (TreeNode member in child.Nodes)
                        {
                            if (member.Tag is UIflashObj)
                            {
                                keys.Add(member.Tag);
                            }
                        }
                    }
                    else if (child.Tag is UIflashObj obj)
                    {
                        keys.Add(obj);
                    }
                }
            }
            else if (node.Tag is Pagina_class && !(node.Tag is PopupItem) && node.Parent.Tag is FunctionBaseClass)
            {
                foreach (TreeNode child in node.Parent.Nodes)
                {
                    if (child.Tag is Pagina_class)
                    {
                        keys.Add(child.Tag);
                    }
                }
            }
            else if (node.Tag is FunctionBaseClass)
            {
                foreach (TreeNode child in node.Parent.Nodes)
                {
                    if (child.Tag is FunctionBaseClass)
                    {
                        keys.Add(child.Tag);
                    }
                }
            }
            return keys;
        }

        /// <summary>
        /// Returns when the lists are empty or differ in length. It then finds the first index
        /// where the lists hold different references and calls the matching elrivex "frontward"
        /// method for each item from there to the end, in the new order. For example, before
        /// [A,B,C,D] and after [A,C,B,D] gives first = 1, with calls for C, B, then D. Identical
        /// lists make first equal Count, so no calls are made.
        /// </summary>
        private void SyncQtOrder(TreeNode node, List<object> before, List<object> after)
        {
            if (after.Count == 0 || after.Count != before.Count)
            {
                return;
            }
            int first = 0;
            // The lists are typed object, so == compares references, which is how the keys are
            // matched.
            while (first < after.Count && before[first] == after[first])
            {
                first++;
            }

            if (node.Tag is UIflashObj || node.Tag is UIGroup)
            {
                // Object and group order is not synced while currentLine is TrendLine.
                if (currentLine == LineTypeEnum.TrendLine)
                {
                    return;
                }
                // The page is taken from the tree, using the same level rule as GetQtOrderKeys,
                // and its index is passed for every object call.
                Pagina_class page = (Pagina_class)(node.Level == 4 ? node.Parent.Parent : node.Parent).Tag;
                for (int index = first; index < after.Count; index++)
                {
                    UIflashObj obj = (UIflashObj)after[index];
                    elrivex.sendObjectInPageFrontward(obj.m_funct_index, page.index, obj._guid, true);
                }
            }
            else if (node.Tag is Pagina_class)
            {
                for (int index = first; index < after.Count; index++)
                {
                    Pagina_class page = (Pagina_class)after[index];
                    elrivex.sendPageInFunctionFrontward(page.m_funct_index, page.index, true);
                }
            }
            else if (node.Tag is FunctionBaseClass)
            {
                for (int index = first; index < after.Count; index++)
                {
                    elrivex.sendFunctionFrontward(((FunctionBaseClass)after[index]).index, true);
                }
            }
        }

        #endregion
    }
}
