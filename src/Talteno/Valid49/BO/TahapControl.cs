/*
 * Builds and caches the info line shown for a user: the user's name, the fiscal year from
 * Session["YEAR"] and the description of the user's stage from the tahap table. The two-argument
 * overload refreshes only while Session["INFOTAHAP"] is empty, so a changed stage shows only after
 * a call with refresh true.
 */
using System.Web;
using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class TahapControl : BaseBO
    {
        public string Kdtahap { get; set; }
        public string Uraian { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from tahap where kdtahap = @Kdtahap";
        }

        public static string GetInfoTahapan(HttpContext context, WebuserControl user)
        {
            return GetInfoTahapan(context, user, context.Session["INFOTAHAP"] == null);
        }

        /// <summary>The user, the fiscal year and the user's stage on one line; with refresh worked out afresh.</summary>
        public static string GetInfoTahapan(HttpContext context, WebuserControl user, bool refresh)
        {
            if (refresh)
            {
                TahapControl tahap = new TahapControl();
                tahap.Kdtahap = user.Kdtahap.Trim();
                tahap = (TahapControl)tahap.Load("PK");
                // With no tahap row for the user's stage, the line ends with "Tahap: -".
                context.Session["INFOTAHAP"] = "User: " + user.Nama + " | Tahun Anggaran " + context.Session["YEAR"]
                    + " | Tahap: " + (tahap == null ? "-" : tahap.Uraian);
            }
            return (string)context.Session["INFOTAHAP"];
        }
    }
}
