// Stand-in for Ext.NET's TreeNode: a node that holds its children.
using System.Collections.Generic;

namespace Ext.Net
{
    public class TreeNode : TreeNodeBase
    {
        public List<TreeNodeBase> Nodes { get; } = new List<TreeNodeBase>();

        internal override string RenderChildren()
        {
            return TreePanel.RenderNodes(Nodes);
        }
    }
}
