/*
 * Opens a database connection for the current request, starting from the provider and connection
 * string of the iBATIS DaoManager instance. Server is replaced by the session's server when one is
 * set, and Database by db or else the session's database. It writes the user id and password into
 * the session and returns the open connection, which the caller must dispose.
 */
using System.Data.Common;
using System.Web;
using System.Web.SessionState;
using IBatisNet.DataAccess;

namespace CoreNET.Common.Dao
{
    public class BaseDao
    {
        /// <summary>
        /// Opens the data source of dao.config on the session's server and on database db (else the session's).
        /// </summary>
        public static DbConnection Open(string db)
        {
            HttpSessionState session = HttpContext.Current.Session;
            DaoManager dao = DaoManager.GetInstance();
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = dao.ConnectionString;
            if (session[ConstantApp.SESSION_SERVER] != null) builder["Server"] = session[ConstantApp.SESSION_SERVER];
            db = db ?? (string)session[ConstantApp.SESSION_DB];
            if (db != null) builder["Database"] = db;
            session["u53r1d"] = builder["User Id"];
            session["p@$$w0rd"] = builder["Password"];

            DbConnection connection = DbProviderFactories.GetFactory(dao.Provider).CreateConnection();
            connection.ConnectionString = builder.ConnectionString;
            connection.Open();
            return connection;
        }
    }
}
