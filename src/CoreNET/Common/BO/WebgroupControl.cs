/*
 * Loads the webgroup row of the user held in Session["DataUser"] and checks whether that group's
 * Jenis is the admin code. GetGroup trims the user's Groupid and runs the "PK" select through
 * BaseBO.Load. It returns null both when the session has no user and when no row matches, and
 * IsAdminGroup treats either null as not admin.
 */
using System.Web;
using CoreNET.Common.Base;
using Talteno.Valid49.BO;

namespace CoreNET.Common.BO
{
    public class WebgroupControl : BaseBO
    {
        public const string ADMIN = "A";
        public const string DEVELOPER = "D";

        public string Groupid { get; set; }
        /// <summary>A: admin, D: developer, S: standard</summary>
        public string Jenis { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from webgroup where groupid = @Groupid";
        }

        /// <summary>The group of Session["DataUser"], null when no one is logged in.</summary>
        internal static WebgroupControl GetGroup(HttpContext context)
        {
            WebuserControl user = (WebuserControl)context.Session["DataUser"];
            if (user == null) return null;
            WebgroupControl group = new WebgroupControl();
            group.Groupid = user.Groupid.Trim();
            return (WebgroupControl)group.Load("PK");
        }

        public static bool IsAdminGroup(HttpContext context)
        {
            WebgroupControl group = GetGroup(context);
            return group != null && group.Jenis == ADMIN;
        }
    }
}
