// Stand-in for iBATIS.NET DataAccess's DaoManager: hands the data source that DomDaoManagerBuilder read to the data layer.
namespace IBatisNet.DataAccess
{
    public class DaoManager
    {
        private static DaoManager instance;

        public string Provider { get; private set; }
        public string ConnectionString { get; private set; }

        internal static void Register(string provider, string connectionString)
        {
            instance = new DaoManager { Provider = provider, ConnectionString = connectionString };
        }

        public static DaoManager GetInstance()
        {
            return instance;
        }
    }
}
