using System;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Asks for the password of a project being opened; OK only with the right one.
    /// </summary>
    public partial class frmConfirmPsw : System.Windows.Forms.Form
    {
        public IkModel.IkProject Project { get; set; }

        public frmConfirmPsw()
        {
            InitializeComponent();
        }

        public void Init(IkModel.IkProject project)
        {
            Project = project;
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimmed and case-sensitive, as frmSetPassword stores and checks the password.
            if (string.Compare(txtPsw.Text.Trim(), Project.Option.Psw, false) != 0)
            {
                IkErrorMsg.ShowMsg(IkErrorMsg.InvalidPassword);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
