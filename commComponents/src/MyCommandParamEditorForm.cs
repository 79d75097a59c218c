/*
 * Presents a dialog where the user picks one command from a tree of command descriptors and fills
 * in its parameters. The choice comes back in my_sel_item and a '|'-joined value string in
 * param_res. Callers set the parent through SetObjParent before SetItemsInList, which builds the
 * whole hierarchy off-screen in commandsTreeNodeList and puts only shallow placeholder roots into
 * the TreeView; Expand fills these on demand, and SetParametersValue can then pre-fill values.
 * Selecting a leaf rebuilds the right-hand panel with one label and one editor per parameter, or
 * with an IR sequence editor for sendCommandForRemote, and okButton_Click reads those editors back
 * in the same order. Panel controls are found by Name throughout, so parameter descriptions double
 * as control keys.
 */
using commComponents.Resources;
using LordaLix;
using Svg.FilterEffects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Utils;
using static Utils.Utilities;

namespace commComponents
{
    public partial class MyCommandParamEditorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chains to the private constructor, which calls ETSStopLight.CloseETS unconditionally
        /// before InitializeComponent runs here. The wait dialog is only kept in waitDialogRef;
        /// SubCommand_Click shows it before construction and closes it itself.
        /// </summary>
        public MyCommandParamEditorForm(ref WaitDialog waitDialog)
            : this() {
            InitializeComponent();
            this.waitDialogRef = waitDialog;

            // Switches to Arial Unicode MS at the current size when that font is installed;
            // UpdateFont runs either way.
            if (Utils.Utilities.IsFontInstalled(this, "Arial Unicode MS")) { this.Font = new System.Drawing.Font("Arial Unicode MS", this.Font.Size); } Utils.Utilities.UpdateFont(this);
            // A null sorter keeps nodes in insertion order, which is the order PopulateTreeView
            // builds them from the descriptor tables.
            this.treeView1.TreeViewNodeSorter = null;
            if (commonDefs.IsEtsEditorVisible) {
                ETSStopLight.CloseETS();
            }
        }
        /// <summary>
        /// Prevents a default instance of the <see cref="MyCommandParamEditorForm"/> class from being created.
        /// </summary>
        private MyCommandParamEditorForm() {
            // Because of the this() chain, this runs before the public constructor's body, so
            // CloseETS happens on every construction through that path.
            ETSStopLight.CloseETS();
        }

        public const int NewChangeFunctionPageGeneral = 1016; // FORM_CHANGE_FUNC_PAGE_GENERIC
        public const int NewChangeFunctionPageSpecific = 1017; // FORM_CHANGE_FUNC_PAGE_SINGLE

        public int max_elements = -1;

        public d_Refresh propEditorRefresh = null;
        public IList my_list = null;
        /// <summary>
        /// The chosen command. okButton_Click writes it (null when a branch or nothing is chosen),
        /// and PopulateTreeView presets it when it selects the preselected command. AfterSelect and
        /// PopulateControlsWithParameters compare its command_code with the selected node to decide
        /// whether param_res applies.
        /// </summary>
        public GenericCommandDesc my_sel_item = null;
        /// <summary>
        /// Parameter values joined by '|' in the order of the command's parameters. Null means no
        /// command; an empty string means a command without values.
        /// </summary>
        public string param_res = null;
        /// <summary>
        /// Type whose public 'index' and 'parent' properties and 'propEditorRefresh' field are
        /// reached by reflection in the helpers below. Those helpers skip the write, or return -1,
        /// when the member is missing.
        /// </summary>
        private Type obj_type = null;
        /// <summary>
        /// Must be set through SetObjParent before SetItemsInList or GetComboBoxControl runs, since
        /// both read its type for the IsAWidget attribute.
        /// </summary>
        private object parent_obj = null;
        public commonDefs.SelectedKnxGroupChangedDelegate OnSelectedGroupChanged;
        public getTextDelegate getTextDel = null;

        public delegate string getTextDelegate(object obj);
        //Thread per il caricamento della lista
        public Thread loadThread;
        private WaitDialog waitDialogRef;

        /// <summary>
        /// Full command hierarchy as detached nodes. The TreeView only ever holds shallow copies
        /// whose Tag points back into these nodes.
        /// </summary>
        private List<TreeNode> commandsTreeNodeList;

        /// <summary>
        /// Turned off when a SubCommand parameter is shown, because that value carries '|'
        /// separators of its own. Turned back on at every selection.
        /// </summary>
        private bool checkPipe = true;

        /// <summary>
        /// One shared tooltip is reused for each invalid KNX entry, so a new message replaces the
        /// previous one.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip
        {
            IsBalloon = false,
            ToolTipIcon = ToolTipIcon.Warning,
            ToolTipTitle = "Invalid value",
            ShowAlways = true
        };

        public void SetObjType(Type obj) { this.obj_type = obj; }
        public void SetObjParent(object obj) { this.parent_obj = obj; }

        /// <summary>
        /// Uses commandDescsMultiSite instead of commandDescs while multisite mode is on, as
        /// SubCommand_Click sets it around a nested dialog. It then builds the tree and preselects
        /// cmd_selected when it is found.
        /// </summary>
        public void SetItemsInList(GenericCommandDesc cmd_selected) {
            OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> displayTable = commonDefs.commandDescs;

            if (commonDefs.multisiteEnabled) {
                //si devono visualizzare i comandi per la pagina selezionata
                displayTable = commonDefs.commandDescsMultiSite;
            }

            PopulateTreeView(cmd_selected, displayTable);

            // Callers Start and Join this thread. Its body is empty, so that returns at once; all
            // loading has already happened above.
            loadThread = new Thread(() => { });
        }

        /// <summary>
        /// Runs in two passes. The first walks every descriptor and builds the complete hierarchy
        /// in commandsTreeNodeList without touching the control. The second adds to treeView1 one
        /// shallow copy per root with a "Loading..." child, then expands the path to cmd_selected
        /// and selects it. Hiding and suspending the control avoids repainting during the rebuild.
        /// </summary>
        private void PopulateTreeView(GenericCommandDesc cmd_selected, OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> myCommands) {
            this.treeView1.Hide();
            this.treeView1.SuspendLayout();
            this.treeView1.Nodes.Clear();

            // Rebuilt from scratch on each call; the view nodes of a previous call were cleared
            // just above.
            commandsTreeNodeList = new List<TreeNode>();
            if (myCommands != null) {
                // The real node of cmd_selected, once it has been created. It stays null if
                // cmd_selected is null or is never met.
                TreeNode n_res = null;
                // first let's populate the list
                foreach (Dictionary<int, GenericCommandDesc> dict_values in myCommands.Values) {
                    // These keys and nodes cache the last category under a base object, group,
                    // subgroup, base object and parent node used, so consecutive descriptors of
                    // the same kind skip the linear searches. They are reset for each table entry,
                    // so caching only spans descriptors from one dictionary.
                    string baseKey = "";
                    string groupKey = "";
                    string CategoryKey = "";

                    // __base_node, __base_node_1, ecc sono LinkedRuleNode (vedi CommandParamEditorForm), possono non avere nessun controllo che interessi ai comandi ma hanno figli che si
                    object parentKey = null;
                    object grandParentKey = null;
                    TreeNode baseNode = null;
                    TreeNode groupNode = null;
                    TreeNode parentNode = null;
                    TreeNode grandParentNode = null;
                    TreeNode CategoryNode = null;

                    foreach (GenericCommandDesc desc in dict_values.Values) {
                        // Parents whose type is marked IsAWidget never list the commands named
                        // toggleUIGroupGeneral and toggleUIGroupSpecific.
                        if (parent_obj.GetType().IsDefined(typeof(commComponents.CustomAttributes.IsAWidget), false) && new string[] { "toggleUIGroupGeneral", "toggleUIGroupSpecific" }.Contains(desc.name)) {
                            continue;
                        }
                        //just in case
                        int line_index = desc.description.LastIndexOf('-');
                        // Descriptions are split at the last '-': "A-B-Off" gives subgroup_desc
                        // "A-B" and command_desc "Off". A description without '-' is skipped and
                        // never appears in the tree.
                        if (line_index != -1) {
                            string subgroup_desc = desc.description.Substring(0, line_index);
                            string command_desc = desc.description.Substring(line_index + 1);

                            // ordinamento gerarchico: peso di ogni oagina:
                            // Pagina -> Comandi specifici -> Gruppo funzionale ->Direzione del comando
                            // x >=0 degli oggetti ->  se condizione ->  Funzioni 
                            // Template,Sottogruppo -> se condizione -> Scrivi valore sull'oggetto
                            int i = 0;
                            // Group 0 commands hang directly under a root whose Tag is the
                            // descriptor's parent object. Other groups go through group, subgroup
                            // and object levels in the else branch.
                            if (desc.group == 0) {
                                for (i = 0; i < commandsTreeNodeList.Count; i++) {
                                    // Tag is typed object, so == is reference equality here: the
                                    // match is on the very same parent instance.
                                    if (commandsTreeNodeList[i].Tag == desc.parent) {
                                        TreeNode newNode = new TreeNode(command_desc);
                                        newNode.Name = desc.command_code.ToString();
                                        newNode.Tag = desc;

                                        if (desc.HasCategory) {
                                            // Category nodes are keyed
                                            // "<CategoryCode>-<Category>", so code 3 with "Scenes"
                                            // gives "3-Scenes", and two categories with the same
                                            // text but different codes stay apart.
                                            string CategoryKeys = desc.CategoryCode.ToString() + '-' + desc.Category;
                                            // Searches the whole subtree under this root
                                            // (searchAllChildren is true) and takes the first
                                            // match.
                                            TreeNode[] nodefind = commandsTreeNodeList[i].Nodes.Find(CategoryKeys, true);
                                            if (nodefind.Length == 0) {
                                                TreeNode subCategoryNode = new TreeNode(desc.Category);
                                                subCategoryNode.Name = CategoryKeys;
                                                subCategoryNode.Nodes.Add(newNode);
                                                commandsTreeNodeList[i].Nodes.Add(subCategoryNode);
                                            }
                                            else {
                                                nodefind[0].Nodes.Add(newNode);
                                            }
                                        }
                                        else {
                                            commandsTreeNodeList[i].Nodes.Add(newNode);
                                        }
                                        if (cmd_selected == desc) {
                                            n_res = newNode;
                                        }

                                        // Leaving the loop here keeps i below Count, which is how
                                        // the check after the loop knows that a root was found.
                                        break; //break for
                                    }
                                }

                                // No root exists for this parent yet. A new one is created, titled
                                // by calling the parent's public getDescription through reflection
                                // and named after desc.id.
                                if (i == commandsTreeNodeList.Count) {
                                    TreeNode subCategoryNode = null;
                                    //comandi esterni al controllo
                                    TreeNode new_group_node = new TreeNode(desc.parent.GetType().GetMethod("getDescription").Invoke(desc.parent, null).ToString());
                                    new_group_node.Name = desc.id;
                                    new_group_node.Tag = desc.parent;

                                    if (desc.HasCategory) {
                                        string CategoryKeys = desc.CategoryCode.ToString() + '-' + desc.Category;
                                        // The new root has no children yet, so this search is
                                        // always empty and the category node is always created
                                        // here.
                                        if (new_group_node.Nodes.Find(CategoryKeys, false).Length == 0) {
                                            subCategoryNode = new TreeNode(desc.Category);
                                            subCategoryNode.Name = CategoryKeys;
                                            new_group_node.Nodes.Add(subCategoryNode);

                                            TreeNode new_command_node = new TreeNode(command_desc);
                                            new_command_node.Name = desc.command_code.ToString();
                                            new_command_node.Tag = desc;

                                            subCategoryNode.Nodes.Add(new_command_node);

                                            commandsTreeNodeList.Add(new_group_node);

                                            if (cmd_selected == desc) {
                                                n_res = new_command_node;
                                            }

                                        }
                                    }
                                    else {
                                        TreeNode new_command_node = new TreeNode(command_desc);
                                        new_command_node.Name = desc.command_code.ToString();
                                        new_command_node.Tag = desc;
                                        new_group_node.Nodes.Add(new_command_node);

                                        commandsTreeNodeList.Add(new_group_node);
                                        if (cmd_selected == desc) {
                                            n_res = new_command_node;
                                        }
                                    }
                                }
                            }
                            else {
                                // Group roots are named by the group number (group 7 gives Name
                                // "7") and looked up by that name in commandsTreeNodeList.
                                int desc_command_group = desc.group;
                                TreeNode group_subNode = null;
                                TreeNode new_subGroup_node = null;

                                // gruppo

                                if (desc_command_group.ToString() == groupKey) {
                                    // Same group as the previous descriptor, so the cached root is
                                    // reused.
                                    group_subNode = groupNode;
                                }
                                else {
                                    for (i = 0; i < commandsTreeNodeList.Count; i++) {
                                        if (commandsTreeNodeList[i].Name == desc_command_group.ToString()) {
                                            group_subNode = commandsTreeNodeList[i];
                                            groupKey = desc_command_group.ToString();
                                            groupNode = group_subNode;
                                            break;
                                        }
                                    }
                                    if (i == commandsTreeNodeList.Count) {
                                        // A missing group_name is read from the SysComp resources
                                        // in the parent's assembly under "group_<n>_description",
                                        // so group 7 reads "group_7_description". The result is
                                        // stored back on this descriptor.
                                        if (string.IsNullOrEmpty(desc.group_name)) {
                                            // .NET have to cache the sysComponents assemby, so the first call needs 100 milliseconds...
                                            ResourceManager rm = new ResourceManager("sysComponents.Resources.SysComp", desc.parent.GetType().Assembly);
                                            desc.group_name = rm.GetString("group_" + desc_command_group.ToString() + "_description");
                                        }

                                        group_subNode = new TreeNode(desc.group_name);
                                        group_subNode.Name = desc_command_group.ToString();
                                        groupKey = desc_command_group.ToString();
                                        groupNode = group_subNode;
                                        // Appended after any roots already built, so roots keep
                                        // the order in which their first descriptor arrived.
                                        commandsTreeNodeList.Add(group_subNode);
                                    }
                                }

                                // subgruppo
                                // stiamo assumendo che priority sia un id valido all'interno di un UiComponent (livello linkedRuleTreeNode), vedi CommandParamEditorForm
                                if (desc.priority.ToString() == CategoryKey && CategoryNode.Parent == group_subNode) {
                                    // The cached subgroup is reused only while it still sits under
                                    // the current group, since the same priority may appear in
                                    // different groups.
                                    new_subGroup_node = CategoryNode;
                                }
                                else {
                                    // Subgroups are the group's children named by desc.priority as
                                    // a string.
                                    for (i = 0; i < group_subNode.Nodes.Count; i++) {
                                        if (group_subNode.Nodes[i].Name == desc.priority.ToString()) {
                                            new_subGroup_node = group_subNode.Nodes[i];
                                            CategoryNode = new_subGroup_node;
                                            CategoryKey = desc.priority.ToString();
                                            break;
                                        }
                                    }

                                    if (i == group_subNode.Nodes.Count) {
                                        // When obj_description is empty, the subgroup title comes
                                        // from the parent's getDescription. A missing method
                                        // yields null and the following ToString throws; like any
                                        // other failure, that falls back to getDescription on the
                                        // object in the parent's _parent field. If that fails too,
                                        // the title stays "subgroup". The result is cached on the
                                        // descriptor.
                                        if (string.IsNullOrEmpty(desc.obj_description)) {
                                            string subgroupText = "subgroup";
                                            try {
                                                subgroupText = desc.parent.GetType().GetMethod("getDescription")?.Invoke(desc.parent, null).ToString();
                                            }
                                            catch (Exception) {
                                                // caso IrSelector (CommandComponentWithSelector)
                                                // in questo caso i controlli _filter e _box non possono avere getDescription ma possono avere _parent cosi come CommandEditorForm e IrSelector
                                                try {
                                                    // Reads the _parent field whether it is public or
                                                    // not. A missing field or a null value leaves the
                                                    // default title.
                                                    FieldInfo _parent = desc.parent.GetType().GetField("_parent", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                                                    if (_parent != null) {
                                                        object parent = _parent.GetValue(desc.parent);
                                                        if (parent != null) {
                                                            subgroupText = parent.GetType().GetMethod("getDescription").Invoke(parent, null).ToString();
                                                        }
                                                    }
                                                }
                                                catch (Exception) { }
                                            }

                                            desc.obj_description = subgroupText;
                                        }

                                        new_subGroup_node = new TreeNode(desc.obj_description);
                                        new_subGroup_node.Name = desc.priority.ToString();
                                        CategoryNode = new_subGroup_node;
                                        CategoryKey = desc.priority.ToString();
                                        group_subNode.Nodes.Add(new_subGroup_node);
                                    }
                                }

                                // With a base object the path is group > subgroup > base object
                                // node > optional category > node for desc.parent titled
                                // subgroup_desc > command. Without one, the parent's node sits
                                // directly under the subgroup.
                                if (desc.base_object != null) {
                                    TreeNode base_subNode = null;
                                    // Consecutive commands on the same base object reuse the node
                                    // found last time when it sits under the same subgroup.
                                    if (desc.base_object == parentKey && parentNode.Parent == new_subGroup_node) {
                                        base_subNode = parentNode;
                                    }
                                    else {
                                        // Base-object nodes are matched by Tag reference among the
                                        // subgroup's children. A new one is titled
                                        // base_object_name and named desc.id.
                                        for (i = 0; i < new_subGroup_node.Nodes.Count; i++) {
                                            if (new_subGroup_node.Nodes[i].Tag == desc.base_object) {
                                                base_subNode = new_subGroup_node.Nodes[i];
                                                break;
                                            }
                                        }
                                        if (i == new_subGroup_node.Nodes.Count) {
                                            base_subNode = new TreeNode(desc.base_object_name);
                                            base_subNode.Name = desc.id;
                                            base_subNode.Tag = desc.base_object;
                                            new_subGroup_node.Nodes.Add(base_subNode);
                                        }
                                        // The cache is refreshed only after a search, since on a
                                        // cache hit both values are already current.
                                        parentKey = desc.base_object;
                                        parentNode = base_subNode;
                                    }

                                    TreeNode newNode = new TreeNode(command_desc);
                                    newNode.Name = desc.command_code.ToString();
                                    newNode.Tag = desc;

                                    if (desc.HasCategory) {
                                        TreeNode subCategoryNode = null;
                                        string CategoryKeys = desc.CategoryCode.ToString() + '-' + desc.Category;
                                        // CategoryKeys always contains '-', so it never equals the
                                        // initial empty baseKey, and baseNode is never read before
                                        // it has been set.
                                        if (baseKey == CategoryKeys && baseNode.Parent == base_subNode) {
                                            subCategoryNode = baseNode;
                                        }
                                        else {
                                            TreeNode[] nodeFind = base_subNode.Nodes.Find(CategoryKeys, false);
                                            if (nodeFind.Length > 0) {
                                                subCategoryNode = nodeFind[0];
                                            }
                                            else {
                                                subCategoryNode = new TreeNode(desc.Category);
                                                subCategoryNode.Name = CategoryKeys;
                                                base_subNode.Nodes.Add(subCategoryNode);
                                            }
                                            baseNode = subCategoryNode;
                                            baseKey = CategoryKeys;
                                        }
                                        // Each category holds one node per parent object, tagged
                                        // with that parent, and commands of the same parent share
                                        // it.
                                        for (i = 0; i < subCategoryNode.Nodes.Count; i++) {
                                            if (subCategoryNode.Nodes[i].Tag == desc.parent) {
                                                subCategoryNode.Nodes[i].Nodes.Add(newNode);
                                                break;
                                            }
                                        }
                                        if (i == subCategoryNode.Nodes.Count) {
                                            // First command of this parent under the category: a
                                            // node titled subgroup_desc, named desc.id and tagged
                                            // with the parent is created to hold it.
                                            TreeNode invisible_parent_node = new TreeNode(subgroup_desc);
                                            invisible_parent_node.Name = desc.id;
                                            invisible_parent_node.Tag = desc.parent;
                                            subCategoryNode.Nodes.Add(invisible_parent_node);
                                            invisible_parent_node.Nodes.Add(newNode);
                                        }
                                    }
                                    else {
                                        // Without a category, the per-parent node sits directly
                                        // under the base-object node.
                                        for (i = 0; i < base_subNode.Nodes.Count; i++) {
                                            if (base_subNode.Nodes[i].Tag == desc.parent) {
                                                base_subNode.Nodes[i].Nodes.Add(newNode);
                                                break;
                                            }
                                        }
                                        if (i == base_subNode.Nodes.Count) {
                                            TreeNode invisible_parent_node = new TreeNode(subgroup_desc);
                                            invisible_parent_node.Name = desc.id;
                                            invisible_parent_node.Tag = desc.parent;
                                            base_subNode.Nodes.Add(invisible_parent_node);
                                            invisible_parent_node.Nodes.Add(newNode);
                                        }
                                    }

                                    if (cmd_selected == desc) {
                                        n_res = newNode;
                                    }
                                }
                                else {

                                    TreeNode grandParent_node = null;
                                    // Without a base object, the nodes for desc.parent live
                                    // directly under the subgroup. The cache holds the last one
                                    // used while it stays under the same subgroup.
                                    if (grandParentKey == desc.parent && grandParentNode.Parent == new_subGroup_node) {
                                        grandParent_node = grandParentNode;
                                    }
                                    else {
                                        for (i = 0; i < new_subGroup_node.Nodes.Count; i++) {
                                            if (new_subGroup_node.Nodes[i].Tag == desc.parent) {
                                                grandParent_node = new_subGroup_node.Nodes[i];
                                                break;
                                            }
                                        }

                                        if (i == new_subGroup_node.Nodes.Count) {
                                            TreeNode new_grandparent_node = new TreeNode(subgroup_desc);
                                            new_grandparent_node.Name = desc.id;
                                            new_grandparent_node.Tag = desc.parent;

                                            new_subGroup_node.Nodes.Add(new_grandparent_node);
                                            grandParent_node = new_grandparent_node;
                                        }
                                        grandParentNode = grandParent_node;
                                        grandParentKey = desc.parent;
                                    }

                                    TreeNode new_node = new TreeNode(command_desc);
                                    new_node.Name = desc.command_code.ToString();
                                    new_node.Tag = desc;

                                    // Categories here are searched only among the parent node's
                                    // direct children (searchAllChildren is false).
                                    if (desc.HasCategory) {
                                        string CategoryKeys = desc.CategoryCode.ToString() + '-' + desc.Category;
                                        TreeNode[] nodeFind = grandParent_node.Nodes.Find(CategoryKeys, false);
                                        if (nodeFind.Length == 0) {
                                            TreeNode subCategoryNode = new TreeNode(desc.Category);
                                            subCategoryNode.Name = CategoryKeys;
                                            grandParent_node.Nodes.Add(subCategoryNode);
                                            subCategoryNode.Nodes.Add(new_node);
                                            if (cmd_selected == desc) {
                                                n_res = new_node;
                                            }
                                        }
                                        else {
                                            nodeFind[0].Nodes.Add(new_node);
                                        }
                                    }
                                    else {
                                        grandParent_node.Nodes.Add(new_node);
                                        if (cmd_selected == desc) {
                                            n_res = new_node;
                                        }
                                    }

                                    // Also covers the branch that adds to an existing category
                                    // node, which does not set n_res itself.
                                    if (cmd_selected == desc) {
                                        n_res = new_node;
                                    }
                                }
                            }
                        }
                    }
                }

                // now since we have to find a needle in haystack let's do it in a more organized way

                TreeNode emptyNode = null;
                // Holds the path from n_res up to its root, leaf first, for example [command,
                // category, parent, subgroup, group root].
                var expandNodes = new List<TreeNode>();
                bool founded = false;
                // Each root goes into the view as a shallow copy whose Tag is the real root and
                // whose only child is the "Loading..." placeholder. Expand later swaps the
                // placeholder for copies of the real children.
                foreach (TreeNode rootNode in commandsTreeNodeList) {
                    emptyNode = GetFakeNode(rootNode);
                    // Climbs from n_res until this root is met. Only the root that contains n_res
                    // keeps its path; for every other root the partial walk is cleared. founded
                    // stops the search once that root has been found.
                    if (n_res != null && !founded) {
                        TreeNode currentnode = n_res;
                        while (currentnode != null) {
                            if (currentnode == rootNode) {
                                expandNodes.Add(currentnode);
                                founded = true;
                                break;
                            }
                            expandNodes.Add(currentnode);
                            currentnode = currentnode.Parent;
                        }
                        if (!founded)
                            expandNodes.Clear();
                        emptyNode.Nodes.Add(GetEmptyNode());
                    }
                    else
                        emptyNode.Nodes.Add(GetEmptyNode());
                    this.treeView1.Nodes.Add(emptyNode);
                }
                // Walks the path back down from the root, matching view nodes by Name among the
                // current children and taking the first match. Branches, whose Tag is a real
                // TreeNode, are filled by calling Expand directly and then opened. The leaf is
                // selected and my_sel_item is set, so later calls treat stored values as belonging
                // to it.
                if (n_res != null) {
                    int i = expandNodes.Count - 1;
                    TreeNode node_to_search = expandNodes[i];
                    TreeNode res = this.treeView1.Nodes.OfType<TreeNode>().FirstOrDefault(tr => tr.Name == node_to_search.Name);
                    if (res != null) {
                        Expand(res);
                        res.Expand();
                    }
                    i--;
                    TreeNode parent = res;
                    // If a name is not found, parent becomes null and the remaining steps are
                    // skipped.
                    for (; i > -1; i--) {
                        node_to_search = expandNodes[i];
                        if (parent != null) {
                            res = parent.Nodes.OfType<TreeNode>().FirstOrDefault(tr => tr.Name == node_to_search.Name);
                            if (res != null) {
                                if (res.Tag is TreeNode) {
                                    Expand(res);
                                    res.Expand();
                                }
                                else {

                                    // Setting SelectedNode raises AfterSelect, which builds the
                                    // parameter editors while my_sel_item still holds its previous
                                    // value. SetParametersValue fills the values afterwards.
                                    this.treeView1.SelectedNode = res;
                                    if (res.Tag is GenericCommandDesc)
                                        this.my_sel_item = (res.Tag as GenericCommandDesc);
                                }
                            }
                            parent = res;
                        }
                    }
                }
            }

            this.treeView1.ResumeLayout();
            this.treeView1.Show();
            // The expand and collapse handlers are attached only after the initial expansion,
            // which called Expand directly.
            this.treeView1.BeforeExpand += new TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterCollapse += new TreeViewEventHandler(this.treeView1_AfterCollapse);
        }

        /// <summary>
        /// Gets the empty node.
        /// </summary>
        /// <returns>TreeNode.</returns>
        private TreeNode GetEmptyNode() {
            // The placeholder child that marks a branch as not yet loaded; Expand recognises it by
            // this Name.
            return new TreeNode("Loading...") {
                Name = "Loading..."
            };
        }

        /// <summary>
        /// Gets the fake node.
        /// </summary>
        /// <param name="orig">The orig.</param>
        /// <returns>TreeNode.</returns>
        private TreeNode GetFakeNode(TreeNode orig) {
            // Copies Text and Name but no children. Tag links back to the real node so that Expand
            // can find its children.
            return new TreeNode {
                Text = orig.Text,
                Name = orig.Name,
                Tag = orig
            };
        }

        /// <summary>
        /// Sets the parameters value.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void SetParametersValue(string parameters) {
            // Must come after SetItemsInList, so that the preselected node and my_sel_item exist;
            // otherwise PopulateControlsWithParameters changes nothing.
            this.param_res = parameters;
            PopulateControlsWithParameters();
        }

        /// <summary>
        /// Delete previous control (textbox/label...) and then repopulate the form
        /// Usefull when use send command for remote
        /// </summary>
        private void PopulateControlsWithParameters() {
            // Applies param_res only when the selected leaf is the same command as my_sel_item.
            // For command code 1200 the whole string goes into the first parameter's control. For
            // other codes it is split at '|', and the n-th piece goes to the control named after
            // the n-th parameter description, so "5|on" fills the first two. Extra pieces are
            // ignored and missing controls are skipped.
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Tag is GenericCommandDesc) {
                GenericCommandDesc sel_item = (GenericCommandDesc)this.treeView1.SelectedNode.Tag;
                if (this.my_sel_item != null && this.my_sel_item.command_code == sel_item.command_code) {
                    if (this.param_res != null) {
                        if (this.my_sel_item.command_code == 1200) {
                            if (sel_item._param_description != null && sel_item._param_description.Count > 0) {
                                if (this.splitContainer1.Panel2.Controls[sel_item._param_description[0].description] != null) {
                                    this.splitContainer1.Panel2.Controls[sel_item._param_description[0].description].Text = this.param_res;
                                }
                            }
                        }
                        else if (this.param_res != "") {
                            String[] res = this.param_res.Split(new char[] { '|' });
                            for (int i = 0; i < res.Length; i++) {
                                if (i >= sel_item._param_description.Count)
                                    break;

                                if (this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description] != null) {
                                    this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description].Text = res[i];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the new object.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <returns>object.</returns>
        static object GetNewObject(Type t) {
            try {
                // Returns null when the type has no public parameterless constructor or when
                // construction throws.
                return t.GetConstructor(System.Type.EmptyTypes).Invoke(new object[] { });
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Gets the index of the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.Int32.</returns>
        private int getObjIndex(object obj) {
            // Reads the public 'index' property of obj_type from obj and parses its text as an
            // int. A missing property or a non-numeric value gives -1.
            PropertyInfo p = obj_type.GetProperty("index");
            if (p != null) {
                if (Int32.TryParse(p.GetValue(obj, null).ToString(), out int obj_index)) {
                    return obj_index;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Sets the index of the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="val">The value.</param>
        private void setObjIndex(object obj, int val) {
            PropertyInfo p = obj_type.GetProperty("index");
            if (p != null)
                p.SetValue(obj, val, null);
        }

        /// <summary>
        /// Sets the object parent.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="parent">The parent.</param>
        private void setObjParent(object obj, object parent) {
            PropertyInfo p = obj_type.GetProperty("parent");
            if (p != null)
                p.SetValue(obj, parent, null);
        }

        /// <summary>
        /// Sets the object refresh delegate.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="del">The delete.</param>
        private void setObjRefreshDelegate(object obj, d_Refresh del) {
            FieldInfo f = obj_type.GetField("propEditorRefresh");
            if (f != null)
                f.SetValue(obj, del);
        }

        /// <summary>
        /// Gets the next index of the available one.
        /// </summary>
        /// <returns>System.Int32.</returns>
        private int getNextAvailableIndex() {
            // Returns one above the largest index among the Tags of the top-level nodes. With no
            // nodes, or only -1 indices, the result is 0; indices 0 and 3 give 4.
            int next_index = -1;
            foreach (TreeNode t in this.treeView1.Nodes) {
                int obj_index = getObjIndex(t.Tag);
                if (obj_index > next_index) {
                    next_index = obj_index;
                }
            }
            return next_index + 1;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.String.</returns>
        private string getText(object obj) {
            // Falls back to the runtime type's full name when no getTextDel is set.
            if (this.getTextDel != null)
                return this.getTextDel(obj);
            else
                return obj.GetType().ToString();
        }

        private void okButton_Click(object sender, EventArgs e) {
            // Only non-root nodes can yield a command. A root, or no selection at all, sets both
            // results to null and still closes with OK.
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Parent != null) {
                // A node without a Tag leaves the dialog open.
                if (this.treeView1.SelectedNode.Tag == null)
                    return;

                // In the view, expandable nodes carry the real TreeNode as Tag and only leaves
                // carry the GenericCommandDesc, so any other Tag type means a branch was chosen.
                if (this.treeView1.SelectedNode.Tag.GetType() != typeof(GenericCommandDesc)) {
                    // it's a command subgroub
                    this.my_sel_item = null;
                    this.param_res = null;
                } else {
                    this.my_sel_item = (GenericCommandDesc)this.treeView1.SelectedNode.Tag;
                    this.param_res = "";
                    // IR sequence: each entry of selection_list is encoded and joined with '|'.
                    // "Make Pause|200" becomes "%P200", "Vol|All" becomes "Vol|0", and other
                    // entries are kept as they are. For example, ["Power", "Make Pause|200",
                    // "Vol|All"] gives "Power|%P200|Vol|0". PopulateFormForIRCodes decodes the
                    // same format.
                    if (this.my_sel_item.name == "sendCommandForRemote") {
                        // we have to gather command ir alias name
                        if (this.splitContainer1.Panel2.Controls["selection_list"] != null) {
                            ListBox res_list = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
                            foreach (object o in res_list.Items) {
                                // A separator is added only between entries, never before the
                                // first one.
                                if (this.param_res.Length > 0 && !this.param_res.EndsWith("|")) {
                                    this.param_res += '|';
                                }
                                if (o.ToString().StartsWith("Make Pause")) {
                                    this.param_res += "%P" + o.ToString().Split(new char[] { '|' })[1];
                                }
                                else {
                                    string item = o.ToString();
                                    int exitSep = item.LastIndexOf('|');
                                    this.param_res += (exitSep == -1 || item.Substring(exitSep + 1) != "All") ? item : item.Substring(0, exitSep + 1) + "0";
                                }
                            }
                        }
                    } else
                        foreach (Control c in this.splitContainer1.Panel2.Controls) {
                            // Labels ("l_") and side buttons ("l__") are skipped. That leaves one
                            // editor per parameter, in the order they were added, which is the
                            // param_description order the value splitters rely on.
                            if (c.Name.StartsWith("l_"))
                                continue;
                            // A constrained value contributes its Key, not its displayed text.
                            if (c is ComboBox) {
                                var tag = c.Tag as GenericCommandParam;
                                this.param_res += $"{tag.SelectedConstranedValue.Key}|";
                            }
                            else {
                                // A '|' inside a typed value would shift every later value when
                                // the string is split again. It is refused, and the dialog stays
                                // open, unless a SubCommand parameter turned the check off.
                                if (checkPipe && c.Text.Contains('|')) {
                                    MessageBox.Show(commComponents.Resources.strings.Command_Editor_InvalidChar, commComponents.Resources.strings.Command_Editor_InvalidChar_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                this.param_res += c.Text + '|';
                            }
                        }
                }
            } else {
                this.my_sel_item = null;
                this.param_res = null;
            }
            // Drops trailing separators, so "a|b|" becomes "a|b". Empty trailing values vanish
            // with them: "a||" becomes "a".
            if (this.param_res != null)
                this.param_res = this.param_res.TrimEnd(new char[] { '|' });

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Rebuilds the parameter panel for a selected leaf. Text in non-empty text boxes is
        /// remembered by control name before the panel is cleared, so a value survives switching to
        /// another command with a parameter of the same description. Rows are stacked from y = 2,
        /// each taking its label height plus 10 pixels.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            checkPipe = true;
            int item_height = 2;
            if (this.treeView1.SelectedNode != null) {
                // Only leaves below the root level get editors. In the lazily filled view, an
                // unloaded branch always has at least the placeholder child, so it never passes
                // this check.
                if (this.treeView1.SelectedNode.Parent != null && this.treeView1.SelectedNode.Nodes.Count == 0) {
                    GenericCommandDesc sel_item = this.treeView1.SelectedNode.Tag as GenericCommandDesc;

                    this.title_label.Text = sel_item.description;
                    Dictionary<string, string> oldtexts = new Dictionary<string, string>();
                    foreach (Control c in this.splitContainer1.Panel2.Controls) {
                        if (c is TextBox && !c.Name.StartsWith("l_") && !string.IsNullOrEmpty(c.Text)) {
                            oldtexts[c.Name] = c.Text;
                        }
                    }
                    // Clearing also removes any IR sequence controls, so PopulateFormForIRCodes
                    // builds them anew the next time that command is selected.
                    this.splitContainer1.Panel2.Controls.Clear();
                    // The IR sequence editor uses its own fixed layout and reads param_res itself.
                    if (sel_item.name == "sendCommandForRemote") {
                        PopulateFormForIRCodes(sel_item, true);
                        return;
                    }
                    if (sel_item.param_description != null) {
                        foreach (GenericCommandParam p in sel_item.param_description) {
                            if (p == null) {
                                continue;
                            }
                            // Each parameter gets a label named "l_" + description. Its editor is
                            // named with the bare description, which is the key later used to find
                            // it when writing or reading values.
                            Label l = new Label();
                            l.AutoSize = true;
                            l.Name = "l_" + p.description;
                            l.Text = p.description;
                            l.Location = new Point(0, item_height);
                            l.TextAlign = ContentAlignment.MiddleLeft;
                            this.splitContainer1.Panel2.Controls.Add(l);
                            if (p.type == GenericCommandParam.GenericCommandParamType.ConstrainedValues) {
                                // Constrained values get the combo box built by
                                // GetComboBoxControl. In that case the label keeps its auto size,
                                // and the row height follows it.
                                this.splitContainer1.Panel2.Controls.Add(GetComboBoxControl(p, l, item_height));
                            }
                            else {
                                l.AutoSize = false;
                                l.Width = this.splitContainer1.Panel2.Width / 2;
                                // The label is half the panel wide and tall enough for its wrapped
                                // text, up to five lines; with a 15-pixel font the bound is 77
                                // pixels.
                                Size sizeToApply = new Size(l.Width, (l.Font.Height * 5) + 2);
                                sizeToApply = TextRenderer.MeasureText(p.description, l.Font, sizeToApply, TextFormatFlags.WordBreak);
                                l.Height = sizeToApply.Height;

                                TextBox t = new TextBox();
                                t.Name = p.description;
                                // Centres the editor against its label: with a 45-pixel label and
                                // a 20-pixel box it lands at item_height + 14.
                                t.Location = new Point(l.Width + 5, item_height + ((l.Height - t.Height) / 2 + 2));
                                if (p.defaultValue != null) {
                                    t.Text = p.defaultValue.ToString();
                                }

                                // KNX boxes are checked when focus leaves them. They get a
                                // 20-pixel button, inside the 25 pixels reserved with the gap,
                                // that opens the ETS group selector. The button's Tag is the text
                                // box it fills.
                                if (p.type == GenericCommandParam.GenericCommandParamType.KNX) {
                                    t.Validating += new CancelEventHandler(this.ets_sel_Validating);
                                    t.Validated += new EventHandler(this.ets_sel_Validated);
                                    t.Width = this.splitContainer1.Panel2.Width - l.Width - 25;
                                    this.splitContainer1.Panel2.Controls.Add(t);
                                    Button b = new Button();
                                    // The Name is built from "l__" and the parameter's ToString.
                                    // The prefix also keeps okButton_Click from reading the button
                                    // as a value.
                                    b.Name = "l__" + p;
                                    b.Tag = t;
                                    b.Click += new EventHandler(this.ets_sel_Click);
                                    b.Image = global::commComponents.Resources.strings.Ets_Level0;
                                    b.Location = new Point(l.Width + 5 + t.Width, item_height + ((l.Height - t.Height) / 2 + 2));
                                    b.Size = new Size(20, t.Height + 1);
                                    this.splitContainer1.Panel2.Controls.Add(b);
                                } else if (p.type == GenericCommandParam.GenericCommandParamType.CustomSelector) {
                                    t.Width = this.splitContainer1.Panel2.Width - l.Width - 25;
                                    t.ReadOnly = true;
                                    this.splitContainer1.Panel2.Controls.Add(t);
                                    Button b = new Button();
                                    b.Name = "l__" + p;
                                    b.Tag = t;
                                    b.Click += new EventHandler(this.CustomSelector_Click);
                                    b.BackgroundImage = global::commComponents.Resources.strings.Search_16x;
                                    b.BackgroundImageLayout = ImageLayout.Stretch;
                                    b.Location = new Point(l.Width + 5 + t.Width, item_height + ((l.Height - t.Height) / 2 + 2));
                                    b.Size = new Size(20, t.Height + 1);
                                    this.splitContainer1.Panel2.Controls.Add(b);
                                } else if (p.type == GenericCommandParam.GenericCommandParamType.ReadOnly) {
                                    t.Width = this.splitContainer1.Panel2.Width - l.Width - 5;
                                    t.ReadOnly = true;
                                    this.splitContainer1.Panel2.Controls.Add(t);
                                } else if (p.type == GenericCommandParam.GenericCommandParamType.SubCommand) {
                                    // Sub-command values contain '|' themselves, so the pipe check
                                    // in okButton_Click is turned off for this command.
                                    checkPipe = false;
                                    t.Width = this.splitContainer1.Panel2.Width - l.Width - 25;
                                    t.ReadOnly = true;
                                    this.splitContainer1.Panel2.Controls.Add(t);
                                    Button b = new Button();
                                    b.Name = "l__" + p;
                                    b.Tag = t;
                                    b.Text = "...";
                                    b.Click += new EventHandler(this.SubCommand_Click);
                                    b.Location = new Point(l.Width + 5 + t.Width, item_height + ((l.Height - t.Height) / 2 + 2));
                                    b.Size = new Size(20, t.Height + 1);
                                    this.splitContainer1.Panel2.Controls.Add(b);
                                }
                                else {
                                    t.Width = this.splitContainer1.Panel2.Width - l.Width - 5;
                                    this.splitContainer1.Panel2.Controls.Add(t);
                                }
                            }
                            item_height += l.Height + 10;
                        }
                    }
                    // Restores stored values when the selected command is my_sel_item's. Command
                    // code 1400 takes the whole string in its first control. Other codes split it
                    // at '|' in parameter order, and combo boxes are selected by the stored key.
                    if (this.my_sel_item != null && this.my_sel_item.command_code == sel_item.command_code && this.param_res != null) {
                        if (this.my_sel_item.command_code == 1400) {
                            if (sel_item._param_description != null && sel_item._param_description.Count > 0) {
                                this.splitContainer1.Panel2.Controls[sel_item._param_description[0].description].Text = this.param_res;
                            }
                        }
                        else if (this.param_res != "") {
                            String[] res = this.param_res.Split(new char[] { '|' });
                            for (int i = 0; i < res.Length; i++) {
                                if (i >= sel_item._param_description.Count)
                                    break;

                                if (this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description] != null) {
                                    if (this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description] is ComboBox) {
                                        ComboBox cb = this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description] as ComboBox;
                                        SetComboBoxSelectedItem(ref sel_item, cb, res[i]);
                                    } else {
                                        this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description].Text = res[i];
                                    }
                                }
                            }
                        }
                    }
                    // Carries earlier input over, but only for KNX, default and text parameters,
                    // only into boxes that are still empty after the restore above, and for KNX
                    // only if the text is still a valid group.
                    if (oldtexts.Count > 0) {
                        if (sel_item.param_description != null) {
                            foreach (var p in sel_item.param_description) {
                                if (p == null) {
                                    continue;
                                }
                                if (p.type == GenericCommandParam.GenericCommandParamType.KNX ||
                                    p.type == GenericCommandParam.GenericCommandParamType.defaultType ||
                                    p.type == GenericCommandParam.GenericCommandParamType.text) {
                                    if (oldtexts.TryGetValue(p.description, out string text) && !string.IsNullOrEmpty(text)) {
                                        var tb = this.splitContainer1.Panel2.Controls[p.description];
                                        if (tb != null && string.IsNullOrEmpty(tb.Text)) {
                                            if (p.type == GenericCommandParam.GenericCommandParamType.KNX) {
                                                // isValidKnxGroup takes its argument by ref, so the
                                                // text written back is in the form that call leaves
                                                // behind.
                                                if (!KNXObject.isValidKnxGroup(ref text)) {
                                                    continue;
                                                }
                                            }
                                            tb.Text = text;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.splitContainer1.Panel2.Controls.Clear();
                    return;
                }
            }
            else {
                this.splitContainer1.Panel2.Controls.Clear();
            }
        }


        /// <summary>
        /// Empty text is accepted. An invalid group cancels validation, which keeps focus in the
        /// box, and the tooltip is posted with BeginInvoke so it shows after the validation event
        /// has finished. A valid value is parked in Tag, in the form the ref call left it, for
        /// ets_sel_Validated to write back.
        /// </summary>
        private void ets_sel_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e) {
            var txtBox = (TextBox)sender;
            string valueToValidate = txtBox.Text;
            if (!string.IsNullOrEmpty(valueToValidate) && !KNXObject.isValidKnxGroup(ref valueToValidate)) {
                e.Cancel = true;
                this.BeginInvoke((Action)(() => ShowTooltipUnderTextBox(txtBox, "Not a valid group")));
            } else {
                txtBox.Tag = valueToValidate;
            }
        }

        /// <summary>
        /// Positions the tooltip in the parent's coordinates, 3 pixels below the box. Hiding it
        /// first restarts it for its full duration.
        /// </summary>
        private void ShowTooltipUnderTextBox(TextBox tb, string message, int durationMs = 3000) {
            Control host = tb.Parent;

            Point p = tb.Location;
            p.Offset(0, tb.Height + 3);

            _toolTip.Hide(host);

            _toolTip.Show(message, host, p, durationMs);
        }

        /// <summary>
        /// Tag is cleared after use, so a later Validated without a fresh valid value leaves the
        /// text alone.
        /// </summary>
        private void ets_sel_Validated(System.Object sender, System.EventArgs e) {
            var txt = (TextBox)sender;
            if (txt.Tag != null) {
                txt.Text = (string)txt.Tag;
                txt.Tag = null;
            }
        }

        /// <summary>
        /// Selects the item at the index TryGetIndexOfKey reports for the stored key and records it
        /// as the parameter's selected value. An unknown key or an out-of-range index leaves the
        /// box unselected.
        /// </summary>
        private void SetComboBoxSelectedItem(ref GenericCommandDesc command, ComboBox comboBox, string storedParameterKey) {
            var parameter = comboBox.Tag as GenericCommandParam;
            if (parameter.TryGetIndexOfKey(storedParameterKey, out var index, out var selected) && comboBox.Items.Count > index && index > -1) {
                comboBox.SelectedIndex = index;
                parameter.SetSelectedConstrainedValue(selected);
            }
        }

        /// <summary>
        /// Builds a drop-down-only list at a fixed x of 95 with a width of 190, tagged with its
        /// parameter. The selection handler is attached after the list is filled.
        /// </summary>
        private ComboBox GetComboBoxControl(GenericCommandParam genericCommandParameter, Label parameterLabel, int yAxis) {
            ComboBox comboBox = new ComboBox();
            comboBox.Name = genericCommandParameter.description;
            // using DropDownList for preventing editing
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Location = new Point(95, yAxis + ((parameterLabel.Height - comboBox.Height) / 2 + 2));
            comboBox.Size = new Size(190, comboBox.Size.Height);
            comboBox.Tag = genericCommandParameter;
            var values = genericCommandParameter.GetConstrainedValuesDictionary();
            var isAWidget = this.parent_obj.GetType().IsDefined(typeof(commComponents.CustomAttributes.IsAWidget), false);
            if (values.Count > 0) {
                foreach (var keyValuePair in values) {
                    // For gotoFunctionPageInternal only: values with line type Unset are always
                    // kept, ProLine values only outside widgets, and TrendLine values only inside
                    // widgets; every other line type is skipped. This reads the selected node's
                    // Tag, so a leaf must be selected when it runs.
                    if (((GenericCommandDesc)treeView1.SelectedNode.Tag).name == "gotoFunctionPageInternal") {
                        var selected = keyValuePair.Value;
                        if (selected.lineType != LineTypeEnum.Unset &&
                        ((selected.lineType != LineTypeEnum.ProLine || isAWidget)
                        && (selected.lineType != LineTypeEnum.TrendLine || !isAWidget))) {
                            continue;
                        }
                    }
                    comboBox.Items.Add(keyValuePair.Value);
                }
            }
            comboBox.SelectedIndexChanged += new EventHandler(ContrainedValuesComboBox_SelectedIndexChanged);
            return comboBox;
        }

        /// <summary>
        /// Records the chosen constrained value on the parameter. ComponentInfo items are matched
        /// back to the dictionary by IndexProperty. A group entry cannot be chosen: the selection
        /// is cleared with this handler detached, so it does not re-enter, and the list is
        /// reopened. Other items are mapped by position, item i to the i-th dictionary entry.
        /// </summary>
        private void ContrainedValuesComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            var obj = (ComboBox)sender;
            var tag = obj.Tag as GenericCommandParam;
            var values = tag.GetConstrainedValuesDictionary();
            if (obj.SelectedItem is ComponentInfo info) {
                int selIndex = info.IndexProperty;
                // Wrapping each pair as nullable lets FirstOrDefault express "no match"; .Value
                // then takes the pair whose IndexProperty equals the selected item's.
                var selected = values.Where(f => f.Value.IndexProperty == selIndex).Select(f => new KeyValuePair<string, ComponentInfo>?(f)).FirstOrDefault().Value;
                if (selected.Value.IsGroup) {

                    obj.SelectedIndexChanged -= ContrainedValuesComboBox_SelectedIndexChanged;
                    obj.SelectedIndex = -1;
                    obj.SelectedIndexChanged += ContrainedValuesComboBox_SelectedIndexChanged;
                    obj.DroppedDown = true;
                    return;
                }
                tag.SetSelectedConstrainedValue(selected);
            } else {
                // A cleared selection (index -1) records nothing.
                if (obj.SelectedIndex < 0) {
                    return;
                }
                tag.SetSelectedConstrainedValue(values.ElementAt(obj.SelectedIndex));
            }
            // Afterwards, the first other combo box in the panel whose parameter has
            // CommandDepends entries gets its items replaced by the Name of each value its
            // dictionary returns now.
            var other = this.splitContainer1.Panel2.Controls.OfType<ComboBox>().Except(new[] { obj }).FirstOrDefault();
            if (other != null) {
                var otherTag = (other.Tag as GenericCommandParam);
                if (otherTag.CommandDepends.Length > 0) {
                    other.Items.Clear();
                    other.Items.AddRange(otherTag.GetConstrainedValuesDictionary().Values.Select(selector => selector.Name).ToArray());
                }
            }
        }

        /// <summary>
        /// Validates a group typed or picked for a KNX box. A leading '*' is stripped and sets
        /// internal_use on the resulting KnxWriteGroup. Invalid numbers, or addresses with an
        /// interface while secondary interfaces are off, show an error and restore the last
        /// accepted text from Tag. Accepted values are replaced by the group's ToString and stored
        /// in Tag.
        /// </summary>
        private void ets_group_changed(System.Object sender, System.EventArgs e) {
            TextBox tb = (TextBox)sender;
            string knx = tb.Text;
            if (knx.StartsWith("*")) {
                knx = knx.Substring(1);
                if (!KNXObject.isValidKnxGroupNum(ref knx)) {
                    // Error messages are owned by commonDefs.main_form rather than by this dialog.
                    MessageBox.Show(commonDefs.main_form, global::commComponents.Resources.strings.KNX_Group_Error, "Error", MessageBoxButtons.OK);
                    tb.Text = (string)tb.Tag;
                    return;
                }
                else if (KnxGroupBase.ContainsInterface(knx) && !commonDefs.SecondaryInterfacesEnabled) {
                    MessageBox.Show(commonDefs.main_form, global::commComponents.Resources.strings.KNX_Interface_Error, global::commComponents.Resources.strings.Error_Caption, MessageBoxButtons.OK);
                    tb.Text = (string)tb.Tag;
                    return;
                }

                var res = new KnxWriteGroup(true, knx);
                res.internal_use = true;
                tb.Text = res.ToString();
                tb.Tag = tb.Text;

            } else {
                if (!KNXObject.isValidKnxGroupNum(ref knx)) {
                    MessageBox.Show(commonDefs.main_form, global::commComponents.Resources.strings.KNX_Group_Error, "Error", MessageBoxButtons.OK);
                    tb.Text = (string)tb.Tag;
                    return;
                }
                else if (KnxGroupBase.ContainsInterface(knx) && !commonDefs.SecondaryInterfacesEnabled) {
                    MessageBox.Show(commonDefs.main_form, global::commComponents.Resources.strings.KNX_Interface_Error, global::commComponents.Resources.strings.Error_Caption, MessageBoxButtons.OK);
                    tb.Text = (string)tb.Tag;
                    return;
                }
                var res = new KnxWriteGroup(true, knx);
                res.internal_use = false;
                tb.Text = res.ToString();
                tb.Tag = tb.Text;
            }
        }

        /// <summary>
        /// Edits a sub-command by opening another instance of this form over the command tables of
        /// the site that owns the selected command. The stored value has the shape
        /// "&lt;page&gt;#&lt;code&gt;|&lt;index&gt;|&lt;params&gt;": "X#12|3|a|b" preselects
        /// command 12 on page X and pre-fills "a|b". On OK the value is rebuilt in the same shape
        /// from the nested form's choice.
        /// </summary>
        private void SubCommand_Click(object sender, EventArgs e) {
            //questa window è all'interno di una cascata di command dialog (per le condizioni)
            commonDefs.multisiteEnabled = true;
            try {
                TextBox res = (TextBox)((Button)sender).Tag;

                // The wait dialog is shown before the nested form builds its tree and closed once
                // that form is ready, before it becomes modal.
                WaitDialog waitDialog = new WaitDialog();
                waitDialog.Show();
                MyCommandParamEditorForm form = new MyCommandParamEditorForm(ref waitDialog);

                form.SetObjType(this.obj_type);
                form.SetObjParent(this.parent_obj);

                if (this.treeView1.SelectedNode.Tag != null) {
                    // The site is the selected command's parent. A site without a public
                    // commandDescs field yields null, and the nested tree then stays empty.
                    var site = ((GenericCommandDesc)this.treeView1.SelectedNode.Tag).parent;
                    commonDefs.commandDescsMultiSite = retrieveCommandDescsFromSite(site);
                }


                GenericCommandDesc currentSelection = null;
                StringBuilder strBuilder = new StringBuilder();

                if (!string.IsNullOrEmpty(res.Text)) {
                    // parts[0] is the page key, converted from its multisite form before it is
                    // used as a table key; parts[1] holds the code, the index and the parameters.
                    string[] parts = res.Text.Split(new char[] { '#' });

                    //multisite
                    string pageUID = parts[0];
                    pageUID = commonDefs.convertCommandIDFromMultisiteToStd(pageUID);

                    string[] commandAndParams = parts[1].Split(new char[] { '|' });
                    string command = commandAndParams[0];

                    currentSelection = commonDefs.commandDescsMultiSite[pageUID][Convert.ToInt32(command)];
                    string sep = "";
                    // Starts at 2, skipping the code at 0 and the index at 1, and rejoins the rest
                    // with '|'.
                    for (int i = 2; i <= commandAndParams.Length - 1; i++) {
                        strBuilder.Append(sep);
                        strBuilder.Append(commandAndParams[i]);
                        sep = "|";
                    }
                }
                form.SetItemsInList(currentSelection);

                form.loadThread.Start();
                form.loadThread.Join();

                form.StartPosition = FormStartPosition.CenterScreen;
                form.SetParametersValue(strBuilder.ToString());

                // Show between two Visible = false assignments creates the window without leaving
                // it displayed. It must be hidden again because ShowDialog refuses a form that is
                // already visible.
                form.Visible = false;
                form.Show();
                form.Visible = false;

                waitDialog.Close();
                form.Focus();

                form.Text = "Multisite - " + this.title_label.Text;
                if (form.ShowDialog() == DialogResult.OK) {
                    // The nested form's selected node Tag is cast directly. With a branch or no
                    // selection the cast or access throws, the exception is swallowed below, and
                    // the text stays unchanged.
                    GenericCommandDesc selected = (GenericCommandDesc)form.treeView1.SelectedNode.Tag;

                    // mainIndex is the _index of the CommunicationObject in the parent's public
                    // _main_comm_object field, or -1 when that field does not exist.
                    FieldInfo mainCommObj = selected.parent.GetType().GetField("_main_comm_object");
                    int mainIndex = -1;
                    if (mainCommObj != null) {
                        mainIndex = ((CommunicationObject)mainCommObj.GetValue(selected.parent))._index;
                    }

                    string pageUID = commonDefs.convertCommandIDFromStdToMultisite(selected.id);
                    // Same shape as parsed above, with the page key converted to its multisite
                    // form first: page P, code 12, index 3 and params "a|b" give "P#12|3|a|b".
                    string commandValue = pageUID + "#" + selected.command_code.ToString() + "|" + mainIndex.ToString() + "|" + form.param_res;
                    this.param_res = commandValue;
                    res.Text = commandValue;
                }
            }
            catch { }
            // Runs after the catch that swallows every exception, so multisite mode is switched
            // off on every path.
            commonDefs.multisiteEnabled = false;
        }

        /// <summary>
        /// Returns null for a null site or for one without a public commandDescs field.
        /// </summary>
        private OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> retrieveCommandDescsFromSite(object site) {
            OrderedDictionary<string, Dictionary<int, GenericCommandDesc>> returnValue = null;
            if (site != null) {
                FieldInfo commandDescsField = site.GetType().GetField("commandDescs");
                if (commandDescsField != null) {
                    returnValue = (OrderedDictionary<string, Dictionary<int, GenericCommandDesc>>)commandDescsField.GetValue(site);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Opens an object finder configured by command code and writes the chosen path into the
        /// button's text box. Codes 1070/1071 offer every listed type except
        /// UIComponents.Pagina_class, UIComponents.PopupItem and UIComponents.UIGroups.UIGroup.
        /// Codes 1072/1073 offer only UIComponents.UIGroups.UIGroup with ProLine preselected, and
        /// 1074/1075 only UIComponents.Pagina_class, whose result fills two boxes. Any other code
        /// returns without a dialog.
        /// </summary>
        private void CustomSelector_Click(object sender, EventArgs e) {
            var item = this.treeView1.SelectedNode?.Tag;
            if (item == null) {
                return;
            }
            TextBox res = (TextBox)((Button)sender).Tag;

            GenericCommandDesc command = (GenericCommandDesc)item;

            ObjectFinder form;

            // GetUIObjectNamesFunc is invoked with a single null argument and returns (name, type)
            // pairs; only the types are used here.
            var validObjects = (IEnumerable<Tuple<string, Type>>)commonDefs.GetUIObjectNamesFunc.DynamicInvoke(new object[] { null });

            var isMultiControl = false;
            if (command.command_code == 1070 ||
                command.command_code == 1071) {
                isMultiControl = false;
                string[] allTypes = validObjects
                    .Select(t => t.Item2.ToString())
                    .ToArray();
                string[] excludedTypes = new string[] { "UIComponents.Pagina_class", "UIComponents.PopupItem", "UIComponents.UIGroups.UIGroup" };
                form = new ObjectFinder(false,
                    true,
                allTypes.Except(excludedTypes).ToArray(),
                null);
                form.TurnStandardView(true, true, true);
            }
            else if (command.command_code == 1072 ||
                    command.command_code == 1073) {
                isMultiControl = false;
                var type = validObjects.FirstOrDefault(t => t.Item2.ToString() == "UIComponents.UIGroups.UIGroup");
                form = new ObjectFinder(false, false,
                new[] { type.Item2.ToString() }, null);
                form.TurnStandardView(true, false, false);
                form.MultipleObjectFinder.SelectedType = type.Item2;
                form.SelectLineCombo(LineTypeEnum.ProLine);
                form.StatusLineCombo(false);
            }
            else if (command.command_code == 1074 ||
                        command.command_code == 1075) {
                isMultiControl = true;
                var type = validObjects.FirstOrDefault(t => t.Item2.ToString() == "UIComponents.Pagina_class");
                form = new ObjectFinder(false,
                    false,
                new[] { type.Item2.ToString() }, null);
                form.TurnStandardView(true, false, true);
                form.MultipleObjectFinder.SelectedType = type.Item2;
            }
            else {
                return;
            }
            // An existing value is handed to SearchMultipleObjects_ForCommands. An empty one
            // starts from BuildFullTreeView for codes 1070/1071 and from SearchMultipleObjects
            // otherwise.
            if (command.command_code == 1070 || 
                    command.command_code == 1071) {
                if (string.IsNullOrEmpty(res.Text)) {
                    form.BuildFullTreeView(fromEmpty: true);
                }
                else {
                    form.SearchMultipleObjects_ForCommands(res.Text);
                }
            }
            else {
                if (string.IsNullOrEmpty(res.Text)) {
                    form.SearchMultipleObjects();
                }
                else {
                    form.SearchMultipleObjects_ForCommands(res.Text);
                }
            }
            if (form.ShowDialog() == DialogResult.OK) {
                if (isMultiControl) {
                    // The two-box result expects selectedPath as "first|second". The first part
                    // goes to Controls[1] of the panel, which in the AfterSelect layout is the
                    // editor added right after the first parameter's label; the second goes into
                    // this box. An empty path clears both, and any other number of parts changes
                    // nothing.
                    if(string.IsNullOrEmpty(form.selectedPath)) {
                       ((TextBox)res.Parent.Controls[1]).Text = string.Empty;
                       res.Text = string.Empty;
                       return;
                    }
                    string[] result = form.selectedPath.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    if (result.Length == 2) {
                        ((TextBox)res.Parent.Controls[1]).Text = result[0];
                        res.Text = result[1];
                    }
                }
                else
                    res.Text = form.selectedPath;
            }
        }

        private void ets_sel_Click(object sender, System.EventArgs e) {
            // Returns early when ExitIfETSNodeIsNull reports true.
            if (ETSStopLight.ExitIfETSNodeIsNull()) {
                return;
            }
            TextBox res = (TextBox)((Button)sender).Tag;
            string selected = res.Text;
            KnxWriteGroup selectedKnxGroup = new KnxWriteGroup(true, selected);
            // The current text seeds the selector. The picked group is written back and passed
            // through ets_group_changed, which validates it and records it in Tag as the last
            // accepted value.
            if (ETSStopLight.ShowWriteETSDialog(this, selectedKnxGroup, out var selectedKnxGroup2, false, true) == DialogResult.OK) {
                res.Text = selectedKnxGroup2.ToString();
                ets_group_changed(res, null);
            }
        }

        /// <summary>
        /// Builds or re-lays out the IR sequence editor. Each control is looked up by Name and
        /// created only when missing, so a resize moves the same controls and keeps the queued
        /// entries. The left column holds the alias list in the top half with the enqueue button
        /// below it; the right column holds the exit option at y 0, the exit list at 25, the pause
        /// label at 55 and the interval box at 75. With a 405-pixel panel, the left column is 200
        /// wide and the right one starts at 205.
        /// </summary>
        private void PopulateFormForIRCodes(GenericCommandDesc sel_item, bool update_values) {
            bool hasPause = false;
            string pauseInterval = "";
            List<string[]> commands = null;
            ListBox aliasList = null;
            // If the pause entry is currently selected, its interval text is saved, because the
            // alias list is cleared and refilled below.
            if (this.splitContainer1.Panel2.Controls.ContainsKey("alias_list")) {
                aliasList = (ListBox)this.splitContainer1.Panel2.Controls["alias_list"];
                if (aliasList.SelectedItem != null && aliasList.SelectedItem.ToString() == "Make Pause") {
                    hasPause = true;
                    if (this.splitContainer1.Panel2.Controls.ContainsKey("interval")) {
                        pauseInterval = ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Text;
                    }
                }
            }
            else {
                aliasList = new ListBox();
                aliasList.Name = "alias_list";
                aliasList.SelectedIndexChanged += alias_listSelectedChanged;
                this.splitContainer1.Panel2.Controls.Add(aliasList);
            }
            aliasList.Location = new Point(0, 0);
            aliasList.Width = (this.splitContainer1.Panel2.Width - 5) / 2;
            aliasList.Height = this.splitContainer1.Panel2.Height / 2;
            aliasList.Items.Clear();

            if (sel_item.parent != null) {
                MethodInfo getIrCommandAliasListName = sel_item.parent.GetType().GetMethod("GetIRCommandsForSelector");
                if (getIrCommandAliasListName != null) {
                    // Aliases come from the parent's public GetIRCommandsForSelector; element 1 of
                    // each entry is the alias shown, and null ones are left out. Without that
                    // method the list stays empty, without even the pause entry.
                    commands = (List<string[]>)getIrCommandAliasListName.Invoke(sel_item.parent, null);
                }

                if (commands != null) {
                    foreach (string[] command in commands) {
                        if (command[1] != null)
                            aliasList.Items.Add(command[1]);
                    }

                    // A separator and the pause entry always close the list; importClick ignores
                    // the separator.
                    aliasList.Items.Add("-----");
                    aliasList.Items.Add("Make Pause");
                    if (hasPause) {
                        // Reselecting the pause entry raises alias_listSelectedChanged, which
                        // empties the interval box, so the saved interval is written back
                        // afterwards.
                        aliasList.SelectedIndex = aliasList.Items.Count - 1;
                        if (this.splitContainer1.Panel2.Controls.ContainsKey("interval")) {
                            ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Text = pauseInterval;
                        }
                    }
                }
            }

            CheckBox exit_opt = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("exit_opt")) {
                exit_opt = (CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"];
            }
            else {
                exit_opt = new CheckBox();
                exit_opt.Name = "exit_opt";
                exit_opt.Text = commComponents.Resources.strings.Command_Editor_IR_out_opt;
                exit_opt.Checked = false;
                exit_opt.CheckedChanged += new EventHandler(exit_optCheckedChanged);
                this.splitContainer1.Panel2.Controls.Add(exit_opt);
            }
            exit_opt.Location = new Point(((this.splitContainer1.Panel2.Width - 5) / 2) + 5, 0);
            exit_opt.Width = (this.splitContainer1.Panel2.Width - 10) / 2;

            ComboBox exit_list = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("exit_list")) {
                exit_list = (ComboBox)this.splitContainer1.Panel2.Controls["exit_list"];
                // While the pause entry is selected the exit list stays disabled; otherwise it
                // follows the checkbox.
                exit_list.Enabled = hasPause ? false : exit_opt.Checked;
            }
            else {
                exit_list = new ComboBox();
                exit_list.Name = "exit_list";
                exit_list.Items.AddRange(new object[] { "All",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8"});
                exit_list.Enabled = exit_opt.Checked;
                this.splitContainer1.Panel2.Controls.Add(exit_list);
            }
            exit_list.Location = new Point(((this.splitContainer1.Panel2.Width - 5) / 2) + 5, 25);
            exit_list.Width = (this.splitContainer1.Panel2.Width - 10) / 2;

            Label l_pauseInterval = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("l_interval")) {
                l_pauseInterval = (Label)this.splitContainer1.Panel2.Controls["l_interval"];
                l_pauseInterval.Text = commComponents.Resources.strings.Command_Editor_IR_PauseInt;
                l_pauseInterval.Visible = hasPause;
            }
            else {
                l_pauseInterval = new Label();
                l_pauseInterval.Name = "l_interval";
                l_pauseInterval.Text = commComponents.Resources.strings.Command_Editor_IR_PauseInt;
                l_pauseInterval.Visible = false;
                this.splitContainer1.Panel2.Controls.Add(l_pauseInterval);
                l_pauseInterval.Height = l_pauseInterval.Height - 5;
            }
            l_pauseInterval.Location = new Point(((this.splitContainer1.Panel2.Width - 5) / 2) + 5, 55);
            l_pauseInterval.Width = (this.splitContainer1.Panel2.Width - 10) / 2;

            TextBox pauseInterval_textbox = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("interval")) {
                pauseInterval_textbox = (TextBox)this.splitContainer1.Panel2.Controls["interval"];
                pauseInterval_textbox.Visible = hasPause;
            }
            else {
                pauseInterval_textbox = new TextBox();
                pauseInterval_textbox.Name = "interval";
                pauseInterval_textbox.Visible = false;
                this.splitContainer1.Panel2.Controls.Add(pauseInterval_textbox);
            }
            pauseInterval_textbox.Location = new Point(((this.splitContainer1.Panel2.Width - 5) / 2) + 5, 75);
            pauseInterval_textbox.Width = (this.splitContainer1.Panel2.Width - 10) / 2;

            Button importBtn = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("import")) {
                importBtn = (Button)this.splitContainer1.Panel2.Controls["import"];
            }
            else {
                importBtn = new Button();
                importBtn.Name = "import";
                importBtn.Text = commComponents.Resources.strings.Command_Editor_IR_Enqueue;
                importBtn.Click += new EventHandler(importClick);
                this.splitContainer1.Panel2.Controls.Add(importBtn);
            }
            importBtn.Location = new Point(0, this.splitContainer1.Panel2.Height / 2 + 5);
            importBtn.Width = (this.splitContainer1.Panel2.Width - 5) / 2;

            ListBox selectionList = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("selection_list")) {
                selectionList = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
            }
            else {
                selectionList = new ListBox();
                selectionList.Name = "selection_list";
                this.splitContainer1.Panel2.Controls.Add(selectionList);
            }
            selectionList.Location = new Point(0, this.splitContainer1.Panel2.Height / 2 + 35);
            selectionList.Width = this.splitContainer1.Panel2.Width - 5;
            // The selection list fills from 35 pixels below the panel's middle to 35 pixels above
            // its bottom, leaving room for the button row at Height - 30. The delete, up and down
            // buttons each take a third of the width.
            selectionList.Height = this.splitContainer1.Panel2.Height - selectionList.Location.Y - 35;

            Button delBtn = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("del_selection")) {
                delBtn = (Button)this.splitContainer1.Panel2.Controls["del_selection"];
            }
            else {
                delBtn = new Button();
                delBtn.Name = "del_selection";
                delBtn.Click += new EventHandler(del_btnClick);
                this.splitContainer1.Panel2.Controls.Add(delBtn);
            }
            delBtn.Text = commComponents.Resources.strings.Command_Editor_IR_Del;
            delBtn.Location = new Point(0, this.splitContainer1.Panel2.Height - 30);
            delBtn.Width = this.splitContainer1.Panel2.Width / 3 - 5;

            Button upBtn = null;
            if (this.splitContainer1.Panel2.Controls.ContainsKey("up_sel")) {
                upBtn = (Button)this.splitContainer1.Panel2.Controls["up_sel"];
            }
            else {
                upBtn = new Button();
                upBtn.Name = "up_sel";
                upBtn.Click += new EventHandler(up_btnClick);
                this.splitContainer1.Panel2.Controls.Add(upBtn);
            }
            upBtn.Text = commComponents.Resources.strings.Command_Editor_IR_Up;
            upBtn.Location = new Point(this.splitContainer1.Panel2.Width / 3, this.splitContainer1.Panel2.Height - 30);
            upBtn.Width = this.splitContainer1.Panel2.Width / 3 - 5;

            Button downBtn = null;

            if (this.splitContainer1.Panel2.Controls.ContainsKey("down_sel")) {
                downBtn = (Button)this.splitContainer1.Panel2.Controls["down_sel"];
            }
            else {
                downBtn = new Button();
                downBtn.Name = "down_sel";
                downBtn.Click += new EventHandler(down_btnClick);
                this.splitContainer1.Panel2.Controls.Add(downBtn);
            }
            downBtn.Text = commComponents.Resources.strings.Command_Editor_IR_Down;
            downBtn.Location = new Point(this.splitContainer1.Panel2.Width / 3 * 2, this.splitContainer1.Panel2.Height - 30);
            downBtn.Width = this.splitContainer1.Panel2.Width / 3 - 5;
            // Decodes param_res back into list entries, the inverse of okButton_Click. "%P200"
            // becomes "Make Pause|200". A token followed by an integer token is joined with it, so
            // "Vol" and "3" give "Vol|3", and a 0 shows as "All". Any other token stands alone.
            if (update_values && this.my_sel_item != null) {
                if (this.my_sel_item.command_code == sel_item.command_code && this.param_res != null && this.param_res != "") {
                    String[] res = this.param_res.Split(new char[] { '|' });
                    for (int i = 0; i < res.Length; i++) {
                        if (res[i].StartsWith("%P")) {
                            selectionList.Items.Add(res[i].Replace("%P", "Make Pause|"));
                        }
                        else {
                            string resToAdd = res[i];
                            int testInt;
                            if (i + 1 < res.Length && int.TryParse(res[i + 1], out testInt)) {
                                resToAdd += '|' + res[i + 1].Replace("0", "All");
                                // Skips the exit token that was just merged into this entry.
                                i++;
                            }
                            selectionList.Items.Add(resToAdd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggling the option enables or disables the exit list and clears its choice, so
        /// importClick needs a fresh pick while the option is on.
        /// </summary>
        private void exit_optCheckedChanged(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["exit_opt"] != null) {
                CheckBox c = (CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"];
                ComboBox exit_list = (ComboBox)this.splitContainer1.Panel2.Controls["exit_list"];
                exit_list.Enabled = c.Checked;
                exit_list.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Picking the pause entry shows an empty interval field and unchecks and disables the exit
        /// option, since pause entries carry an interval instead of an exit. Any other entry hides
        /// the interval and re-enables the option.
        /// </summary>
        private void alias_listSelectedChanged(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["alias_list"] != null) {
                if (((ListBox)this.splitContainer1.Panel2.Controls["alias_list"]).SelectedItem?.ToString() == "Make Pause") {
                    ((Label)this.splitContainer1.Panel2.Controls["l_interval"]).Visible = true;
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Text = "";
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Visible = true;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Checked = false;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Enabled = false;
                }
                else {
                    ((Label)this.splitContainer1.Panel2.Controls["l_interval"]).Visible = false;
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Visible = false;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Enabled = true;
                }
            }
        }

        /// <summary>
        /// Queues the selected alias. A pause is queued as "Make Pause|&lt;interval&gt;" only if
        /// the interval parses as an int. An alias with the exit option checked becomes
        /// "&lt;alias&gt;|&lt;exit&gt;" and needs an exit chosen; otherwise nothing is added.
        /// </summary>
        private void importClick(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["alias_list"] != null) {
                ListBox alias_list = (ListBox)this.splitContainer1.Panel2.Controls["alias_list"];
                if (alias_list.SelectedItem != null && alias_list.SelectedItem.ToString() != "-----" && alias_list.SelectedItem.ToString() != "") {
                    ListBox selection_list = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
                    if (alias_list.SelectedItem.ToString() == "Make Pause") {
                        TextBox interval = (TextBox)this.splitContainer1.Panel2.Controls["interval"];
                        int delta;
                        if (int.TryParse(interval.Text, out delta)) {
                            selection_list.Items.Add(alias_list.SelectedItem.ToString() + '|' + interval.Text);
                        }
                    }
                    else {
                        CheckBox exit_opt = (CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"];
                        String toadd = alias_list.SelectedItem.ToString();
                        if (exit_opt.Checked) {
                            ComboBox exit_list = (ComboBox)this.splitContainer1.Panel2.Controls["exit_list"];
                            if (exit_list.SelectedItem == null) {
                                return;
                            }
                            toadd += '|' + exit_list.SelectedItem.ToString();
                        }
                        selection_list.Items.Add(toadd);
                    }
                }
            }
        }

        private void del_btnClick(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["selection_list"] != null) {
                ListBox selection_list = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
                if (selection_list.SelectedIndex > -1) {
                    selection_list.Items.RemoveAt(selection_list.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Moves the selected entry one place up: a copy is inserted above it, the entry at the
        /// selected index is removed, and the copy at temp is selected. With the first entry or no
        /// selection, nothing happens.
        /// </summary>
        private void up_btnClick(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["selection_list"] != null) {
                ListBox selection_list = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
                int temp = selection_list.SelectedIndex - 1;
                if (selection_list.SelectedIndex > 0) {
                    selection_list.Items.Insert(selection_list.SelectedIndex - 1, selection_list.SelectedItem);
                    selection_list.Items.RemoveAt(selection_list.SelectedIndex);
                    selection_list.SelectedIndex = temp;
                }
            }
        }

        /// <summary>
        /// Inserting the copy after the next entry leaves the selected index unchanged, so RemoveAt
        /// drops the original: [A,B,C] with A selected becomes [A,B,A,C], then [B,A,C], with index
        /// 1 selected.
        /// </summary>
        private void down_btnClick(object sender, EventArgs e) {
            if (this.splitContainer1.Panel2.Controls["selection_list"] != null) {
                ListBox selection_list = (ListBox)this.splitContainer1.Panel2.Controls["selection_list"];
                int temp = selection_list.SelectedIndex + 1;
                if (selection_list.SelectedIndex > -1 && selection_list.SelectedIndex < selection_list.Items.Count - 1) {
                    selection_list.Items.Insert(selection_list.SelectedIndex + 2, selection_list.SelectedItem);
                    selection_list.Items.RemoveAt(selection_list.SelectedIndex);
                    selection_list.SelectedIndex = temp;
                }
            }
        }
        /// <summary>
        /// Closes without setting DialogResult, leaving my_sel_item and param_res as they were.
        /// </summary>
        private void annullaButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Calls the handler itself, so the panel goes through AfterSelect's null-selection branch
        /// and is cleared.
        /// </summary>
        private void clearSelBtn_Click(object sender, EventArgs e) {
            this.treeView1.SelectedNode = null;
            treeView1_AfterSelect(this.treeView1, new TreeViewEventArgs(this.treeView1.SelectedNode));
        }

        private void MyCommandParamEditorForm_Resize(object sender, EventArgs e) {
            DrawProperties(false);
        }

        /// <summary>
        /// Re-lays out the parameter panel for the current leaf without discarding controls. Labels
        /// and editors are reused by Name ("l_" + description, and the bare description), created
        /// only when missing, and moved to the positions treeView1_AfterSelect gives them. Values
        /// are rewritten from param_res only when update_values is true; the resize path passes
        /// false, so typed text stays.
        /// </summary>
        private void DrawProperties(bool update_values) {
            int item_height = 2;
            if (this.treeView1.SelectedNode != null) {
                if (this.treeView1.SelectedNode.Parent != null && this.treeView1.SelectedNode.Nodes.Count == 0) {
                    GenericCommandDesc sel_item = this.treeView1.SelectedNode.Tag as GenericCommandDesc;
                    this.title_label.Text = sel_item.description;
                    if (sel_item.name == "sendCommandForRemote") {
                        PopulateFormForIRCodes(sel_item, update_values);
                        return;
                    }
                    if (sel_item.param_description != null) {
                        foreach (GenericCommandParam p in sel_item.param_description) {
                            if (p == null) {
                                continue;
                            }
                            Label l;
                            if (splitContainer1.Panel2.Controls.ContainsKey("l_" + p.description))
                                l = (Label)splitContainer1.Panel2.Controls["l_" + p.description];
                            else {
                                l = new Label();
                                l.Name = "l_" + p.description;
                                l.Text = p.description;
                                this.splitContainer1.Panel2.Controls.Add(l);
                            }
                            l.Location = new Point(0, item_height);
                            l.Width = (this.splitContainer1.Panel2.Width) / 2;
                            Size sizeToApply = new Size(l.Width, (l.Font.Height * 5) + 2);
                            sizeToApply = TextRenderer.MeasureText(p.description, l.Font, sizeToApply, TextFormatFlags.WordBreak);
                            l.Height = sizeToApply.Height;
                            l.TextAlign = ContentAlignment.MiddleLeft;
                            Control t;
                            if (this.splitContainer1.Panel2.Controls.ContainsKey(p.description))
                                t = this.splitContainer1.Panel2.Controls[p.description];
                            else {
                                if (p.type == GenericCommandParam.GenericCommandParamType.ConstrainedValues) {
                                    t = new ComboBox();
                                } else {
                                    t = new TextBox();
                                }
                                t.Name = p.description;
                                this.splitContainer1.Panel2.Controls.Add(t);
                            }
                            t.Location = new Point(l.Width + 5, item_height + ((l.Height - t.Height) / 2 + 2));

                            if (p.type == GenericCommandParam.GenericCommandParamType.KNX) {
                                t.Width = this.splitContainer1.Panel2.Width - l.Width - 25;
                                Button b;

                                // Side buttons are found under the same "l__" name that
                                // AfterSelect gives them.
                                if (this.splitContainer1.Panel2.Controls.ContainsKey("l__" + p))
                                    b = (Button)this.splitContainer1.Panel2.Controls["l__" + p];
                                else {
                                    b = new Button();
                                    b.Name = "l__" + p;
                                    b.Tag = t;
                                    b.Click += new EventHandler(this.ets_sel_Click);
                                    b.Image = global::commComponents.Resources.strings.Ets_Level0;
                                    this.splitContainer1.Panel2.Controls.Add(b);
                                }
                                b.Location = new Point(l.Width + 5 + t.Width, item_height + ((l.Height - t.Height) / 2 + 2));
                                b.Size = new Size(20, t.Height + 1);
                            } else if (p.type == GenericCommandParam.GenericCommandParamType.CustomSelector || p.type == GenericCommandParam.GenericCommandParamType.SubCommand) {
                                t.Width = this.splitContainer1.Panel2.Width - l.Width - 25;
                                Button b;
                                if (this.splitContainer1.Panel2.Controls.ContainsKey("l__" + p))
                                    b = (Button)this.splitContainer1.Panel2.Controls["l__" + p];
                                else {
                                    b = new Button();
                                    b.Name = "l__" + p;
                                    b.Tag = t;
                                    b.Click += new EventHandler(this.ets_sel_Click);
                                    b.Image = global::commComponents.Resources.strings.Ets_Level0;
                                    this.splitContainer1.Panel2.Controls.Add(b);
                                }
                                b.Location = new Point(l.Width + 5 + t.Width, item_height + ((l.Height - t.Height) / 2 + 2));
                                b.Size = new Size(20, t.Height + 1);
                            }
                            else {
                                t.Width = this.splitContainer1.Panel2.Width - l.Width - 5;
                            }
                            item_height += l.Height + 10;
                        }
                    }

                    if (update_values && this.my_sel_item != null) {
                        if (this.my_sel_item.command_code == sel_item.command_code && this.param_res != null && this.param_res != "") {
                            String[] res = this.param_res.Split(new char[] { '|' });
                            for (int i = 0; i < res.Length; i++) {
                                if (i >= sel_item._param_description.Count)
                                    break;

                                // Same split as in treeView1_AfterSelect, but every control
                                // receives plain Text, combo boxes included.
                                if (this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description] != null) {
                                    this.splitContainer1.Panel2.Controls[sel_item._param_description[i].description].Text = res[i];
                                }
                            }
                        }
                    }
                }
                else {
                    this.splitContainer1.Panel2.Controls.Clear();
                }
            } else {
                this.splitContainer1.Panel2.Controls.Clear();
            }
        }

        /// <summary>
        /// Fills a placeholder branch just before it opens. BeginUpdate and EndUpdate bracket the
        /// change so the control redraws once.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            // improves performance?
            this.treeView1.BeginUpdate();
            this.treeView1.SuspendLayout();
            Expand(e.Node);
            this.treeView1.ResumeLayout();
            this.treeView1.EndUpdate();
        }

        /// <summary>
        /// Acts only on a branch whose single child is the placeholder, so calling it again on a
        /// loaded branch does nothing. Each real child gets a shallow copy. Copies of children that
        /// have children of their own get a placeholder and keep the real node as Tag. Leaf copies
        /// take the real node's Tag, normally the GenericCommandDesc that AfterSelect and
        /// okButton_Click read.
        /// </summary>
        private void Expand(TreeNode branch) {
            if (branch.Nodes.Count == 1) {
                if (branch.Nodes[0].Name == "Loading...") {
                    TreeNode root = branch.Tag as TreeNode;
                    branch.Nodes.Clear();
                    foreach (TreeNode t in root.Nodes) {
                        int index = branch.Nodes.Add(GetFakeNode(t));
                        if (t.Nodes.Count > 0) {
                            branch.Nodes[index].Nodes.Add(GetEmptyNode());
                        }
                        else {

                            branch.Nodes[index].Tag = t.Tag;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collapsing discards the loaded children and puts the placeholder back, so the next
        /// expand rebuilds them from the real node and the view only holds nodes of open branches.
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e) {
            // improves performance?
            this.treeView1.BeginUpdate();
            this.treeView1.SuspendLayout();
            e.Node.Nodes.Clear();
            e.Node.Nodes.Add(GetEmptyNode());
            this.treeView1.ResumeLayout();
            this.treeView1.EndUpdate();
        }
    }
}
