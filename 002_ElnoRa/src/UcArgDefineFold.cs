/*
 * Holds the inputs for defining a fold: a name, a parent fold object and the parent and focused
 * tree nodes. BuildArg fills these in after construction with a context.
 */
namespace ElnoRa
{
    using IkGlobal;
    using DevExpress.XtraTreeList.Nodes;
    using IkModel;

    public class UcArgDefineFold : UcArgBase
    {
        public string FoldName { get; set; }

        /// <summary>
        /// BuildArg does not set Fold, so it keeps whatever value it is otherwise given.
        /// </summary>
        public IkFold Fold { get; set; }

        public TreeListNode ParentNode { get; set; }

        public TreeListNode FocusedNode { get; set; }

        public IkFold ParentObj { get; set; }

        public UcArgDefineFold(UcArgContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Only stores its arguments, nulls included, and always returns IkRtn.Ok.
        /// </summary>
        public IkRtn BuildArg(string name, IkFold parentObj, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode)
        {
            FoldName = name;
            ParentObj = parentObj;
            ParentNode = parentNode;
            FocusedNode = focusedNode;
            return IkRtn.Ok;
        }
    }
}
