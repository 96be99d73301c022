// Stand-in for the Atlas Control Toolkit's ModalPopupExtender: a bare control.
using System.Web.UI;

namespace AtlasControlToolkit
{
    public class ModalPopupExtender : Control
    {
    }
}
