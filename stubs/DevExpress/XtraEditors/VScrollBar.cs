// Stand-in for DevExpress (not served by any registry): the editors' vertical scroll bar, the
// WinForms one under the DevExpress name.
namespace DevExpress.XtraEditors
{
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
    }
}
