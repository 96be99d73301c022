/*
 * Copies every webset row into the session. SetAppOption reads all rows through BaseBO.View and
 * stores each Nilai under its trimmed Kdset, so a later row with the same key overwrites an
 * earlier one.
 */
using System.Web;
using CoreNET.Common.Base;

namespace CoreNET.Common.BO
{
    public class WebsetControl : BaseBO
    {
        public string Kdset { get; set; }
        public string Nilai { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from webset";
        }

        /// <summary>Each option of webset into the session under its key.</summary>
        public static void SetAppOption(HttpContext context)
        {
            foreach (WebsetControl row in new WebsetControl().View("All"))
                context.Session[row.Kdset.Trim()] = row.Nilai;
        }
    }
}
