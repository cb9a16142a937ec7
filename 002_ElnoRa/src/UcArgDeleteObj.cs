/*
 * Captures the tree nodes chosen for deletion by copying them out of the tree list's
 * multi-selection into a plain list.
 */
namespace ElnoRa
{
    using System.Collections.Generic;
    using IkGlobal;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList;

    public class UcArgDeleteObj : UcArgBase
    {
        public List<TreeListNode> Nodes { get; set; }

        public UcArgDeleteObj(UcArgContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Each call builds a fresh list, so a second call replaces the earlier nodes instead of
        /// adding to them. An empty selection gives an empty list.
        /// </summary>
        public IkRtn BuildArg(TreeListMultiSelection nodes)
        {
            Nodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
            for (int i = 0; i < nodes.Count; i++)
            {
                Nodes.Add(nodes[i]);
            }

            return IkRtn.Ok;
        }
    }
}
