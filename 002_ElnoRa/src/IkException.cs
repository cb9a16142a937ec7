/*
 * Defines the application's own exception type, which carries only a message. It also holds
 * English counterparts of the message constants with the same OK and Yes/No MessageBox helpers.
 * IkErrorMsgEn mirrors IkErrorMsg by name, but it has no entry for the recent-project question or
 * the delete confirmation, and no ShowMsgDeleteConfirm.
 */
using System;

namespace ElnoRa
{
    /// <summary>
    /// Adds nothing beyond Exception, so a catch block can tell the program's own errors apart from
    /// framework exceptions; the thrower supplies the message text.
    /// </summary>
    public class IkException : Exception
    {
        public IkException()
        { }

        public IkException(string msg)
            : base(msg)
        { }
    }

    public static class IkErrorMsgEn
    {
        public const string NotFoundPathOrFileName = "Directory or file does not exist.";
        public const string InvalidPathOrFileName = "Invalid directory or file name.";
        public const string FailedToCreateProject = "Failed to create project.";
        public const string FailedToCloseProject = "Failed to close project.";
        public const string FailedToOpenProject = "Failed to open project.";
        public const string ExistedFile = "Another file already exists.";
        public const string FailedToDefineFile = "Failed to a new file.";
        public const string FailedToSaveFile = "Failed to a save data.";
        public const string FailedToFoldFile = "Failed to a new fold.";
        public const string InvalidPassword = "Password is invalid.";
        public const string FailedToSavePassword = "Failed to save password.";
        public const string SuccessToSavePassword = "Password was saved successfully.";
        public const string FailedToDeleteData = "Failed to delete data.";
        public const string SuccessedToDeleteData = "Data was deleted succeddfully.";

        public static void ShowMsg(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg, "",
                System.Windows.Forms.MessageBoxButtons.OK);
        }
        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No; with no default button given, the first
        /// button (Yes) has the focus.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMsgYesOrNo(string msg)
        {
            return System.Windows.Forms.MessageBox.Show(msg, "",
                System.Windows.Forms.MessageBoxButtons.YesNo);
        }
    }
}
