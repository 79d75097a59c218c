/*
 * When the collapse-after-selection setting is on, ExpandTreeViewBranch expands the path from the
 * selected node up to the root and collapses everything else. GetBranch supplies that path as a
 * list, which serves as the membership test while the method walks down from the top-level nodes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordaLix
{
	public partial class Form1
	{
		#region help function for create system tree
		/// <summary>
		/// Return Branch node (N8,...N21) of currentnode (usually N8,N10,N12....)
		/// </summary>
		/// <param name="currentTreeNode"></param>
		/// <returns></returns>
		private List<TreeNode> GetBranch(TreeNode currentTreeNode)
		{
			// The list holds the node first, then each ancestor up to the root. For example, a
			// node C under B under root A gives [C, B, A].
			List<TreeNode> my_list = new List<TreeNode>();
			my_list.Add(currentTreeNode);
			for (TreeNode my_node_brach = currentTreeNode; my_node_brach.Parent != null; my_node_brach = my_node_brach.Parent)
			{
				my_list.Add(my_node_brach.Parent);
			}
			return my_list;
		}

		private void ExpandTreeViewBranch(TreeNode currentTreeNode)
		{
			if (commComponents.ApplicationSettings.GetCollapseTreeNodesAfterSelection())
			{
				// memorizzo la traccia del del ramo di appartenza, dal nodo corrente fino alla radice
				currentTreeNode.TreeView.SuspendLayout();
				List<TreeNode> branch_list = this.GetBranch(currentTreeNode);

				// Only the children of the tree's first root node are scanned. Those that are not
				// on the branch are collapsed whole.
				foreach (TreeNode rootNode in currentTreeNode.TreeView.Nodes[0].Nodes)
				{
					if (branch_list.Contains(rootNode))
					{
						TreeNode anc = rootNode;
						// From a top-level node on the branch, the walk goes down one level at a
						// time until it reaches the selected node's level. At each level it
						// expands the child on the branch and collapses that child's siblings.
						while (anc.Level != currentTreeNode.Level)
						{
							TreeNode lastBranch = null;
							bool flag = false;

							foreach (TreeNode child in anc.Nodes)
							{
								if (branch_list.Contains(child))
								{
									if (!child.IsExpanded)
									{
										child.Expand();
									}

									lastBranch = child;
									flag = true;
								}
								else
								{
									if (child.IsExpanded)
									{
										child.Collapse();
									}
								}
							}

							if (flag)
							{
								anc = lastBranch;
							}
						}
					}
					else
					{
						rootNode.Collapse();
					}
				}

				// Every node on the path is expanded at the end, including the selected node
				// itself.
				foreach (TreeNode node in branch_list)
				{
					node.Expand();
				}
				currentTreeNode.TreeView.ResumeLayout();
			}
		}
		#endregion
	}
}
