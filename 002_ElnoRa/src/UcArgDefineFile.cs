using DevExpress.XtraTreeList.Nodes;

using IkGlobal;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// 自解释文件参数集合
    /// </summary>
    public class UcArgDefineFile : UcArgBase
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 侧写文件后缀
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public TreeListNode ParentNode { get; set; }

        /// <summary>
        /// 聚焦的节点
        /// </summary>
        public TreeListNode FocusedNode { get; set; }

        /// <summary>
        /// 父对象
        /// </summary>
        public IkFold ParentObj { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public IkItemType.Ids ItemType { get; set; }

        /// <summary>
        /// 创建的文件
        /// </summary>
        public IkUserFile UserFile { get; set; }

        /// <summary>
        /// 保存
        /// 需要的信息
        /// </summary>
        /// <param name="context">上下文</param>
        public UcArgDefineFile(UcArgContext context)
        {
            // Name, type, parent and nodes stay unset until BuildArg runs; UserFile is never set
            // in this class.
            Context = context;
        }

        /// <summary>
        /// 构建参数
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="typeModelObj">模型类型</param>
        /// <param name="parentObj">父对象</param>
        /// <param name="parentNode">父节点</param>
        /// <param name="focusedNode">聚集节点</param>
        /// <returns>结果</returns>
        public IkRtn BuildArg(string name, IkItemType.Ids typeModelObj, IkFold parentObj, TreeListNode parentNode, TreeListNode focusedNode)
        {
            // Every field is overwritten on each call, null nodes or parent included, and the
            // result is always Ok.
            FileName = name;
            ParentObj = parentObj;
            ItemType = typeModelObj;
            ParentNode = parentNode;
            FocusedNode = focusedNode;
            // The suffix is always derived from the item type, never passed in, so it changes
            // together with ItemType on each call.
            Suffix = IkItemType.IdToSuffix(typeModelObj);
            return IkRtn.Ok;
        }
    }
}
