/*
 * Customizes DevExpress tree lists. IkTreeViewHandler supplies its own node-dragging and
 * node-pressed states, which fall back to normal state when mouse capture is lost; the dragging
 * state also makes finishing a drag do nothing. IkListView is a read-only list that shows column
 * headers. IkTreeView is a read-only, headerless tree with one column that is refitted to the
 * client width on every resize.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using System.Drawing;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace IkControl
{
    public class IkTreeViewHandler : DevExpress.XtraTreeList.Handler.TreeListHandler
    {
        public IkTreeViewHandler(TreeList treeList) : base( treeList )
        {
        }
        /// <summary>
        /// Only the node-dragging and node-pressed states are replaced; every other state comes
        /// from the base handler.
        /// </summary>
        protected override DevExpress.XtraTreeList.Handler.TreeListHandler.TreeListControlState CreateState(TreeListState state)
        {
            TreeListHandler.TreeListControlState e = null;
            if (state == TreeListState.NodeDragging)
            {
                e = new IkNodeDraggingState(this);
            }
            else if (state == TreeListState.NodePressed)
            {
                e = new IkNodePressedState(this);
            }
            else
            {
                e = base.CreateState(state);
            }
            return e;
        }

        public class IkNodeDraggingState : DevExpress.XtraTreeList.Handler.TreeListHandler.NodeDraggingState
        {
            public IkNodeDraggingState(DevExpress.XtraTreeList.Handler.TreeListHandler handler) : base(handler)
            {
            }
            protected override bool CanSetNormalStateOnLostCapture
            {
                get
                {
                    // Returning true lets the control go back to normal state if mouse capture is
                    // lost during a drag.
                    return true;
                }
            }
            /// <summary>
            /// The body is empty, so ending a drag neither moves nor copies the node.
            /// </summary>
            public override void DoEndNodeDragging(Point point, DevExpress.XtraTreeList.Nodes.TreeListNode nodeTo, bool copy)
            {
            }
        }

        public class IkNodePressedState : DevExpress.XtraTreeList.Handler.TreeListHandler.NodePressedState
        {
            public IkNodePressedState(DevExpress.XtraTreeList.Handler.TreeListHandler handler) : base(handler)
            {
            }
            protected override bool CanSetNormalStateOnLostCapture
            {
                get
                {
                    return true;
                }
            }
        }

    }
    public class IkListView : DevExpress.XtraTreeList.TreeList
    {
        public IkListView()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Dock = DockStyle.Fill;
            this.Name = "IkTreeView";
            this.OptionsBehavior.Editable = false;
            this.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.OptionsView.AutoWidth = false;
            this.OptionsView.ShowColumns = true;
            this.OptionsView.ShowFocusedFrame = false;
            this.OptionsView.ShowHorzLines = false;
            this.OptionsView.ShowIndentAsRowStyle = true;
            this.OptionsView.ShowIndicator = false;
            this.OptionsView.ShowVertLines = false;
            this.Size = new System.Drawing.Size(281, 405);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
    public class IkTreeView : DevExpress.XtraTreeList.TreeList
    {
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

        public IkTreeView()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;

            // 
            // IkTreeView
            // 
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.Dock = DockStyle.Fill;
            this.Name = "IkTreeView";
            this.OptionsBehavior.Editable = false;
            this.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.OptionsView.AutoWidth = false;
            this.OptionsView.ShowColumns = false;
            this.OptionsView.ShowFocusedFrame = false;
            this.OptionsView.ShowHorzLines = false;
            this.OptionsView.ShowIndentAsRowStyle = true;
            this.OptionsView.ShowIndicator = false;
            this.OptionsView.ShowVertLines = false;
            this.Size = new System.Drawing.Size(281, 405);
            this.Resize += new System.EventHandler(this.IkTreeView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Column 0 is best-fitted first, then widened if it is narrower than the client area; for
        /// example, a client width of 281 and a fitted width of 120 give 279.
        /// </summary>
        public void BestFitFullRow()
        {
            this.BestFitColumns();

            if (this.Columns[0].Width < this.ClientSize.Width)
            {
                this.Columns[0].Width = this.ClientSize.Width-2;
            }
        }

        /// <summary>
        /// Each resize refits the column so it keeps spanning the full row.
        /// </summary>
        private void IkTreeView_Resize(object sender, System.EventArgs e)
        {
            this.BestFitFullRow();
        }
    }    
}
