// Stand-in for Ext.NET's TreeNodeBase: a node of a TreePanel, rendered as a link.
using System.Web;

namespace Ext.Net
{
    public abstract class TreeNodeBase
    {
        public string Href { get; set; }
        public string NodeID { get; set; }
        public string Text { get; set; }
        public string Qtip { get; set; }
        public bool Leaf { get; set; }

        /// <summary>
        /// Writes the node as an HTML list item with a link; Ext.NET builds tree nodes in client
        /// script instead.
        /// </summary>
        internal virtual string Render()
        {
            return "<li><a id=\"" + HttpUtility.HtmlAttributeEncode(NodeID) + "\" href=\"" + HttpUtility.HtmlAttributeEncode(Href)
                + "\" title=\"" + HttpUtility.HtmlAttributeEncode(Qtip) + "\"" + (Leaf ? " class=\"leaf\"" : "") + ">"
                + HttpUtility.HtmlEncode(Text) + "</a>" + RenderChildren() + "</li>";
        }

        internal virtual string RenderChildren()
        {
            return "";
        }
    }
}
