using IkGlobal;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// 基本插入准备
    /// </summary>
    public class UcArgInsertCode : UcArgBase
    {
        /// <summary>
        /// 插入窗体需要的Doc窗体
        /// </summary>
        public frmDoc DocForm { get; set; }

        /// <summary>
        /// 代码文件的文件名
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 代码文件的解析器Id
        /// </summary>
        public IkParserId.Ids ParserId { get; set; }

        /// <summary>
        /// 准备参数
        /// </summary>
        /// <param name="context">上下文</param>
        public UcArgInsertCode(UcArgContext context)
        {
            // Only the context is set here; the document window, code file and parser stay unset
            // until BuildArg fills them.
            Context = context;
        }

        /// <summary>
        /// 准备参数
        /// </summary>
        /// <param name="form">窗体</param>
        /// <param name="code">代码文件</param>
        /// <param name="parserId">解析器Id</param>
        /// <returns></returns>
        public IkRtn BuildArg(frmDoc form, string code, IkParserId.Ids parserId)
        {
            // No argument is checked, so a null form or code is stored as given and the method
            // still returns Ok.
            DocForm = form;
            Code = code;
            ParserId = parserId;
            return IkRtn.Ok;
        }
    }
}
