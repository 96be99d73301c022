// Stand-in for Ext.NET's NodeLoadEventArgs: the node whose children are asked for, and the children the handler adds.
using System;
using System.Collections.Generic;

namespace Ext.Net
{
    public class NodeLoadEventArgs : EventArgs
    {
        public string NodeID { get; set; }
        public List<TreeNodeBase> Nodes { get; } = new List<TreeNodeBase>();
    }
}
