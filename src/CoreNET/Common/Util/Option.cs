using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CoreNET.Common.Util
{
    public class Option
    {
        /// <summary>
        /// Enables a menu item as List0Master does: its menu id is in Session["otor"] and it is no DEV item, or its role is
        /// ALL; and the user's tahap is in its ResourceKey, unless that is SKPD or SKPKD.
        /// </summary>
        public static void SetFilterMenuItem(Page page, MenuItem item)
        {
            string kdtahap = (string)page.Session["KDTAHAP"];
            ArrayList otor = (ArrayList)page.Session["otor"];
            SiteMapNode node = (SiteMapNode)item.DataItem;

            item.Enabled = (otor.Contains(GetMenuId(node.Url)) && !node.Roles.Contains("DEV")) || node.Roles.Contains("ALL");
            try
            {
                string reskey = node.ResourceKey.Trim();
                if (reskey != "SKPD" && reskey != "SKPKD")
                {
                    string[] data = reskey.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length > 0)
                        item.Enabled = item.Enabled && Array.IndexOf(data, kdtahap) >= 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The menu id of a menu url (…?id=N[&amp;…]), 0 where it has none.</summary>
        public static long GetMenuId(string url)
        {
            try
            {
                string id = url.Substring(url.IndexOf('=') + 1);
                if (id.IndexOf('&') >= 0)
                    id = id.Remove(id.IndexOf('&'));
                return long.Parse(id);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
