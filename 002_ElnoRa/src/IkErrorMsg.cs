/*
 * Holds the Chinese user-facing message texts as constants and shows them in modal MessageBox
 * dialogs with an empty caption. A caller picks the helper that matches the answer it needs: OK
 * only, Yes/No, or a Yes/No delete prompt.
 */
using System.Windows.Forms;

namespace ElnoRa
{
    public static class IkErrorMsg
    {
        public const string NotFoundPathOrFileName = "目录或者文件不存在";
        public const string InvalidPathOrFileName  = "无效的目录或者文件名";
        public const string FailedToCreateProject  = "新建项目失败";
        public const string FailedToCloseProject   = "关闭项目失败";
        public const string FailedToOpenProject    = "打开文件失败";
        /// <summary>
        /// Phrased as a question, so the DialogResult returned by ShowMsgYesOrNo tells the caller
        /// whether to remove the entry from the recent-project menu.
        /// </summary>
        public const string FailedToOpenRecentProject = "工程或者文件夹无法打开. 需要从最近打开工程菜单中移除该项么？";
        public const string ExistedFile            = "已有同名的项目文件存在";
        public const string FailedToDefineFile     = "新建文件失败";
        public const string FailedToSaveFile       = "保存数据失败";
        public const string FailedToFoldFile       = "新建文件夹失败";
        public const string InvalidPassword        = "无效密码";
        public const string FailedToSavePassword   = "保存密码失败";
        public const string SuccessToSavePassword  = "保存密码成功";
        public const string FailedToDeleteData     = "删除数据失败";
        public const string SuccessedToDeleteData  = "删除数据成功";
        /// <summary>
        /// A yes/no question; ShowMsgDeleteConfirm makes the second button (No) the default, so
        /// pressing Enter leaves the data in place.
        /// </summary>
        public const string ConfirmToDeleteData    = "数据将被永久删除并无法恢复。是否继续？";        

        public static void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "", MessageBoxButtons.OK);
        }

        public static DialogResult ShowMsgYesOrNo(string msg)
        {
            return MessageBox.Show(msg, "", MessageBoxButtons.YesNo);
        }

        public static DialogResult ShowMsgDeleteConfirm(string msg)
        {
            return MessageBox.Show(msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }
    }
}
