// Stand-in for the Atlas Control Toolkit's ModalPopupProperties: a bare control.
using System.Web.UI;

namespace AtlasControlToolkit
{
    public class ModalPopupProperties : Control
    {
    }
}
