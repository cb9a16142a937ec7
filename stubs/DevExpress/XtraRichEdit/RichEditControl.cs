// Stand-in for DevExpress (not served by any registry): the rich-text editor, built on the
// WinForms RichTextBox.
namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl : System.Windows.Forms.RichTextBox
    {
    }
}
