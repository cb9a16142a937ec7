using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using IkGlobal.Resource;
using IkModel;
namespace IkControl
{
    public class IkProjectTree : IkTreeView
    {
        public delegate void LoadContextMenu(TreeListNode node, MouseEventArgs e);

        public event LoadContextMenu EhLoadContextMenu;

        private System.ComponentModel.IContainer components;

        internal void LoadContextMenuCaller(TreeListNode node, MouseEventArgs e)
        {
            if (EhLoadContextMenu != null)
                EhLoadContextMenu(node, e);
        }

        public IkProjectTree()
        {
            InitializeComponent();
            this.SelectImageList = IkImages.ImagesList;

            this.BeforeDragNode += IkKbTree_BeforeDragNode;
            this.AfterDragNode += IkKbTree_AfterDragNode;

            this.DragOver += IkKbTree_DragOver;
            this.DragEnter += IkKbTree_DragEnter;
            this.DragDrop += IkKbTree_DragDrop;
            this.QueryContinueDrag += IkKbTree_QueryContinueDrag;
            this.CalcNodeDragImageIndex += IkProjectTree_CalcNodeDragImageIndex;

            _draggedNodes = new List<TreeListNode>();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // IkKbTree
            // 
            this.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.Advanced;
            this.OptionsBehavior.Editable = false;
            this.OptionsView.AutoWidth = false;
            this.OptionsView.ShowColumns = false;
            this.OptionsView.ShowFocusedFrame = false;
            this.OptionsView.ShowHorzLines = false;
            this.OptionsView.ShowIndentAsRowStyle = true;
            this.OptionsView.ShowIndicator = false;
            this.OptionsView.ShowVertLines = false;
            this.RowHeight = 18;
            this.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.IkKbTree_AfterExpand);
            this.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.IkKbTree_AfterCollapse);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        public void Init()
        {
            OptionsBehavior.AllowExpandOnDblClick = false;
            OptionsBehavior.DragNodes = true;
            OptionsBehavior.Editable = false;
            OptionsSelection.EnableAppearanceFocusedRow = false;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.UserMouse, false);
            RowHeight = 18;
            BestFitVisibleOnly = true;
            OptionsBehavior.Editable = false;
            OptionsSelection.EnableAppearanceFocusedCell = false;
            OptionsSelection.EnableAppearanceFocusedRow = true;

            OptionsView.AutoWidth = false;
            OptionsView.ShowRoot = true;
            OptionsView.ShowButtons = true;
            OptionsView.ShowColumns = false;
            OptionsView.ShowFocusedFrame = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowIndentAsRowStyle = true;
            OptionsView.ShowIndicator = false;
            OptionsView.ShowVertLines = false;

            Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            CalcNodeDragImageIndex += IkProjectTree_CalcNodeDragImageIndex;
            CompareNodeValues += IkProjectTree_CompareNodeValues;

            Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            Columns[0].SortOrder = System.Windows.Forms.SortOrder.Ascending;

            OptionsSelection.MultiSelect = true;
            OptionsBehavior.KeepSelectedOnClick = true;
        }

        private void IkProjectTree_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            e.ImageIndex = -1;
        }

        private void IkKbTree_AfterExpand(object sender, NodeEventArgs e)
        {
            e.Node.ImageIndex = e.Node.SelectImageIndex = 24;
        }

        private void IkKbTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            e.Node.ImageIndex = e.Node.SelectImageIndex = 15;
        }

        private void IkKbTree_AfterDragNode(object sender, NodeEventArgs e)
        {
            QuitDragDrop();
        }

        private void IkKbTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            _draggedNodes.Clear();
            foreach (TreeListNode selectedNode in Selection)
                _draggedNodes.Add(selectedNode);
            _originParentNode = Selection[0].ParentNode;
            e.CanDrag = CanDrag();
        }

        private void IkKbTree_DragOver(object sender, DragEventArgs e)
        {
            UpdateDraggingUi(e);
        }

        private void IkKbTree_DragEnter(object sender, DragEventArgs e)
        {
            UpdateDraggingUi(e);
        }

        private void IkKbTree_DragDrop(object sender, DragEventArgs e)
        {
            // Get the hit information
            var hitInfo = this.CalcHitInfo(PointToClient(new Point(e.X, e.Y)));

            // Get the node over which the cursor is at present
            var overNode = hitInfo.Node;
            if (CanDragOver(overNode, _draggedNodes))
            {
                e.Effect = DragDropEffects.Move;
                InternalDragDropCaller(_draggedNodes, overNode, _originParentNode);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            QuitDragDrop();
        }

        private void IkKbTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (MouseButtons != MouseButtons.Left)
            {
                if (!this.Focused)
                {
                    e.Action = DragAction.Cancel;
                    SwitchHighLightDragOverNode(null, null);
                }
                else
                {
                    Point clientPoint = PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                    TreeListHitInfo hitInfo = CalcHitInfo(clientPoint);
                    if (!CanDragOver(hitInfo.Node, _draggedNodes))
                    {                       
                        e.Action = DragAction.Cancel;
                        SwitchHighLightDragOverNode(null, null);
                    }
                    else
                    {
                        e.Action = DragAction.Drop;
                    }
                }
            }
            else
            {
                if (e.Action == DragAction.Cancel)
                {
                    SwitchHighLightDragOverNode(null, null);
                }
            }
        }

        private void UpdateDraggingUi(DragEventArgs e)
        {
            Point clientPoint = PointToClient(new Point(e.X, e.Y));
            TreeListHitInfo hitInfo = CalcHitInfo(clientPoint);
            SwitchHighLightDragOverNode(hitInfo.Node, _draggedNodes);
            if (CanDragOver(hitInfo.Node, _draggedNodes))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private TreeListNode _previousOverNode;
        private TreeListNode _originParentNode;
        private void SwitchHighLightDragOverNode(TreeListNode overNode, List<TreeListNode> scrNodes)
        {
            if (_previousOverNode != null)
            {
                _previousOverNode.Selected = false;

                DevExpress.XtraTreeList.ViewInfo.RowInfo row = this.ViewInfo.RowsInfo[_previousOverNode];
                Rectangle drawnRange = row.Bounds;
                drawnRange.Width = drawnRange.X + drawnRange.Width;
                drawnRange.X = 0;
                Invalidate(drawnRange);
            }

            if (overNode != null && scrNodes != null && !scrNodes.Contains(overNode))
            {
                overNode.Selected = true;
                DevExpress.XtraTreeList.ViewInfo.RowInfo row = this.ViewInfo.RowsInfo[overNode];
                Rectangle drawnRange = row.Bounds;
                drawnRange.Width = drawnRange.X + drawnRange.Width;
                drawnRange.X = 0;
                Invalidate(drawnRange);
                _previousOverNode = overNode;
            }
            else
            {
                _previousOverNode = null;
            }
        }

        private void QuitDragDrop()
        {
            SwitchHighLightDragOverNode(null, null);
            _previousOverNode = null;
            _originParentNode = null;
        }


        private void IkProjectTree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            int key1 = GetCompareValue(e.Node1);
            int key2 = GetCompareValue(e.Node2);
            if (ReferenceEquals(e.Node1, e.Node2))
            {
                e.Result = 0;
            }
            else if (key1 == key2)
            {
                string v1 = (e.Node1[0] == null) ? "" : e.Node1[0].ToString();
                string v2 = (e.Node2[0] == null) ? "" : e.Node2[0].ToString();
                e.Result = string.Compare(v1, v2);
            }
            else
            {
                e.Result = (key1 < key2) ? 1 : -1;
            }
        }

        private int GetCompareValue(TreeListNode node)
        {
            if (node.Tag is IkFold)
                return 1000;
            else if (node.Tag is IkFile)
                return 900;
            else
                return 0;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            MouseEventArgs me = (MouseEventArgs)e;
            TreeListHitInfo hi = CalcHitInfo(new Point(me.X, me.Y));
            if (hi.Node != null)
            {
                if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    if ((ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        Selection.Clear();
                        Selection.Add(hi.Node);
                        FocusedNode = hi.Node;
                    }
                }
            }
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeListHitInfo hi = CalcHitInfo(new Point(e.X, e.Y));
            TreeListNode node = hi.Node;
            if (e.Button == MouseButtons.Right)
            {
                if ((node != null) && !(node.Selected))
                {
                    Selection.Clear();
                    FocusedNode = node;
                    Selection.Add(node);
                }

                LoadContextMenuCaller(node, e);
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (node != null)
                {
                    if (((ModifierKeys & Keys.Shift) == Keys.Shift) ||
                        ((ModifierKeys & Keys.Control) == Keys.Control))
                    {
                        if (Selection.Count > 1)
                        {
                            if (Selection[0].ParentNode != node.ParentNode)
                            {
                                Selection.Clear();
                                FocusedNode = node;
                                Selection.Add(node);
                            }
                            else if (node.ParentNode != null)
                            {
                                foreach (TreeListNode selectedNode in node.ParentNode.Nodes)
                                {
                                    if (selectedNode.Selected)
                                    {
                                        UnselectedSubNode(selectedNode);
                                    }
                                }
                            }
                            else
                            {
                                foreach (TreeListNode selectedNode in Nodes)
                                {
                                    if (selectedNode.Selected)
                                    {
                                        UnselectedSubNode(selectedNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override DevExpress.XtraTreeList.Handler.TreeListHandler CreateHandler()
        {
            return new IkTreeViewHandler(this);
        }

        public string GetFullPath(TreeListNode node)
        {
            string fullPath = node[0].ToString();
            node = node.ParentNode;
            while (node != null)
            {
                fullPath = node[0] + "\\" + fullPath;
                node = node.ParentNode;
            }
            return fullPath;
        }


        public List<TreeListNode> GetAllDescentNode(List<TreeListNode> nodes)
        {            
            List<TreeListNode> retList = new List<TreeListNode>();
            retList.AddRange(nodes);

            for (int i = 0; i < nodes.Count; i++)
            {
                GetAllDescentNode(retList, nodes[i]);
            }

            return retList;
        }

        private void GetAllDescentNode(List<TreeListNode> nodes, TreeListNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                nodes.Add(node.Nodes[i]);
                GetAllDescentNode(nodes, node.Nodes[i]);
            }
        }


        public void FillTree(IkProject project)
        {
            IOrderedEnumerable<IkFold> orderedFolds = project.Folds.OrderBy(p => p.Option.Name);
            IOrderedEnumerable<IkUserFile> orderedFiles = project.Files.OrderBy(p => p.Option.Name);

            var folds = orderedFolds.ToList();
            var files = orderedFiles.ToList();

            Nodes.Clear();

            for (int i = 0; i < folds.Count; i++)
            {
                var fold = folds[i];
                fold.Node = Insert(null, fold, fold.Option.Name);
                FillSubTree(fold.Node, fold);
            }

            for (int i = 0; i < files.Count; i++)
            {
                var file = files[i];
                file.Node = Insert(null, file, file.Option.Name);
            }
        }

        public void FillSubTree(TreeListNode parentNode, IkFold fold)
        {
            IOrderedEnumerable<IkFold> orderedFolds = fold.Folds.OrderBy(p => p.Option.Name);
            IOrderedEnumerable<IkUserFile> orderedFiles = fold.Files.OrderBy(p => p.Option.Name);

            var folds = orderedFolds.ToList();
            var files = orderedFiles.ToList();

            for (int i = 0; i < folds.Count; i++)
            {
                var subFold = folds[i];
                subFold.Node = Insert(parentNode, subFold, subFold.Option.Name);
                FillSubTree(subFold.Node, subFold);
            }

            for (int i = 0; i < files.Count; i++)
            {
                var file = files[i];
                file.Node = Insert(parentNode, file, file.Option.Name);
            }
        }

        public void RemoveNode(IkItemBase modelObj)
        {
            DeleteNode(modelObj.Node);
        }
        public TreeListNode Insert(TreeListNode parentNode, IkItemBase modelObj, string caption)
        {
            TreeListNode node = AppendNode(null, parentNode);
            node[0] = caption;
            node.Tag = modelObj;
            node.ImageIndex = node.SelectImageIndex = GetImageIndex(modelObj);
            return node;
        }

        private int GetImageIndex(IkItemBase modelObj)
        {
            switch (modelObj.Option.ItemType)
            {
                case IkItemType.Ids.OpGenerate:
                    return 9;
                case IkItemType.Ids.AssistImport:
                    return 1;
                case IkItemType.Ids.OpConvert:
                    return 14;
                case IkItemType.Ids.DiagNormal:
                    return 11;
                case IkItemType.Ids.Document:
                    return 13;
                case IkItemType.Ids.Folder:
                    return 15;
                default:
                    return -1;
            }
        }

        private void UnselectedSubNode(TreeListNode root)
        {
            foreach (TreeListNode node in root.Nodes)
            {
                if (node.Selected)
                {
                    node.Selected = false;
                    UnselectedSubNode(node);
                }
            }
        }

        #region 拖拽边界

        /// <summary>
        ///  内部拖拽事件接口
        /// </summary>
        /// <param name="dragNodes">被拖拽的节点集</param>
        /// <param name="overNode">拖拽目标节点</param>
        /// <param name="originParentNode">拖拽前父节点</param>
        public delegate void InternalDragDrop(List<TreeListNode> dragNodes, TreeListNode overNode, TreeListNode originParentNode);

        /// <summary>
        /// 内部拖拽事件
        /// </summary>
        public event InternalDragDrop EhInternalDragDrop;

        /// <summary>
        /// 拖拽节点
        /// </summary>
        private List<TreeListNode> _draggedNodes;

        internal void InternalDragDropCaller(List<TreeListNode> dragNodes, TreeListNode overNode, TreeListNode originParentNode)
        {
            if (EhInternalDragDrop != null)
                EhInternalDragDrop(dragNodes, overNode, originParentNode);
        }

        public bool CanDrag()
        {
            foreach (TreeListNode node in Selection)
            {
                if (!CanDrag(node))
                    return false;
            }
            return true;
        }

        public bool CanDrag(TreeListNode node)
        {
            return true;
        }

        public bool CanDragOver(TreeListNode overNode)
        {
            foreach (TreeListNode node in Selection)
            {
                if (ReferenceEquals(node, overNode))
                    continue;

                if (!CanDragOver(overNode, node))
                    return false;
            }

            return true;
        }

        public bool CanDragOver(TreeListNode overNode, List<TreeListNode> scrNodes)
        {
            if (_draggedNodes.Contains(overNode))
                return false;

            foreach (var node in scrNodes)
            {
                if (ReferenceEquals(node, overNode))
                    continue;

                if (!CanDragOver(overNode, node))
                    return false;
            }

            return true;
        }

        public bool CanDragOver(TreeListNode overNode, TreeListNode dragNode)
        {
            if (ReferenceEquals(overNode, dragNode.ParentNode))
            {
                return false;
            }

            // 拖拽到根目录
            if (overNode == null)
            {
                return true;
            }

            // 拖拽到子节点
            if (overNode.Tag is IkFold)
            {
                TreeListNode node = overNode.ParentNode;
                while (!Equals(node, null))
                {
                    if (ReferenceEquals(node, dragNode))
                    {
                        return false;
                    }
                    node = node.ParentNode;
                }
                return IsDropableNode(overNode, dragNode);
            }
            return false;
        }

        private bool IsDropableNode(TreeListNode overNode, TreeListNode dropNode)
        {
            if (overNode == null || dropNode == null)
            {
                return false;
            }
            if (overNode.Tag is IkFold)
                return true;
            return false;
        }
        #endregion

        public string OutputXml()
        {
            string tab = "	";
            StringBuilder sb = new StringBuilder(5120);

            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
            sb.Append("<DataTree>\r\n");

            for (int rootIdx = 0; rootIdx < Nodes.Count; rootIdx++)
            {
                TreeListNode root = Nodes[rootIdx];
                if(root.Tag is IkUserFile)
                {
                    IkUserFile file = root.Tag as IkUserFile;
                    sb.Append(tab + "<BaseFile Caption='" + IkGlobal.IkText.FormatValueByXMLKeyWord(file.Option.Name) + "' FullName='" + file.Data.Name + "' />\r\n");
                }
                else if(root.Tag is IkFold)
                {
                    IkFold fold = root.Tag as IkFold;
                    sb.Append(tab + "<BaseFold Caption='" + IkGlobal.IkText.FormatValueByXMLKeyWord(fold.Option.Name) + "' FullName='" + fold.Data.Name + "' >\r\n");
                    OutputXml(sb, root, tab + "	");
                    sb.Append(tab + "</BaseFold>\r\n");
                }
            }

            sb.Append("</DataTree>\r\n");
            return sb.ToString();
        }

        private void OutputXml(StringBuilder text, TreeListNode parentNode, string tabs)
        {
            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                TreeListNode node = parentNode.Nodes[i];
                if (node.Tag is IkUserFile)
                {
                    IkUserFile file = node.Tag as IkUserFile;
                    text.Append(tabs + "<BaseFile Caption='" + IkGlobal.IkText.FormatValueByXMLKeyWord(file.Option.Name) + "' FullName='" + file.Data.Name + "' />\r\n");
                }
                else if (node.Tag is IkFold)
                {
                    IkFold fold = node.Tag as IkFold;
                    text.Append(tabs + "<BaseFold Caption='" + IkGlobal.IkText.FormatValueByXMLKeyWord(fold.Option.Name) + "' FullName='" + fold.Data.Name + "' >\r\n");
                    OutputXml(text, node, tabs + "	");
                    text.Append(tabs + "</BaseFold>\r\n");
                }
            }
        }
    }
}
