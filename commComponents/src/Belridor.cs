/*
 * Presents the shared tree in commonDefs.belridor_node as a modal picker and hands back the Tag of
 * a double-clicked node through result. The constructor attaches the shared tree once, and
 * showBelridorDialog reattaches it only when commonDefs.belridor_node_changed is set, then
 * optionally preselects a node by its Tag before calling ShowDialog. A double-click is accepted
 * only when the node's Tag is an instance of expected_type; in QS mode, QS output Tags are also
 * filtered by belridorQSOutTypes. Three level handlers collapse the tree and open it to one, two
 * or all levels.
 */
using System.Windows.Forms;
using Utils;

namespace commComponents
{
	/// <summary>
	/// Summary description for Belridor.
	/// </summary>
	public class Belridor : System.Windows.Forms.Form
	{
        /// <summary>
        /// result holds the Tag of the picked node. expected_type limits which Tags can be picked,
        /// and belridorQSOutTypes narrows the QS outputs accepted.
        /// </summary>
        public object result;
        /// <summary>
        /// Set from the constructor argument.
        /// </summary>
        public bool insert;
        /// <summary>
        /// Must be set before the user double-clicks, since the double-click handler calls
        /// IsInstanceOfType on it.
        /// </summary>
        public System.Type expected_type;
        /// <summary>
        /// Read only in QS mode and only for BelridorQSClasses.BelridorOutput tags; when null,
        /// every such output passes.
        /// </summary>
        public BelridorQSClasses.BelridorOutput.BelridorOutputType[] belridorQSOutTypes;
        /// <summary>
        /// When true, the double-click handler runs the extra checks on BelridorQSClasses tag
        /// types.
        /// </summary>
        public bool isQS;

        private System.ComponentModel.IContainer components;
        TreeView treeView1;
        private System.Windows.Forms.ImageList iconsList;

        /// <summary>
        /// Shows the shared tree in commonDefs.belridor_node. If none is loaded, it warns and leaves
        /// the tree empty. Clearing belridor_node_changed marks this tree as in sync.
        /// </summary>
        public Belridor(bool call)
		{
			//The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
            // Stored before the null check, so it is set even when no tree is available.
            insert = call;
            if (commonDefs.belridor_node == null)
            {
                MessageBox.Show(commComponents.Resources.strings.BelridorFileNotFound,
                                    commComponents.Resources.strings.BelridorFileNotFound_caption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // The tree is hidden while its nodes are replaced and collapsed, so it redraws once at
            // Show; afterwards only the root is open.
            treeView1.Hide();
            treeView1.Nodes.Clear();
            // The node object from commonDefs is added itself, not a copy, so this view and
            // commonDefs.belridor_node share one node graph.
            treeView1.Nodes.Add(commonDefs.belridor_node);
            treeView1.CollapseAll();
            treeView1.Nodes[0].Expand();
            treeView1.Show();
            // Clearing the flag makes showBelridorDialog skip the reload until other code sets it
            // again.
            commonDefs.belridor_node_changed = false;

        }

        public void showBelridorDialog()
        {
            // With no value to match, the selection is cleared before the dialog opens.
            showBelridorDialog(null);
        }
        /// <summary>
        /// Reloads the tree only if it was flagged as changed since the last load, preselects the
        /// node whose Tag is m_val, then shows modally. The pick is read from result afterwards; a
        /// double-click ends the dialog, which hides a modal form rather than disposing it, so the
        /// form and its tree stay available for reuse.
        /// </summary>
        public void showBelridorDialog(object m_val)
        {
            if (commonDefs.belridor_node_changed)
            {
                if (commonDefs.belridor_node == null)
                {
                    MessageBox.Show(commComponents.Resources.strings.BelridorFileNotFound,
                                         commComponents.Resources.strings.BelridorFileNotFound_caption,
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // Returning here means the dialog is not shown at all when the flag is set but
                    // no tree exists.
                    return;
                }
                this.treeView1.Hide();
                this.treeView1.Nodes.Clear();
                this.treeView1.Nodes.Add(commonDefs.belridor_node);
                this.treeView1.CollapseAll();
                this.treeView1.Nodes[0].Expand();
                this.treeView1.Show();
                commonDefs.belridor_node_changed = false;
            }
            if (m_val != null)
            {
                SelectNodeWithObject(m_val);
            }
            else
            {
                // HideSelection is false and the form can be shown again, so clearing stops an
                // earlier pick from staying highlighted.
                this.treeView1.SelectedNode = null;
            }
            // Blocks until DialogResult is set, for example by an accepted double-click, or until
            // the form is closed.
            ShowDialog();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void SelectNodeWithObject(object m_val)
        {
            // Preselection happens only when commonDefs.belridor_editor expects an output type;
            // otherwise the tree is left as it is.
            if (commonDefs.belridor_editor.expected_type == typeof(BelridorOutputParent) ||
                commonDefs.belridor_editor.expected_type == typeof(BelridorClasses.BelridorOutput))
            {
                // The check above reads expected_type from commonDefs.belridor_editor, not from
                // this form. If no node matches, n is null and the selection is cleared.
                TreeNode n = checkForAddress(commonDefs.belridor_node, m_val);
                treeView1.CollapseAll();
                treeView1.SelectedNode = n;
                // After CollapseAll, opening the parent shows the matched node beside its
                // siblings; with no match there is nothing to open.
                if (treeView1.SelectedNode != null && treeView1.SelectedNode.Parent != null)
                    treeView1.SelectedNode.Parent.Expand();
                return;
            }
        }

        /// <summary>
        /// Depth-first search under m_parent for the first node whose Tag is the very object m_val.
        /// A node that has children is only searched through and is never matched itself: for a
        /// branch A holding leaf B, only B can be returned, even if A's Tag is m_val. Returns null
        /// when nothing matches.
        /// </summary>
        private TreeNode checkForAddress(TreeNode m_parent, object m_val)
        {
            foreach (TreeNode t in m_parent.Nodes)
            {
                if (t.Nodes.Count > 0)
                {
                    TreeNode ret = checkForAddress(t, m_val);
                    if (ret == null)
                        continue;
                    return ret;
                }
                // == on object compares references, so an equal but distinct object does not
                // match.
                if (t.Tag != null && t.Tag == m_val)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// A Tag is accepted only when it is non-null and an instance of expected_type. Setting
        /// DialogResult to OK ends the modal loop started in showBelridorDialog.
        /// </summary>
        private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag != null && expected_type.IsInstanceOfType(treeView1.SelectedNode.Tag))
            {
                if (isQS)
                {
                    if (treeView1.SelectedNode.Tag.GetType() == typeof(BelridorQSClasses.BelridorOutput))
                    {
                        // With a type filter set, a QS output is accepted only when its type_QS is
                        // in belridorQSOutTypes.
                        if (belridorQSOutTypes != null)
                        {
                            BelridorQSClasses.BelridorOutput m_out = (BelridorQSClasses.BelridorOutput)treeView1.SelectedNode.Tag;
                            // Each filter entry is compared with the output's type_QS. A match
                            // stores the Tag and sets OK; with no match the dialog stays open.
                            foreach (BelridorQSClasses.BelridorOutput.BelridorOutputType tp in belridorQSOutTypes)
                            {
                                if (tp == m_out.type_QS)
                                {
                                    this.result = treeView1.SelectedNode.Tag;
                                    this.DialogResult = DialogResult.OK;
                                }
                            }
                            // Returning here skips the assignment at the end, so an output whose
                            // type is not listed is never picked.
                            return;
                        }
                    }
                    else if (treeView1.SelectedNode.Tag.GetType() == typeof(BelridorQSClasses.BelridorComponent))
                    {
                        this.result = treeView1.SelectedNode.Tag;
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        this.result = treeView1.SelectedNode.Tag;
                        this.DialogResult = DialogResult.OK;
                    }
                }
                // Reached by every accepted Tag that did not return early, including QS components
                // and QS outputs when belridorQSOutTypes is null.
                this.result = treeView1.SelectedNode.Tag;
                this.DialogResult = DialogResult.OK;
            }
        }

		/// <summary>
		/// Nodes[0] needs a root node, and the tree has none when the constructor found no shared
		/// tree.
		/// </summary>
		private void level1_Click(object sender, System.EventArgs e)
		{
			treeView1.Hide();
			treeView1.CollapseAll();
			treeView1.Nodes[0].Expand();
			treeView1.Show();
		}

		/// <summary>
		/// Opens the root and each of its direct children, so two levels below the root are
		/// visible.
		/// </summary>
		private void level2_Click(object sender, System.EventArgs e)
		{
			this.treeView1.Hide();
			this.treeView1.CollapseAll();
			this.treeView1.Nodes[0].Expand();
			for (int i =0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
			{
				this.treeView1.Nodes[0].Nodes[i].Expand();
			}
			this.treeView1.Show();
		}

		private void level3_Click(object sender, System.EventArgs e)
		{
			treeView1.Hide();
			treeView1.CollapseAll();
			treeView1.ExpandAll();
			treeView1.Show();
		}

		private void Belridor_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// The designer container owns iconsList, so disposing it frees the image list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Belridor));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.iconsList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// treeView1
			// 
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.iconsList;
			this.treeView1.Name = "treeView1";
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			// 
			// iconsList
			// 
			this.iconsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconsList.ImageStream")));
			this.iconsList.TransparentColor = System.Drawing.Color.Transparent;
			this.iconsList.Images.SetKeyName(0, "home");
			this.iconsList.Images.SetKeyName(1, "zone2");
			this.iconsList.Images.SetKeyName(2, "room2");
			this.iconsList.Images.SetKeyName(3, "input");
			this.iconsList.Images.SetKeyName(4, "output");
			this.iconsList.Images.SetKeyName(5, "inputs");
			this.iconsList.Images.SetKeyName(6, "outputs");
			this.iconsList.Images.SetKeyName(7, "device2");
			this.iconsList.Images.SetKeyName(8, "station");
			this.iconsList.Images.SetKeyName(9, "room");
			this.iconsList.Images.SetKeyName(10, "zone");
			this.iconsList.Images.SetKeyName(11, "device");
			this.iconsList.Images.SetKeyName(12, "QSdimmer");
			this.iconsList.Images.SetKeyName(13, "QSShade");
			this.iconsList.Images.SetKeyName(14, "QSBlind");
			this.iconsList.Images.SetKeyName(15, "QSSwitch");
			this.iconsList.Images.SetKeyName(16, "QSShadeGroup");
			this.iconsList.Images.SetKeyName(17, "QSCCI");
			this.iconsList.Images.SetKeyName(18, "QSLED.png");
			// 
			// Belridor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.Name = "Belridor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
        #endregion
    }
}
