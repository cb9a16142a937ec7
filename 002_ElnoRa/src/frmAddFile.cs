using System;
using System.Windows.Forms;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Asks for a new document's name, its type (one of IkItemType.GetAddableList) and whether it
    /// goes under the project root or the focused folder.
    /// </summary>
    public partial class frmAddFile : System.Windows.Forms.Form
    {
        public string FileName
        {
            get { return txtName.Text.Trim(); }
        }

        public IkItemType.Ids FileType
        {
            get { return IkItemType.TxtToId(cboType.Text); }
        }

        /// <summary>
        /// "Root" for the project root; "Current" lets the caller take the focused node's folder.
        /// </summary>
        public string ParentNodeType
        {
            get { return rdoRoot.Checked ? "Root" : "Current"; }
        }

        public frmAddFile()
        {
            InitializeComponent();
            cboType.Items.AddRange(IkItemType.GetAddableList().ToArray());
            cboType.SelectedIndex = 0;
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (FileName.Length == 0)
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.InvalidPathOrFileName);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
