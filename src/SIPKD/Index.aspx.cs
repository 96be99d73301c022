/*
 * Builds an Ext.Net navigation tree from the sitemap provider named "x" plus the session menu
 * value. It keeps a child node only when its URL id is in the session's "otor" list and its
 * resource key allows the current stage. LoadPages answers on-demand node loads. Stage information
 * goes into a panel title.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;


using CoreNET.Common;
using CoreNET.Common.UI;
using CoreNET.Common.Util;
using CoreNET.Common.Base;
using Ext.Net;
using Talteno.Valid49.BO;
using Talteno.Valid49.Util;

public partial class Index : System.Web.UI.Page,IRequiresSessionState
{

    #region : WEB WORKSPACE RULE
      
    /// <summary>
    /// The tree and title are built only on the first request, not on postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!Page.IsPostBack)
        {
			if (Session["MENU"]!=null)
			{
				string strMenu=Session["MENU"].ToString();
				// For menu "pembukuan" the provider looked up is "xpembukuan". It must be
				// registered, otherwise provider is null and RootNode throws.
				SiteMapProvider provider=SiteMap.Providers["x"+strMenu];
				SiteMapNode rootNode=provider.RootNode;
				
				Ext.Net.TreeNode root=this.CreateNode(rootNode);
				TreePanel1.Root.Add(root);
				this.hider.AutoLoad.Url="hidersipkd.html";
			}
			
			
	        //Informasi Tahapan
	        WebuserControl oAppuser = (WebuserControl)Session["DataUser"];
	        try
	        {
				string strInfo = TahapControl.GetInfoTahapan(HttpContext.Current, oAppuser);
				this.ulbl_infouser.Title = strInfo;
			}
			catch(Exception ex)
			{}

        }
    }
    
    /// <summary>
    /// Uses the same parsing as the master page's menu handler. "Default.aspx?id=42&amp;m=1" yields
    /// 42, and any URL that cannot be parsed yields 0.
    /// </summary>
    public long GetKey(string url)
    {
    	    long key=0;
    	    try
    	    {
    	    string ukey=url;
    	    string[] idurl=ukey.Split(new char[]{'='},StringSplitOptions.RemoveEmptyEntries);
    	    ukey=idurl[1];
    		if (ukey.IndexOf('&')>=0)
    		    ukey= idurl[1].Remove(idurl[1].IndexOf('&'));
    	    key=long.Parse(ukey);
    	    }
    	    catch(Exception u){}
    	    return key;
    }
    
    /// <summary>
    /// Returns true when the key has no dash-separated parts or one part equals the current
    /// KDTAHAP. For example, "2-4" gives true with stage "4" and false with stage "3". A null key
    /// throws inside the try, so the result stays true.
    /// </summary>
    public bool IsShow(string reskey)
    {
    	 bool ambil=true;
    	 string kdtahap=(string)Page.Session["KDTAHAP"];
    	 try
    	 {
    	   char[] splitter={'-'};
           string[] datanya=reskey.Trim().Split(splitter,StringSplitOptions.RemoveEmptyEntries);
           if (datanya.Length>0)
           {
           		  ArrayList alist=new ArrayList(datanya);
           		  ambil=!(alist.IndexOf(kdtahap)==-1);
           }
       }
       catch(Exception zs){}
       return ambil;
    }

	/// <summary>
	/// The root passed in is always included. A child that fails the authorization or stage test is
	/// dropped with its whole subtree. Session["otor"] must hold an ArrayList whenever a node has
	/// children.
	/// </summary>
	private Ext.Net.TreeNode CreateNode(SiteMapNode siteMapNode)
	{
		Ext.Net.TreeNode node = new Ext.Net.TreeNode();

		if (!string.IsNullOrEmpty(siteMapNode.Url))
		{
			node.Href = Page.ResolveUrl(siteMapNode.Url);
		}

		node.NodeID = siteMapNode.Key;
		node.Text = siteMapNode.Title;
		node.Qtip = siteMapNode.Description;
		

		SiteMapNodeCollection childrenNodes = siteMapNode.ChildNodes;
		if (childrenNodes!=null && childrenNodes.Count > 0) 
		{
		    ArrayList alotor=(ArrayList)Session["otor"];
		    long key;
		    foreach (SiteMapNode childNode in siteMapNode.ChildNodes)
		    {
		        key=GetKey(childNode.Url);
                
                    if (alotor.Contains(key) &&  IsShow(childNode.ResourceKey))
                    {
                    
                		node.Nodes.Add(CreateNode(childNode));
                	}
            }

		}

		return node;
	}


    /// <summary>
    /// Looks up the parent in the default SiteMap.Provider and adds every child without the otor or
    /// stage tests.
    /// </summary>
    protected void LoadPages(object sender, Ext.Net.NodeLoadEventArgs e)
	{
		if (!string.IsNullOrEmpty(e.NodeID)) 
		{
			SiteMapNode parentNode = SiteMap.Provider.FindSiteMapNodeFromKey(e.NodeID);

			SiteMapNodeCollection childrenNodes = parentNode.ChildNodes;
			if (childrenNodes != null && childrenNodes.Count > 0) 
			{
				foreach (SiteMapNode childNode in parentNode.ChildNodes) 
				{

					e.Nodes.Add(CreateNodeWithOutChildren(childNode));
				}
			}
		}
	}
	
	   
   
	/// <summary>
	/// A node with children becomes an AsyncTreeNode whose children arrive later through LoadPages,
	/// and a node without children is marked as a leaf. NodeID is the URL-derived key (0 when
	/// unparsable), not the sitemap key that CreateNode uses.
	/// </summary>
	private TreeNodeBase CreateNodeWithOutChildren(SiteMapNode siteMapNode)
	{
		TreeNodeBase node;
		if(siteMapNode.ChildNodes != null && siteMapNode.ChildNodes.Count > 0)
		{
			node = new AsyncTreeNode();
		}
		else
		{
			node = new Ext.Net.TreeNode();
			node.Leaf = true;
		}

		if (!string.IsNullOrEmpty(siteMapNode.Url))
		{
			node.Href = Page.ResolveUrl(siteMapNode.Url);
		}
		long key=GetKey(siteMapNode.Url);
        node.NodeID = key.ToString();
        node.Text = siteMapNode.Title;
        node.Qtip = siteMapNode.Description;
		

		return node;
	}
	    #endregion ~
}
