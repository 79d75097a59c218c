/*
 * Lists the objects of the main form's active page as children of one root node and lets the user
 * reorder them with four toolbar buttons or by drag and drop. The order comes from
 * Form1.GetPortraitOrderedObjects; each move edits the local list in place, hands it to
 * Form1.NormalizePortraitOrders and rebuilds the child nodes. Selection is mirrored both ways with
 * the main proLineTreeView. _isSyncingToMain stops a selection pushed to the main tree from coming
 * back through OnMainSelectionChanged, and _isInternalSelectionChange stops rebuilds and
 * programmatic selections from being pushed to the main form. During a drag, a placeholder node
 * tagged with DragPreviewTag marks the drop slot; it is drawn dashed and removed on drop, leave,
 * reload or close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Pulsar.UI.Controls;
using UIComponents;

namespace LordaLix
{
    public class ArrFormProlinePortrait : Form
    {
        /// <summary>
        /// Null when the form is built with the parameterless constructor; most methods then return
        /// without doing anything.
        /// </summary>
        private Form1 _mainForm;
        /// <summary>
        /// The main-tree page last passed to LoadPage; OnMainSelectionChanged compares it with the
        /// active page to decide whether a full reload is needed.
        /// </summary>
        private TreeNode _currentPageNode;
        /// <summary>
        /// A local copy of the page node that roots treeViewObjects. Its children are built in the
        /// order of _orderedObjects, so a child's Index equals its list index whenever no drag
        /// preview is inserted.
        /// </summary>
        private TreeNode _rootPageNode;
        /// <summary>
        /// Replaced by LoadPage, reordered in place by the move and drop handlers, then passed to
        /// NormalizePortraitOrders.
        /// </summary>
        private List<UIflashObj> _orderedObjects = new List<UIflashObj>();
        /// <summary>
        /// Set in ItemDrag and cleared in DragDrop; DrawNode also reads it to paint the dragged row
        /// gray.
        /// </summary>
        private TreeNode _dragNode;
        /// <summary>
        /// Null when no placeholder is shown; when present, it is always a child of _rootPageNode.
        /// </summary>
        private TreeNode _dragPreviewNode;
        /// <summary>
        /// True only while this form sets the main tree's selection, so that the resulting callback
        /// is ignored.
        /// </summary>
        private bool _isSyncingToMain;
        /// <summary>
        /// True while this form rebuilds or selects nodes itself, so AfterSelect only refreshes the
        /// buttons instead of syncing to the main form.
        /// </summary>
        private bool _isInternalSelectionChange;
        /// <summary>
        /// A sentinel compared by reference in DrawNode. Because it is not a UIflashObj,
        /// BeforeSelect refuses to select the placeholder.
        /// </summary>
        private static readonly object DragPreviewTag = new object();
        private readonly ResourceManager _resourceManager;

        private IContainer components;
        private ToolStrip toolStripLeft;
        private ToolStripButton toolStripButtonTopMost;
        private ToolStripButton toolStripButtonUp;
        private ToolStripButton toolStripButtonDown;
        private ToolStripButton toolStripButtonBottomMost;
        private DoubleBufferedTreeView treeViewObjects;

        public ArrFormProlinePortrait()
        {
            InitializeComponent();
            _resourceManager = new ResourceManager(typeof(ArrFormProlinePortrait));
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the controls exist before _mainForm is set.
        /// </summary>
        public ArrFormProlinePortrait(Form1 mainForm)
            : this()
        {
            _mainForm = mainForm;
        }

        /// <summary>
        /// Borrows the main tree's image list so the ImageIndex values copied from main nodes show
        /// the same icons; the tree is built only when a main form was supplied.
        /// </summary>
        private void ArrFormProlinePortrait_Load(object sender, EventArgs e)
        {
            if (_mainForm != null)
            {
                treeViewObjects.ImageList = _mainForm.proLineTreeView?.ImageList;
                ReloadCurrentActivePage();
            }
        }

        /// <summary>
        /// Removes the placeholder so no preview node remains in the tree after closing.
        /// </summary>
        private void ArrFormProlinePortrait_FormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveDragPreview();
        }

        public void ReloadCurrentActivePage()
        {
            if (_mainForm == null)
            {
                return;
            }

            TreeNode activePage = _mainForm.GetActivePageTreeNode();
            LoadPage(activePage);
        }

        /// <summary>
        /// Fallback chain: the text of the object's main-tree node, then Etichetta, then _name,
        /// otherwise empty. For example, a tr_node with empty text and an Etichetta of "Label"
        /// yields "Label".
        /// </summary>
        private static string GetObjectDisplayText(UIflashObj obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            if (obj.tr_node != null && !string.IsNullOrEmpty(obj.tr_node.Text))
            {
                return obj.tr_node.Text;
            }

            if (!string.IsNullOrEmpty(obj.Etichetta))
            {
                return obj.Etichetta;
            }

            return obj._name ?? string.Empty;
        }

        public void LoadPage(TreeNode pageNode)
        {
            // The preview is removed before Nodes.Clear, so _dragPreviewNode does not keep
            // pointing at a node that has been cleared away.
            _currentPageNode = pageNode;
            RemoveDragPreview();

            // With no page or no main form, the tree is emptied and every move button is disabled.
            if (pageNode == null || _mainForm == null)
            {
                treeViewObjects.Nodes.Clear();
                _rootPageNode = null;
                _orderedObjects.Clear();
                UpdateButtonsState();
                return;
            }

            _orderedObjects = _mainForm.GetPortraitOrderedObjects(pageNode);

            // Raised before rebuilding, so any selection events fired while clearing and refilling
            // are not pushed to the main form.
            _isInternalSelectionChange = true;
            try
            {
                treeViewObjects.BeginUpdate();
                treeViewObjects.Nodes.Clear();

                // The root is a new node copying the page's text, tag and images rather than the
                // page node itself, since a TreeNode can belong to only one tree.
                _rootPageNode = new TreeNode
                {
                    Text = pageNode.Text,
                    Tag = pageNode.Tag,
                    ImageIndex = pageNode.ImageIndex,
                    SelectedImageIndex = pageNode.SelectedImageIndex
                };
                treeViewObjects.Nodes.Add(_rootPageNode);

                foreach (UIflashObj obj in _orderedObjects)
                {
                    // Each child is tagged with the UIflashObj itself; image indexes come from its
                    // main-tree node, or -1 when it has none.
                    TreeNode objNode = new TreeNode
                    {
                        Text = GetObjectDisplayText(obj),
                        Tag = obj,
                        ImageIndex = obj.tr_node != null ? obj.tr_node.ImageIndex : -1,
                        SelectedImageIndex = obj.tr_node != null ? obj.tr_node.SelectedImageIndex : -1
                    };
                    _rootPageNode.Nodes.Add(objNode);
                }

                _rootPageNode.Expand();
            }
            finally
            {
                // Done in finally, so an exception while building does not leave the tree frozen
                // or selection syncing suppressed.
                treeViewObjects.EndUpdate();
                _isInternalSelectionChange = false;
            }

            // Reselects whatever object is selected in the main tree. SelectObjectInTree refreshes
            // the buttons when it finds the object on this page.
            UIflashObj activeObj = _mainForm.proLineTreeView.SelectedNode?.Tag as UIflashObj;
            if (activeObj != null)
            {
                SelectObjectInTree(activeObj);
            }
            else
            {
                UpdateButtonsState();
            }
        }

        private void treeViewObjects_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Level 0 is the root. Together with the placeholder and any untagged node, it is
            // refused, so the selected node is always an object child.
            if (e.Node == null || e.Node.Level == 0 || !(e.Node.Tag is UIflashObj))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Searches the root's children by reference. If the object is not on this page, the
        /// selection is left unchanged; the flag stops the programmatic selection from being echoed
        /// back to the main form.
        /// </summary>
        public void SelectObjectInTree(UIflashObj obj)
        {
            if (obj == null || _rootPageNode == null)
            {
                return;
            }

            foreach (TreeNode node in _rootPageNode.Nodes)
            {
                if (node.Tag == obj)
                {
                    _isInternalSelectionChange = true;
                    try
                    {
                        treeViewObjects.SelectedNode = node;
                    }
                    finally
                    {
                        _isInternalSelectionChange = false;
                    }

                    UpdateButtonsState();
                    return;
                }
            }
        }

        public void OnMainSelectionChanged(TreeNode selectedNode)
        {
            // Ignores the callback caused by this form's own AfterSelect pushing a selection into
            // the main tree.
            if (_isSyncingToMain || _mainForm == null)
            {
                return;
            }

            TreeNode activePage = _mainForm.GetActivePageTreeNode();
            // If the main form switched pages, a full reload is done; LoadPage also selects the
            // main tree's current object.
            if (activePage != _currentPageNode)
            {
                LoadPage(activePage);
                return;
            }

            // Selecting a non-object node in the main tree, such as a page, leaves the local
            // selection as it is.
            UIflashObj selObj = selectedNode?.Tag as UIflashObj;
            if (selObj != null)
            {
                SelectObjectInTree(selObj);
            }
        }

        private void treeViewObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Internal changes only refresh the buttons and are never mirrored to the main tree.
            if (_isInternalSelectionChange || _mainForm == null)
            {
                UpdateButtonsState();
                return;
            }

            UIflashObj selObj = e.Node?.Tag as UIflashObj;
            if (selObj != null && selObj.tr_node != null)
            {
                // The flag makes OnMainSelectionChanged ignore the selection change this
                // assignment triggers in the main form.
                _isSyncingToMain = true;
                try
                {
                    _mainForm.proLineTreeView.SelectedNode = selObj.tr_node;
                }
                finally
                {
                    _isSyncingToMain = false;
                }
            }

            UpdateButtonsState();
        }

        private void UpdateButtonsState()
        {
            TreeNode selected = treeViewObjects.SelectedNode;
            // All buttons are disabled when no object is selected or when fewer than two objects
            // exist, since nothing can move.
            if (selected == null || !(selected.Tag is UIflashObj) || _rootPageNode == null || _orderedObjects.Count <= 1)
            {
                toolStripButtonTopMost.Enabled = false;
                toolStripButtonUp.Enabled = false;
                toolStripButtonDown.Enabled = false;
                toolStripButtonBottomMost.Enabled = false;
                return;
            }

            // Relies on the child Index matching the list index. For example, with 3 objects and
            // index 2, Top and Up are enabled while Down and Bottom are disabled.
            int index = selected.Index;
            int total = _orderedObjects.Count;

            toolStripButtonTopMost.Enabled = index > 0;
            toolStripButtonUp.Enabled = index > 0;
            toolStripButtonDown.Enabled = index < (total - 1);
            toolStripButtonBottomMost.Enabled = index < (total - 1);
        }

        private void toolStripButtonTopMost_Click(object sender, EventArgs e)
        {
            MoveSelectedObjectToIndex(0);
        }

        private void toolStripButtonUp_Click(object sender, EventArgs e)
        {
            TreeNode selected = treeViewObjects.SelectedNode;
            if (selected != null && selected.Tag is UIflashObj)
            {
                // At index 0 this passes -1, which MoveSelectedObjectToIndex rejects.
                MoveSelectedObjectToIndex(selected.Index - 1);
            }
        }

        private void toolStripButtonDown_Click(object sender, EventArgs e)
        {
            TreeNode selected = treeViewObjects.SelectedNode;
            if (selected != null && selected.Tag is UIflashObj)
            {
                MoveSelectedObjectToIndex(selected.Index + 1);
            }
        }

        private void toolStripButtonBottomMost_Click(object sender, EventArgs e)
        {
            MoveSelectedObjectToIndex(_orderedObjects.Count - 1);
        }

        /// <summary>
        /// Uses the node's Index as the object's list position, which holds because the children
        /// are built from _orderedObjects in order.
        /// </summary>
        private void MoveSelectedObjectToIndex(int targetIndex)
        {
            TreeNode selectedNode = treeViewObjects.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }

            UIflashObj obj = selectedNode.Tag as UIflashObj;
            if (obj == null || _mainForm == null)
            {
                return;
            }

            int currentIndex = selectedNode.Index;
            // Out-of-range targets and moves to the same position do nothing.
            if (targetIndex < 0 || targetIndex >= _orderedObjects.Count || targetIndex == currentIndex)
            {
                return;
            }

            // For example, moving B from 1 to 3 in [A,B,C,D]: removing gives [A,C,D], and
            // inserting at 3 gives [A,C,D,B].
            _orderedObjects.RemoveAt(currentIndex);
            _orderedObjects.Insert(targetIndex, obj);
            _mainForm.NormalizePortraitOrders(_orderedObjects);

            ReloadTreeKeepingSelection(obj);
        }

        /// <summary>
        /// Rebuilds only the children and keeps the existing root node. It reselects the moved
        /// object by reference while the internal flag is set, so the selection is not pushed to
        /// the main form.
        /// </summary>
        private void ReloadTreeKeepingSelection(UIflashObj objToSelect)
        {
            if (_rootPageNode == null)
            {
                return;
            }

            _isInternalSelectionChange = true;
            try
            {
                treeViewObjects.BeginUpdate();
                _rootPageNode.Nodes.Clear();

                TreeNode toSelectNode = null;
                foreach (UIflashObj o in _orderedObjects)
                {
                    TreeNode node = new TreeNode
                    {
                        Text = GetObjectDisplayText(o),
                        Tag = o,
                        ImageIndex = o.tr_node != null ? o.tr_node.ImageIndex : -1,
                        SelectedImageIndex = o.tr_node != null ? o.tr_node.SelectedImageIndex : -1
                    };
                    _rootPageNode.Nodes.Add(node);
                    if (o == objToSelect)
                    {
                        toSelectNode = node;
                    }
                }

                _rootPageNode.Expand();
                if (toSelectNode != null)
                {
                    treeViewObjects.SelectedNode = toSelectNode;
                }
            }
            finally
            {
                treeViewObjects.EndUpdate();
                _isInternalSelectionChange = false;
            }

            // Called explicitly because no selection event may fire when the object was not found.
            UpdateButtonsState();
        }

        // ───────────────────────────── drag & drop
        private void treeViewObjects_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only object children of the root can be dragged. The TreeNode itself is the payload
            // that DragOver checks for, and DoDragDrop does not return until the drag ends.
            TreeNode node = e.Item as TreeNode;
            if (node == null || !(node.Tag is UIflashObj) || node.Parent != _rootPageNode)
            {
                return;
            }

            _dragNode = node;
            treeViewObjects.DoDragDrop(node, DragDropEffects.Move);
        }

        private void treeViewObjects_DragOver(object sender, DragEventArgs e)
        {
            // Refuses drags that did not start in this tree or that carry no TreeNode.
            if (_dragNode == null || _rootPageNode == null ||
                !e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;

            // e.X and e.Y are screen coordinates and must be converted to tree client coordinates.
            Point clientPt = treeViewObjects.PointToClient(new Point(e.X, e.Y));

            // scroll WHILE dragging near the edges (DragOver fires continuously
            // even when the cursor is stationary, so this keeps scrolling)
            AutoScrollTreeWhileDragging(treeViewObjects, clientPt);

            TreeNode target = treeViewObjects.GetNodeAt(clientPt);
            // Hovering the placeholder keeps the current preview instead of moving it out from
            // under the cursor.
            if (target == null || target == _dragPreviewNode)
            {
                return;
            }
            // Climbs to the root's direct child. Hovering the root climbs to null, so the preview
            // stays as it is.
            while (target != null && target.Parent != _rootPageNode)
            {
                target = target.Parent;
            }

            if (target == null)
            {
                return;
            }

            // Over the dragged row itself there is no meaningful drop slot.
            if (target == _dragNode)
            {
                RemoveDragPreview();
                return;
            }

            int top = target.Bounds.Top;
            int bottom = target.Bounds.Bottom;
            // The lower half of a row means "insert after it". For example, with Top 44 and Bottom
            // 66 the midpoint is 55, so Y 60 targets the next slot.
            bool isLowerHalf = clientPt.Y >= ((top + bottom) / 2);

            // Slots are counted as if the preview were absent. A slot equal to the dragged index,
            // or one past it, leaves the order unchanged: with the dragged node at 2, the lower
            // half of row 1 gives slot 2, so no preview is shown.
            int targetSlot = GetIndexWithoutPreview(target) + (isLowerHalf ? 1 : 0);
            int draggedIndex = GetIndexWithoutPreview(_dragNode);
            if (targetSlot == draggedIndex || targetSlot == draggedIndex + 1)
            {
                RemoveDragPreview();
                return;
            }

            ShowDragPreviewAt(targetSlot);
        }

        private void treeViewObjects_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping where no preview was shown, meaning a no-op position, only clears the drag
            // state.
            if (_dragNode == null || _dragPreviewNode == null || _rootPageNode == null || _mainForm == null)
            {
                RemoveDragPreview();
                _dragNode = null;
                return;
            }

            TreeNode dragged = _dragNode;
            // The placeholder's index is the slot in preview-free numbering, because only real
            // nodes precede it. draggedIndex must be read before the preview is removed, since
            // GetIndexWithoutPreview accounts for it.
            int previewSlot = _dragPreviewNode.Index;
            int draggedIndex = GetIndexWithoutPreview(dragged);

            RemoveDragPreview();

            // Removing the dragged object closes a gap, so slots after it shift down by one. For
            // example, dragging B from 1 to slot 4 in [A,B,C,D,E] gives 3, and the list becomes
            // [A,C,D,B,E]. The result is then clamped to the list range.
            int newIndex = previewSlot > draggedIndex ? previewSlot - 1 : previewSlot;
            newIndex = Math.Max(0, Math.Min(newIndex, _orderedObjects.Count - 1));

            _dragNode = null;

            UIflashObj draggedObj = dragged.Tag as UIflashObj;
            if (draggedObj == null)
            {
                return;
            }

            // Finds the position by reference in the list rather than trusting node indexes.
            int removeIndex = _orderedObjects.IndexOf(draggedObj);
            if (removeIndex < 0 || removeIndex == newIndex)
            {
                return;
            }

            _orderedObjects.RemoveAt(removeIndex);
            _orderedObjects.Insert(newIndex, draggedObj);
            _mainForm.NormalizePortraitOrders(_orderedObjects);

            ReloadTreeKeepingSelection(draggedObj);
        }

        private void treeViewObjects_DragLeave(object sender, EventArgs e)
        {
            RemoveDragPreview();
        }

        /// <summary>
        /// Subtracts one when the preview sits before the node among the same siblings. For
        /// example, with the preview at 1 and the node at 3, the result is 2.
        /// </summary>
        private int GetIndexWithoutPreview(TreeNode node)
        {
            if (_dragPreviewNode != null && _dragPreviewNode.Parent == node.Parent && _dragPreviewNode.Index < node.Index)
            {
                return node.Index - 1;
            }

            return node.Index;
        }

        private void ShowDragPreviewAt(int slot)
        {
            if (_rootPageNode == null)
            {
                return;
            }

            TreeNodeCollection nodes = _rootPageNode.Nodes;
            // Skipping an unchanged slot avoids reinserting the node on every DragOver, which
            // fires continuously.
            if (_dragPreviewNode != null && _dragPreviewNode.Index == slot)
            {
                return;
            }

            treeViewObjects.BeginUpdate();
            try
            {
                // The first placeholder copies the dragged node's text and images; later calls
                // detach and reuse the same node.
                if (_dragPreviewNode == null)
                {
                    _dragPreviewNode = new TreeNode(_dragNode.Text, _dragNode.ImageIndex, _dragNode.SelectedImageIndex)
                    {
                        Tag = DragPreviewTag
                    };
                }
                else
                {
                    _dragPreviewNode.Remove();
                }

                // Because the placeholder is detached first, the slot indexes the preview-free
                // list; Math.Min turns a slot past the end into an append.
                nodes.Insert(Math.Min(slot, nodes.Count), _dragPreviewNode);
            }
            finally
            {
                treeViewObjects.EndUpdate();
            }
        }

        private void RemoveDragPreview()
        {
            if (_dragPreviewNode == null)
            {
                return;
            }

            _dragPreviewNode.Remove();
            _dragPreviewNode = null;
        }

        /// <summary>
        /// Keeps scrolling the tree while the cursor sits near its top/bottom edges
        /// during a drag. Called from DragOver, which fires continuously even when
        /// the mouse is held still—so scrolling persists until the cursor moves
        /// away from the edge.
        /// </summary>
        private static void AutoScrollTreeWhileDragging(TreeView tree, Point pt)
        {
            // Scrolls one row per DragOver call when the cursor is within one ItemHeight (22 here)
            // of the top or bottom edge. For example, with a client height of 420, any Y above 398
            // scrolls down.
            TreeNode topNode = tree.TopNode;
            if (topNode == null)
            {
                return;
            }

            int rowHeight = tree.ItemHeight;

            // Near the TOP — scroll up (top node moves down) by one row.
            if (pt.Y < rowHeight && topNode.PrevVisibleNode != null)
            {
                tree.TopNode = topNode.PrevVisibleNode;
            }
            // Near the BOTTOM — scroll down (top node moves up) by one row.
            else if (pt.Y > (tree.ClientSize.Height - rowHeight) && topNode.NextVisibleNode != null)
            {
                tree.TopNode = topNode.NextVisibleNode;
            }
        }

        /// <summary>
        /// With OwnerDrawText, only the text area is drawn here. The placeholder gets a light fill,
        /// a dashed blue border and gray text; the dragged row gets plain gray text with no
        /// selection highlight; every other node is drawn by default.
        /// </summary>
        private void treeViewObjects_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.Tag == DragPreviewTag)
            {
                Rectangle rect = e.Bounds;
                if (rect.Width > 0 && rect.Height > 0)
                {
                    const int panelInsetX = 1;
                    // A width of at least 100 keeps a visible box even for short labels.
                    Rectangle fillRect = new Rectangle(
                        rect.X,
                        rect.Y,
                        Math.Max(rect.Width, 100) - panelInsetX,
                        rect.Height - 1);
                    using (SolidBrush fill = new SolidBrush(Color.FromArgb(245, 248, 253)))
                    {
                        e.Graphics.FillRectangle(fill, fillRect);
                    }
                    using (Pen border = new Pen(Color.FromArgb(51, 153, 255), 2f))
                    {
                        border.DashStyle = DashStyle.Dash;
                        border.DashPattern = new float[] { 4f, 3f };
                        // Inset by one pixel so the 2-pixel pen stays inside the filled area.
                        e.Graphics.DrawRectangle(border, fillRect.X + 1, fillRect.Y + 1, fillRect.Width - 2, fillRect.Height - 2);
                    }
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, treeViewObjects.Font, fillRect,
                        Color.Gray, TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
                }
                return;
            }

            if (_dragNode != null && e.Node == _dragNode)
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, treeViewObjects.Font, e.Bounds,
                    Color.Gray, TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
                return;
            }

            e.DrawDefault = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowDrop enables the drag events and OwnerDrawText enables DrawNode. Adding the tree
        /// before the left-docked toolbar lets the toolbar take its 36-pixel strip first while the
        /// tree fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArrFormProlinePortrait));
            this.toolStripLeft = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTopMost = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBottomMost = new System.Windows.Forms.ToolStripButton();
            this.treeViewObjects = new DoubleBufferedTreeView();
            this.toolStripLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripLeft
            // 
            this.toolStripLeft.AutoSize = false;
            this.toolStripLeft.CanOverflow = false;
            this.toolStripLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripLeft.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLeft.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripLeft.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTopMost,
            this.toolStripButtonUp,
            this.toolStripButtonDown,
            this.toolStripButtonBottomMost});
            this.toolStripLeft.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripLeft.Location = new System.Drawing.Point(0, 0);
            this.toolStripLeft.Name = "toolStripLeft";
            this.toolStripLeft.Padding = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.toolStripLeft.Size = new System.Drawing.Size(36, 420);
            this.toolStripLeft.TabIndex = 0;
            resources.ApplyResources(this.toolStripLeft, "toolStripLeft");
            // 
            // toolStripButtonTopMost
            // 
            this.toolStripButtonTopMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTopMost.Image = global::LordaLix.Properties.Resources.UpMostBtn;
            this.toolStripButtonTopMost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTopMost.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            this.toolStripButtonTopMost.Name = "toolStripButtonTopMost";
            this.toolStripButtonTopMost.Size = new System.Drawing.Size(30, 28);
            resources.ApplyResources(this.toolStripButtonTopMost, "toolStripButtonTopMost");
            this.toolStripButtonTopMost.Click += new System.EventHandler(this.toolStripButtonTopMost_Click);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Image = global::LordaLix.Properties.Resources.UpBtn;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(30, 28);
            resources.ApplyResources(this.toolStripButtonUp, "toolStripButtonUp");
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDown.Image = global::LordaLix.Properties.Resources.DownBtn;
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDown.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(30, 28);
            resources.ApplyResources(this.toolStripButtonDown, "toolStripButtonDown");
            this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
            // 
            // toolStripButtonBottomMost
            // 
            this.toolStripButtonBottomMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBottomMost.Image = global::LordaLix.Properties.Resources.DownMostBtn;
            this.toolStripButtonBottomMost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBottomMost.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.toolStripButtonBottomMost.Name = "toolStripButtonBottomMost";
            this.toolStripButtonBottomMost.Size = new System.Drawing.Size(30, 28);
            resources.ApplyResources(this.toolStripButtonBottomMost, "toolStripButtonBottomMost");
            this.toolStripButtonBottomMost.Click += new System.EventHandler(this.toolStripButtonBottomMost_Click);
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.AllowDrop = true;
            this.treeViewObjects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObjects.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewObjects.FullRowSelect = true;
            this.treeViewObjects.HideSelection = false;
            this.treeViewObjects.ItemHeight = 22;
            this.treeViewObjects.Location = new System.Drawing.Point(36, 0);
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.ShowLines = true;
            this.treeViewObjects.ShowPlusMinus = true;
            this.treeViewObjects.ShowRootLines = true;
            this.treeViewObjects.Size = new System.Drawing.Size(264, 420);
            this.treeViewObjects.TabIndex = 1;
            resources.ApplyResources(this.treeViewObjects, "treeViewObjects");
            this.treeViewObjects.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewObjects_BeforeSelect);
            this.treeViewObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterSelect);
            this.treeViewObjects.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewObjects_DrawNode);
            this.treeViewObjects.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewObjects_ItemDrag);
            this.treeViewObjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewObjects_DragDrop);
            this.treeViewObjects.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewObjects_DragOver);
            this.treeViewObjects.DragLeave += new System.EventHandler(this.treeViewObjects_DragLeave);
            // 
            // ArrFormProlinePortrait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 420);
            this.Controls.Add(this.treeViewObjects);
            this.Controls.Add(this.toolStripLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ArrFormProlinePortrait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            resources.ApplyResources(this, "$this");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ArrFormProlinePortrait_FormClosing);
            this.Load += new System.EventHandler(this.ArrFormProlinePortrait_Load);
            this.toolStripLeft.ResumeLayout(false);
            this.toolStripLeft.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    // DoubleBufferedTreeView - while dragging, the tree continuously scrolls
    // (via DragOver auto-scroll). Without double buffering this causes
    // visible flickering during the scroll.
    internal class DoubleBufferedTreeView : TreeView
    {
        /// <summary>
        /// Win32 tree-view values: TVM_SETEXTENDEDSTYLE takes a mask in wParam and the style bits
        /// in lParam.
        /// </summary>
        private const int TV_FIRST = 0x1100;
        private const int TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg,
            IntPtr wp, IntPtr lp);

        /// <summary>
        /// Managed double buffering for painting done through the control.
        /// </summary>
        public DoubleBufferedTreeView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer,
                     true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The extended style can only be sent once a native handle exists, and it is sent
            // again on every handle recreation because OnHandleCreated runs each time.
            base.OnHandleCreated(e);
            // Enable the TreeView's own native double-buffer extended style.
            SendMessage(Handle, TVM_SETEXTENDEDSTYLE,
                (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
        }
    }
}
