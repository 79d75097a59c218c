/*
 * Builds a filtered copy of a tree. A node is kept when its text contains the search string
 * (current culture, case ignored) or when it has a kept descendant. Each kept ancestor is a clone
 * with its children cleared, so only matching branches are re-added. The caller's previously
 * selected node is remapped to its clone in the result by comparing Tag references, and the
 * nullable flag reports whether that remap happened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordaLix
{
  internal class FilterableTreeView
  {
    internal TreeNode[] GetFilteredTreeView(TreeNode sourceNode, string valueToSearch, ref TreeNode previousSelectedNode, ref bool? matchPreviousSelectedNode)
    {
      List<TreeNode> treeNodeList = new List<TreeNode>();
      List<TreeNode> outputTreeNode = new List<TreeNode>();
      // The source root's own text is never tested, only its descendants, so the returned array
      // holds zero or one node.
      TreeNode occurencesInNodesRecursive = this.GetOccurencesInNodesRecursive(sourceNode, valueToSearch, ref outputTreeNode, ref previousSelectedNode, ref matchPreviousSelectedNode);
      if (occurencesInNodesRecursive != null)
        treeNodeList.Add(occurencesInNodesRecursive);
      // A null flag here means no clone matched the previous selection, so it becomes false; a
      // flag passed in as false or true is left unchanged.
      if (!matchPreviousSelectedNode.HasValue)
        matchPreviousSelectedNode = new bool?(false);
      return treeNodeList.ToArray();
    }

    /// <summary>
    /// Returns null when nothing below sourceNode matches, which lets the caller drop the whole
    /// branch.
    /// </summary>
    private TreeNode GetOccurencesInNodesRecursive(TreeNode sourceNode, string valueToSearch, ref List<TreeNode> outputTreeNode, ref TreeNode previousSelectedNode, ref bool? matchPreviousSelectedNode)
    {
      TreeNode node1 = (TreeNode) null;
      foreach (TreeNode node2 in sourceNode.Nodes)
      {
        if (node2.Nodes.Count > 0)
        {
          TreeNode occurencesInNodesRecursive = this.GetOccurencesInNodesRecursive(node2, valueToSearch, ref outputTreeNode, ref previousSelectedNode, ref matchPreviousSelectedNode);
          if (occurencesInNodesRecursive != null)
          {
            if (node1 == null)
            {
              node1 = (TreeNode) sourceNode.Clone();
              node1.Nodes.Clear();
            }
            node1.Nodes.Add(occurencesInNodesRecursive);
            // A node kept for its descendants is not also tested on its own text, so it is never
            // added twice; a parent with no matching descendants falls through and may still match
            // as a childless leaf.
            continue;
          }
        }
        if (node2.Text.IndexOf(valueToSearch, StringComparison.CurrentCultureIgnoreCase) >= 0)
        {
          if (node1 == null)
          {
            node1 = (TreeNode) sourceNode.Clone();
            node1.Nodes.Clear();
          }
          TreeNode treeNode = (TreeNode) node2.Clone();
          treeNode.Nodes.Clear();
          node1.Nodes.Add(treeNode);
          // Tag is compared with == on object, so this is reference equality, and only the first
          // text match is remapped because the flag then has a value.
          if (!matchPreviousSelectedNode.HasValue && previousSelectedNode != null && treeNode.Tag == previousSelectedNode.Tag)
          {
            previousSelectedNode = treeNode;
            matchPreviousSelectedNode = new bool?(true);
          }
        }
      }
      return node1;
    }
  }
}
