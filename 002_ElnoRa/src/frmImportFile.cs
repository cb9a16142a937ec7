using System;
using System.IO;
using System.Windows.Forms;
using IkGlobal;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Asks for the file to import, its type (one of IkItemType.GetImportableList, preselected from
    /// the file's suffix) and whether it goes under the project root or the focused folder.
    /// </summary>
    public partial class frmImportFile : System.Windows.Forms.Form
    {
        private const string Filter = "文档 (*.docx;*.mht;*.pdf;*.rtf;*.txt)|*.docx;*.mht;*.pdf;*.rtf;*.txt|所有文件 (*.*)|*.*";

        public string Path
        {
            get { return txtPath.Text.Trim(); }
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

        public frmImportFile()
        {
            InitializeComponent();
            cboType.Items.AddRange(IkItemType.GetImportableList().ToArray());
            cboType.SelectedIndex = 0;
        }

        #region event

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = "";
            if (IkIo.GetOpenFilePath(Filter, "", ref path) == IkRtn.Ok)
                txtPath.Text = path;
        }

        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // Cut by hand: Path.GetExtension throws on characters a half-typed path may hold.
            string suffix = Path.Substring(Path.LastIndexOf('.') + 1);
            int index = cboType.Items.IndexOf(IkItemType.IdToTxt(IkItemType.TxtToId(suffix)));
            if (index >= 0)
                cboType.SelectedIndex = index;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ImportFile drops a missing file without a word, so it is caught here.
            if (!File.Exists(Path))
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.NotFoundPathOrFileName);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
