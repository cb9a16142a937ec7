/*
 * Gathers an export target path and the tree-list nodes to export, with one BuildArg overload for
 * a single node and another for a multi-selection.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using IkGlobal;

namespace ElnoRa {
    public class UcArgExportFile : UcArgBase {
        public string Path { get; set; }
        public List<TreeListNode> Roots { get; set; }

        public UcArgExportFile(UcArgContext context) {
            Context = context;
        }

        /// <summary>
        /// Each overload replaces Roots with a fresh list, so nodes from an earlier call do not
        /// carry over; both always return Ok.
        /// </summary>
        public IkRtn BuildArg(string path, TreeListNode node) {
            Path = path;
            Roots = new List<TreeListNode>();
            Roots.Add(node);
            return IkRtn.Ok;
        }

        public IkRtn BuildArg(string path, TreeListMultiSelection nodes) {
            Path = path;
            Roots = new List<TreeListNode>();
            // Copies the selection in index order; an empty selection leaves Roots empty.
            for (int i = 0; i < nodes.Count; ++i) {
                Roots.Add(nodes[i]);
            }
            return IkRtn.Ok;
        }
    }
}
