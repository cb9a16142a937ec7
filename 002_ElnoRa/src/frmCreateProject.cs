using System;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Asks for the new project's name, folder and comment.
    /// </summary>
    public partial class frmCreateProject : System.Windows.Forms.Form
    {
        public string ProjectName
        {
            get { return txtName.Text.Trim(); }
        }

        public string Comment
        {
            get { return txtComment.Text.Trim(); }
        }

        /// <summary>
        /// The project file's path without its extension; CreateKb appends ".kbf".
        /// </summary>
        public string FullPath
        {
            get { return System.IO.Path.Combine(txtFolder.Text.Trim(), ProjectName); }
        }

        public frmCreateProject()
        {
            InitializeComponent();
        }

        #region event

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = txtFolder.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
                txtFolder.Text = dlg.SelectedPath;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ProjectName.Length == 0 || !System.IO.Directory.Exists(txtFolder.Text.Trim()))
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.InvalidPathOrFileName);
                return;
            }
            // An existing project is never replaced by an empty one.
            if (System.IO.File.Exists(FullPath + ".kbf"))
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.ExistedFile);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
