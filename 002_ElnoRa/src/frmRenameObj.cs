using System;
using System.Windows.Forms;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Shows a folder's or document's name and asks for the new one.
    /// </summary>
    public partial class frmRenameObj : System.Windows.Forms.Form
    {
        public string NewName
        {
            get { return txtNewName.Text.Trim(); }
        }

        public frmRenameObj()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The new name starts as the current one, so a small change needs little typing.
        /// </summary>
        public void Init(IkItemBase obj)
        {
            lblOldName.Text = obj.Option.Name;
            txtNewName.Text = obj.Option.Name;
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (NewName.Length == 0)
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.InvalidPathOrFileName);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
