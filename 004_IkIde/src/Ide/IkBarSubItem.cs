/*
 * Submenu item that keeps the IkMenuHolder passed to its constructor; only this class can reassign
 * it.
 */
using DevExpress.XtraBars;

namespace IkIde.Ide
{
    public class IkBarSubItem : DevExpress.XtraBars.BarSubItem
    {
        public IkMenuHolder MenuHolder { get; private set; }

        public IkBarSubItem(IkMenuHolder menuHolder)
        {
            MenuHolder = menuHolder;
        }
    }
}
