// Stand-in for DevExpress (not served by any registry): the tree list, an owner-drawn WinForms
// control that keeps its own nodes, columns, focus and multi-selection, with its own scrollbars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 18;
        private TreeListHandler handler;
        private TreeListNode focusedNode;
        private List<TreeListNode> rows = new List<TreeListNode>();
        private bool rowsDirty = true, sortDirty, sortLocked;
        private int rowHeight = -1;
        private BorderStyles borderStyle;
        private object selectImageList;
        private readonly VScrollBar vbar = new VScrollBar { Visible = false };
        private readonly HScrollBar hbar = new HScrollBar { Visible = false };

        public TreeList()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            ViewInfo = new TreeListViewInfo(this);
            vbar.ValueChanged += (s, e) => Invalidate();
            hbar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(vbar);
            Controls.Add(hbar);
        }

        public TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListMultiSelection Selection { get; }
        public TreeListViewInfo ViewInfo { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListDragNodesMode DragNodesMode { get; set; }
        /// <summary>
        /// Stored but never read here: BestFitColumns always measures every expanded row, while in
        /// DevExpress a true value limits the best fit to the rows currently on screen.
        /// </summary>
        public bool BestFitVisibleOnly { get; set; }

        public event NodeEventHandler AfterExpand, AfterCollapse, AfterDragNode;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CompareNodeValuesEventHandler CompareNodeValues;

        /// <summary>The ImageList whose images the nodes' ImageIndex and SelectImageIndex name.</summary>
        public object SelectImageList
        {
            get { return selectImageList; }
            set { selectImageList = value; StructureChanged(false); }
        }

        /// <summary>Row height in pixels; -1 (the default) follows the font.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; StructureChanged(false); }
        }

        private int RowH => rowHeight > 0 ? rowHeight : Font.Height + 5;
        private int HeaderH => OptionsView.ShowColumns ? RowH + 2 : 0;
        /// <summary>
        /// Only a WinForms ImageList is used here; DevExpress also accepts an ImageCollection or
        /// SvgImageCollection, which this stub treats as having no images at all.
        /// </summary>
        private ImageList Images => selectImageList as ImageList;

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; if (IsHandleCreated) RecreateHandle(); }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Every style but NoBorder gets the same one-pixel window frame here, whereas
                // DevExpress draws the BorderStyles values each in its own way (flat, 3D,
                // skinned).
                if (borderStyle != BorderStyles.NoBorder)
                    cp.Style |= 0x00800000;     // WS_BORDER: a one-pixel frame outside the client area
                return cp;
            }
        }

        /// <summary>Setting it selects the node alone (keeps the selection when set to null).</summary>
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (value != null && !(value.Selected && Selection.Count == 1))
                    Selection.Set(new List<TreeListNode> { value });
                SetFocused(value);
            }
        }

        private void SetFocused(TreeListNode node)
        {
            focusedNode = node;
            Invalidate();
        }

        protected virtual TreeListHandler CreateHandler() => new TreeListHandler(this);
        protected TreeListHandler Handler => handler ?? (handler = CreateHandler());

        /// <summary>
        /// BeginInit does nothing in this stub, so changes made before EndInit still invalidate and
        /// take effect as they are made; DevExpress defers that work until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() => StructureChanged(false);

        /// <summary>nodeData is an object[] of column values, or the first column's value.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, parentNode);
            if (nodeData is object[] values)
                for (int i = 0; i < values.Length; i++)
                    node.SetValue(i, values[i]);
            else if (nodeData != null)
                node.SetValue(0, nodeData);
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            StructureChanged(true);
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
                return;
            (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).Remove(node);
            NodeRemoved(node);
            StructureChanged(false);
        }

        public void ClearNodes() => Nodes.Clear();

        /// <summary>Makes source the last child of destination (null: the root). Refuses a move
        /// onto itself or below itself.</summary>
        public bool MoveNode(TreeListNode source, TreeListNode destination)
        {
            if (source == null || source == destination || source.IsAncestorOf(destination))
                return false;
            (source.ParentNode == null ? Nodes : source.ParentNode.Nodes).Remove(source);
            (destination == null ? Nodes : destination.Nodes).Add(source);
            StructureChanged(true);
            return true;
        }

        internal void NodeRemoved(TreeListNode node)
        {
            bool Gone(TreeListNode n) => n == node || node.IsAncestorOf(n);
            if (Selection.Any(Gone))
                Selection.Set(Selection.Where(n => !Gone(n)).ToList());
            if (focusedNode != null && Gone(focusedNode))
                SetFocused(null);
        }

        // ---- sorting: by the first column with a SortOrder, at every level ----

        public void BeginSort() => sortLocked = true;

        public void EndSort()
        {
            sortLocked = false;
            SortChanged();
        }

        internal void SortChanged()
        {
            StructureChanged(true);
            ApplySort();
        }

        private void ApplySort()
        {
            if (!sortDirty || sortLocked)
                return;
            sortDirty = false;
            // Only the first column in collection order with a SortOrder decides the order;
            // DevExpress can sort by several columns at once, ranked by each column's SortIndex.
            var column = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (column != null)
                Sort(Nodes, new NodeComparer { Tree = this, Column = column });
        }

        private static void Sort(TreeListNodes nodes, IComparer<TreeListNode> comparer)
        {
            nodes.List = nodes.List.OrderBy(n => n, comparer).ToList();
            foreach (var node in nodes.List)
                Sort(node.Nodes, comparer);
        }

        private class NodeComparer : IComparer<TreeListNode>
        {
            public TreeList Tree;
            public TreeListColumn Column;

            public int Compare(TreeListNode a, TreeListNode b)
            {
                int index = Column.AbsoluteIndex;
                var e = new CompareNodeValuesEventArgs(a, b, Column, Comparer.Default.Compare(a[index], b[index]));
                if (Column.SortMode == XtraGrid.ColumnSortMode.Custom)
                    Tree.CompareNodeValues?.Invoke(Tree, e);
                return Column.SortOrder == SortOrder.Descending ? -e.Result : e.Result;
            }
        }

        // ---- layout: the shown rows are the expanded part of the tree, rebuilt when changed ----

        /// <summary>Any change of nodes, values, expansion or sizes; resort says the order may
        /// have to change too.</summary>
        internal void StructureChanged(bool resort)
        {
            sortDirty |= resort;
            rowsDirty = true;
            Invalidate();
        }

        private List<TreeListNode> Rows
        {
            get
            {
                ApplySort();
                if (rowsDirty)
                {
                    rowsDirty = false;
                    rows = new List<TreeListNode>();
                    AddRows(Nodes);
                }
                LayoutScrollBars();
                return rows;
            }
        }

        /// <summary>Shows a scrollbar for each way the rows or columns overflow. Columns are
        /// measured against the whole client width, so one sized to the client (IkTreeView) brings
        /// no horizontal bar; its end may then lie under the vertical bar.</summary>
        private void LayoutScrollBars()
        {
            int bw = SystemInformation.VerticalScrollBarWidth, bh = SystemInformation.HorizontalScrollBarHeight;
            int height = rows.Count * RowH, width = OptionsView.AutoWidth ? 0 : VisibleColumns.Sum(c => c.Width);
            bool v = height > ClientSize.Height - HeaderH, h = width > ClientSize.Width;
            v |= h && height > ClientSize.Height - HeaderH - bh;
            ViewSize = new Size(ClientSize.Width - (v ? bw : 0), ClientSize.Height - HeaderH - (h ? bh : 0));
            SetBar(vbar, v, new Rectangle(ClientSize.Width - bw, 0, bw, ClientSize.Height - (h ? bh : 0)), height, ViewSize.Height);
            SetBar(hbar, h, new Rectangle(0, ClientSize.Height - bh, ViewSize.Width, bh), width, ViewSize.Width);
        }

        private void SetBar(ScrollBar bar, bool visible, Rectangle bounds, int content, int view)
        {
            bar.Visible = visible;
            if (!visible)
                return;
            bar.Bounds = bounds;
            bar.Maximum = content - 1;
            bar.LargeChange = Math.Max(1, view);
            bar.SmallChange = RowH;
            ScrollTo(bar, bar.Value);
        }

        private static void ScrollTo(ScrollBar bar, int value) =>
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum - bar.LargeChange + 1));

        private Size ViewSize;
        private int ScrollX => hbar.Visible ? hbar.Value : 0;
        private int ScrollY => vbar.Visible ? vbar.Value : 0;

        private void AddRows(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                rows.Add(node);
                if (node.Expanded)
                    AddRows(node.Nodes);
            }
        }

        private List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).ToList();

        /// <summary>With AutoWidth the columns share the client width in proportion.</summary>
        private int[] ColumnWidths()
        {
            var widths = VisibleColumns.Select(c => c.Width).ToArray();
            int sum = widths.Sum();
            if (OptionsView.AutoWidth && sum > 0)
                for (int i = 0, left = ViewSize.Width; i < widths.Length; i++)
                {
                    int w = i == widths.Length - 1 ? left : widths[i] * ViewSize.Width / sum;
                    left -= w;
                    widths[i] = w;
                }
            return widths;
        }

        private int RowTop(int index) => HeaderH + index * RowH - ScrollY;

        /// <summary>Where the node's text starts inside the first column: levels, then image.</summary>
        private int TextIndent(TreeListNode node) => NodeIndent(node) + (Images != null ? Images.ImageSize.Width + 3 : 0);

        private int NodeIndent(TreeListNode node) => (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent;

        internal Rectangle RowBounds(TreeListNode node)
        {
            int i = Rows.IndexOf(node);
            if (i < 0)
                return Rectangle.Empty;
            return new Rectangle(-ScrollX, RowTop(i), ColumnWidths().Sum(), RowH);
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var hit = new TreeListHitInfo();
            var list = Rows;
            // Only the node and the expand-button flag are set, and a point in the header gives no
            // node; DevExpress also reports the column and the kind of element hit, header cells
            // included.
            if (point.Y < HeaderH)
                return hit;
            int i = (point.Y - HeaderH + ScrollY) / RowH;
            if (i < 0 || i >= list.Count)
                return hit;
            hit.Node = list[i];
            int x = point.X + ScrollX, indent = NodeIndent(hit.Node);
            hit.OnButton = OptionsView.ShowButtons && hit.Node.HasChildren && x >= indent - Indent && x < indent;
            return hit;
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            for (var p = node?.ParentNode; p != null; p = p.ParentNode)
                p.Expanded = true;
            int i = Rows.IndexOf(node);
            if (i < 0)
                return;
            int top = i * RowH;
            if (top < ScrollY)
                ScrollTo(vbar, top);
            else if (top + RowH > ScrollY + ViewSize.Height)
                ScrollTo(vbar, top + RowH - ViewSize.Height);
        }

        /// <summary>Each visible column gets the width of its widest shown cell.</summary>
        public void BestFitColumns()
        {
            var columns = VisibleColumns;
            for (int c = 0; c < columns.Count; c++)
            {
                var column = columns[c];
                int width = OptionsView.ShowColumns ? TextWidth(column.Caption) : 20;
                foreach (var node in Rows)
                    width = Math.Max(width, (c == 0 ? TextIndent(node) : 0) + TextWidth(node[column.AbsoluteIndex]));
                column.Width = width + 8;
            }
        }

        private int TextWidth(object value) => TextRenderer.MeasureText(value?.ToString() ?? "", Font).Width;

        // ---- painting ----

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting uses fixed system colors and plain lines, ignoring the appearance settings
            // and skins that DevExpress draws with.
            var g = e.Graphics;
            var list = Rows;
            var columns = VisibleColumns;
            var widths = ColumnWidths();
            int rh = RowH, sx = -ScrollX;
            int first = Math.Max(0, (e.ClipRectangle.Top - RowTop(0)) / rh);
            int last = Math.Min(list.Count - 1, (e.ClipRectangle.Bottom - RowTop(0)) / rh);
            using (var linePen = new Pen(SystemColors.ControlLight))
            {
                for (int i = first; i <= last; i++)
                    PaintRow(g, list[i], RowTop(i), sx, columns, widths, linePen);
                if (OptionsView.ShowColumns)
                {
                    g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderH);
                    for (int c = 0, x = sx; c < columns.Count; x += widths[c++])
                    {
                        var cell = new Rectangle(x, 0, widths[c], HeaderH);
                        ControlPaint.DrawBorder3D(g, cell, Border3DStyle.Etched);
                        DrawText(g, columns[c].Caption, cell, ForeColor);
                    }
                }
            }
            base.OnPaint(e);
        }

        private void PaintRow(Graphics g, TreeListNode node, int y, int x, List<TreeListColumn> columns, int[] widths, Pen linePen)
        {
            int rh = RowH, total = widths.Sum(), indent = NodeIndent(node);
            bool lit = OptionsSelection.MultiSelect ? node.Selected
                : node == focusedNode && OptionsSelection.EnableAppearanceFocusedRow;
            if (lit)
                g.FillRectangle(SystemBrushes.Highlight, x + indent, y, total - indent, rh);
            var color = lit ? SystemColors.HighlightText : ForeColor;
            for (int c = 0, left = x; c < columns.Count; left += widths[c++])
            {
                var cell = new Rectangle(left, y, widths[c], rh);
                if (c == 0)
                {
                    if (OptionsView.ShowButtons && node.HasChildren && indent >= Indent)
                        PaintButton(g, left + indent - Indent / 2 - 1, y + rh / 2, node.Expanded);
                    var images = Images;
                    int index = node == focusedNode ? node.SelectImageIndex : node.ImageIndex;
                    if (images != null && index >= 0 && index < images.Images.Count)
                        g.DrawImage(images.Images[index], left + indent + 1, y + (rh - images.ImageSize.Height) / 2,
                            images.ImageSize.Width, images.ImageSize.Height);
                    cell = Rectangle.FromLTRB(left + TextIndent(node), y, cell.Right, cell.Bottom);
                }
                DrawText(g, node[columns[c].AbsoluteIndex]?.ToString(), cell, color);
                if (OptionsView.ShowVertLines)
                    g.DrawLine(linePen, left + widths[c] - 1, y, left + widths[c] - 1, y + rh - 1);
            }
            if (OptionsView.ShowHorzLines)
                g.DrawLine(linePen, x, y + rh - 1, x + total, y + rh - 1);
        }

        private void PaintButton(Graphics g, int cx, int cy, bool expanded)
        {
            g.FillRectangle(SystemBrushes.Window, cx - 4, cy - 4, 8, 8);
            g.DrawRectangle(SystemPens.ControlDark, cx - 4, cy - 4, 8, 8);
            g.DrawLine(SystemPens.ControlText, cx - 2, cy, cx + 2, cy);
            if (!expanded)
                g.DrawLine(SystemPens.ControlText, cx, cy - 2, cx, cy + 2);
        }

        private void DrawText(Graphics g, string text, Rectangle cell, Color color)
        {
            cell.Inflate(-2, 0);
            TextRenderer.DrawText(g, text, Font, cell, color, TextFormatFlags.VerticalCenter |
                TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (vbar.Visible)
                ScrollTo(vbar, vbar.Value - e.Delta / 120 * 3 * RowH);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns != null)    // null while the base constructor sizes the control
                LayoutScrollBars();
        }

        // ---- mouse and keys: presses go through the handler's states ----

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Handler.MouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Handler.MouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Handler.MouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            Handler.LostCapture();
            base.OnMouseCaptureChanged(e);
        }

        // ---- a node drag: the handler leaves its end here for the drop ----

        internal DragAction DragAction;
        internal Action<DragDropEffects> DragEnd;

        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
        {
            base.OnQueryContinueDrag(e);
            DragAction = e.Action;
        }

        /// <summary>The DragDrop handlers run first, then the node drag ends.</summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            EndDrag(e.Effect);
        }

        internal void EndDrag(DragDropEffects effect)
        {
            var end = DragEnd;
            DragEnd = null;
            end?.Invoke(effect);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            var hit = CalcHitInfo(PointToClient(MousePosition));
            if (OptionsBehavior.AllowExpandOnDblClick && hit.Node != null && !hit.OnButton)
                hit.Node.Expanded = !hit.Node.Expanded;
            base.OnDoubleClick(e);
        }

        internal void SelectByClick(TreeListNode node, Keys modifiers)
        {
            bool multi = OptionsSelection.MultiSelect;
            if (multi && (modifiers & Keys.Control) != 0)
                node.Selected = !node.Selected;
            else if (multi && (modifiers & Keys.Shift) != 0 && Rows.Contains(focusedNode))
            {
                int a = rows.IndexOf(focusedNode), b = rows.IndexOf(node);
                Selection.Set(rows.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1));
            }
            else if (!(multi && node.Selected && OptionsBehavior.KeepSelectedOnClick))
            {
                FocusedNode = node;
                return;
            }
            SetFocused(node);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        /// <summary>Up and Down move the focus; Left collapses or goes to the parent, Right expands.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only the four arrow keys act here; DevExpress also moves the focus with Home, End,
            // Page Up and Page Down.
            base.OnKeyDown(e);
            var node = focusedNode;
            int i = Rows.IndexOf(node);
            if (e.KeyCode == Keys.Up && i > 0 || e.KeyCode == Keys.Down && i + 1 < rows.Count)
                node = rows[e.KeyCode == Keys.Up ? i - 1 : i + 1];
            else if (e.KeyCode == Keys.Down && i < 0 && rows.Count > 0)
                node = rows[0];
            else if (e.KeyCode == Keys.Left && node != null && !node.Expanded)
                node = node.ParentNode ?? node;
            else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) && node != null)
                node.Expanded = e.KeyCode == Keys.Right;
            if (node != focusedNode)
            {
                FocusedNode = node;
                MakeNodeVisible(node);
            }
        }

        // ---- events raised for the nodes and the handler ----

        internal void RaiseExpandChanged(TreeListNode node) =>
            (node.Expanded ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));

        internal void RaiseBeforeDragNode(BeforeDragNodeEventArgs e) => BeforeDragNode?.Invoke(this, e);
        internal void RaiseAfterDragNode(NodeEventArgs e) => AfterDragNode?.Invoke(this, e);
        internal void RaiseCalcNodeDragImageIndex(CalcNodeDragImageIndexEventArgs e) => CalcNodeDragImageIndex?.Invoke(this, e);
    }
}
