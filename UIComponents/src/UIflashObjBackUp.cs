/*
 * Holds one object's XML node, its own tree node, its container and function tree nodes and its
 * index in the tree view. All are set together by the public constructor; the private
 * parameterless constructor blocks creation without them.
 */
using System.Xml;
using System.Windows.Forms;

namespace UIComponents
{
    public class UIflashObjBackup
    {
        public int IndexOfObjectInTreeView = 0;
        public XmlNode BackUpXml = null;
        public TreeNode BackupTreeNode = null;
        public TreeNode ContainerTreeNode = null;
        public TreeNode FunctionTreeNode = null;

        private UIflashObjBackup(){//cannot be used!
        }

        public UIflashObjBackup(int indexOfObject,XmlNode backUpXml,TreeNode backupTreeNode, TreeNode containerTreeNode, TreeNode functionTreeNode)
        {
            this.IndexOfObjectInTreeView = indexOfObject;
            this.BackUpXml = backUpXml;
            this.BackupTreeNode = backupTreeNode;
            this.ContainerTreeNode = containerTreeNode;
            this.FunctionTreeNode = functionTreeNode;
        }
    }
}
