/*
 * Builds a tree of privilege groups and their users from commonDefs.privileges and uses it either
 * to pick a user or to edit restrictions. In restrictions mode the tree has checkboxes: Populate
 * checks every node and then unchecks the groups and users listed in the given PrivilegesObj,
 * AfterCheck keeps group and user checks in step, and OK rebuilds that object's group and user
 * lists from the unchecked nodes. In picker mode checkboxes are off, and the user chosen through
 * AfterSelect or selectUserByName is read with getSelectedUser. The tree starts empty, so Populate
 * must run before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils;

namespace commComponents
{
    public class MyRestrictionsEditor : Form
    {
        private Button okButton;
        private Button cancelButton;
        private Label title;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private TreeView usersTree;
        /// <summary>
        /// The object rewritten by okButton_Click; when the constructor was given one, it is the
        /// caller's own instance.
        /// </summary>
        private PrivilegesObj restrictions;
        UserObj selectedUser;
        /// <summary>
        /// Set while AfterCheck changes checks itself, so the AfterCheck events raised by those
        /// changes do not run the group and user logic again.
        /// </summary>
        bool edit;
        /// <summary>
        /// Picker mode. It turns off restriction loading in Populate, the rebuild on OK and the
        /// check syncing.
        /// </summary>
        bool export;
        Button blockBtn;
        Button unlockBtn;
        /// <summary>
        /// Kept by selectUserByName so the Shown handler can select and focus it once the form is
        /// on screen.
        /// </summary>
        TreeNode selectedUserNode;

        public MyRestrictionsEditor(bool isExport)
        {
            // isExport is not read; this constructor always selects picker mode.
            export = true;
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS")) this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this);
            usersTree.CheckBoxes = false;
            title.Text = commComponents.Resources.strings.UserTitle;
            blockBtn.Visible = false;
            unlockBtn.Visible = false;
            // Keeps the chosen user highlighted even when the tree does not have focus.
            usersTree.HideSelection = false;
        }

        //This is used for restrictions dialog
        public MyRestrictionsEditor(PrivilegesObj objRestrictions)
        {
            // A null argument is replaced by a fresh PrivilegesObj, so restrictions is never null
            // in this mode.
            if (objRestrictions == null)
            {
                restrictions = new PrivilegesObj();
            }
            else
            {
                restrictions = objRestrictions;
            }
            export = false;
            InitializeComponent();
            if (Utilities.IsFontInstalled(this, "Arial Unicode MS")) this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utilities.UpdateFont(this);
            usersTree.CheckBoxes = true;
            title.Text = commComponents.Resources.strings.RestrictionsTitle;
            blockBtn.Visible = true;
            unlockBtn.Visible = true;
        }

        /// <summary>
        /// Builds a new PrivilegesObj from the edited object's fields, passing null as the sixth
        /// constructor argument.
        /// </summary>
        public PrivilegesObj getRestrictions() => new PrivilegesObj(restrictions.location,
                                                                restrictions.serverSerial,
                                                                restrictions.plantName,
                                                                restrictions.groups,
                                                                restrictions.users,
                                                                null,
                                                                restrictions.checkRestrictedObjects_Del,
                                                                restrictions.searchObjByType
                                                                );

        public UserObj getSelectedUser() => selectedUser;

        public void setTitle(string title)
        {
            // An empty title gives the plain user-selector caption; any other text follows the
            // restrictions-editor caption and ": ", so "Kitchen" yields that caption plus ":
            // Kitchen".
            if (title == "")
            {
                this.Text = commComponents.Resources.strings.UserSelector;
            }
            else
            {
                this.Text = commComponents.Resources.strings.RestrictionsEditor + ": " + title;
            }
        }

        public void Populate()
        {
            // Each group becomes a root tagged with its GroupObj, with one child per entry in
            // users_list. Every node starts checked, which here means not restricted.
            foreach (GroupObj grp in commonDefs.privileges.groups)
            {
                TreeNode grp_node = new TreeNode(grp.name);
                grp_node.Tag = grp;
                grp_node.Checked = true;
                usersTree.Nodes.Add(grp_node);

                foreach (UserObj user in grp.users_list)
                {
                    TreeNode user_node = new TreeNode(user.name);
                    user_node.ImageIndex = 1;
                    user_node.SelectedImageIndex = 1;
                    user_node.Tag = user;
                    user_node.Checked = true;
                    grp_node.Nodes.Add(user_node);
                }

            }

            // Users with no memberOf group go under a placeholder root whose Tag is null.
            foreach (UserObj user in commonDefs.privileges.users)
            {
                if (user.memberOf == null)
                {
                    // A placeholder is added only when the tree is empty or the last root has a
                    // Tag, that is, a real group. Example: groups A and B, then ungrouped users u1
                    // and u2: u1 adds one placeholder after B, and u2 finds that placeholder last
                    // and joins it.
                    if (usersTree.Nodes.Count == 0)
                    {
                        usersTree.Nodes.Add(new TreeNode(commComponents.Resources.GroupObj.user_wo_group));
                    }
                    else if (usersTree.Nodes[usersTree.Nodes.Count - 1].Tag != null)
                    {
                        usersTree.Nodes.Add(new TreeNode(commComponents.Resources.GroupObj.user_wo_group));
                    }
                    TreeNode user_node = new TreeNode(user.name);
                    user_node.Tag = user;
                    user_node.ImageIndex = 1;
                    user_node.SelectedImageIndex = 1;
                    user_node.Checked = true;
                    usersTree.Nodes[usersTree.Nodes.Count - 1].Nodes.Add(user_node);
                }
            }

            usersTree.ExpandAll();

            if (!export)
            {
                //set the real restrictions
                foreach (GroupObj grp in restrictions.groups)
                {
                    foreach (TreeNode node in usersTree.Nodes)
                    {
                        if (grp == node.Tag)
                        {
                            node.Checked = false;
                            break;
                        }
                    }
                }
                // The break leaves only the current root's loop, so every root is searched.
                // Unchecking a user raises AfterCheck, which then unchecks its group.
                foreach (UserObj user in restrictions.users)
                {
                    foreach (TreeNode nodeGrp in usersTree.Nodes)
                    {
                        foreach (TreeNode node in nodeGrp.Nodes)
                        {
                            if (user == node.Tag)
                            {
                                node.Checked = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyRestrictionsEditor));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.title = new System.Windows.Forms.Label();
            this.usersTree = new System.Windows.Forms.TreeView();
            this.blockBtn = new System.Windows.Forms.Button();
            this.unlockBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Users.ico");
            this.imageList1.Images.SetKeyName(1, "User-blue.ico");
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";
            // 
            // usersTree
            // 
            resources.ApplyResources(this.usersTree, "usersTree");
            this.usersTree.CheckBoxes = true;
            this.usersTree.ImageList = this.imageList1;
            this.usersTree.Name = "usersTree";
            this.usersTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.usersTree_AfterCheck);
            this.usersTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.usersTree_AfterSelect);
            // 
            // blockBtn
            // 
            resources.ApplyResources(this.blockBtn, "blockBtn");
            this.blockBtn.Name = "blockBtn";
            this.blockBtn.UseVisualStyleBackColor = true;
            this.blockBtn.Click += new System.EventHandler(this.blockBtn_Click);
            // 
            // unlockBtn
            // 
            resources.ApplyResources(this.unlockBtn, "unlockBtn");
            this.unlockBtn.Name = "unlockBtn";
            this.unlockBtn.UseVisualStyleBackColor = true;
            this.unlockBtn.Click += new System.EventHandler(this.unlockBtn_Click);
            // 
            // MyRestrictionsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.Controls.Add(this.unlockBtn);
            this.Controls.Add(this.blockBtn);
            this.Controls.Add(this.usersTree);
            this.Controls.Add(this.title);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "MyRestrictionsEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.MyRestrictionsEditor_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (!export)
            {
                // The lists are cleared and refilled from the tree, so the tree state replaces
                // whatever the object held. Only unchecked roots are examined; AfterCheck keeps a
                // root checked only while all its users are checked.
                restrictions.groups.Clear();
                restrictions.users.Clear();

                foreach (TreeNode group in usersTree.Nodes)
                {
                    if (!group.Checked)
                    {
                        //allora devo controllare se un utente è uncheckato
                        bool group_checked = true;
                        foreach (TreeNode user in group.Nodes)
                        {
                            if (user.Checked)
                            {
                                group_checked = false;
                                break;
                            }
                        }
                        //se proprio nessun utente del gruppo è checkato
                        //allora devo mettere tutto il gruppo sotto restrizione
                        if (group_checked && group.Tag != null)
                        {
                            restrictions.groups.Add((GroupObj)group.Tag);
                        }
                        //altrimenti devo solo mettere sotto restrizione gli utenti
                        //unchecked
                        else
                        {
                            //aggiungo gli utenti sotto restrizione
                            foreach (TreeNode user in group.Nodes)
                            {
                                if (!user.Checked)
                                {
                                    restrictions.users.Add((UserObj)user.Tag);
                                }
                            }
                        }
                    }
                }
            }

            // In picker mode OK closes without touching restrictions.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void usersTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!export)
            {
                //selezione gruppo => tutti selezionati/deseleezionati
                if (e.Node.Level == 0 && !edit)
                {
                    //flag di edit in modo che non triggeri
                    edit = true;
                    //solo i figli del nodo selezionato
                    foreach (TreeNode childnode in e.Node.Nodes)
                    {
                        childnode.Checked = e.Node.Checked;
                    }
                    edit = false;
                }

                //deselezione utente => deseleziona anche gruppo
                else if (e.Node.Level == 1 && !edit)
                {
                    edit = true;
                    //controlla se cambiano anche tutti gli altri
                    foreach (TreeNode childnode in e.Node.Parent.Nodes)
                    {
                        // The first pass unchecks the group as soon as any sibling differs from
                        // this user. The second pass sets the final state: if any user is
                        // unchecked the group stays unchecked, otherwise it is checked. Example:
                        // with users a checked and b unchecked, checking b leaves none unchecked,
                        // so the group becomes checked.
                        if (childnode.Checked != e.Node.Checked)
                        {
                            e.Node.Parent.Checked = false;
                            break;
                        }
                    }
                    //se i non ci sono figli deselezionati seleziona il padre
                    foreach (TreeNode childnode in e.Node.Parent.Nodes)
                    {
                        if (!childnode.Checked)
                        {
                            e.Node.Parent.Checked = false;
                            edit = false;
                            return;
                        }
                    }
                    e.Node.Parent.Checked = true;
                    edit = false;
                }
            }
        }

        /// <summary>
        /// Every root is searched and each name match overwrites the previous one, so with
        /// duplicate names the last match in tree order wins. If no name matches, selectedUser
        /// keeps its earlier value.
        /// </summary>
        public void selectUserByName(string username)
        {
            foreach (TreeNode grp_node in usersTree.Nodes)
            {
                iterateNode(grp_node, username);
            }
        }

        private void iterateNode(TreeNode node, string username)
        {
            // Group and placeholder roots have a GroupObj or null Tag, so only user nodes can
            // match.
            if (node.Tag != null && node.Tag.GetType() == typeof(UserObj))
            {
                UserObj m_user = (UserObj)node.Tag;
                if (username == m_user.name)
                {
                    usersTree.SelectedNode = node;
                    selectedUser = m_user;
                    selectedUserNode = node;
                    return;
                }
            }

            foreach (TreeNode subNode in node.Nodes)
            {
                iterateNode(subNode, username);
            }
        }

        private void usersTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only level-1 nodes are users, whether under a group or under the placeholder;
            // selecting a root keeps the earlier selectedUser.
            if (e.Node.Level == 1)
            {
                selectedUser = (UserObj)e.Node.Tag;
            }
        }

        private void blockBtn_Click(object sender, EventArgs e)
        {
            // Unchecking each root cascades through AfterCheck to all its users, so on OK every
            // group or user is restricted.
            foreach (TreeNode n in usersTree.Nodes)
            {
                n.Checked = false;
            }
        }

        private void MyRestrictionsEditor_Shown(object sender, EventArgs e)
        {
            if (selectedUserNode != null)
            {
                // Selecting again once the form is displayed, and giving the tree focus, makes the
                // preselected user show as selected.
                usersTree.SelectedNode = selectedUserNode;
                usersTree.Select();
            }
        }

        private void unlockBtn_Click(object sender, EventArgs e)
        {
            // Checking each root cascades through AfterCheck to all users, so on OK nothing is
            // restricted.
            foreach (TreeNode n in usersTree.Nodes)
            {
                n.Checked = true;
            }
        }
    }
}
