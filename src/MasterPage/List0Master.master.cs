/*
 * Master page that binds the navigation menu to a sitemap provider named after the session's menu
 * value, shows stage information, and on some requests runs balance checks. While the menu binds,
 * Menu1_MenuItemDataBound sets each item's Enabled flag from the user group's authorizations and
 * the current stage in Session["KDTAHAP"]. Menu1_DataBound then runs after the whole tree exists
 * and prunes it: disabled items first, then empty value-less children, then top-level items left
 * without children. The order matters because the pruning reads the Enabled flags that the
 * per-item handler set.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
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

public partial class List0Master : System.Web.UI.MasterPage
{

    /// <summary>
    /// DataSession Logged-in User
    /// </summary>
    private DataSession _DTSession;   
    
    /// <summary>
    /// Page_Load reads DTSession.Menu when the session has no MENU value, so this must be assigned
    /// before the page loads in that case.
    /// </summary>
    public DataSession DTSession {        
        get { return _DTSession; }
        set { _DTSession = value; }
    }
  

    #region ~Workspace Rule
    protected void Page_Load(object sender, EventArgs e)
    {
        // A negative expiry marks the response as already expired, so browsers fetch the menu
        // again instead of showing a cached copy.
        Response.Expires = -1;
        
        //cek apakah session menu sudah diset
        if (Session["MENU"] == null)
        {
            // Stores the menu name in the session so later requests and the menu handlers reuse
            // it.
            Session["MENU"] = DTSession.Menu;
        }

        //apakah menu skpd atau skpkd?
        if (Session["MENU"] != null)
        {
            // The menu name doubles as the sitemap provider name.
            string strMenu = Session["MENU"].ToString();
            
            //refresh sitemap provider
            MenuSMPDS.SiteMapProvider = strMenu;
        }
        else
        {
         
            // Reached only when the session had no MENU value and DTSession.Menu was null too.
            Response.Redirect("~/Logout.aspx");
        }
        Stopwatch.GetTimestamp();
     

        //Informasi Tahapan
        WebuserControl oAppuser = (WebuserControl)Session["DataUser"];
        // Any exception while building the stage text leaves the label unchanged.
        try
        {
            string strInfo = TahapControl.GetInfoTahapan(HttpContext.Current, oAppuser);
            ulbl_infouser.Text = strInfo;
        }
        catch (Exception ex)
        {
        }
       
        // membuat cek balance
        string name = Page.Request["name"];
        // Balance checks run only when the request carries a non-empty "name" value and the
        // session menu is "pembukuan".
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

    /// <summary>
    /// Runs once per menu item as it binds. Menu1_DataBound later removes the items this handler
    /// disabled. The group's authorization list is loaded again for every item.
    /// </summary>
    protected void Menu1_MenuItemDataBound(object sender, MenuEventArgs e)
    {
        CekAPBDMenu(e.Item);

        string kdtahap = (string)this.Session["KDTAHAP"];
        WebuserControl oUser = (WebuserControl)Session["DataUser"];

        WebotorControl wo = new WebotorControl();
        wo.Groupid = oUser.Groupid.Trim();
        ArrayList arrotor = (ArrayList)wo.View("All");

        ArrayList arrotornya = new ArrayList();
        if (arrotor != null)
        {
            for (int i=0 ; i < arrotor.Count;i++)
            {
                arrotornya.Add(((WebotorControl)arrotor[i]).Menuid);
            }
        }
        


        // Takes the menu id from the node URL. For "Default.aspx?id=303&x=1", splitting on "="
        // gives "Default.aspx?id", "303&x" and "1". The second part is cut at '&' to "303", so
        // recid is 303. With no "=" or a non-numeric id, recid stays 0.
        SiteMapNode node = (SiteMapNode)e.Item.DataItem;
        long recid = 0;
        try{
            string ukey = node.Url;
            string[] idurl = ukey.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            ukey = idurl[1];
            if (ukey.IndexOf('&') >= 0)
                ukey = idurl[1].Remove(idurl[1].IndexOf('&'));
            recid = long.Parse(ukey);
        }
        catch(Exception z){}

        //boolean apakah pada mapnode menu ini pemeriksaan(true) atau tidak(false)
        bool bpemriksaan = arrotornya.Contains(recid) && !node.Roles.Contains("DEV");

        //control tampilan (tree node view)
        e.Item.Enabled = (bpemriksaan || node.Roles.Contains("ALL"));


        //pengaturan tahapan menu
        try
        {
            // Resource keys "SKPD" and "SKPKD" skip the stage check. Any other key such as "1-3"
            // is split on '-', and the item stays enabled only if the current KDTAHAP is one of
            // the parts. So with KDTAHAP "2" the item is disabled. An empty key leaves Enabled
            // unchanged.
            ArrayList arrBypass=new ArrayList(new string[]{"SKPD","SKPKD"});
            string strmenu = this.Session["MENU"].ToString();

            if (!arrBypass.Contains(node.ResourceKey.Trim()))
            {
                char[] split ={'-'};
                string[] data = node.ResourceKey.Trim().Split(split, StringSplitOptions.RemoveEmptyEntries);

                if (data.Length > 0)
                {
                    ArrayList arrdata = new ArrayList(data);
                    e.Item.Enabled = e.Item.Enabled &&  !(arrdata.IndexOf(kdtahap) == -1);
                }
            }
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Runs after every item is bound. For groups that are not standard, UtilityDev is applied
    /// first.
    /// </summary>
    protected void Menu1_DataBound(object sender, EventArgs e)
    {
        if (!Utility49.IsStandarGroup(HttpContext.Current))
        {
            UtilityDev.Analize(this.Session["MENU"].ToString(), Menu1);
        }
        try
        {
            // FilterMenu strips disabled descendants of each top-level item. Top-level items
            // themselves are not removed here.
            for (int i = 0; i < Menu1.Items.Count; i++)
            {
                MenuItem n = Menu1.Items[i];
                if (!Utility49.IsStandarGroup(HttpContext.Current))
                {
                    UtilityDev.AnalizeMenu(n);
                }
                FilterMenu(n);
            }

            // Both loops walk backwards so removals do not shift indices that have not been
            // visited yet.
            for (int i = Menu1.Items.Count - 1; i >= 0; i--)
            {
                MenuItem n = Menu1.Items[i];
                ClearZeroMenu(n);
            }
            for (int i = Menu1.Items.Count - 1; i >= 0; i--)
            {
                MenuItem n = Menu1.Items[i];
                
                // A top-level item left with no children is removed even if it is enabled.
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
    /// Looks only at direct children and removes those that have no children and an empty Value.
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

    /// <summary>
    /// Recurses before testing, so deeper levels are pruned first. A disabled child is removed
    /// together with its whole subtree.
    /// </summary>
    private void FilterMenu(MenuItem node)
    {

        for (int i = node.ChildItems.Count - 1; i >= 0; i--)
        {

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

    /// <summary>
    /// Penerus menu nya APBD atau APBD-P
    /// </summary>
   
    private void CekAPBDMenu(MenuItem Node)
    {
        // Session["KDTAHAP"] must be a numeric string. With an even stage such as "4", the item
        // linking to Default.aspx?id=303 is relabelled "APBD". With an odd stage such as "3", it
        // keeps its text.
        if (int.Parse(Session["KDTAHAP"].ToString()) % 2 == 0 && ((SiteMapNode)Node.DataItem).Url.Contains("Default.aspx?id=303"))
        {
            Node.Text = "APBD";
            Node.ToolTip = "Pencatatan APBD";
        }
    }
    #endregion
}
