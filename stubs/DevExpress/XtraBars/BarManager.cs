// Stand-in for DevExpress (not served by any registry): the bar manager, bars, dock areas and
// popup menus, built on WinForms MenuStrip, ToolStrip and ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { Top, Bottom }

    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public BarItem Item { get; }
        public BarShortcut Shortcut { get; }

        public ShortcutItemClickEventArgs(BarItem item, BarShortcut shortcut)
        {
            Item = item;
            Shortcut = shortcut;
        }
    }

    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

    /// <summary>
    /// Owns the items and bars of one form. Bars are shown once the manager has a Form and is out
    /// of BeginInit: the MainMenu bar as the form's MenuStrip, the others as ToolStrips, each in
    /// the dock control of its side. Item shortcuts work while focus is in the form or in one of
    /// its MDI children.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        static readonly List<BarManager> Managers = new List<BarManager>();
        static bool _filterAdded;
        Control _form;
        object _images;
        int _initLevel;
        Keys _chordStart;

        public ComponentList<BarItem> Items { get; }
        public ComponentList<Bar> Bars { get; }
        public ComponentList<BarDockControl> DockControls { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return _form; }
            set
            {
                _form = value;
                if (!_filterAdded)
                {
                    Application.AddMessageFilter(new KeyFilter());
                    _filterAdded = true;
                }
                Apply();
            }
        }

        /// <summary>An ImageList (or a list of images) that ImageIndex points into.</summary>
        public object Images
        {
            get { return _images; }
            set
            {
                _images = value;
                foreach (var item in Items) item.Sync();
            }
        }

        public event ShortcutItemClickEventHandler ShortcutItemClick;

        public BarManager()
        {
            Items = new ComponentList<BarItem>(i => i.Manager = this);
            Bars = new ComponentList<Bar>(b => { b.Manager = this; Apply(); });
            DockControls = new ComponentList<BarDockControl>(d => d.SetManager(this));
            Managers.Add(this);
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public int GetNewItemId()
        {
            return MaxItemId++;
        }

        public void BeginInit()
        {
            _initLevel++;
        }

        public void EndInit()
        {
            if (--_initLevel <= 0)
            {
                _initLevel = 0;
                Apply();
            }
        }

        void Apply()
        {
            if (_initLevel > 0 || _form == null) return;
            foreach (var bar in Bars) bar.Attach();
        }

        internal BarDockControl DockControl(BarDockStyle style)
        {
            var dock = style == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
            var control = DockControls.FirstOrDefault(d => d.Dock == dock);
            if (control == null)
            {
                control = new BarDockControl { Dock = dock };
                DockControls.Add(control);
                _form.Controls.Add(control);
            }
            return control;
        }

        /// <summary>Runs the shortcut of an item the user could reach in a menu, bar or popup.</summary>
        bool ProcessKey(Keys key)
        {
            var code = key & Keys.KeyCode;
            if (code == Keys.ControlKey || code == Keys.ShiftKey || code == Keys.Menu) return false;
            var active = Items.Where(i => i.ItemShortcut != null && i.Reachable).ToList();
            if (_chordStart != Keys.None)
            {
                var first = _chordStart;
                _chordStart = Keys.None;
                var mods = key & Keys.Modifiers;
                var second = active.FirstOrDefault(i => i.ItemShortcut.Key1 == first &&
                    (i.ItemShortcut.Key2 & Keys.KeyCode) == code &&
                    (mods == (i.ItemShortcut.Key2 & Keys.Modifiers) || mods == (first & Keys.Modifiers)));
                if (second != null) Run(second);
                // An unknown second key of a chord is swallowed, as the first was.
                return true;
            }
            if (active.Any(i => i.ItemShortcut.Key1 == key && i.ItemShortcut.Key2 != Keys.None))
            {
                _chordStart = key;
                return true;
            }
            var item = active.FirstOrDefault(i => i.ItemShortcut.Key1 == key);
            if (item == null) return false;
            Run(item);
            return true;
        }

        void Run(BarItem item)
        {
            var e = new ShortcutItemClickEventArgs(item, item.ItemShortcut);
            // The filter runs outside WinForms' own handling, so a failure is handed to it as a
            // click's would be.
            try
            {
                ShortcutItemClick?.Invoke(this, e);
                if (!e.Cancel) item.OnShortcut();
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            Managers.Remove(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sees key presses before any control does (a RichTextBox would take Ctrl+E itself) and
        /// hands them to the managers of the focused form, then of its MDI parent.
        /// </summary>
        class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 && m.Msg != 0x104) return false; // WM_KEYDOWN, WM_SYSKEYDOWN
                var key = (Keys)(int)(long)m.WParam & Keys.KeyCode | Control.ModifierKeys;
                for (var form = Control.FromChildHandle(m.HWnd)?.FindForm(); form != null; form = form.MdiParent)
                    foreach (var manager in Managers.Where(x => x._form == form).ToList())
                        if (manager.ProcessKey(key)) return true;
                return false;
            }
        }
    }

    public class BarOptions
    {
        public bool AllowCollapse { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar, or the main menu when the manager names it as MainMenu.</summary>
    public class Bar : Component
    {
        bool _visible = true;
        internal ToolStrip Strip;

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarManager Manager { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; }
        public ComponentList<LinkPersistInfo> LinksPersistInfo { get; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (Strip == null) return;
                Strip.Visible = value;
                Strip.Parent?.PerformLayout();
            }
        }

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(() =>
            {
                if (Strip != null) BarItem.Fill(Strip.Items, ItemLinks, Strip is MenuStrip);
            }, () => Visible);
            LinksPersistInfo = ItemLinks.PersistInfo();
        }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        internal void Attach()
        {
            if (Strip != null) return;
            var isMenu = Manager.MainMenu == this;
            var dock = Manager.DockControl(DockStyle);
            // The menu docks to the top of its area; toolbars are placed by the area and overflow
            // when narrower than their items.
            Strip = isMenu ? new MenuStrip { Dock = System.Windows.Forms.DockStyle.Top }
                           : new ToolStrip { Dock = System.Windows.Forms.DockStyle.None, AutoSize = false };
            Strip.GripStyle = ToolStripGripStyle.Hidden;
            Strip.Text = Text;
            Strip.Tag = this;
            Strip.Visible = _visible;
            BarItem.Fill(Strip.Items, ItemLinks, isMenu);
            dock.Controls.Add(Strip);
            if (isMenu && Manager.Form is Form form) form.MainMenuStrip = (MenuStrip)Strip;
            Strip.Layout += (s, e) => dock.PerformLayout();
            dock.PerformLayout();
        }
    }

    /// <summary>
    /// A dock area (the designer's barDockControlTop and so on): lays its bars out in rows, the
    /// main menu first and full width, and takes the height they need.
    /// </summary>
    public class BarDockControl : Control
    {
        BarManager _manager;
        bool _arranging;

        public BarManager Manager
        {
            get { return _manager; }
            set { if (!value.DockControls.Contains(this)) value.DockControls.Add(this); }
        }

        internal void SetManager(BarManager manager)
        {
            _manager = manager;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_arranging) return;
            _arranging = true;
            var menus = Controls.OfType<MenuStrip>().Where(s => ((Bar)s.Tag).Visible).ToList();
            var strips = Controls.OfType<ToolStrip>().Where(s => !(s is MenuStrip) && ((Bar)s.Tag).Visible)
                .OrderBy(s => ((Bar)s.Tag).DockRow).ThenBy(s => ((Bar)s.Tag).DockCol).ToList();
            int x = 0, y = menus.Sum(m => m.Height), rowHeight = 0, row = 0;
            foreach (var strip in strips)
            {
                var bar = (Bar)strip.Tag;
                var size = strip.PreferredSize;
                if (x > 0 && (bar.DockRow != row || x + size.Width > Width))
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }
                row = bar.DockRow;
                strip.Bounds = new Rectangle(x, y, Math.Min(size.Width, Width - x), size.Height);
                x += strip.Width;
                rowHeight = Math.Max(rowHeight, size.Height);
            }
            if (Height != y + rowHeight) Height = y + rowHeight;
            _arranging = false;
        }
    }

    /// <summary>A context menu of its links, shown with ShowPopup.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip _menu;

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public ComponentList<LinkPersistInfo> LinksPersistInfo { get; }

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(() =>
            {
                if (_menu != null) BarItem.Fill(_menu.Items, ItemLinks, true);
            }, () => true);
            LinksPersistInfo = ItemLinks.PersistInfo();
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point point)
        {
            if (_menu == null)
            {
                _menu = new ContextMenuStrip();
                BarItem.Fill(_menu.Items, ItemLinks, true);
            }
            _menu.Show(point);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
