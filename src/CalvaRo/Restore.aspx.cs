/*
 * Code-behind for a page that does nothing when it loads; implementing IRequiresSessionState gives
 * it read-write access to session state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Talteno.Valid49.Util;
using Talteno.Valid49.BO;

using CoreNET.Common;
using CoreNET.Common.UI;
using CoreNET.Common.Util;
using CoreNET.Common.Base;
using CoreNET.Common.Dao;


public partial class Restore : System.Web.UI.Page,IRequiresSessionState
{
    #region : WEB WORKSPACE RULE

    /// <summary>
    /// Left empty, so the page renders only its markup.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion ~
}
