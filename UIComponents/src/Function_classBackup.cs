/*
 * Holds an XML node, its tree node and its index in the tree view, all set through the public
 * constructor.
 */
using System.Xml;
using System.Windows.Forms;

namespace UIComponents
{
    public class Function_classBackup
    {
        public int IndexOfObjectInTreeView = 0;
        public XmlNode BackUpXml = null;
        public TreeNode BackupTreeNode = null;

        /// <summary>
        /// Private, so no backup is built without its values.
        /// </summary>
        private Function_classBackup()
        {//cannot be used!
        }

        public Function_classBackup(int indexOfObject, XmlNode backUpXml, TreeNode backupTreeNode)
        {
            this.IndexOfObjectInTreeView = indexOfObject;
            this.BackUpXml = backUpXml;
            this.BackupTreeNode = backupTreeNode;
        }
    }
}
