/*
 * Session key names; BaseDao reads the server and database ones to choose where to connect.
 */
namespace CoreNET.Common
{
    public class ConstantApp
    {
        public const string SESSION_SERVER = "SESSION_SERVER";
        public const string SESSION_DB = "SESSION_DB";
        public const string SESSION_EVENT = "SESSION_EVENT";
    }
}
