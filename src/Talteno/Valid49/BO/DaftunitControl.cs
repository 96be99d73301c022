/*
 * Unit row whose one select fetches the daftunit row matching the Unitkey property.
 */
using CoreNET.Common.Base;

namespace Talteno.Valid49.BO
{
    public class DaftunitControl : BaseBO
    {
        public string Unitkey { get; set; }
        public string Nmunit { get; set; }

        protected override string GetSql(string key)
        {
            return "select * from daftunit where unitkey = @Unitkey";
        }
    }
}
