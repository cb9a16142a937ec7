using System.Drawing;
using System.Windows.Forms;

namespace IkGlobal
{
    public static class IkGlobalControl
    {
        /// <summary>
        /// The size of the first visible horizontal scroll bar inside the control; empty when it
        /// shows none.
        /// </summary>
        public static Size GetHScrollBarSize(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is HScrollBar && child.Visible)
                    return child.Size;

                Size size = GetHScrollBarSize(child);
                if (!size.IsEmpty)
                    return size;
            }
            return Size.Empty;
        }
    }
}
