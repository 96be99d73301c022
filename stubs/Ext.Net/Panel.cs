// Stand-in for Ext.NET's Panel: its Title, then the page of AutoLoad.Url in a frame.
using System.Web;
using System.Web.UI;

namespace Ext.Net
{
    public class Panel : Control
    {
        public string Title { get; set; }
        public LoadConfig AutoLoad { get; } = new LoadConfig();

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\"><h3>" + HttpUtility.HtmlEncode(Title) + "</h3>");
            if (!string.IsNullOrEmpty(AutoLoad.Url))
                writer.Write("<iframe src=\"" + HttpUtility.HtmlAttributeEncode(AutoLoad.Url) + "\"></iframe>");
            RenderChildren(writer);
            writer.Write("</div>");
        }
    }
}
