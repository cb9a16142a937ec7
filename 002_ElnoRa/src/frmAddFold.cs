using System;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Asks for a new folder's name and whether it goes under the project root or the focused
    /// folder.
    /// </summary>
    public partial class frmAddFold : System.Windows.Forms.Form
    {
        public string FoldName
        {
            get { return txtName.Text.Trim(); }
        }

        /// <summary>
        /// "Root" for the project root; "Current" lets the caller take the focused node's folder.
        /// </summary>
        public string ParentNodeType
        {
            get { return rdoRoot.Checked ? "Root" : "Current"; }
        }

        public frmAddFold()
        {
            InitializeComponent();
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (FoldName.Length == 0)
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.InvalidPathOrFileName);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
