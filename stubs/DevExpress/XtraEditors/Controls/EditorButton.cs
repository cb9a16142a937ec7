// Stand-in for DevExpress (not served by any registry): the buttons of a button editor; kept for
// the callers, the toolbar combo draws its own drop-down button.
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
        }
    }

    public class EditorButtonCollection : ComponentList<EditorButton>
    {
    }
}
