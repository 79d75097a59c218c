/*
 * Holds a copied node plus a paste count per document URI, starting at 1 for the document it was
 * copied from.
 */
using System.Collections.Generic;

namespace LogicModule
{
    public class NodeClipboard
    {
        public NetworkModel.NodeViewModel node;
        public Dictionary<string, int> pastedTimes;

        public NodeClipboard(NetworkModel.NodeViewModel node, string docUri)
        {
            this.node = node;
            this.pastedTimes = new Dictionary<string, int>() { { docUri, 1 } };
        }
    }
}
