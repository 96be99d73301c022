/*
 * Reads and writes pemda configuration rows by Configid: an empty key gives an update of
 * Configval, and any other key gives the select. SetNullSKPKD loads the cur_skpkd row and puts its
 * Configval into Session["SKPKD"], or null when the row is missing.
 */
using System.Web;
using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class PemdaControl : BaseBO
    {
        public string Configid { get; set; }
        public string Configval { get; set; }

        protected override string GetSql(string key)
        {
            if (key == "") return "update pemda set configval = @Configval where configid = @Configid";
            return "select * from pemda where configid = @Configid";
        }

        /// <summary>Session["SKPKD"]: the SKPKD unit of pemda's cur_skpkd, null where there is none.</summary>
        public static void SetNullSKPKD(HttpContext context)
        {
            PemdaControl pemda = new PemdaControl();
            pemda.Configid = "cur_skpkd";
            pemda = (PemdaControl)pemda.Load("PK");
            context.Session["SKPKD"] = pemda == null ? null : pemda.Configval;
        }
    }
}
