using System.Drawing;
using System.Windows.Forms;

namespace LordaLix
{
    /// <summary>
    /// The result tree of the KNX group search and replace: one node per object that uses the
    /// group, showing the object's icon, with its pointers below.
    /// </summary>
    public class ObjectTree : TreeView
    {
        public static ObjectTree GetInstance(AnchorStyles anchor, ImageList imageList, Point location, Size size, Font font)
        {
            return new ObjectTree
            {
                Anchor = anchor,
                ImageList = imageList,
                Location = location,
                Size = size,
                Font = font,
                HideSelection = false,
                ShowNodeToolTips = true
            };
        }
    }

    /// <summary>A node of <see cref="ObjectTree"/>: its text, its icon and the object type it stands for.</summary>
    public class ObjectTreeNode : TreeNode
    {
        /// <summary>The full name of the type of the object the node shows.</summary>
        public string ObjectType { get; }

        public ObjectTreeNode(string text) : base(text)
        {
        }

        public ObjectTreeNode(string text, int imageIndex, string objectType) : base(text, imageIndex, imageIndex)
        {
            ObjectType = objectType;
        }
    }
}
