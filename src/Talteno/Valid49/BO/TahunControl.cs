/*
 * Year rows; whatever the key, the select returns every tahun row ordered by kdtahun.
 */
using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class TahunControl : BaseBO
    {
        public string Kdtahun { get; set; }
        public string Nmtahun { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from tahun order by kdtahun";
        }
    }
}
