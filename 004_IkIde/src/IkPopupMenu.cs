/*
 * A PopupMenu that also records which IkMenuHolder it belongs to; the holder is read-only after
 * construction.
 */
using System.ComponentModel;
using DevExpress.XtraBars;
using IkIde.Ide;

namespace IkIde
{
    public class IkPopupMenu:PopupMenu
    {
        public IkMenuHolder MenuHolder { get; private set; }

        public IkPopupMenu(IkMenuHolder menuHolder,IContainer container):base(container)
        {
            MenuHolder = menuHolder;
        }
    }
}
