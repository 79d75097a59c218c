using System.Windows.Forms;
using commComponents;

namespace LordaLix.TranslatorTool
{
    /// <summary>
    /// Ties a translation grid row to the tree node and the translatable object it shows. A tree
    /// node's text is "type - label".
    /// </summary>
    public class TreeNodeBind
    {
        private const string Separator = " - ";

        public DataGridViewRow DataGridViewRow { get; }

        public ITranslatableComponent ITranslatableComponent { get; }

        public TreeNode TreeNode { get; }

        public TreeNodeBind(DataGridViewRow dataGridViewRow, ITranslatableComponent iTranslatableComponent, TreeNode treeNode)
        {
            DataGridViewRow = dataGridViewRow;
            ITranslatableComponent = iTranslatableComponent;
            TreeNode = treeNode;
        }

        /// <summary>The type part of a node text, or the whole text when it has no label.</summary>
        public static string GetObjectTypeLabelFromTreeNodeText(string treeNodeText)
        {
            int at = (treeNodeText ?? string.Empty).IndexOf(Separator);
            return at < 0 ? treeNodeText : treeNodeText.Substring(0, at);
        }

        /// <summary>The label part of a node text, or the whole text when it has no type.</summary>
        public static string GetObjectLabelFromTreeNodeText(string treeNodeText)
        {
            int at = (treeNodeText ?? string.Empty).IndexOf(Separator);
            return at < 0 ? treeNodeText : treeNodeText.Substring(at + Separator.Length);
        }

        /// <summary>Shows a new label in the node, keeping its type part.</summary>
        public void UpdateTreeNodeText(string label)
        {
            TreeNode.Text = TreeNode.Text.Contains(Separator)
                ? GetObjectTypeLabelFromTreeNodeText(TreeNode.Text) + Separator + label
                : label;
        }
    }
}
