// Stand-in for Ext.NET's AsyncTreeNode: a node whose children are asked for when it opens.
namespace Ext.Net
{
    public class AsyncTreeNode : TreeNodeBase
    {
    }
}
