using System.Data.Common;
using System.Web;
using System.Web.UI;
using CoreNET.Common.BO;
using CoreNET.Common.Dao;
using CoreNET.Common.UI;

namespace Talteno.Valid49.Util
{
    public class Utility49
    {
        public static bool SESSION_EXP;

        /// <summary>The logged-in user's group is no developer group (true when no one is logged in).</summary>
        public static bool IsStandarGroup(HttpContext context)
        {
            WebgroupControl group = WebgroupControl.GetGroup(context);
            return group == null || group.Jenis != WebgroupControl.DEVELOPER;
        }

        /// <summary>A message on the current page when debit and credit of the accounts under kdper differ.</summary>
        public static void CekBalance(HttpContext context, int kdper)
        {
            using (DbConnection connection = BaseDao.Open(null))
            {
                DbCommand command = connection.CreateCommand();
                command.CommandText = "select coalesce(sum(debet), 0), coalesce(sum(kredit), 0) from jurnal where kdper like '" + kdper + "%'";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    if (reader.GetDecimal(0) != reader.GetDecimal(1))
                        UtilityUI.AddMessage((Page)context.Handler, "Akun " + kdper + " tidak balance: debet " + reader.GetDecimal(0) + ", kredit " + reader.GetDecimal(1));
                }
            }
        }
    }
}
