/*
 * Master page for list screens that builds the navigation menu from session settings, shows stage
 * information for the logged-in user and sometimes runs balance checks. Page_Load reads the
 * session keys "MENU", "THEME" and "DataUser". After the menu binds, three passes prune its tree:
 * disabled items, then empty child entries, then top-level items with no children left.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using Microsoft.Web.UI;

using Talteno.Valid49.Util;
using Talteno.Valid49.BO;


using CoreNET.Common;
using CoreNET.Common.UI;
using CoreNET.Common.Util;
using CoreNET.Common.BO;
using CoreNET.Common.Dao;
using CoreNET.Common.Base;

public partial class ListMaster : System.Web.UI.MasterPage
{

    /// <summary>
    /// DataSession Logged-in User
    /// </summary>
    private DataSession _DTSession;

    /// <summary>
    /// Holder for a session object that content pages can set or read; this class never uses it.
    /// </summary>
    public DataSession DTSession
    {
        get { return _DTSession; }
        set { _DTSession = value; }
    }

    #region ~Workspace Rule
    protected void Page_Load(object sender, EventArgs e)
    {
        // A value of -1 makes the response expire at once, so browsers fetch it again.
        Response.Expires = -1;

        //apakah menu skpd atau skpkd?
        if (Session["MENU"] != null)
        {
            // The session value names the site map provider, so different menu trees can come from
            // the same data source.
            string strMenu = Session["MENU"].ToString();
            //refresh sitemap provider
            MenuSMPDS.SiteMapProvider = strMenu;
        }

        if (!Page.IsPostBack)
        {
            string tema = (string)this.Session["THEME"];
            // The panel shows only when the theme value is null, empty or "0" after trimming.
            Pnl1.Visible = (tema == null || tema.Trim()=="0" || tema.Trim()=="");
        }

        Stopwatch.GetTimestamp();


        //Informasi Tahapan
        WebuserControl oAppuser = (WebuserControl)Session["DataUser"];
        try
        {
            // If this throws, the exception is swallowed and the label is not updated.
            string strInfo = TahapControl.GetInfoTahapan(HttpContext.Current, oAppuser);
            ulbl_infouser.Text = strInfo;
        }
        catch (Exception ex)
        {
        }
     
        // membuat cek balance
        string name = Page.Request["name"];
        // The five checks run only when the request has a non-empty "name" value and the menu is
        // "pembukuan".
        if(name!=null && name!="" && Session["MENU"].ToString().Equals("pembukuan"))
        {
            Utility49.CekBalance(HttpContext.Current, 50301);
            Utility49.CekBalance(HttpContext.Current, 5030204);
            Utility49.CekBalance(HttpContext.Current, 5030203);
            Utility49.CekBalance(HttpContext.Current, 5030201);
            Utility49.CekBalance(HttpContext.Current, 5030202);
        }
    }

    public void SetTitleLinks(IBaseViewList basepage, int pos)
    {
    }

    #endregion

    #region MENU

    protected void Menu1_MenuItemDataBound(object sender, MenuEventArgs e)
    {
        // Runs for each item as it binds, before Menu1_DataBound prunes the tree.
        Option.SetFilterMenuItem(this.Page, e.Item);
    }

    protected void Menu1_DataBound(object sender, EventArgs e)
    {
         WebuserControl oUser = (WebuserControl)Session["DataUser"];

        try
        {
            // Only descendants are filtered here, not the top-level items themselves.
            for (int i = 0; i < Menu1.Items.Count; i++)
            {
                MenuItem n = Menu1.Items[i];
                FilterMenu(n);
            }

            // Every pass runs backwards, so removing an item does not shift the indexes still to
            // be visited.
            for (int i = Menu1.Items.Count - 1; i >= 0; i--)
            {
                MenuItem n = Menu1.Items[i];
                ClearZeroMenu(n);
            }
            for (int i = Menu1.Items.Count - 1; i >= 0; i--)
            {
                MenuItem n = Menu1.Items[i];
                
                if (n.ChildItems.Count == 0)
                {
                    Menu1.Items.Remove(n);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Removes direct children that have no children and an empty Value; deeper levels are not
    /// checked.
    /// </summary>
    private void ClearZeroMenu(MenuItem node)
    {

        for (int i = node.ChildItems.Count - 1; i >= 0; i--)
        {

            if (node.ChildItems[i].ChildItems.Count == 0 && node.ChildItems[i].Value == "")
            {
                node.ChildItems.RemoveAt(i);
            }
        }
    }

    private void FilterMenu(MenuItem node)
    {

        for (int i = node.ChildItems.Count - 1; i >= 0; i--)
        {

            // Recursing first prunes grandchildren before the parent is tested, but a disabled
            // item is removed along with all its children.
            FilterMenu(node.ChildItems[i]);

            if (!node.ChildItems[i].Enabled || (!node.ChildItems[i].Enabled && node.ChildItems[i].ChildItems.Count <= 0))
            {
                node.ChildItems.RemoveAt(i);
            }

        }
    }

    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {

    }
    #endregion
}
