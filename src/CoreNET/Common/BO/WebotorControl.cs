/*
 * Lists the menu ids a group may open. GetOtor sets Groupid, runs the webotor select on database
 * db through BaseBO.View (null means the session's database) and collects each row's Menuid, boxed
 * as long, into an ArrayList, which is empty when no row matches.
 */
using System.Collections;
using System.Web.UI;
using CoreNET.Common.Base;

namespace CoreNET.Common.BO
{
    public class WebotorControl : BaseBO
    {
        public string Groupid { get; set; }
        public long Menuid { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from webotor where groupid = @Groupid";
        }

        /// <summary>The menu ids group groupid may open, read from database db.</summary>
        public static ArrayList GetOtor(Page page, string groupid, string db)
        {
            WebotorControl wo = new WebotorControl();
            wo.Groupid = groupid;
            ArrayList otor = new ArrayList();
            foreach (WebotorControl row in wo.View("All", db))
                otor.Add(row.Menuid);
            return otor;
        }
    }
}
