// Stand-in for Ext.NET's TreePanel: renders its Root as nested links; a request naming a node (node=ID, as Ext's tree
// loader sends it) raises NodeLoad and is answered with just the nodes the handler added.
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Ext.Net
{
    public class TreePanel : Control
    {
        public List<TreeNodeBase> Root { get; } = new List<TreeNodeBase>();

        public event EventHandler<NodeLoadEventArgs> NodeLoad;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string node = Page.Request["node"];
            if (string.IsNullOrEmpty(node) || NodeLoad == null) return;
            NodeLoadEventArgs args = new NodeLoadEventArgs { NodeID = node };
            NodeLoad(this, args);
            Page.Response.Clear();
            Page.Response.Write(RenderNodes(args.Nodes));
            Page.Response.End();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\">" + RenderNodes(Root) + "</div>");
        }

        internal static string RenderNodes(List<TreeNodeBase> nodes)
        {
            if (nodes.Count == 0) return "";
            string html = "<ul>";
            foreach (TreeNodeBase node in nodes) html += node.Render();
            return html + "</ul>";
        }
    }
}
