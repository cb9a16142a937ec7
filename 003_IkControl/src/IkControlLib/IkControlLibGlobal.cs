using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace IkControlLib
{
    /// <summary>
    /// Shared layout sizes in pixels for controls in this library. The values are const, so callers
    /// compile them in and must be rebuilt after a change.
    /// </summary>
    public class IkControlLibGlobal
    {
        /// <summary>
        /// 控件行默认高度
        /// </summary>
        public const int RowHeight = 18;

        /// <summary>
        /// 行头默认宽度
        /// </summary>
        public const int RowHeaderWidth = 100;

        /// <summary>
        /// 左侧列表视图默认宽度
        /// </summary>
        public const int DefaultLeftWidth = 250;

        /// <summary>
        /// 控件默认宽度
        /// </summary>
        public const int DefaultFormWidth = 935;

        /// <summary>
        /// 控件默认高度
        /// </summary>
        public const int DefaultFormHeight = 503;

        /// <summary>
        /// 描述区域默认高度
        /// </summary>
        public const int DescriptHeight = 80;

        /// <summary>
        /// 下拉列表项高度
        /// </summary>
        public const int DropDownItemHeight = 18;
    }
}
