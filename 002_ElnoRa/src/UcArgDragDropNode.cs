/*
 * Describes a drag-and-drop in the tree: the dragged nodes, the node under the drop point and the
 * node they came from, together with the model object that owned them.
 */
namespace ElnoRa
{
    using System.Collections.Generic;
    using IkGlobal;
    using DevExpress.XtraTreeList.Nodes;
    using IkModel;

    public class UcArgDragDropNode : UcArgBase
    {
        public List<TreeListNode> DragNode { get; set; }

        public TreeListNode OverNode { get; set; }

        public TreeListNode OriginParentNode { get; set; }

        public object OriginParentObj { get; set; }

        public UcArgDragDropNode(UcArgContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// When originParentNode is null, OriginParentObj becomes the project from Context.
        /// Otherwise it is the node's Tag read as an IkFold, which yields null if the Tag holds
        /// anything else.
        /// </summary>
        public IkRtn BuildArg(List<DevExpress.XtraTreeList.Nodes.TreeListNode> dropNode, 
            DevExpress.XtraTreeList.Nodes.TreeListNode overNode, DevExpress.XtraTreeList.Nodes.TreeListNode originParentNode)
        {
            // The list is stored as passed rather than copied.
            DragNode = dropNode;
            OverNode = overNode;
            OriginParentNode = originParentNode;
            if (OriginParentNode == null)
            {
                OriginParentObj = Context.Project;
            }
            else
            {
                OriginParentObj = OriginParentNode.Tag as IkFold;
            }

            return IkRtn.Ok;
        }
    }
}
