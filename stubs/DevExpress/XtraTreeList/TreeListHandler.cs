// Stand-in for DevExpress (not served by any registry): the tree list's mouse handler, a small
// state machine (regular, node pressed, node dragging) whose states a subclass may replace.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListHandler
    {
        private TreeListControlState state;

        public TreeListHandler(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; }
        public TreeListControlState State => state ?? (state = CreateState(TreeListState.Regular));

        internal TreeListNode PressedNode;
        internal Point PressedPoint;

        protected virtual TreeListControlState CreateState(TreeListState state)
        {
            switch (state)
            {
                case TreeListState.NodePressed: return new NodePressedState(this);
                case TreeListState.NodeDragging: return new NodeDraggingState(this);
                default: return new RegularState(this);
            }
        }

        public void SetControlState(TreeListState newState)
        {
            state = CreateState(newState);
            state.Enter();
        }

        internal void MouseDown(MouseEventArgs e) => State.MouseDown(e);
        internal void MouseMove(MouseEventArgs e) => State.MouseMove(e);
        internal void MouseUp(MouseEventArgs e) => State.MouseUp(e);
        internal void LostCapture() => State.LostCapture();

        public class TreeListControlState
        {
            public TreeListControlState(TreeListHandler handler) { Handler = handler; }

            public TreeListHandler Handler { get; }
            public TreeList TreeList => Handler.TreeList;

            /// <summary>Whether losing the mouse capture drops back to the regular state.</summary>
            protected virtual bool CanSetNormalStateOnLostCapture => false;

            internal virtual void Enter() { }
            internal virtual void MouseDown(MouseEventArgs e) { }
            internal virtual void MouseMove(MouseEventArgs e) { }
            internal virtual void MouseUp(MouseEventArgs e) { }

            internal void LostCapture()
            {
                if (CanSetNormalStateOnLostCapture && !TreeList.Capture)
                    Handler.SetControlState(TreeListState.Regular);
            }
        }

        /// <summary>A press focuses the tree, toggles an expand button, or selects (Ctrl adds or
        /// removes, Shift takes the range from the focused node) and waits for a drag.</summary>
        public class RegularState : TreeListControlState
        {
            public RegularState(TreeListHandler handler) : base(handler) { }

            internal override void MouseDown(MouseEventArgs e)
            {
                TreeList.Focus();
                var hit = TreeList.CalcHitInfo(e.Location);
                if (hit.Node == null || e.Button != MouseButtons.Left)
                    return;
                if (hit.OnButton)
                {
                    hit.Node.Expanded = !hit.Node.Expanded;
                    return;
                }
                TreeList.SelectByClick(hit.Node, Control.ModifierKeys);
                Handler.PressedNode = hit.Node;
                Handler.PressedPoint = e.Location;
                Handler.SetControlState(TreeListState.NodePressed);
            }
        }

        public class NodePressedState : TreeListControlState
        {
            public NodePressedState(TreeListHandler handler) : base(handler) { }

            internal override void MouseMove(MouseEventArgs e)
            {
                if ((e.Button & MouseButtons.Left) == 0)
                {
                    Handler.SetControlState(TreeListState.Regular);
                    return;
                }
                var drag = SystemInformation.DragSize;
                if (TreeList.OptionsBehavior.DragNodes && Handler.PressedNode.Selected &&
                    (Math.Abs(e.X - Handler.PressedPoint.X) > drag.Width || Math.Abs(e.Y - Handler.PressedPoint.Y) > drag.Height))
                    Handler.SetControlState(TreeListState.NodeDragging);
            }

            internal override void MouseUp(MouseEventArgs e)
            {
                Handler.SetControlState(TreeListState.Regular);
                var node = Handler.PressedNode;
                if (Control.ModifierKeys == Keys.None && TreeList.Selection.Count > 1 && node.TreeList == TreeList)
                    TreeList.FocusedNode = node;
            }
        }

        /// <summary>Runs one Control drag (DoDragDrop) of the pressed node, so the tree's own
        /// DragEnter/DragOver/DragDrop/QueryContinueDrag handlers decide where it goes;
        /// AfterDragNode follows the drop, or the cancel.</summary>
        public class NodeDraggingState : TreeListControlState
        {
            public NodeDraggingState(TreeListHandler handler) : base(handler) { }

            internal override void Enter()
            {
                var tree = TreeList;
                var node = Handler.PressedNode;
                tree.EndDrag(DragDropEffects.None);     // a drag whose drop never came
                var before = new BeforeDragNodeEventArgs(node);
                tree.RaiseBeforeDragNode(before);
                if (!before.CanDrag)
                {
                    Handler.SetControlState(TreeListState.Regular);
                    return;
                }
                tree.RaiseCalcNodeDragImageIndex(new CalcNodeDragImageIndexEventArgs(node));
                tree.AllowDrop = true;
                tree.DragAction = DragAction.Continue;
                tree.DragEnd = effect =>
                {
                    if (effect != DragDropEffects.None)
                    {
                        var point = tree.PointToClient(Control.MousePosition);
                        DoEndNodeDragging(point, tree.CalcHitInfo(point).Node, effect == DragDropEffects.Copy);
                    }
                    tree.RaiseAfterDragNode(new NodeEventArgs(node));
                };
                tree.DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
                // Under Mono a drop can come after DoDragDrop has returned; the tree's DragDrop
                // then ends the drag.
                if (tree.DragAction != DragAction.Drop)
                    tree.EndDrag(DragDropEffects.None);
                Handler.SetControlState(TreeListState.Regular);
            }

            /// <summary>After a drop: moves the dragged node under the node dropped on (or to the
            /// root). A subclass that moves nodes in its DragDrop handler overrides this.</summary>
            public virtual void DoEndNodeDragging(Point point, TreeListNode nodeTo, bool copy)
            {
                if (!copy)
                    TreeList.MoveNode(Handler.PressedNode, nodeTo);
            }
        }
    }
}
