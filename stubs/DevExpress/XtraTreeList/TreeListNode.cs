// Stand-in for DevExpress (not served by any registry): tree list nodes and their collections.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly List<object> values = new List<object>();
        private int imageIndex = -1, selectImageIndex = -1;
        private bool expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent)
        {
            TreeList = treeList;
            ParentNode = parent;
            Nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        /// <summary>
        /// Read-only here and true only while child nodes exist, so a leaf shows no button and
        /// cannot expand; DevExpress lets HasChildren be set, so that an expand button can show
        /// before the children are loaded.
        /// </summary>
        public bool HasChildren => Nodes.Count > 0;

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>The value of the column at this index; column 0 is the caption.</summary>
        public object this[int columnIndex]
        {
            get { return GetValue(columnIndex); }
            set { SetValue(columnIndex, value); }
        }

        internal object GetValue(int columnIndex) => columnIndex < values.Count ? values[columnIndex] : null;

        public void SetValue(int columnIndex, object value)
        {
            while (values.Count <= columnIndex)
                values.Add(null);
            values[columnIndex] = value;
            TreeList.StructureChanged(true);
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; TreeList.Invalidate(); }
        }

        /// <summary>The image drawn while the node is focused.</summary>
        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; TreeList.Invalidate(); }
        }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set
            {
                if (value)
                    TreeList.Selection.Add(this);
                else
                    TreeList.Selection.Remove(this);
            }
        }

        /// <summary>A node without children stays collapsed, and raises no expand event.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded || (value && !HasChildren))
                    return;
                expanded = value;
                TreeList.StructureChanged(false);
                TreeList.RaiseExpandChanged(this);
            }
        }

        internal bool IsAncestorOf(TreeListNode node)
        {
            for (var p = node?.ParentNode; p != null; p = p.ParentNode)
                if (p == this)
                    return true;
            return false;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode owner;
        // Replaced, not changed in place, when sorted, so a caller's running foreach is not broken.
        internal List<TreeListNode> List = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode owner)
        {
            this.treeList = treeList;
            this.owner = owner;
        }

        public int Count => List.Count;
        public TreeListNode this[int index] => List[index];

        public void Clear()
        {
            var removed = List;
            List = new List<TreeListNode>();
            foreach (var node in removed)
                treeList.NodeRemoved(node);
            treeList.StructureChanged(false);
        }

        internal void Add(TreeListNode node)
        {
            node.ParentNode = owner;
            List.Add(node);
        }

        internal void Remove(TreeListNode node) => List = List.FindAll(n => n != node);

        public IEnumerator<TreeListNode> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
