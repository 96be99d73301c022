/*
 * Empty marker interface, with no members for implementers to supply.
 */
namespace CoreNET.Common.Base
{
    public interface IBaseViewList
    {
    }
}
