using System.Collections;
using System.Windows.Forms;

namespace commComponents
{
    /// <summary>Sorts the first level of a tree by text; other levels keep their order.</summary>
    public class NodeSorter : IComparer
    {
        //compararea a doua noduri
        public int Compare(object x, object y)
        {
            var first = x as TreeNode;
            var second = y as TreeNode;
            if (first.Level == 1 && second.Level == 1)
            {
                // string.Compare uses the current culture, so the order follows localized
                // names and the UI culture.
                return string.Compare(first.Text, second.Text);
            }
            return 0;
        }
    }

    /// <summary>
    /// Sorts the status picker's tree: folders before statuses, statuses by their catalogue order,
    /// folders by text.
    /// </summary>
    public class StatusNodeSorter : IComparer
    {
        public int Compare(object t1, object t2)
        {
            TreeNode n1 = (TreeNode)t1;
            TreeNode n2 = (TreeNode)t2;
            bool leaf1 = n1.Nodes.Count == 0;
            bool leaf2 = n2.Nodes.Count == 0;
            if (leaf1 != leaf2)
                return leaf1 ? 1 : -1;
            GenericStatusDesc s1 = n1.Tag as GenericStatusDesc;
            GenericStatusDesc s2 = n2.Tag as GenericStatusDesc;
            if (leaf1 && s1 != null && s2 != null && s1.order != s2.order)
                return s1.order - s2.order;
            return string.Compare(n1.Text, n2.Text);
        }
    }
}
