/*
 * Holds what is needed to import a file into the tree: its name, item type and target parent fold,
 * and the tree node it should go under. That node is worked out from the focused node.
 */
namespace ElnoRa
{
    using IkGlobal;
    using IkModel;
    using DevExpress.XtraTreeList.Nodes;

    public class UcArgImportFile : UcArgBase
    {
        public string Path { get; set; }

        public string FileName { get; set; }

        public string Suffix { get; set; }

        public TreeListNode ParentNode { get; set; }

        public TreeListNode FocusedNode { get; set; }

        public IkFold ParentObj { get; set; }
                
        public IkItemType.Ids ItemType { get; set; }

        public IkUserFile UserFile { get; set; }

        public UcArgImportFile(UcArgContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Path, Suffix and UserFile are not set here.
        /// </summary>
        public IkRtn BuildArg(string name, IkItemType.Ids typeModelObj, IkFold parentObj, DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode)
        {
            FileName = name;
            ItemType = typeModelObj;
            this.ParentObj = parentObj;
            FocusedNode = focusedNode;
            // The parent node depends on what is focused. A focused file gives that file's parent
            // node, and a focused fold gives the fold's own node. No focus, or a tag of any other
            // kind, gives null.
            if (FocusedNode == null)
            {
                ParentNode = null;
            }
            else if (FocusedNode.Tag is IkFile)
            {
                ParentNode = ((IkItemBase)FocusedNode.Tag).Node.ParentNode;
            }
            else if (FocusedNode.Tag is IkFold)
            {
                ParentNode = ((IkItemBase)FocusedNode.Tag).Node;
            }
            else
            {
                ParentNode = null;
            }

            return IkRtn.Ok;
        }
    }
}
