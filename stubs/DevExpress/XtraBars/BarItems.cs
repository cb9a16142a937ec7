// Stand-in for DevExpress (not served by any registry): bar items and their links, shown as
// WinForms ToolStrip items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Only Always and Never exist here; DevExpress also has OnlyInCustomizing and OnlyInRuntime.
    /// </summary>
    public enum BarItemVisibility { Always, Never }

    public enum BarItemPaintStyle { Standard, CaptionInMenu }

    /// <summary>A collection that tells its owner of every item added or removed.</summary>
    public class ComponentList<T> : Collection<T>
    {
        readonly Action<T> _added, _removed;

        public ComponentList(Action<T> added = null, Action<T> removed = null)
        {
            _added = added;
            _removed = removed;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _added?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            _removed?.Invoke(item);
        }

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            foreach (var item in old) _removed?.Invoke(item);
        }
    }

    /// <summary>One key, or a chord of two keys pressed one after the other (Ctrl+W, P).</summary>
    public class BarShortcut
    {
        public Keys Key1 { get; }
        public Keys Key2 { get; }

        public BarShortcut(Keys key) : this(key, Keys.None) { }

        public BarShortcut(Keys key1, Keys key2)
        {
            Key1 = key1;
            Key2 = key2;
        }

        public override string ToString()
        {
            return Key2 == Keys.None ? Text(Key1) : Text(Key1) + ", " + Text(Key2);
        }

        static string Text(Keys k)
        {
            return ((k & Keys.Control) != 0 ? "Ctrl+" : "") + ((k & Keys.Shift) != 0 ? "Shift+" : "") +
                   ((k & Keys.Alt) != 0 ? "Alt+" : "") + (k & Keys.KeyCode);
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public BarItem Item { get; }
        public BarItemLink Link { get; }

        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public BarItem Item { get; }
        public bool BeginGroup { get; }

        public LinkPersistInfo(BarItem item, bool beginGroup = false)
        {
            Item = item;
            BeginGroup = beginGroup;
        }
    }

    public class BarItemLink
    {
        internal Func<bool> HolderShown;

        public BarItem Item { get; internal set; }
        public bool BeginGroup { get; set; }
    }

    /// <summary>Links of a bar, sub-menu or popup; every change redraws the holder.</summary>
    public class BarItemLinkCollection : ComponentList<BarItemLink>
    {
        readonly Func<bool> _shown;

        /// <summary>shown tells whether the holder can be reached (a visible bar or sub-menu).</summary>
        internal BarItemLinkCollection(Action changed, Func<bool> shown)
            : base(l => { l.Item.Links.Add(l); changed(); }, l => { l.Item.Links.Remove(l); changed(); })
        {
            _shown = shown;
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink { Item = item, BeginGroup = beginGroup, HolderShown = _shown };
            Add(link);
            return link;
        }

        /// <summary>LinksPersistInfo entries become links at once, and go with their links.</summary>
        internal ComponentList<LinkPersistInfo> PersistInfo()
        {
            return new ComponentList<LinkPersistInfo>(i => Add(i.Item, i.BeginGroup),
                i => Remove(this.First(l => l.Item == i.Item)));
        }
    }

    /// <summary>
    /// A command shown by one ToolStripItem per link; every property change is copied to all of
    /// them, so an item linked in the menu and in a popup looks the same in both.
    /// </summary>
    public class BarItem : Component
    {
        string _caption;
        Image _glyph;
        int _imageIndex = -1;
        bool _enabled = true;
        BarItemVisibility _visibility = BarItemVisibility.Always;
        BarManager _manager;
        BarShortcut _shortcut;
        // Each view with the separator drawn before it (or null).
        internal readonly Dictionary<ToolStripItem, ToolStripItem> Views = new Dictionary<ToolStripItem, ToolStripItem>();
        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarShortcut ItemShortcut { get { return _shortcut; } set { _shortcut = value; Sync(); } }
        /// <summary>
        /// PaintStyle is stored but never read by the views in this stub, unlike DevExpress, where
        /// it decides whether the caption, the glyph or both are drawn.
        /// </summary>
        public BarItemPaintStyle PaintStyle { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; Sync(); } }
        public Image Glyph { get { return _glyph; } set { _glyph = value; Sync(); } }
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Sync(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; Sync(); } }
        public BarManager Manager { get { return _manager; } internal set { _manager = value; Sync(); } }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Shown and enabled in a visible bar, a reachable sub-menu or a popup.</summary>
        internal bool Reachable => Enabled && Visibility != BarItemVisibility.Never && Links.Any(l => l.HolderShown());

        public void PerformClick()
        {
            OnClick(null);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
        }

        internal virtual void OnShortcut()
        {
            OnClick(null);
        }

        internal virtual ToolStripItem NewView(bool inMenu)
        {
            // Each link is shown as a WinForms ToolStripMenuItem or ToolStripButton in this stub,
            // whereas DevExpress bars paint their items themselves.
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        ToolStripItem CreateView(BarItemLink link, bool inMenu, ToolStripItem separator)
        {
            var view = NewView(inMenu);
            view.Tag = this;
            view.Click += (s, e) => OnClick(link);
            Views[view] = separator;
            SyncView(view);
            if (separator != null) separator.Available = Visibility != BarItemVisibility.Never;
            return view;
        }

        internal void Sync()
        {
            foreach (var pair in Views)
            {
                SyncView(pair.Key);
                if (pair.Value != null) pair.Value.Available = Visibility != BarItemVisibility.Never;
            }
        }

        internal virtual void SyncView(ToolStripItem view)
        {
            var image = Glyph;
            var list = Manager?.Images is ImageList il ? il.Images : Manager?.Images as IList;
            if (image == null && list != null && ImageIndex >= 0 && ImageIndex < list.Count)
                image = list[ImageIndex] as Image;
            view.Text = Caption;
            view.Image = image;
            view.Enabled = Enabled;
            // Mono does not lay the strip out again when an item comes or goes.
            if (view.Available != (Visibility != BarItemVisibility.Never))
            {
                view.Available = Visibility != BarItemVisibility.Never;
                view.Owner?.PerformLayout();
            }
            if (view is ToolStripMenuItem menuItem)
                menuItem.ShortcutKeyDisplayString = ItemShortcut?.ToString();
            else
            {
                view.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                view.ToolTipText = Caption;
            }
        }

        /// <summary>Shows the links in the given ToolStrip collection, replacing what it held.</summary>
        internal static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            Release(target);
            foreach (var old in target.Cast<ToolStripItem>().ToList()) old.Dispose();
            target.Clear();
            foreach (var link in links)
            {
                ToolStripItem separator = null;
                if (link.BeginGroup && target.Count > 0) target.Add(separator = new ToolStripSeparator());
                target.Add(link.Item.CreateView(link, inMenu, separator));
            }
        }

        static void Release(ToolStripItemCollection items)
        {
            foreach (ToolStripItem view in items)
            {
                (view.Tag as BarItem)?.Views.Remove(view);
                if (view is ToolStripDropDownItem dropDown && dropDown.HasDropDownItems) Release(dropDown.DropDownItems);
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Sync();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick(BarItemLink link)
        {
            Toggle();
            base.OnClick(link);
        }

        /// <summary>A click flips the state; command items set it from what their command did.</summary>
        internal virtual void Toggle()
        {
            Checked = !Checked;
        }

        internal override void SyncView(ToolStripItem view)
        {
            base.SyncView(view);
            if (view is ToolStripMenuItem m) m.Checked = Checked;
            else if (view is ToolStripButton b) b.Checked = Checked;
        }
    }

    /// <summary>A sub-menu: a drop-down of its own links, in a menu or on a toolbar.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; }
        public ComponentList<LinkPersistInfo> LinksPersistInfo { get; }

        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(Refill, () => Reachable);
            LinksPersistInfo = ItemLinks.PersistInfo();
        }

        void Refill()
        {
            foreach (var view in Views.Keys.ToList())
                Fill(((ToolStripDropDownItem)view).DropDownItems, ItemLinks, true);
        }

        protected override void OnClick(BarItemLink link)
        {
        }

        /// <summary>Its shortcut (Alt+F for the file menu) opens it where it is shown.</summary>
        internal override void OnShortcut()
        {
            var view = Views.Keys.OfType<ToolStripDropDownItem>().FirstOrDefault(v => v.Visible && v.Enabled);
            if (view == null) return;
            view.ShowDropDown();
            if (view.HasDropDownItems) view.DropDownItems.Cast<ToolStripItem>().FirstOrDefault(i => i.CanSelect)?.Select();
        }

        internal override ToolStripItem NewView(bool inMenu)
        {
            var view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Fill(view.DropDownItems, ItemLinks, true);
            return view;
        }
    }

    /// <summary>An in-bar editor: a combo box listing what its repository item offers.</summary>
    public class BarEditItem : BarItem
    {
        RepositoryItem _edit;
        object _value;
        bool _syncing;

        public RepositoryItem Edit
        {
            get { return _edit; }
            set { _edit = value; Sync(); }
        }

        public object EditValue
        {
            get { return _value; }
            set
            {
                _value = value;
                Sync();
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows a value without raising EditValueChanged.</summary>
        internal void ShowValue(object value)
        {
            _value = value;
            Sync();
        }

        internal override ToolStripItem NewView(bool inMenu)
        {
            // Every editor here is a ToolStripComboBox listing Edit's Values, whatever kind of
            // repository item is set; DevExpress shows the editor that the repository item's type
            // defines.
            var combo = new ToolStripComboBox { AutoSize = false, Width = Edit?.Width ?? 100 };
            combo.SelectedIndexChanged += (s, e) => Commit(combo);
            combo.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.Handled = e.SuppressKeyPress = true;
                Commit(combo);
            };
            return combo;
        }

        void Commit(ToolStripComboBox combo)
        {
            if (!_syncing && combo.Text != "" && combo.Text != _value?.ToString()) EditValue = combo.Text;
        }

        internal override void SyncView(ToolStripItem view)
        {
            _syncing = true;
            var combo = (ToolStripComboBox)view;
            var values = Edit?.Values ?? new string[0];
            if (combo.Items.Count != values.Length)
            {
                combo.Items.Clear();
                combo.Items.AddRange(values);
            }
            combo.Text = _value?.ToString() ?? "";
            combo.Enabled = Enabled;
            combo.Available = Visibility != BarItemVisibility.Never;
            combo.ToolTipText = Caption;
            _syncing = false;
        }
    }
}
