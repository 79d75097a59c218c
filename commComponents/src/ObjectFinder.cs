/*
 * Lets the user pick project interface objects from a copy of one of the main window's trees, or
 * of a site node's subtree. BuildFullTreeView copies the tree and keeps only branches leading to
 * wanted objects, while the search methods list matching objects flat at root level. Each copied
 * node's Tag holds the source node, and that node's Tag holds the object itself. IsWanted judges
 * objects against the types held by MultipleObjectFinder. Accept turns the ticked or selected
 * nodes into MultipleObjectFinder.SelectedInterfaceObjects and selectedPath, and
 * RestoreCheckedObjects must run after a tree has been filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>
    /// Picks interface objects of the project (a page, a group, a control…) from the main window's
    /// ProLine or TrendLine tree, or from a site's tree, whole or filtered by a search text, among the
    /// allowed types. An object is named by its node key (what the main window's getUIObjectByPathIndex
    /// finds); a page by "function index|page index". With multiple selection the objects are ticked
    /// and <see cref="selectedPath"/> lists them, each followed by ';'.
    /// </summary>
    public class ObjectFinder : Form
    {
        /// <summary>
        /// The ProLine tree's name comes from commonDefs instead.
        /// </summary>
        private const string TREND_LINE_TREE_VIEW_CONTROL_NAME = "trendLineTreeView";
        /// <summary>
        /// PathOf compares this to the full name of the Tag's type, so pages are recognised by
        /// name, not by a Type.
        /// </summary>
        private const string PAGE_TYPE = "UIComponents.Pagina_class";

        public TreeView treeView = new TreeView();
        private readonly ComboBox lineCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly ComboBox typeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly TextBox searchBox = new TextBox { Width = 200 };
        private readonly bool multiSelect;
        /// <summary>
        /// Once BuildFullTreeView or SearchObjectSite sets this, it stays set, and SourceNodes
        /// ignores the line chooser from then on.
        /// </summary>
        private TreeNode siteRoot;
        /// <summary>
        /// Paths separated by ';', in the form PathOf produces.
        /// </summary>
        private string checkedData = string.Empty;

        public MultipleObjectFinder MultipleObjectFinder { get; private set; }
        public string selectedPath { get; private set; } = string.Empty;
        public string selectedName { get; private set; } = string.Empty;
        /// <summary>The picked object; set before showing, it is the one selected when found.</summary>
        public object selectedObject { get; set; }

        /// <summary>The ticked objects (multiple selection) or the picked one.</summary>
        public List<object> SelectedObjects
        {
            // Filled only by Accept, which clears it first, so before Accept this holds whatever
            // an earlier Accept left.
            get { return MultipleObjectFinder.SelectedInterfaceObjects.Values.Select(v => v.Item1).ToList(); }
        }

        public ObjectFinder(bool multiSelect, bool showTypes, string[] allowedTypes, object systemParent = null)
        {
            this.multiSelect = multiSelect;
            MultipleObjectFinder = new MultipleObjectFinder(systemParent, allowedTypes);
            Text = "Find object";
            Size = new Size(520, 520);
            StartPosition = FormStartPosition.CenterParent;

            lineCombo.Items.AddRange(new object[] { LineTypeEnum.ProLine, LineTypeEnum.TrendLine });
            // This is set before the SelectedIndexChanged handlers are attached below, so
            // construction runs no search.
            lineCombo.SelectedIndex = 0;
            // A null list of names leaves the type chooser empty.
            typeCombo.Items.AddRange(MultipleObjectFinder.GetNamesFromDefaultDataSource()?.Cast<object>().ToArray() ?? new object[0]);
            typeCombo.Visible = showTypes;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            Button searchButton = new Button { Text = "Search" };
            searchButton.Click += (sender, e) => SearchMultipleObjects(searchBox.Text);
            top.Controls.AddRange(new Control[] { lineCombo, typeCombo, searchBox, searchButton });
            lineCombo.SelectedIndexChanged += (sender, e) => SearchMultipleObjects(searchBox.Text);
            typeCombo.SelectedIndexChanged += (sender, e) =>
            {
                // Once a type is chosen, IsWanted accepts only objects of exactly that type.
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
            treeView.CheckBoxes = multiSelect;
            // With check boxes, OK is the only way to accept.
            if (!multiSelect)
                treeView.NodeMouseDoubleClick += (sender, e) => Accept();
            Controls.Add(treeView);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        /// <summary>Shows or hides the tree and the type and line choosers around it.</summary>
        public void TurnStandardView(bool standardView, bool typeSelectable, bool lineSelectable)
        {
            treeView.Visible = true;
            typeCombo.Enabled = typeSelectable;
            lineCombo.Enabled = lineSelectable;
            // The search box stays usable when either the standard view is on or the line can be
            // chosen.
            searchBox.Enabled = standardView || lineSelectable;
        }

        public void SelectLineCombo(LineTypeEnum line)
        {
            lineCombo.SelectedItem = line;
        }

        public void StatusLineCombo(bool enabled)
        {
            lineCombo.Enabled = enabled;
        }

        public void SetProlineOnly()
        {
            SelectLineCombo(LineTypeEnum.ProLine);
            // Selecting a different line raises SelectedIndexChanged, which reruns the search
            // before the chooser is locked.
            StatusLineCombo(false);
        }

        public void SetTrendlineOnly()
        {
            SelectLineCombo(LineTypeEnum.TrendLine);
            StatusLineCombo(false);
        }

        public void SetImageList(ImageList images)
        {
            treeView.ImageList = images;
        }

        public void SetImageList(TreeView source)
        {
            treeView.ImageList = source?.ImageList;
        }

        private TreeNodeCollection SourceNodes()
        {
            if (siteRoot != null)
                return siteRoot.Nodes;
            // The line chooser holds LineTypeEnum values, so this cast matches its items.
            string name = (LineTypeEnum)lineCombo.SelectedItem == LineTypeEnum.TrendLine
                ? TREND_LINE_TREE_VIEW_CONTROL_NAME : commonDefs.PROLINE_TREE_VIEW_CONTROL_NAME;
            Control control;
            // Null when the control is missing or is not a TreeView, and callers then leave the
            // tree empty.
            return commonDefs.TryFindMainFormControlByName(name, out control) ? (control as TreeView)?.Nodes : null;
        }

        private bool IsWanted(object tag)
        {
            // Nodes without an object, such as plain folders, are never picked themselves.
            if (tag == null)
                return false;
            if (MultipleObjectFinder.SelectedType != null)
                return tag.GetType() == MultipleObjectFinder.SelectedType;
            Type[] types = MultipleObjectFinder.GetDefaultTypes();
            // An empty default list lets every tagged object through.
            return types.Length == 0 || types.Contains(tag.GetType());
        }

        /// <summary>Copies the project tree (or the given branch), keeping the wanted objects and the branches that lead to them.</summary>
        public void BuildFullTreeView(bool fromEmpty = false, TreeNode root = null)
        {
            // A null root keeps the previous site root.
            if (root != null)
                siteRoot = root;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeNodeCollection source = SourceNodes();
            if (source != null)
                foreach (TreeNode node in source)
                {
                    TreeNode copy = CopyWanted(node);
                    if (copy != null)
                        treeView.Nodes.Add(copy);
                }
            treeView.ExpandAll();
            treeView.EndUpdate();
            // The nodes are new objects, so the preset selection has to be found again after each
            // rebuild.
            SelectPreset();
        }

        private TreeNode CopyWanted(TreeNode node)
        {
            // The copy is built before its children are known and is dropped if neither it nor any
            // descendant is wanted. For example, a folder without an object whose only wanted
            // child is a page is kept, holding just that page.
            TreeNode copy = Copy(node);
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode childCopy = CopyWanted(child);
                if (childCopy != null)
                    copy.Nodes.Add(childCopy);
            }
            return copy.Nodes.Count > 0 || IsWanted(node.Tag) ? copy : null;
        }

        private static TreeNode Copy(TreeNode node)
        {
            // Tag is the source node, not the object; SelectPreset, Accept and PathOf all go
            // through it. Image keys only show once SetImageList has supplied a list.
            return new TreeNode(node.Text) { Tag = node, Name = node.Name, ImageKey = node.ImageKey, SelectedImageKey = node.SelectedImageKey, ImageIndex = node.ImageIndex, SelectedImageIndex = node.SelectedImageIndex };
        }

        /// <summary>Lists the wanted objects whose name contains the text (all of them for an empty text).</summary>
        public void SearchMultipleObjects(string text = "")
        {
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            TreeNodeCollection source = SourceNodes();
            if (source != null)
                foreach (TreeNode node in AllNodes(source))
                    if (IsWanted(node.Tag) && node.Text.IndexOf(text ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                        treeView.Nodes.Add(Copy(node));
            treeView.EndUpdate();
            SelectPreset();
        }

        /// <summary>Lists the objects as <see cref="SearchMultipleObjects"/> does and selects the one a command already names by its path.</summary>
        public void SearchMultipleObjects_ForCommands(string path)
        {
            SearchMultipleObjects();
            // Only root nodes are checked, which covers everything because the search above lists
            // flat.
            TreeNode match = treeView.Nodes.Cast<TreeNode>().FirstOrDefault(n => PathOf((TreeNode)n.Tag) == path);
            if (match != null)
                treeView.SelectedNode = match;
        }

        /// <summary>Lists the wanted objects under a site's tree node (of the given type, when one is given).</summary>
        public void SearchObjectSite(TreeNode root, Type type)
        {
            siteRoot = root;
            // A null type keeps the type chosen earlier.
            if (type != null)
                MultipleObjectFinder.SelectedType = type;
            SearchMultipleObjects();
        }

        /// <summary>Remembers the objects a previous choice ticked (its <see cref="selectedPath"/>).</summary>
        public void SetCheckedData(string path)
        {
            checkedData = path ?? string.Empty;
        }

        /// <summary>Ticks the objects named by <see cref="SetCheckedData"/>.</summary>
        public void RestoreCheckedObjects()
        {
            // Entries ending in ';' leave empty pieces, which are dropped, and duplicates
            // collapse. Only nodes already in the tree get ticked.
            HashSet<string> paths = new HashSet<string>(checkedData.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (TreeNode node in AllNodes(treeView.Nodes))
                if (node.Tag is TreeNode source && paths.Contains(PathOf(source)))
                    node.Checked = true;
        }

        /// <summary>Keeps the page part of each "function|page" entry of a path list.</summary>
        public string StripFunctionsFromSelectedPages(string path)
        {
            // For example "2|5;3|1;" gives "5;1;". An entry without '|' is kept whole, since
            // LastIndexOf returns -1.
            return string.Concat((path ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Substring(p.LastIndexOf('|') + 1) + ";"));
        }

        private void SelectPreset()
        {
            if (selectedObject == null)
                return;
            // Matches by reference against the object held by the source node.
            TreeNode match = AllNodes(treeView.Nodes).FirstOrDefault(n => (n.Tag as TreeNode)?.Tag == selectedObject);
            if (match != null)
                treeView.SelectedNode = match;
        }

        /// <summary>
        /// Lazy depth-first walk, with each parent yielded before its children.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>A page is "function index|page index"; any other object is its node key.</summary>
        private static string PathOf(TreeNode node)
        {
            // Both numbers are positions among siblings in the source tree, so the third page
            // under the second function gives "1|2".
            if (node.Tag != null && node.Tag.GetType().FullName == PAGE_TYPE && node.Parent != null)
                return node.Parent.Index + "|" + node.Index;
            // With no key, FullPath joins the node texts with the tree's path separator.
            return string.IsNullOrEmpty(node.Name) ? node.FullPath : node.Name;
        }

        private void Accept()
        {
            // Cleared so picks from an earlier Accept do not linger.
            MultipleObjectFinder.SelectedInterfaceObjects.Clear();
            IEnumerable<TreeNode> picked = multiSelect
                ? AllNodes(treeView.Nodes).Where(n => n.Checked)
                : (treeView.SelectedNode != null ? new[] { treeView.SelectedNode } : new TreeNode[0]);
            foreach (TreeNode node in picked)
            {
                TreeNode source = node.Tag as TreeNode;
                // Skips folders that were kept only because they lead to wanted objects.
                if (source == null || !IsWanted(source.Tag))
                    continue;
                // In multiple selection each key ends in ';'. A repeated key overwrites its entry
                // instead of adding a second one.
                string key = PathOf(source) + (multiSelect ? ";" : string.Empty);
                MultipleObjectFinder.SelectedInterfaceObjects[key] = Tuple.Create(source.Tag, source);
                // With several picks, the name and object are those of the last node walked.
                selectedObject = source.Tag;
                selectedName = source.Text;
            }
            // A single selection with nothing valid keeps the dialog open. Multiple selection with
            // nothing ticked still closes with OK.
            if (MultipleObjectFinder.SelectedInterfaceObjects.Count == 0 && !multiSelect)
                return;
            selectedPath = MultipleObjectFinder.GetSelectedPath();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
