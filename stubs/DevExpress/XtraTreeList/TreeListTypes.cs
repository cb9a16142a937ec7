// Stand-in for DevExpress (not served by any registry): the tree list's columns, option bags,
// selection, hit and row information, events and enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private int width = 100;
        private SortOrder sortOrder = SortOrder.None;
        internal TreeList TreeList;

        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        /// <summary>Visible columns show in collection order; VisibleIndex is kept but not used.</summary>
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public XtraGrid.ColumnSortMode SortMode { get; set; }

        /// <summary>Position in the tree's Columns, the index of this column's node values.</summary>
        internal int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);

        public int Width
        {
            get { return width; }
            set { width = Math.Max(1, value); TreeList?.StructureChanged(false); }
        }

        /// <summary>Setting it sorts every level at once, unless between BeginSort and EndSort.</summary>
        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; TreeList?.SortChanged(); }
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly TreeList treeList;
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();

        internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public int Count => list.Count;
        public TreeListColumn this[int index] => list[index];
        public int IndexOf(TreeListColumn column) => list.IndexOf(column);

        public void Add(TreeListColumn column)
        {
            column.TreeList = treeList;
            list.Add(column);
            treeList.StructureChanged(false);
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
    }

    public class RowsInfo
    {
        private readonly TreeList treeList;
        internal RowsInfo(TreeList treeList) { this.treeList = treeList; }

        /// <summary>A node not shown (collapsed away) gets empty bounds rather than null.</summary>
        public RowInfo this[TreeListNode node] => new RowInfo(treeList.RowBounds(node));
    }

    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList treeList) { RowsInfo = new RowsInfo(treeList); }
        public RowsInfo RowsInfo { get; }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum TreeListDragNodesMode { Standard, Advanced }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum TreeListState { Regular, NodePressed, NodeDragging }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool AllowExpandOnDblClick { get; set; } = true;
        /// <summary>Lets a press on a selected node and a move start a drag.</summary>
        public bool DragNodes { get; set; }
        /// <summary>A plain press on a node of a multi-selection keeps the selection (to drag it);
        /// the release without a drag then selects that node alone.</summary>
        public bool KeepSelectedOnClick { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool AllowGlyphSkinning { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }

    /// <summary>The selected nodes in the order they were selected.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private List<TreeListNode> list = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList) { this.treeList = treeList; }

        public int Count => list.Count;
        public TreeListNode this[int index] => list[index];
        public bool Contains(TreeListNode node) => list.Contains(node);

        /// <summary>Without MultiSelect the node replaces the selection.</summary>
        public void Add(TreeListNode node)
        {
            if (node == null || list.Contains(node))
                return;
            if (!treeList.OptionsSelection.MultiSelect)
                list.Clear();
            list.Add(node);
            treeList.Invalidate();
        }

        public void Remove(TreeListNode node)
        {
            if (list.Contains(node))
                Set(list.FindAll(n => n != node));
        }

        public void Clear()
        {
            if (list.Count > 0)
                Set(new List<TreeListNode>());
        }

        internal void Set(List<TreeListNode> nodes)
        {
            // A new list, so a foreach over the selection survives changes made inside it.
            list = nodes;
            treeList.Invalidate();
        }

        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        internal bool OnButton;
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { }
        public bool CanDrag { get; set; } = true;
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    /// <summary>Asks for the image shown beside the drag; the stand-in shows none whatever it is.</summary>
    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node) : base(node) { }
        public int ImageIndex { get; set; } = -1;
    }

    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    /// <summary>Raised for a column whose SortMode is Custom; Result comes in holding the plain
    /// comparison of the two values, as for ascending order.</summary>
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, TreeListColumn column, int result)
        {
            Node1 = node1;
            Node2 = node2;
            Column = column;
            Result = result;
        }

        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public TreeListColumn Column { get; }
        public int Result { get; set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
}
