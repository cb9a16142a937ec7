using System;
using System.Windows.Forms;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Asks for a code snippet and its language. ElnoRaModel keeps one instance, so the last
    /// snippet is still there next time.
    /// </summary>
    public partial class frmInsertCode : System.Windows.Forms.Form
    {
        public string Code
        {
            get { return txtCode.Text; }
        }

        public IkParserId.Ids ParserId
        {
            get { return IkParserId.Name2Id(cboParser.Text); }
        }

        public frmInsertCode()
        {
            InitializeComponent();
        }

        public void Init()
        {
            cboParser.Items.AddRange(IkParserId.GetNameList().ToArray());
            cboParser.SelectedIndex = 0;
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtCode.Text.Trim().Length == 0)
            {
                IkErrorMsg.ShowMsg("请输入代码");
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
