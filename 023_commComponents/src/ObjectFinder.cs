using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// Picks an interface object of the project (a page, a group, a control…) from the main window's
    /// ProLine or TrendLine tree, whole or filtered by a search text, among the allowed types.
    /// <see cref="selectedPath"/> is the object's path in that tree; a page is given as "function|page".
    /// </summary>
    public class ObjectFinder : Form
    {
        private const string TREND_LINE_TREE_VIEW_CONTROL_NAME = "trendLineTreeView";

        public TreeView treeView = new TreeView();
        private readonly ComboBox lineCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly ComboBox typeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly TextBox searchBox = new TextBox { Width = 200 };
        private readonly bool multiSelect;

        public MultipleObjectFinder MultipleObjectFinder { get; private set; }
        public string selectedPath { get; private set; } = string.Empty;
        public string selectedName { get; private set; } = string.Empty;
        public object selectedObject { get; private set; }

        public ObjectFinder(bool multiSelect, bool showTypes, string[] allowedTypes, object systemParent = null)
        {
            this.multiSelect = multiSelect;
            MultipleObjectFinder = new MultipleObjectFinder(systemParent, allowedTypes);
            Text = "Find object";
            Size = new Size(520, 520);
            StartPosition = FormStartPosition.CenterParent;

            lineCombo.Items.AddRange(new object[] { LineTypeEnum.ProLine, LineTypeEnum.TrendLine });
            lineCombo.SelectedIndex = 0;
            typeCombo.Items.AddRange(MultipleObjectFinder.GetNamesFromDefaultDataSource()?.Cast<object>().ToArray() ?? new object[0]);
            typeCombo.Visible = showTypes;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            Button searchButton = new Button { Text = "Search" };
            searchButton.Click += (sender, e) => SearchMultipleObjects(searchBox.Text);
            top.Controls.AddRange(new Control[] { lineCombo, typeCombo, searchBox, searchButton });
            lineCombo.SelectedIndexChanged += (sender, e) => SearchMultipleObjects(searchBox.Text);
            typeCombo.SelectedIndexChanged += (sender, e) =>
            {
                MultipleObjectFinder.SelectedType = MultipleObjectFinder.GetTypeFromDefaultDataSourceByString((string)typeCombo.SelectedItem);
                SearchMultipleObjects(searchBox.Text);
            };

            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            ok.Click += (sender, e) => Accept();
            bottom.Controls.AddRange(new Control[] { cancel, ok });
            CancelButton = cancel;

            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.NodeMouseDoubleClick += (sender, e) => Accept();
            Controls.Add(treeView);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        /// <summary>Shows or hides the type and line choosers around the tree.</summary>
        public void TurnStandardView(bool standardView, bool typeSelectable, bool lineSelectable)
        {
            treeView.Visible = standardView;
            typeCombo.Enabled = typeSelectable;
            lineCombo.Enabled = lineSelectable;
        }

        public void SelectLineCombo(LineTypeEnum line)
        {
            lineCombo.SelectedItem = line;
        }

        public void StatusLineCombo(bool enabled)
        {
            lineCombo.Enabled = enabled;
        }

        private TreeView SourceTree()
        {
            string name = (LineTypeEnum)lineCombo.SelectedItem == LineTypeEnum.TrendLine
                ? TREND_LINE_TREE_VIEW_CONTROL_NAME : commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME;
            Control control;
            return commonDefs.TryFindMainFormControlByName(name, out control) ? control as TreeView : null;
        }

        private bool IsWanted(object tag)
        {
            if (tag == null)
                return false;
            if (MultipleObjectFinder.SelectedType != null)
                return tag.GetType() == MultipleObjectFinder.SelectedType;
            Type[] types = MultipleObjectFinder.GetDefaultTypes();
            return types.Length == 0 || types.Contains(tag.GetType());
        }

        /// <summary>Copies the project tree, keeping the wanted objects and the branches that lead to them.</summary>
        public void BuildFullTreeView(bool fromEmpty = false)
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeView source = SourceTree();
            if (source != null)
                foreach (TreeNode node in source.Nodes)
                {
                    TreeNode copy = CopyWanted(node);
                    if (copy != null)
                        treeView.Nodes.Add(copy);
                }
            treeView.ExpandAll();
            treeView.EndUpdate();
        }

        private TreeNode CopyWanted(TreeNode node)
        {
            TreeNode copy = new TreeNode(node.Text) { Tag = node, Name = node.Name };
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode childCopy = CopyWanted(child);
                if (childCopy != null)
                    copy.Nodes.Add(childCopy);
            }
            return copy.Nodes.Count > 0 || IsWanted(node.Tag) ? copy : null;
        }

        /// <summary>Lists the wanted objects whose name contains the text (all of them for an empty text).</summary>
        public void SearchMultipleObjects(string text = "")
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeView source = SourceTree();
            if (source != null)
                foreach (TreeNode node in AllNodes(source.Nodes))
                    if (IsWanted(node.Tag) && node.Text.IndexOf(text ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                        treeView.Nodes.Add(new TreeNode(node.Text) { Tag = node, ToolTipText = PathOf(node) });
            treeView.EndUpdate();
        }

        /// <summary>Lists the objects as <see cref="SearchMultipleObjects"/> does and selects the one a command already names by its path.</summary>
        public void SearchMultipleObjects_ForCommands(string path)
        {
            SearchMultipleObjects();
            TreeNode match = treeView.Nodes.Cast<TreeNode>().FirstOrDefault(n => PathOf((TreeNode)n.Tag) == path);
            if (match != null)
                treeView.SelectedNode = match;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>A page is "function|page"; any other object is its path in the project tree.</summary>
        private string PathOf(TreeNode node)
        {
            if (multiSelect || node.Parent == null)
                return node.FullPath;
            return node.Tag != null && node.Tag.GetType().FullName == "UIComponents.Pagina_class"
                ? node.Parent.Text + "|" + node.Text
                : node.FullPath;
        }

        private void Accept()
        {
            TreeNode picked = treeView.SelectedNode?.Tag as TreeNode;
            if (picked == null || !IsWanted(picked.Tag))
                return;
            selectedObject = picked.Tag;
            selectedName = picked.Text;
            selectedPath = PathOf(picked);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
