/*
 * Shows the status descriptions held in commonDefs.statusDescs as a tree and lets the user pick
 * one. The result goes to my_sel_item, with a parameter string in param_res. PopulateTreeView
 * builds the full hierarchy off-screen in statusTreeNodeList. It then puts only copies of its
 * roots into treeView1, each with a "Loading..." placeholder and a Tag pointing back to the
 * original node. Expand, driven by BeforeExpand, copies one level of children on demand, and
 * AfterCollapse discards them again. SetItemsInList must run before the form is shown, because the
 * Shown handler applies the preselected node it records.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Reflection;
using System.Linq;
using Utils;


namespace commComponents 
{
    // il form principale del CommandParamEditor
    public partial class MyStatusEditorForm : System.Windows.Forms.Form
    {
        
        //  --------------------------------------------------------------------
        public d_Refresh propEditorRefresh; // il delegate del form chiamante
        // -- la lista di elementi serializable da editare come parametro (per creazione e per modifica)
        public IList my_list;
        /// <summary>
        /// The chosen status. SetSelectedItem or PopulateTreeView presets it (the latter when the
        /// preselected status is found), and okButton_Click overwrites it with the confirmed leaf's
        /// status or null.
        /// </summary>
        public GenericStatusDesc my_sel_item;
        // -- il risultato dell'editing (parametro)
        public string param_res;
        // il tipo di oggetti della lista (serializable)
        private Type obj_type;
        // l'oggetto padre della lista di elementi
        private object parent_obj;

        /// <summary>
        /// Visible leaf node that PopulateTreeView locates for the preselected status.
        /// MyStatusEditorForm_Shown selects it and scrolls to it once the form is on screen.
        /// </summary>
        public TreeNode selectedNode;

        public Thread loadThread;
        /// <summary>
        /// Roots of the complete tree built by PopulateTreeView, which is never attached to
        /// treeView1. Each visible root is a copy whose Tag refers to one of these, so lazy
        /// expansion reads children from here. Group-0 roots are matched by Tag against
        /// status.parent, and grouped roots by Name against the group number.
        /// </summary>
        List<TreeNode> statusTreeNodeList;

        //  --------------------------------------------------------------------    
        //  --------------------------------------------------------------------  
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button annullaButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label title_label;
        private Button clearSelBtn;
        public int max_elements = -1;

        // il delegate che restituisce il testo relativo ad un oggetto
        public delegate string getTextDelegate(object obj);

        /// <summary>
        /// Optional text provider used by getText; when it is null, getText falls back to the
        /// object's type name.
        /// </summary>
        public getTextDelegate getTextDel;

        // costruttore
        public MyStatusEditorForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // check if the used font is installed; if not, use a substitute one
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS"))
                this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this);

            // Assigning a node sorter makes the TreeView sort its nodes with StatusNodeSorter, so
            // the displayed order follows that comparer rather than the order in which
            // PopulateTreeView adds nodes.
            treeView1.TreeViewNodeSorter = new StatusNodeSorter();

            if (commonDefs.IsEtsEditorVisible)
                ETSStopLight.CloseETS();
        }

        /// <summary>
        /// setta il tipo degli elementi della lista in ingresso
        /// </summary>
        /// <param name="obj">il tipo serializable</param>
        public void SetObjType(Type obj)
        {
            // The stored type is what getObjIndex, setObjIndex, setObjParent and
            // setObjRefreshDelegate query by reflection, so it must be set before any of them
            // runs.
            obj_type = obj;
        }

        /// <summary>
        /// setta il parent della lista in ingresso
        /// </summary>
        /// <param name="obj"></param>
        public void SetObjParent(object obj)
        {
            parent_obj = obj;
        }

        /// <summary>
        /// aggiunge gli elementi gia' presenti nella lista in ingresso alla lista
        /// </summary>
        public void SetItemsInList(GenericStatusDesc status_selected)
        {
            // Only the source collection is taken here; status_selected is matched by reference
            // while the tree is built.
            var myStatus = commonDefs.statusDescs;
            // Rebuilds the whole tree and sets selectedNode and my_sel_item when status_selected
            // is found in it. Passing null preselects nothing, because no status compares equal to
            // null.
            PopulateTreeView(status_selected, myStatus);
            // loadThread receives a Thread with an empty body; this method does not start it.
            loadThread = new Thread(() => { });
        }

        /// <summary>
        /// Builds the status hierarchy and the lazily expanded view of it. A status with group 0
        /// sits under its parent object root, then an optional category. Any other group produces
        /// group, priority subgroup, then either base object, optional category and parent, or
        /// parent and optional category. Status leaves have Name = status_type_id and Tag = the
        /// status. Parent nodes carry Tag = status.parent and Name = status.id.
        /// </summary>
        private void PopulateTreeView(GenericStatusDesc status_selected, OrderedDictionary<string, Dictionary<int, GenericStatusDesc>> myStatus)
        {
            // The tree is hidden and layout-suspended while nodes are cleared and re-added, and
            // shown again on both exit paths.
            treeView1.Hide();
            treeView1.SuspendLayout();

            treeView1.Nodes.Clear();

            // A fresh off-screen root list is created on each call, so roots from an earlier build
            // never mix with the new tree.
            statusTreeNodeList = new List<TreeNode>();

            // With no status source the view stays empty, but the expand and collapse handlers are
            // still attached, so this path ends in the same state as the normal one.
            if (myStatus == null)
            {
                treeView1.ResumeLayout();
                treeView1.Show();

                treeView1.BeforeExpand += treeView1_BeforeExpand;
                treeView1.AfterCollapse += treeView1_AfterCollapse;
                return;
            }

            // Leaf node for status_selected in the off-screen tree, found by reference comparison.
            // It stays null when that status is absent or null.
            TreeNode resNode = null;
            // Iterates commonDefs.statusDescs directly rather than the myStatus argument; when
            // called from SetItemsInList the two are the same object.
            foreach (Dictionary<int, GenericStatusDesc> dict_status in commonDefs.statusDescs.Values)
            {
                // Per-dictionary caches of the last node used at each level: gp/gRoot for the
                // group, pp/pRoot for the priority, lastBaseObject/bo_root, cc/category_root and
                // lastParent/sid_root. Consecutive statuses often share ancestors, and a cache hit
                // skips the child scan; most hits also check the cached node's Parent, so a node
                // from another branch is not reused.
                object lastBaseObject = null;
                string gp = "";
                string pp = "";
                string cc = "";
                object lastParent = null;
                TreeNode gRoot = null;
                TreeNode pRoot = null;
                TreeNode bo_root = null;
                TreeNode category_root = null;
                TreeNode sid_root = null;
                foreach (var status in dict_status.Values)
                {
                    // The description is split at its last dash: "Motor-Left-Overheat" gives
                    // parentDescription "Motor-Left" and leaf text "Overheat". A description
                    // without any dash is skipped and gets no node at all.
                    int index = status.description.LastIndexOf('-');
                    if (index == -1)
                        continue;

                    string parentDescription = status.description.Substring(0, index);
                    string description = status.description.Substring(index + 1);
                    // Group 0 hangs the status directly under a root for its parent object, with
                    // no group or priority levels.
                    if (status.group == 0)
                    {
                        int i = 0;
                        // Linear search of the roots for one whose Tag is the same parent object;
                        // Tag is typed object, so == compares references.
                        for (; i < statusTreeNodeList.Count; i++)
                        {
                            if (statusTreeNodeList[i].Tag == status.parent)
                            {
                                TreeNode tnHa = new TreeNode(description);
                                // The leaf's Name holds status_type_id, which SetSelectedItem
                                // searches for.
                                tnHa.Name = status.status_type_id.ToString();
                                tnHa.Tag = status;
                                if (status.HasCategory)
                                {
                                    string cName = status.CategoryCode.ToString() + "-" + status.Category;
                                    // Find with searchAllChildren true searches this root's whole
                                    // subtree for the category key "code-name"; for example,
                                    // CategoryCode 3 and Category "Alarms" give "3-Alarms".
                                    var keyNodes = statusTreeNodeList[i].Nodes.Find(cName, true);
                                    if (keyNodes.Length == 0)
                                    {
                                        TreeNode catNode = new TreeNode(status.Category);
                                        catNode.Name = cName;
                                        catNode.Nodes.Add(tnHa);
                                        statusTreeNodeList[i].Nodes.Add(catNode);
                                    }
                                    else
                                        keyNodes[0].Nodes.Add(tnHa);
                                }
                                else
                                    statusTreeNodeList[i].Nodes.Add(tnHa);
                                // Both branches break out of the root search; a match only adds
                                // the recording of resNode.
                                if (status_selected == status)
                                {
                                    resNode = tnHa;
                                    break;
                                }
                                break;
                            }
                        }
                        // The loop ran to the end without a break, so this parent object has no
                        // root yet.
                        if (i == statusTreeNodeList.Count)
                        {
                            TreeNode categoryNode = null;
                            // The root's text comes from the parent's public getDescription
                            // method, called by reflection with no arguments.
                            TreeNode treeNode = new TreeNode(status.parent.GetType().GetMethod("getDescription").Invoke(status.parent, null).ToString());
                            // Root Name is status.id, which the root lookup after population and
                            // SetSelectedItem both rely on.
                            treeNode.Name = status.id;
                            treeNode.Tag = status.parent;
                            if (status.HasCategory)
                            {
                                string cName = status.CategoryCode.ToString() + "-" + status.Category;
                                // The root was just created and has no children, so this search
                                // finds nothing and the category node is created here.
                                TreeNode[] res = treeNode.Nodes.Find(cName, false);
                                if (res.Length == 0)
                                {
                                    categoryNode = new TreeNode(status.Category);
                                    categoryNode.Name = cName;
                                    treeNode.Nodes.Add(categoryNode);

                                    TreeNode tnHa1 = new TreeNode(description);
                                    tnHa1.Name = status.status_type_id.ToString();
                                    tnHa1.Tag = status;
                                    categoryNode.Nodes.Add(tnHa1);
                                    // The new root is registered only after its first status has
                                    // been attached to it.
                                    statusTreeNodeList.Add(treeNode);

                                    if (status_selected == status)
                                        resNode = tnHa1;
                                }
                            }
                            else
                            {
                                TreeNode tnHa1 = new TreeNode(description);
                                tnHa1.Name = status.status_type_id.ToString();
                                tnHa1.Tag = status;
                                treeNode.Nodes.Add(tnHa1);
                                statusTreeNodeList.Add(treeNode);
                                if (status_selected == status)
                                    resNode = tnHa1;
                            }
                        }
                    }
                    else
                    {
                        TreeNode gNode = null;
                        TreeNode pNode = null;
                        // Cache hit: same group number as the previous status in this dictionary.
                        if (status.group.ToString() == gp)
                            gNode = gRoot;
                        else
                        {
                            int i = 0;
                            for (; i < statusTreeNodeList.Count; i++)
                            {
                                // Grouped roots are identified by Name, which holds the group
                                // number as text.
                                if (statusTreeNodeList[i].Name == status.group.ToString())
                                {
                                    gNode = statusTreeNodeList[i];
                                    gp = status.group.ToString();
                                    gRoot = gNode;
                                    break;
                                }
                            }

                            if (i == statusTreeNodeList.Count)
                            {
                                // A missing group name is read from the SysComp resources of the
                                // parent's assembly under key group_<n>_description (group 4 reads
                                // group_4_description). The value is written back into
                                // status.group_name.
                                if (String.IsNullOrEmpty(status.group_name))
                                {
                                    var MyStatusDescManager = new System.Resources.ResourceManager("sysComponents.Resources.SysComp", status.parent.GetType().Assembly);
                                    status.group_name = MyStatusDescManager.GetString("group_" + status.group.ToString() + "_description");
                                }



                                gNode = new TreeNode(status.group_name);
                                gNode.Name = status.group.ToString();
                                gp = status.group.ToString();
                                gRoot = gNode;
                                statusTreeNodeList.Add(gNode);
                            }
                        }

                        // The priority cache is used only while the cached node still belongs to
                        // the current group, because the same priority number can occur under
                        // different groups. The && short-circuits, so pRoot is dereferenced only
                        // after the priority text matches.
                        if (status.priority.ToString() == pp && pRoot.Parent == gNode)
                            pNode = pRoot;
                        else
                        {
                            int i = 0;
                            for (; i < gNode.Nodes.Count; i++)
                            {
                                if (gNode.Nodes[i].Name == status.priority.ToString())
                                {
                                    pNode = gNode.Nodes[i];
                                    pRoot = pNode;
                                    pp = status.priority.ToString();
                                    break;
                                }
                            }

                            // No subgroup exists for this priority yet. Its node is named with the
                            // priority number and labelled with obj_description.
                            if (i == gNode.Nodes.Count)
                            {
                                // Label fallback chain: first the parent's getDescription. If that
                                // call throws, getDescription of the object in the parent's
                                // _parent field. If that also fails, the initial "subgroup".
                                // Exceptions are swallowed so building continues.
                                if (String.IsNullOrEmpty(status.obj_description))
                                {
                                    string res_name = "subgroup";

                                    try
                                    {
                                        res_name = status.parent.GetType().GetMethod("getDescription")?.Invoke(status.parent, null).ToString();
                                    }
                                    catch (Exception)
                                    {
                                        try
                                        {
                                            FieldInfo fi = status.parent.GetType().GetField("_parent", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                                            if(fi != null)
                                            {
                                                var value = fi.GetValue(status.parent);
                                                if (value != null)
                                                    res_name = value.GetType().GetMethod("getDescription").Invoke(value, null).ToString();
                                            }

                                        }
                                        catch (Exception)
                                        {
                                          
                                        }

                                    }

                                    // Cached on the status object, so the reflection lookup runs
                                    // only once per status.
                                    status.obj_description = res_name;
                                }

                                pNode = new TreeNode(status.obj_description);
                                pNode.Name = status.priority.ToString();
                                pRoot = pNode;
                                pp = status.priority.ToString();
                                gNode.Nodes.Add(pNode);
                            }
                        }

                        // Statuses with a base object get an extra level between the subgroup and
                        // the parent node.
                        if (status.base_object != null)
                        {
                            TreeNode base_object_root = null;
                            // Cache reuse again requires the cached node to sit under the current
                            // subgroup.
                            if (status.base_object == lastBaseObject && bo_root.Parent == pNode)
                                base_object_root = bo_root;
                            else
                            {
                                int i = 0;
                                for (; i < pNode.Nodes.Count; i++)
                                {
                                    // Base object nodes are matched by Tag reference, not by text,
                                    // so two base objects with the same name stay separate.
                                    if (pNode.Nodes[i].Tag == status.base_object)
                                    {
                                        base_object_root = pNode.Nodes[i];

                                        break;
                                    }
                                }

                                if (i == pNode.Nodes.Count)
                                {
                                    // Labelled with base_object_name and tagged with the object
                                    // itself, which later statuses match against.
                                    base_object_root = new TreeNode(status.base_object_name);
                                    base_object_root.Tag = status.base_object;
                                    base_object_root.Collapse();
                                    pNode.Nodes.Add(base_object_root);

                                }

                                lastBaseObject = status.base_object;
                                bo_root = base_object_root;
                            }


                            TreeNode tnHa = new TreeNode(description);
                            tnHa.Name = status.status_type_id.ToString();
                            tnHa.Tag = status;
                            if (status.HasCategory)
                            {
                                TreeNode categoryNode;
                                string cName = status.CategoryCode.ToString() + "-" + status.Category;
                                // The category cache is reused only when its key matches and it is
                                // a child of the current base object node.
                                if (cc == cName && category_root.Parent == base_object_root)
                                    categoryNode = category_root;
                                else
                                {
                                    TreeNode[] res = base_object_root.Nodes.Find(cName, false);
                                    if (res.Length == 0)
                                    {
                                        categoryNode = new TreeNode(status.Category);
                                        categoryNode.Name = cName;
                                        categoryNode.Collapse();
                                        base_object_root.Nodes.Add(categoryNode);
                                    }
                                    else
                                        categoryNode = res[0];
                                    category_root = categoryNode;
                                    cc = cName;
                                }


                                // Under a category, the parent node is found by Tag reference and
                                // is created with parentDescription as its text when missing.
                                int i = 0;
                                for (; i < categoryNode.Nodes.Count; i++)
                                {
                                    if (categoryNode.Nodes[i].Tag == status.parent)
                                    {
                                        categoryNode.Nodes[i].Nodes.Add(tnHa);
                                        break;

                                    }
                                }
                                if (i == categoryNode.Nodes.Count)
                                {
                                    // The parent node is labelled with the part of the description
                                    // before the last dash.
                                    TreeNode treeNode = new TreeNode(parentDescription);
                                    treeNode.Name = status.id;
                                    treeNode.Tag = status.parent;
                                    categoryNode.Nodes.Add(treeNode);
                                    treeNode.Nodes.Add(tnHa);

                                }
                            }
                            else
                            {
                                // Without a category, the parent node sits directly under the base
                                // object node.
                                int z = 0;
                                for (; z < base_object_root.Nodes.Count; z++)
                                {
                                    if (base_object_root.Nodes[z].Tag == status.parent)
                                    {
                                        base_object_root.Nodes[z].Nodes.Add(tnHa);
                                        break;

                                    }
                                }

                                if (z == base_object_root.Nodes.Count)
                                {
                                    TreeNode treeNode = new TreeNode(parentDescription);
                                    treeNode.Name = status.id;
                                    treeNode.Tag = status.parent;
                                    base_object_root.Nodes.Add(treeNode);
                                    treeNode.Nodes.Add(tnHa);
                                }

                            }

                            if (status_selected == status)
                                resNode = tnHa;
                        }
                        else
                        {
                            // No base object: the parent node sits directly under the subgroup,
                            // cached in sid_root/lastParent with the same Parent check.
                            TreeNode sid_node = null;
                            if (lastParent == status.parent && sid_root.Parent == pNode)
                                sid_node = sid_root;
                            else
                            {
                                int i = 0;
                                for (; i < pNode.Nodes.Count; i++)
                                {
                                    if (pNode.Nodes[i].Tag == status.parent)
                                    {
                                        sid_node = pNode.Nodes[i];
                                        break;
                                    }
                                }

                                if (i == pNode.Nodes.Count)
                                {
                                    TreeNode treeNode = new TreeNode(parentDescription);
                                    treeNode.Name = status.id;
                                    treeNode.Tag = status.parent;
                                    pNode.Nodes.Add(treeNode);
                                    sid_node = treeNode;
                                }
                                sid_root = sid_node;
                                lastParent = status.parent;
                            }

                            TreeNode tnHa1 = new TreeNode(description);
                            tnHa1.Name = status.status_type_id.ToString();
                            tnHa1.Tag = status;
                            // Here the category is searched only among the parent node's direct
                            // children (searchAllChildren false).
                            if (status.HasCategory)
                            {
                                string cName = status.CategoryCode.ToString() + "-" + status.Category;
                                TreeNode[] res = sid_node.Nodes.Find(cName, false);
                                if (res.Length == 0)
                                {
                                    TreeNode catNode = new TreeNode(status.Category);
                                    catNode.Name = cName;
                                    sid_node.Nodes.Add(catNode);
                                    catNode.Nodes.Add(tnHa1);

                                    if (status_selected == status)
                                        resNode = tnHa1;
                                }
                                else
                                    res[0].Nodes.Add(tnHa1);
                            }
                            else
                            {
                                sid_node.Nodes.Add(tnHa1);
                                if (status_selected == status)
                                    resNode = tnHa1;
                            }

                            // Repeats the assignment for every branch above, including a status
                            // added to an existing category, which those branches do not record.
                            if (status_selected == status)
                                resNode = tnHa1;
                        }
                    }
                }
            }
            // Second phase: publish only the roots, each as a shallow copy with a placeholder
            // child, and compute the path from resNode up to the root that contains it.
            TreeNode tnodeFake = null;
            List<TreeNode> node_path = new List<TreeNode>();
            bool resFound = false;

            foreach (TreeNode node in statusTreeNodeList)
            {
                // The copy has the root's Text and Name, and its Tag is the off-screen root, which
                // is what Expand follows.
                tnodeFake = GetFakeNode(node);

                if (resNode != null && !resFound)
                {
                    // Walks upward from the preselected leaf, so node_path ends up ordered leaf
                    // first and root last, e.g. [status, parent, subgroup, group].
                    for (TreeNode n = resNode; n != null; n = n.Parent)
                    {

                        if (n == node)
                        {
                            node_path.Add(n);
                            resFound = true;
                            break;
                        }
                            
                        node_path.Add(n);
                    }

                    // Discards a partial walk when resNode lies under a different root, so
                    // node_path holds either a full path or nothing.
                    if (!resFound)
                        node_path.Clear();

                    tnodeFake.Nodes.Add(GetEmptyNode());
                }
                else
                    tnodeFake.Nodes.Add(GetEmptyNode());

                treeView1.Nodes.Add(tnodeFake);
            }

            // Replays node_path on the visible tree. It opens each level by materialising its
            // children, matches the root by Name and deeper levels by Text, and stops on the leaf.
            if (resNode != null)
            {
                // The last entry of node_path is the root.
                int level = node_path.Count - 1;

                TreeNode node_to_search = node_path[level];
                TreeNode treeNode;

                treeNode = treeView1.Nodes.OfType<TreeNode>().FirstOrDefault(tr => tr.Name == node_to_search.Name);
                if (treeNode != null)
                {
                    // BeforeExpand is not yet subscribed at this point, so the placeholder is
                    // replaced by calling Expand directly before TreeNode.Expand opens the node.
                    Expand(treeNode);
                    treeNode.Expand();
                }


                level--;
                TreeNode parentNode = treeNode;
                for (; level > -1; level--)
                {
                    node_to_search = node_path[level];
                    // Deeper copies are matched by Text, taking the first child with the same
                    // label.
                    treeNode = parentNode.Nodes.OfType<TreeNode>().FirstOrDefault(tr => tr.Text == node_to_search.Text);
                    if (treeNode != null)
                    {
                        // A materialised child whose Tag is still a TreeNode has children of its
                        // own and is opened. A child with any other Tag is a leaf, whose Tag
                        // Expand replaced with the original's Tag.
                        if (treeNode.Tag is TreeNode)
                        {
                            Expand(treeNode);
                            treeNode.Expand();
                        }
                        else
                        {
                            // Only recorded here; the selection is applied in
                            // MyStatusEditorForm_Shown.
                            selectedNode = treeNode;
                            if (treeNode.Tag is GenericStatusDesc)
                            {
                                my_sel_item = (GenericStatusDesc)treeNode.Tag;
                            }
                        }

                        parentNode = treeNode;
                    }

                }


            }

            treeView1.ResumeLayout();
            treeView1.Show();


            // Attached only after the preselected path has been opened, which is why that code
            // calls Expand explicitly.
            treeView1.BeforeExpand += treeView1_BeforeExpand;
            treeView1.AfterCollapse += treeView1_AfterCollapse;
        }


        /// <summary>
        /// crea un TreeNode temporaneo di workaround alle performance
        /// </summary>
        /// <returns>dummy tree node</returns>
        private TreeNode GetEmptyNode()
        {
            // Placeholder child that gives a collapsed node an expand glyph without building its
            // real children. Expand recognises it by the Name "Loading...".
            TreeNode n = new TreeNode("Loading...");
            n.Name = "Loading...";

            return n;
        }

        /// <summary>
        /// Shallow visible copy: the original's Text and Name, Tag = the original node itself, and
        /// no children.
        /// </summary>
        private TreeNode GetFakeNode(TreeNode orig)
        {
            TreeNode n = new TreeNode()
            {
                Text = orig.Text,
                Name = orig.Name,
                Tag = orig
            };
            return n;
        }
        /// <summary>
        /// effettua l'expand del Node passato in ingresso
        /// </summary>
        private void Expand(TreeNode branch)
        {
            // Acts only while the node holds exactly the single placeholder, so expanding an
            // already materialised node does nothing. For example, a copied group whose original
            // has three subgroups receives three copies, each with its own placeholder.
            if (branch.Nodes.Count == 1 && branch.Nodes[0].Name == "Loading...")
            {
                // The Tag must be the off-screen original, which holds for every copy still
                // carrying a placeholder.
                TreeNode orig = (TreeNode)branch.Tag;
                branch.Nodes.Clear();
                foreach (TreeNode node in orig.Nodes)
                {
                    int index = branch.Nodes.Add(GetFakeNode(node));
                    // Copies with children keep the original node in Tag and receive a
                    // placeholder. Childless copies take the original's Tag (for status leaves,
                    // the status object), so the selection handlers and okButton_Click can read
                    // it.
                    if (node.Nodes.Count > 0)
                        branch.Nodes[index].Nodes.Add(GetEmptyNode());
                    else branch.Nodes[index].Tag = node.Tag;
                }


            }

        }
        /// <summary>
        /// mette in selezione nella treeview l'elemento della lista passato in ingresso
        /// e setta this.selectedItem
        /// </summary>
        /// <param name="sel_item"></param>
        public void SetSelectedItem(GenericStatusDesc sel_item)
        {
            // Stored even when no matching node is found below.
            my_sel_item = sel_item;
            if (my_sel_item != null)
            {
                try
                {
                    // Searches only nodes currently in the TreeView, i.e. roots and levels
                    // materialised by Expand. The first node named with the status id that
                    // contains a node named with status_type_id supplies the selection.
                    TreeNode[] tr = treeView1.Nodes.Find(my_sel_item.id, true);
                    foreach (var item in tr)
                    {
                        TreeNode[] tr1 = item.Nodes.Find(my_sel_item.status_type_id.ToString(), true);
                        if (tr1.Length != 0)
                        {
                            treeView1.SelectedNode = tr1[0];
                            break;
                        }
                    }



                }
                catch
                {
                    // L'ELEMENTO SELEZIONATO E' USCITO DALLA LISTA VISIBILE
                    treeView1.SelectedNode = null;
                    sel_item = null;
                }
            }
        }

        /// <summary>
        /// setta il result della classe, risultato dell'editing, a quello passato in ingresso
        /// </summary>
        /// <param name="parameters">la stringa serializzata contenente i parametri. vuota se non ci sono parametri</param>
        public void SetParametersValue(string parameters)
        {
            // okButton_Click later overwrites param_res with the value it builds.
            param_res = parameters;
        }

        /// <summary>
        /// restituisce un nuovo oggetto del tipo il cui ingresso e' passato in ingresso. 
        /// restituisce null in caso di errori
        /// </summary>
        /// <param name="t"> il tipo dell'oggetto da creare</param>
        /// <returns>un nuovo oggetto del tipo passato in ingresso</returns>
        private static object GetNewObject(Type t)
        {
            try
            {
                // GetConstructor returns null when no public parameterless constructor exists, and
                // the resulting exception is caught, so any failure yields null.
                return t.GetConstructor(new Type[0]).Invoke(new object[0]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// restituisce il valore della property index dell'oggetto passato in ingresso tramite reflection
        /// </summary>
        /// <param name="obj">l'oggetto di cui restituire l'indice, devono avere una property "index" di tipo numerico
        /// </param>
        /// <returns>l'indice dell'oggetto passato in ingresso, -1 se non presente o in caso di errori</returns>
        private int getObjIndex(object obj)
        {
            // Requires obj_type to have been set through SetObjType. The property value is read as
            // text and parsed, so 7 gives 7, while non-integer text such as "7.5" gives -1.
            if (this.obj_type.GetProperty("index") != null)
            {
                int index;
                if (Int32.TryParse(obj_type.GetProperty("index").GetValue(obj, null).ToString(), out index))
                    return index;
                else
                    return -1;
            }
            else
                return -1;
        }

        // setta la property index di oggetto a val tramite reflection
        private void setObjIndex(object obj, int val)
        {
            // Does nothing when obj_type has no index property.
            if (this.obj_type.GetProperty("index") != null)
            {
                obj_type.GetProperty("index").SetValue(obj, val, null);
            }
        }

        // setta la property parent di oggetto a parent tramite reflection
        private void setObjParent(object obj, object parent)
        {
            if (this.obj_type.GetProperty("parent") != null)
            {
                obj_type.GetProperty("parent").SetValue(obj, parent, null);
            }
        }

        // setta il field propEditorRefresh a del tramite reflection
        private void setObjRefreshDelegate(object obj, d_Refresh del)
        {
            // Looks for a public field, not a property, named propEditorRefresh; when it is absent
            // this does nothing.
            if (this.obj_type.GetField("propEditorRefresh") != null)
            {
                obj_type.GetField("propEditorRefresh").SetValue(obj, del);
            }
        }

        /// <summary>
        /// restituisce il primo indice disponibile nell'elenco degli elementi attualmente presenti nella lista.
        /// se la lista e' vuota, restituisce 0
        /// </summary>
        /// <returns>l'indice successivo al massimo indice presente</returns>
        private int getNextAvailableIndex()
        {
            // Scans only the root nodes' Tags. Starting at -1 makes an empty tree return 0;
            // indexes 0 and 3 give 4, and a root without an index counts as -1.
            int max=-1;
            foreach (TreeNode item in treeView1.Nodes)
            {
                int index = getObjIndex(item.Tag);
                if (index > max)
                    max = index;

            }
            return max + 1;
        }

        /// <summary>
        /// restituisce il testo associato ad un elemento della lista editata
        /// </summary>
        /// <param name="obj">l'elemento di cui restituire il testo tramite delegate (le find, in pratica)</param>
        /// <returns></returns>
        private string getText(object obj)
        {

            if (this.getTextDel != null)
                return this.getTextDel(obj);
            else
                return obj.GetType().ToString();
        }

        // controlli durante il click di modifica opzioni/aggiunta opzioni
        private bool checkParametersValue()
        {
            // Accepts every state, so okButton_Click always goes on to build the result.
            return true;
        }



        // click su ok
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.checkParametersValue())
            {
                // A root node or no selection produces a null result, while a selected node with a
                // null Tag leaves the form open.
                if (treeView1.SelectedNode != null && treeView1.SelectedNode.Parent != null)
                {
                    if (treeView1.SelectedNode.Tag == null)
                        return;
                    // Exact runtime type comparison, so a Tag that is not a GenericStatusDesc,
                    // such as the original TreeNode of an inner copy, clears the result.
                    if (treeView1.SelectedNode.Tag.GetType() != typeof(GenericStatusDesc))
                    {
                        this.my_sel_item = null;
                        this.param_res = null;
                    }
                    else
                    {
                        this.my_sel_item = (GenericStatusDesc)treeView1.SelectedNode.Tag;
                        this.param_res = "";
                        // For the status named sendCommandForRemote, the selection_list entries
                        // are joined with '|'. "Make Pause|5" becomes "%P5" and "All" is replaced
                        // by "0", so entries "Make Pause|5" and "Btn|All" give "%P5|Btn|0".
                        if (my_sel_item.name == "sendCommandForRemote")
                        {
                            if (splitContainer1.Panel2.Controls["selection_list"] != null)
                            {
                                foreach (object s in (((ListBox)splitContainer1.Panel2.Controls["selection_list"])).Items)
                                {
                                    // A separator is added only between entries, never before the
                                    // first one.
                                    if (param_res.Length > 0 && !param_res.EndsWith("|"))
                                        param_res += "|";

                                    if (s.ToString().StartsWith("Make Pause"))
                                        param_res += ("%P" + s.ToString().Split('|')[1]);
                                    else param_res += s.ToString().Replace("All", "0");
                                }
                            }
                        }
                        else
                        {
                            // For other statuses, every Panel2 control whose Name lacks the l_
                            // prefix contributes its Text followed by '|'.
                            foreach (Control prop in splitContainer1.Panel2.Controls)
                                if (!prop.Name.StartsWith("l_"))
                                    this.param_res += (prop.Text + "|");
                        }
                    }
                }
                else
                {
                    this.my_sel_item = null;
                    this.param_res = null;
                }

                if (param_res != null)
                {
                    // Removes trailing separators, e.g. "a|b|" becomes "a|b".
                    param_res = param_res.TrimEnd('|');
                }

                // OK is reported even when the result is null, that is, when no status leaf was
                // chosen.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        // selezione di un elemento dalla lista
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Only leaves react; a copy with a placeholder has one child and is ignored. The
                // leaf's Tag is cast to GenericStatusDesc, the value Expand copied from the
                // original.
                if (treeView1.SelectedNode.Parent != null && treeView1.SelectedNode.Nodes.Count == 0)
                {
                    GenericStatusDesc gs = (GenericStatusDesc)treeView1.SelectedNode.Tag;
                    title_label.Text = gs.description;

                    // Clears any option controls left from the previous selection.
                    splitContainer1.Panel2.Controls.Clear();
                }
            }
            else
                splitContainer1.Panel2.Controls.Clear();
        }

        // click sulla checkbox del pulsante exit
        private void exit_optCheckedChanged(object sender, System.EventArgs e)
        {
            // Panel2 controls are addressed by Name; the handler does nothing when exit_opt is
            // absent.
            if (splitContainer1.Panel2.Controls["exit_opt"] != null)
            {
                var chk = ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]);
                var cb = ((ComboBox)this.splitContainer1.Panel2.Controls["exit_list"]);
                cb.Enabled = chk.Checked;
                // The exit choice is reset on every toggle, so importClick appends an exit target
                // only after the user picks one again.
                cb.SelectedIndex = -1;
            }
        }

        // mostra o nasconde opzioni dipendentemente dall'elemento scelto nella lista dei pulsanti aggiuntivi
        private void alias_listSelectedChanged(object sender, System.EventArgs e)
        {
            if (splitContainer1.Panel2.Controls["alias_list"] != null)
            {
                // Make Pause takes an interval instead of an exit target, so the interval field is
                // shown empty and the exit option is unchecked and disabled.
                if (((ListBox)this.splitContainer1.Panel2.Controls["alias_list"]).SelectedItem.ToString() == "Make Pause")
                {
                    ((Label)this.splitContainer1.Panel2.Controls["l_interval"]).Visible = true;
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Text = "";
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Visible = true;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Checked = false;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Enabled = false;
                }
                else
                {
                    ((Label)this.splitContainer1.Panel2.Controls["l_interval"]).Visible = false;
                    ((TextBox)this.splitContainer1.Panel2.Controls["interval"]).Visible = false;
                    ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]).Enabled = true;
                }
            }
        }

        // inserimento di un pulsante aggiuntivo alla selezione
        private void importClick(object sender, System.EventArgs e)
        {
            if (splitContainer1.Panel2.Controls["alias_list"] != null)
            {
                ListBox src = ((ListBox)this.splitContainer1.Panel2.Controls["alias_list"]);
                // The "-----" entry and empty entries cannot be inserted.
                if (src.SelectedItem != null && src.SelectedItem.ToString() != "-----" && src.SelectedItem.ToString() != "")
                {
                    ListBox dest = ((ListBox)this.splitContainer1.Panel2.Controls["selection_list"]);

                    if (src.SelectedItem.ToString() == "Make Pause")
                    {
                        TextBox interval = ((TextBox)this.splitContainer1.Panel2.Controls["interval"]);
                        int intv = 0;
                        // Pause entries are added only with an integer interval, stored as "Make
                        // Pause|<interval>" (e.g. "Make Pause|5"), which okButton_Click turns into
                        // "%P5".
                        if (Int32.TryParse(interval.Text, out intv))
                        {
                            dest.Items.Add(src.SelectedItem.ToString() + "|" + interval.Text);
                        }
                    }
                    else
                    {
                        CheckBox exit_opt = ((CheckBox)this.splitContainer1.Panel2.Controls["exit_opt"]);
                        string item = src.SelectedItem.ToString();
                        // Other entries get the exit target appended after '|' when the exit
                        // option is checked and a target is selected, e.g. "Btn|Exit1".
                        if (exit_opt.Checked)
                        {
                            ComboBox exit_list = ((ComboBox)this.splitContainer1.Panel2.Controls["exit_list"]);
                            if (exit_list.SelectedItem != null)
                                item += ("|" + exit_list.SelectedItem.ToString());
                        }
                        dest.Items.Add(item);
                    }
                }
            }
        }

        private void del_btnClick(object sender, System.EventArgs e)
        {
            if (splitContainer1.Panel2.Controls["selection_list"] != null)
            {
                ListBox src = ((ListBox)this.splitContainer1.Panel2.Controls["selection_list"]);

                // Does nothing without a selection.
                if (src.SelectedIndex > -1)
                {
                    src.Items.RemoveAt(src.SelectedIndex);
                }
            }
        }

        private void up_btnClick(object sender, System.EventArgs e)
        {
            if (splitContainer1.Panel2.Controls["selection_list"] != null)
            {
                ListBox src = ((ListBox)this.splitContainer1.Panel2.Controls["selection_list"]);
                // The target index is captured before the list changes, because removing the
                // selected entry changes SelectedIndex.
                int newInd = src.SelectedIndex - 1;
                // The first entry cannot move up.
                if (src.SelectedIndex > 0)
                {
                    src.Items.Insert(src.SelectedIndex - 1, src.SelectedItem);
                    src.Items.RemoveAt(src.SelectedIndex);
                    src.SelectedIndex = newInd;
                }

            }
        }

        private void down_btnClick(object sender, System.EventArgs e)
        {

            if (splitContainer1.Panel2.Controls["selection_list"] != null)
            {
                ListBox src = ((ListBox)this.splitContainer1.Panel2.Controls["selection_list"]);
                int newInd = src.SelectedIndex + 1;
                // Moves down by inserting a copy after the next entry and then removing the
                // original, whose index that insertion leaves unchanged. [A,B,C] with A selected
                // becomes [A,B,A,C], then [B,A,C] with index 1 selected. The last entry is
                // excluded.
                if (src.SelectedIndex > -1 && src.SelectedIndex < src.Items.Count - 1)
                {
                    src.Items.Insert(src.SelectedIndex + 2, src.SelectedItem);
                    src.Items.RemoveAt(src.SelectedIndex);
                    src.SelectedIndex = newInd;
                }

            }
        }

        // click su annulla
        private void annullaButton_Click(object sender, System.EventArgs e)
        {
            // Closes without setting DialogResult and without touching my_sel_item or param_res.
            this.Close();
        }

        private void clearSelBtn_Click(object sender, EventArgs e)
        {
            this.treeView1.SelectedNode = null;
            // The handler is called directly with the now-null selection, so its null branch
            // clears Panel2.
            treeView1_AfterSelect(treeView1, new TreeViewEventArgs(treeView1.SelectedNode));
        }

        private void MyStatusEditorForm_Resize(object sender, EventArgs e)
        {
            // Redraws the option area for the current selection without updating any values.
            this.DrawProperties(false);
        }

        /// <summary>
        /// Disegna le opzioni in funzione dell elemento selezionato nella treeview
        /// </summary>
        /// <param name="update_values">
        /// false se non modifica i valori delle proprieta dell'elemento selezionato; 
        /// true se esegue anche l'update con i valori attualmente disegnati sulle label
        /// </param>
        private void DrawProperties(bool update_values)
        {
            // Unlike treeView1_AfterSelect, this acts on any non-root selection and casts its Tag
            // to GenericStatusDesc.
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Parent != null)
                {
                    GenericStatusDesc gs = (GenericStatusDesc)treeView1.SelectedNode.Tag;
                    title_label.Text = gs.description;
                    splitContainer1.Panel2.Controls.Clear();
                }
            }
            else
                splitContainer1.Panel2.Controls.Clear();
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // BeginUpdate suppresses repainting while Expand replaces the placeholder with the
            // copied children.
            treeView1.BeginUpdate();
            treeView1.SuspendLayout();

            Expand(e.Node);
            treeView1.ResumeLayout();
            treeView1.EndUpdate();
        }

        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            treeView1.BeginUpdate();
            treeView1.SuspendLayout();
            // Children are discarded on collapse and replaced by a placeholder, so the next
            // expansion rebuilds them from the original in Tag and the visible tree stays limited
            // to open branches.
            e.Node.Nodes.Clear();
            e.Node.Nodes.Add(GetEmptyNode());
            treeView1.ResumeLayout();
            treeView1.EndUpdate();
        }

        private void MyStatusEditorForm_Shown(object sender, EventArgs e)
        {
            // Brings the dialog to the front.
            Activate();
            if (selectedNode != null)
            {
                // Applies the preselection recorded by PopulateTreeView; EnsureVisible expands its
                // ancestors and scrolls so the node is in view.
                treeView1.SelectedNode = selectedNode;
                selectedNode.EnsureVisible();
            }

            treeView1.Focus();

        }
    }

    

}
