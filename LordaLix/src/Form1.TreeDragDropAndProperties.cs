/*
 * Lets the user reorder nodes by dragging within the same tree view, and holds several form-level
 * properties for view, header and snap settings. A drag starts in Tree_ItemDrag, which records the
 * source tree and node in _dragTree and _dragNode. While the mouse moves, Tree_DragOver places a
 * grey placeholder node (_dragPreviewNode) at the proposed slot. Tree_DragDrop then converts that
 * slot into the real index and moves the node. DrawDragAndDropNode reads the same drag fields to
 * paint the placeholder and the greyed source node. The property setters write changed values into
 * _primaryFlashCfgFile, update toolbar controls and elrivex, and copy the value into the currently
 * loaded project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using Svg;
using calnoRel;
using sysComponents;
using UIComponents;
using commComponents;
using LordaLix.Properties;
using ProjectManager;
using ProjectManager.Business;
using UndoMethods;
using UIComponents.UIGroups;
using System.Linq;


namespace LordaLix
{
    public partial class Form1 : Form
    {
        // --- Drag & Drop (Reordenação na TreeView) ---
        private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            TreeNode node = e.Item as TreeNode;

            // Only left-button drags of nodes that CanReorderTreeNode accepts start a reorder; any
            // other drag is ignored here.
            if (e.Button != MouseButtons.Left || !CanReorderTreeNode(tv, node))
                return;

            // Não arrasta com filtro aplicado nem com múltiplos objetos selecionados
            if (SearchTextBoxHasValueToSearch)
                return;
            if (tv != systemTreeView && selected_objs.Count > 1)
                return;
            // A node with no siblings has nowhere to move, so no drag begins.
            if (node.Parent.Nodes.Count < 2)
                return;

            _dragTree = tv;
            _dragNode = node;
            // From here on DrawDragAndDropNode sees _dragNode set and paints this row in grey.
            tv.Invalidate(); // redesenha o nó de origem esmaecido (DrawTreeNode)

            try
            {
                // DoDragDrop does not return until the drop or cancel is finished, so the finally
                // block runs only after Tree_DragDrop has already moved the node.
                tv.DoDragDrop(node, DragDropEffects.Move);
            }
            finally
            {
                // Clears the placeholder and drag state even if the drop was cancelled or threw,
                // so no shadow node is left in the tree and later drags start clean.
                RemoveDragPreview();
                _dragNode = null;
                _dragTree = null;
                tv.Invalidate();
            }
        }

        // Fora da systemTreeView qualquer irmão é válido; nela, só nós de dispositivo com o mesmo pai do nó arrastado.
        private bool IsValidDropSibling(TreeNode sibling)
        {
            if (_dragTree != systemTreeView)
                return true;

            // Both nodes must hang under the same parent in the object model (my_node.ParentNode),
            // not merely share a parent in the tree view.
            if (sibling.Tag is SysGenericObj so)
                return so.my_node?.ParentNode == ((SysGenericObj)_dragNode.Tag).my_node.ParentNode;

            return false;
        }

        private void Tree_DragOver(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            // Rejects drops from another tree, from outside the application, or after the drag
            // state has been cleared.
            if (_dragNode == null || tv != _dragTree || !e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
            Point pt = tv.PointToClient(new Point(e.X, e.Y));
            // Runs on every DragOver event, so holding the cursor near an edge scrolls one row per
            // event.
            AutoScrollTreeWhileDragging(tv, pt);

            // Climbs from the hovered node to the ancestor that shares the dragged node's parent,
            // so hovering a child of a sibling targets that sibling.
            TreeNode targetNode = tv.GetNodeAt(pt);
            // Se cair sobre um nó de outro nível, sobe na hierarquia até um irmão.
            while (targetNode != null && targetNode.Parent != _dragNode.Parent)
                targetNode = targetNode.Parent;

            // Leaves any placeholder where it already is.
            if (targetNode == null || targetNode == _dragPreviewNode)
                return; // soltou fora da árvore ou em cima da própria sombra: mantém o posicionamento atual

            if (targetNode != _dragNode && !IsValidDropSibling(targetNode))
                return;

            // Hovering the dragged node itself means "stay put", so the placeholder is removed.
            if (targetNode == _dragNode)
            {
                RemoveDragPreview();
                return;
            }

            // The split point is the middle of the target's whole visible block, including
            // expanded children. Example: top 100 and last visible descendant bottom 140 give a
            // midpoint of 120, so a cursor at Y=125 inserts below.
            int rowTop = targetNode.Bounds.Top;
            int last_row_bottom = GetLastVisibleDescendant(targetNode).Bounds.Bottom;
            bool insertBelow = pt.Y >= (rowTop + last_row_bottom) / 2;

            // Índice da nota sombra
            int dropIndex = GetIndexWithoutPreview(targetNode) + (insertBelow ? 1 : 0);
            // Clamps the slot so it never falls below the minimum index that GetMinReorderIndex
            // allows for this node.
            dropIndex = Math.Max(dropIndex, GetMinReorderIndex(_dragNode));

            // Soltar exatamente onde já está é no-op: pula a recriação da sombra (e o flicker).
            int oldIndex = GetIndexWithoutPreview(_dragNode);
            // Slot oldIndex is just before the node and oldIndex+1 just after it; both leave the
            // order unchanged. Example: a node at index 2 ignores slots 2 and 3.
            if (dropIndex == oldIndex || dropIndex == oldIndex + 1)
            {
                RemoveDragPreview();
                return;
            }

            ShowDragPreviewAt(dropIndex);
        }

        private void Tree_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            // With no placeholder present there is no proposed position, so the drop does nothing.
            if (_dragNode == null || _dragPreviewNode == null || tv != _dragTree)
                return;

            TreeNode nodeToMove = _dragNode;
            // This index counts the placeholder, so it must be read before RemoveDragPreview takes
            // the placeholder out.
            int dropTargetIndexVisual = _dragPreviewNode.Index;
            int oldIndex = GetIndexWithoutPreview(nodeToMove);

            RemoveDragPreview();

            // When the slot lies after the dragged node, that node's own entry comes before the
            // slot, so the index drops by one. Example: [A,B,C,P,D] with A at 0 and P at 3 gives
            // 2, which places A between C and D.
            int finalIndex = dropTargetIndexVisual > oldIndex ? dropTargetIndexVisual - 1 : dropTargetIndexVisual;
            MoveTreeNodeToIndex(tv, nodeToMove, finalIndex);

            if (tv == trendLineTreeView && nodeToMove.Tag is UIflashObj)
            {
                // A level-4 node is taken as sitting under a group, so its page is the
                // grandparent; otherwise the page is the parent.
                TreeNode pageNode = nodeToMove.Level == 4 ? nodeToMove.Parent.Parent : nodeToMove.Parent;
                SyncPortraitOrderToTree(pageNode);
            }

            tv.SelectedNode = nodeToMove;
        }

        /// <summary>
        /// Builds the page's portrait order from the current tree order and hands it to
        /// NormalizePortraitOrders. Group nodes are flattened one level, and only items with
        /// show_in_list are included.
        /// </summary>
        private void SyncPortraitOrderToTree(TreeNode pageTreeNode)
        {
            List<UIflashObj> layout_order = new List<UIflashObj>();

            foreach (TreeNode child in pageTreeNode.Nodes)
            {
                if (child.Tag is UIGroup)
                {
                    foreach (TreeNode grpChild in child.Nodes)
                    {
                        UIflashObj item = grpChild.Tag as UIflashObj;
                        if (item != null && item.show_in_list)
                            layout_order.Add(item);
                    }
                }
                else
                {
                    UIflashObj item = child.Tag as UIflashObj;
                    if (item != null && item.show_in_list)
                        layout_order.Add(item);
                }
            }

            NormalizePortraitOrders(layout_order);
        }

        /// <summary>
        /// Índice sem contar a linha de preview (para cálculos da linha proposta).
        /// </summary>
        private int GetIndexWithoutPreview(TreeNode node)
        {
            // Only a placeholder under the same parent and before the node shifts its index.
            // Example: placeholder at 1 and node at 3 returns 2.
            if (_dragPreviewNode != null && _dragPreviewNode.Parent == node.Parent)
            {
                int preIdx = _dragPreviewNode.Index;
                if (preIdx < node.Index)
                    return node.Index - 1;
            }
            return node.Index;
        }

        /// <summary>
        /// Mostra o nó-sombra no slot indicado (índice na árvore COM a sombra inserida).
        /// Remove-o antes da posição real para o delimitador azul ir para o lugar certo sem deslocar.
        /// </summary>
        private void ShowDragPreviewAt(int slot)
        {
            TreeNodeCollection siblings = _dragNode.Parent.Nodes;

            // Returns early when the placeholder is already at the slot, which avoids a redraw on
            // every mouse move.
            if (_dragPreviewNode != null && _dragPreviewNode.Index == slot)
                return;

            // BeginUpdate/EndUpdate wrap the remove and insert so the tree repaints once, not
            // twice.
            _dragTree.BeginUpdate();
            if (_dragPreviewNode == null)
            {
                _dragPreviewNode = new TreeNode(_dragNode.Text, _dragNode.ImageIndex, _dragNode.SelectedImageIndex)
                {
                    Tag = DragPreviewTag
                };
            }
            else
            {
                // The existing placeholder is taken out before reinserting, so the slot index is
                // read without the placeholder in the list.
                _dragPreviewNode.Remove();
            }

            // Math.Min clamps the slot to the end of the list, since removing the placeholder can
            // leave one fewer sibling than the slot number.
            siblings.Insert(Math.Min(slot, siblings.Count), _dragPreviewNode);
            _dragTree.EndUpdate();
        }

        private void RemoveDragPreview()
        {
            // Safe to call repeatedly; the finally block in Tree_ItemDrag and several DragOver
            // paths all call it.
            if (_dragPreviewNode == null) return;
            _dragPreviewNode.Remove();
            _dragPreviewNode = null;
        }

        private static TreeNode GetLastVisibleDescendant(TreeNode node)
        {
            // Follows the last child only while the node is expanded, giving the lowest row drawn
            // for this subtree.
            while (node.IsExpanded && node.Nodes.Count > 0)
                node = node.Nodes[node.Nodes.Count - 1];
            return node;
        }

        /// <summary>
        /// Rola a árvore nas bordas (usa TopNode.PrevVisibleNode / NextVisibleNode).
        /// </summary>
        private static void AutoScrollTreeWhileDragging(TreeView tree, Point pt)
        {
            TreeNode top = tree.TopNode;
            if (top == null)
                return;

            int rowH = tree.ItemHeight;
            // Within one row height of the top or bottom edge the first visible row moves by one;
            // at either end of the tree nothing changes.
            if (pt.Y < rowH && top.PrevVisibleNode != null)
                tree.TopNode = top.PrevVisibleNode;
            else if (pt.Y > tree.ClientSize.Height - rowH && top.NextVisibleNode != null)
                tree.TopNode = top.NextVisibleNode;
        }

        /// <summary>
        /// MyApp-style drag preview: caixa suave com delimitador tracejado na área da linha;
        /// nó original em cinza. Retorna true quando o caller não deve desenhar o item normalmente.
        /// </summary>
        private bool DrawDragAndDropNode(DrawTreeNodeEventArgs e)
        {
            // The placeholder is recognised by reference to DragPreviewTag, not by its text,
            // because it copies the dragged node's text.
            if (e.Node.Tag == DragPreviewTag)
            {
                Rectangle rowBounds = e.Bounds;
                // An empty row rectangle draws nothing but still returns true, so default drawing
                // is skipped as well.
                if (rowBounds.Width <= 0 || rowBounds.Height <= 0)
                    return true;

                Rectangle area = new Rectangle(
                    rowBounds.X,
                    rowBounds.Y,
                    Math.Max(rowBounds.Width, 60) - 1,
                    rowBounds.Height - 1);

                using (SolidBrush bg = new SolidBrush(Color.FromArgb(245, 248, 253)))
                    e.Graphics.FillRectangle(bg, area);

                using (Pen border = new Pen(Color.FromArgb(51, 153, 255), 2f))
                {
                    border.DashStyle = DashStyle.Dash;
                    border.DashPattern = new float[] { 4f, 3f };
                    // The 2-pixel dashed border is inset by one pixel so it stays inside the
                    // filled area.
                    e.Graphics.DrawRectangle(border,
                        area.X + 1,
                        area.Y + 1,
                        area.Width - 2,
                        area.Height - 2);
                }

                TextRenderer.DrawText(
                    e.Graphics,
                    e.Node.Text,
                    e.Node.TreeView.Font,
                    area,
                    Color.Gray,
                    TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);

                return true;
            }

            // The source row keeps only grey text during the drag; its icon and selection
            // highlight are not drawn.
            if (_dragNode != null && e.Node == _dragNode)
            {
                TextRenderer.DrawText(
                    e.Graphics,
                    e.Node.Text,
                    e.Node.TreeView.Font,
                    e.Bounds,
                    Color.Gray,
                    TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
                return true;
            }

            return false;
        }

        // Versão de 3 dígitos (x.y.z); build/minor ausentes caem para 2 ou 1 dígitos.
        private static string GetAppVersion3Digits()
        {
            Version av_ver;
            if (Version.TryParse(Application.ProductVersion, out av_ver))
            {
                int digits = Math.Min(3, Math.Max(1, av_ver.Build >= 0 ? 3 : (av_ver.Minor >= 0 ? 2 : 1)));
                return av_ver.ToString(digits);
            }
            // Used when ProductVersion does not parse as a Version.
            Version av = Assembly.GetExecutingAssembly().GetName().Version;
            return av.ToString(Math.Min(3, Math.Max(1, av.Build >= 0 ? 3 : 2)));
        }

        /// <summary>
        /// Chooses the system-type table by the loaded project's line type: ProLine uses
        /// _availableProSysTypes, any other value uses _availableTrendSysTypes.
        /// </summary>
        private Hashtable availableSysTypes
             => ProjectManager.Business.RuntimeCurrentLoadedProjectInfo.CurrentLoadedLineType == LineTypeEnum.ProLine ?
                _availableProSysTypes : _availableTrendSysTypes;

        public bool GetViewInLandscape() => viewInLandscape;

        public int viewZoom
        {
            get
            {
                // Zoom is kept separately per tree. With no focused tree, or with another tree
                // focused, the getter returns 100 and the setter discards the value.
                if(TryGetFocusedTreeNode(out var focusedNode, out var focusedTreeView))
                {
                    if(focusedTreeView == proLineTreeView)
                        return viewZoomProline;
                    else if(focusedTreeView == trendLineTreeView)
                        return viewZoomTrendline;
                }

                return 100;
            }
            set
            {
                if (TryGetFocusedTreeNode(out var focusedNode, out var focusedTreeView))
                {
                    if (focusedTreeView == proLineTreeView)
                    {
                        viewZoomProline = value;
                    }
                    else if (focusedTreeView == trendLineTreeView)
                    {
                        viewZoomTrendline = value;
                    }
                }
            }
        }

        public bool HeaderStatus
        {
            get => headerStatus;
            set
            {
                // The config attribute and elrivex.showHeaderPro are updated only on an actual
                // change. The toolbar and the project info below are refreshed on every set, even
                // one with the same value.
                if (value != headerStatus)
                {
                    //File header status
                    headerStatus = value;
                    // An empty config document (no root element) is skipped rather than written
                    // to.
                    if (_primaryFlashCfgFile.DocumentElement != null)
                        _primaryFlashCfgFile.DocumentElement.SetAttribute("header", headerStatus ? "1" : "0");

                    //Active WebView display
                    elrivex.showHeaderPro(value);
                }
                updateToolStripForHeader();
                //Set data in project info
                if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null)
                {
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.Header = value;
                }
            }
        }

        public bool SnapEnabled
        {
            get => snapEnabled;
            set
            {
                // The current snapSize is stored together with snapEnabled, so the file always
                // records the size in effect when snap was toggled.
                if (value != snapEnabled)
                {
                    // Ativação da snap
                    snapEnabled = value;
                    if (_primaryFlashCfgFile.DocumentElement != null)
                    {
                        _primaryFlashCfgFile.DocumentElement.SetAttribute("snapEnabled", snapEnabled ? "1" : "0");
                        _primaryFlashCfgFile.DocumentElement.SetAttribute("snapSize", snapSize.ToString());
                    }
                }
                if (snapEnabled)
                {
                    // Ativar Snap to grid
                    SnapSize = snapSize;
                    snapGridEnableBtn.Image = Properties.Resources._16px_snap_icon_on;
                    toolStripSizeSel.Text = string.Format(Properties.MyResources.SnapOn, SnapSize);
                    toolStripSizeSel.Enabled = true;
                }
                else
                {
                    // Desativar Snap to grid
                    snapGridEnableBtn.Image = Properties.Resources._16px_snap_icon_off;
                    toolStripSizeSel.Text = Properties.MyResources.SnapOff;
                    toolStripSizeSel.Enabled = false;
                }

                //Set data in project info
                if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null)
                {
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.SnapEnabled = value;
                }
            }
        }

        public int SnapSize
        {
            get => snapSize;
            // Only a changed size is written to the config file. The elrivex call, toolbar text,
            // menu checks and project info run on every set.
            set
            {
                // Alterar apenas valores do snapSize
                if (snapSize != value)
                {
                    snapSize = value;
                    if (_primaryFlashCfgFile.DocumentElement != null)
                    {
                        _primaryFlashCfgFile.DocumentElement.SetAttribute("snapSize", snapSize.ToString());
                    }
                }
                //Sempre definir para garantir
                elrivex.setSnapGrid(SnapEnabled, snapSize);
                toolStripSizeSel.Text = string.Format(Properties.MyResources.SnapOn, value);
                // Exactly one of the six size menu items ends up checked. Any value other than 5,
                // 10, 15, 25 or 50 checks the custom item and shows the number in
                // toolStripSnapSizeTextBox.
                if (value == 5)
                {
                    snapSize5.Checked = true;
                    snapSize10.Checked = false;
                    snapSize15.Checked = false;
                    snapSize25.Checked = false;
                    snapSize50.Checked = false;
                    snapSizeCustom.Checked = false;
                }
                else if (value == 10)
                {
                    snapSize5.Checked = false;
                    snapSize10.Checked = true;
                    snapSize15.Checked = false;
                    snapSize25.Checked = false;
                    snapSize50.Checked = false;
                    snapSizeCustom.Checked = false;
                }
                else if (value == 15)
                {
                    snapSize5.Checked = false;
                    snapSize10.Checked = false;
                    snapSize15.Checked = true;
                    snapSize25.Checked = false;
                    snapSize50.Checked = false;
                    snapSizeCustom.Checked = false;
                }
                else if (value == 25)
                {
                    snapSize5.Checked = false;
                    snapSize10.Checked = false;
                    snapSize15.Checked = false;
                    snapSize25.Checked = true;
                    snapSize50.Checked = false;
                    snapSizeCustom.Checked = false;
                }
                else if (value == 50)
                {
                    snapSize5.Checked = false;
                    snapSize10.Checked = false;
                    snapSize15.Checked = false;
                    snapSize25.Checked = false;
                    snapSize50.Checked = true;
                    snapSizeCustom.Checked = false;
                }
                else
                {
                    snapSize5.Checked = false;
                    snapSize10.Checked = false;
                    snapSize15.Checked = false;
                    snapSize25.Checked = false;
                    snapSize50.Checked = false;
                    snapSizeCustom.Checked = true;
                    toolStripSnapSizeTextBox.Text = value.ToString();
                }

                //Set data in project info
                if (RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject != null)
                {
                    RuntimeCurrentLoadedProjectInfo.CurrentLoadedProject.SnapSize = value;
                }
            }
        }

        public bool IsProLineTreeView
        {
            get
            {
                // True only when some tree has focus and that tree is trendLineTreeView or
                // systemTreeView, or when viewInLandscape is false.
                return
                    TryGetFocusedTreeNode(out var focusedNode, out var focusedTreeView)
                    && (focusedTreeView == trendLineTreeView || focusedTreeView == systemTreeView || !viewInLandscape);
            }
        }

        #region Base form override for window style
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the standard Form parameters and clears or sets individual
                // window-style bits before the handle is created.
                CreateParams baseParams = base.CreateParams;
                baseParams.Style &= ~0x00C00000;
                baseParams.Style |= 0x00040000;
                baseParams.Style &= ~0x00800000;
                return baseParams;
            }
        }
        #endregion

        /// <summary>
        /// Getter-only, so it can be assigned only during construction.
        /// </summary>
        private WinFactoryManager WinFactoryManager { get; }

        public UIGroupManager UIGroupManager { get; set; }

        private PopupItemManager PopupItemManager { get; set; }
    }
}
