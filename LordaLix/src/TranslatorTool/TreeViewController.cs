using System;
using System.Windows.Forms;
using LordaLix.TranslatorTool.DataGridManager;
using LordaLix.TranslatorTool.TreeViewManager;

namespace LordaLix.TranslatorTool.TreeViewManager
{
    /// <summary>
    /// The translator's copy of a project tree: every node below the root gets a grid row (bound
    /// through <see cref="TreeNodeBind"/>), and selecting a node shows its siblings' rows and
    /// selects the same object in the project tree.
    /// </summary>
    internal class TreeViewController
    {
        private readonly DataGridController _dataGridController;
        private readonly TreeViewEventHandler _sourceAfterSelectEvent;
        private readonly Action _watchAfterNodeSelection;
        private bool _afterSelectSubscribed;

        internal TreeView SourceTreeViewControl { get; }

        internal TreeView ClonedTreeViewControl { get; }

        internal readonly TreeViewEventHandler afterSelectTreeViewEventHandler;

        internal TreeViewController(TranslatorForm owner, DataGridController dataGridController, TreeView sourceTreeView,
                                    TreeViewEventHandler afterSelectEvent, Action watchAfterNodeSelection)
        {
            _dataGridController = dataGridController;
            _sourceAfterSelectEvent = afterSelectEvent;
            _watchAfterNodeSelection = watchAfterNodeSelection;
            SourceTreeViewControl = sourceTreeView;
            ClonedTreeViewControl = new TreeView
            {
                Dock = DockStyle.Fill,
                HideSelection = false,
                ImageList = sourceTreeView.ImageList
            };
            afterSelectTreeViewEventHandler = ClonedTreeView_AfterSelect;

            foreach (TreeNode root in sourceTreeView.Nodes)
            {
                TreeNode clonedRoot = CloneNode(root);
                ClonedTreeViewControl.Nodes.Add(clonedRoot);
                AddChildren(root, clonedRoot);
                clonedRoot.Expand();
            }
        }

        private static TreeNode CloneNode(TreeNode source)
        {
            return new TreeNode(source.Text)
            {
                Name = source.Name,
                Tag = source.Tag,
                ImageKey = source.ImageKey,
                SelectedImageKey = source.SelectedImageKey,
                ImageIndex = source.ImageIndex,
                SelectedImageIndex = source.SelectedImageIndex
            };
        }

        private void AddChildren(TreeNode source, TreeNode cloned)
        {
            foreach (TreeNode child in source.Nodes)
            {
                TreeNode clonedChild = CloneNode(child);
                cloned.Nodes.Add(clonedChild);
                // Objects that can be translated get an editable row; the others a read-only one
                // made from the node text.
                _dataGridController.CreateAndAddDataGridViewRow(clonedChild, TranslatorStaticWorkload.CanCast(child.Tag));
                AddChildren(child, clonedChild);
            }
        }

        /// <summary>Switches the cloned tree's selection handling on or off.</summary>
        internal void ToggleAfterSelectedEvent(bool status)
        {
            if (status == _afterSelectSubscribed)
                return;
            if (status)
                ClonedTreeViewControl.AfterSelect += afterSelectTreeViewEventHandler;
            else
                ClonedTreeViewControl.AfterSelect -= afterSelectTreeViewEventHandler;
            _afterSelectSubscribed = status;
        }

        private void ClonedTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node?.Tag is TreeNodeBind)
            {
                _dataGridController.Watch(e.Node);
                _watchAfterNodeSelection();
            }

            if (e.Node == null)
                return;
            TreeNode[] sourceNodes = SourceTreeViewControl.Nodes.Find(e.Node.Name, true);
            if (sourceNodes.Length == 0)
                return;
            // Selecting the node already selected raises no AfterSelect, so the project tree's
            // handler is called directly then.
            if (SourceTreeViewControl.SelectedNode == sourceNodes[0])
                _sourceAfterSelectEvent?.Invoke(SourceTreeViewControl, new TreeViewEventArgs(sourceNodes[0]));
            else
                SourceTreeViewControl.SelectedNode = sourceNodes[0];
        }
    }
}
