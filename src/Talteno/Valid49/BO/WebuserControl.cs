/*
 * User row keyed by Userid. The key "Blok" gives an update of Blokid for that user, and any other
 * key gives the select of the user's row, whose Groupid and Kdtahap the group and stage lookups
 * use.
 */
using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class WebuserControl : BaseBO
    {
        public string Userid { get; set; }
        public string Pwd { get; set; }
        public string Groupid { get; set; }
        public string Blokid { get; set; }
        public string Kdtahap { get; set; }
        public string Unitkey { get; set; }
        public string Nama { get; set; }

        protected override string GetSql(string key)
        {
            if (key == "Blok") return "update webuser set blokid = @Blokid where userid = @Userid";
            return "select * from webuser where userid = @Userid";
        }
    }
}
