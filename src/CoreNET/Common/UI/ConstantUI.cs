/*
 * Holds one static flag, shared by every request and user in the application domain.
 */
namespace CoreNET.Common.UI
{
    public class ConstantUI
    {
        public static bool StatusAdmin;
    }
}
