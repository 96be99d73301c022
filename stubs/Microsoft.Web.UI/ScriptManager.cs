// Stand-in for the Atlas ScriptManager (Microsoft.Web.Atlas): a bare control.
using System.Web.UI;

namespace Microsoft.Web.UI
{
    public class ScriptManager : Control
    {
    }
}
