using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using IkModel;

namespace IkControl
{
    /// <summary>
    /// The find pane: one row per result, showing its message and holding the result in the
    /// node's Tag for ShowFindingResult. ClearNodes (from TreeList) empties it.
    /// </summary>
    public class IkKbFindResult : IkListView
    {
        private TreeListColumn colMessage;

        public IkKbFindResult()
        {
            colMessage = new TreeListColumn();
            colMessage.Caption = "查找结果";
            colMessage.FieldName = "Message";
            colMessage.Name = "colMessage";
            colMessage.Visible = true;
            colMessage.VisibleIndex = 0;
            Columns.Add(colMessage);
            // A flat list: no root indent, and the one column fills the pane.
            OptionsView.ShowRoot = false;
            OptionsView.AutoWidth = true;
            Name = "IkKbFindResult";
        }

        public void FillResult(List<FindResultBase> results)
        {
            for (int i = 0; i < results.Count; i++)
            {
                TreeListNode node = AppendNode(null, null);
                node[0] = results[i].Message;
                node.Tag = results[i];
            }
        }
    }
}
