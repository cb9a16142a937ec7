/*
 * Holds the BarManager, component container and menu items shared by menu builders; only derived
 * classes can assign them.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace IkIde.Ide
{
    public abstract class IkMenuManager
    {
        public IContainer Components { get; protected set; }
        public BarManager BarManager { get; protected set; }

        public IkMenuItem MenuItems { get; protected set; }
    }
}
