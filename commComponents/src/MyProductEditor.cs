/*
 * A modal dialog that shows a flat list of products copied from the first level under the root of
 * another TreeView. SelectedProduct is the result. Callers may preset it, and Shown then
 * highlights the node at the same index. Selecting a root node updates it. On OK, the first node
 * whose Checked flag is set overrides it. The block and unlock buttons, hidden by the constructor,
 * clear or set every node's Checked flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace commComponents
{
    public class MyProductEditor : System.Windows.Forms.Form
    {
        private Button okButton;
        private Button cancelButton;
        private Label title;

        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private TreeView MyProductEditorTreeView;
        private Button blockBtn;
        private Button unlockBtn;

        public TreeNode SelectedProduct { get; set; }

        public MyProductEditor()
        {
            InitializeComponent();

            if ( Utils.Utilities.IsFontInstalled(this, "Arial Unicode MS") )
                this.Font = new Font("Arial Unicode MS", this.Font.Size);
            Utils.Utilities.UpdateFont(this);

            // This turns off the checkboxes that InitializeComponent enabled, so Checked flags are
            // no longer shown to the user.
            MyProductEditorTreeView.CheckBoxes = false;

            title.Text = commComponents.Resources.strings.UserTitle;
            blockBtn.Visible = false;
            unlockBtn.Visible = false;

            MyProductEditorTreeView.HideSelection = false;
        }

        public void setTitle(String title)
        {
            // An empty title selects the default caption. Any other string, including null, is
            // appended after the restrictions-editor caption.
            if (title == "")  // default restrictionEditor
                this.Text = commComponents.Resources.strings.UserSelector;
            else
                this.Text = commComponents.Resources.strings.RestrictionsEditor + ": " + title;
        }

        public void Populate(TreeView TrendLineTreeView)
        {
            // Only the children of the source tree's first root are read, so a source with no
            // roots throws. Clone copies the whole subtree, and Clear keeps the list one level
            // deep.
            foreach (TreeNode prod in TrendLineTreeView.Nodes[0].Nodes) // setta i prodotti
            {
                TreeNode clonedNode = (TreeNode)prod.Clone();
                clonedNode.Nodes.Clear();
                MyProductEditorTreeView.Nodes.Add(clonedNode);
            }

            // The guard is needed because an empty source leaves no node to select.
            if (MyProductEditorTreeView.Nodes.Count > 0)
            {
                MyProductEditorTreeView.SelectedNode = MyProductEditorTreeView.Nodes[0];
                MyProductEditorTreeView.SelectedNode.EnsureVisible();
            }

            MyProductEditorTreeView.ExpandAll();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyProductEditor));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.title = new System.Windows.Forms.Label();
            this.MyProductEditorTreeView = new System.Windows.Forms.TreeView();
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
            // MyProductEditorTreeView
            // 
            resources.ApplyResources(this.MyProductEditorTreeView, "usersTree");
            this.MyProductEditorTreeView.CheckBoxes = true;
            this.MyProductEditorTreeView.ImageList = this.imageList1;
            this.MyProductEditorTreeView.Name = "usersTree";
            this.MyProductEditorTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.usersTree_AfterCheck);
            this.MyProductEditorTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.usersTree_AfterSelect);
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
            // MyProductEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ControlBox = false;
            this.Controls.Add(this.unlockBtn);
            this.Controls.Add(this.blockBtn);
            this.Controls.Add(this.MyProductEditorTreeView);
            this.Controls.Add(this.title);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "MyProductEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.MyProductEditor_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            foreach (TreeNode prod in MyProductEditorTreeView.Nodes)
            {
                if (prod.Checked)
                {
                    // The first checked node replaces the current selection. If no node is
                    // checked, SelectedProduct keeps the last selection or the caller's preset
                    // value.
                    SelectedProduct = prod;
                    break;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }


        private void usersTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }


        private void usersTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only root nodes count as products; Populate adds roots only, so every selection
            // qualifies.
            if (e.Node.Level == 0)
                SelectedProduct = e.Node;
        }

        private void blockBtn_Click(object sender, EventArgs e)
        {
            foreach (TreeNode prod in MyProductEditorTreeView.Nodes)
                prod.Checked = false;
        }

        private void MyProductEditor_Shown(object sender, EventArgs e)
        {
            if (SelectedProduct != null)
                foreach (TreeNode prod in MyProductEditorTreeView.Nodes)
                {
                    // Nodes are matched by position, so a preset taken from the source tree still
                    // finds its copy here. Setting SelectedNode raises AfterSelect, which repoints
                    // SelectedProduct to this form's node.
                    if (prod.Index == SelectedProduct.Index)
                    {
                        MyProductEditorTreeView.SelectedNode = prod;
                        MyProductEditorTreeView.Select();
                        break;
                    }
                }
        }

        private void unlockBtn_Click(object sender, EventArgs e)
        {
            foreach (TreeNode prod in MyProductEditorTreeView.Nodes)
                prod.Checked = true;
        }
    }
}
