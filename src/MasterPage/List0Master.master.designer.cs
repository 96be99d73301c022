public partial class List0Master
{
    protected global::System.Web.UI.WebControls.Label ulbl_infouser;
    protected global::System.Web.UI.WebControls.SiteMapDataSource MenuSMPDS;
    protected global::System.Web.UI.WebControls.Menu Menu1;
}
