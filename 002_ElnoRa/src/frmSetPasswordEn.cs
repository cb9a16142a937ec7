/*
 * Password-change dialog with English labels: Init stores the project, and Save verifies the
 * current password, requires the new entry to equal its retype, saves the project option, commits
 * the project and closes with DialogResult OK.
 */
using System;
using System.Windows.Forms;

using IkGlobal;
using IkControl;
using IkModel;

namespace ElnoRa
{

	public partial class frmSetPasswordEn : System.Windows.Forms.Form
	{

		public IkModel.IkProject Project { get; set; } = null;

		public frmSetPasswordEn()
		{

			InitializeComponent();

		}

		/// <summary>
		/// Call before the dialog is used; btnSave_Click dereferences Project.Option directly.
		/// </summary>
		public void Init(IkModel.IkProject modelObj)
		{

			this.Project = modelObj;
		}

		#region event

		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{

			// Each box is trimmed and written back, so surrounding spaces are ignored by the
			// case-sensitive checks that follow.
			this.txtCurrPsw.Text = this.txtCurrPsw.Text.Trim();
			this.txtNewPsw.Text = this.txtNewPsw.Text.Trim();
			this.txtRetypePsw.Text = this.txtRetypePsw.Text.Trim();

			if (string.Compare(this.txtCurrPsw.Text,this.Project.Option.Psw, false) != 0)
			{
				IkErrorMsg.ShowMsg("无效密码");
				return;
			}
			if (string.Compare(this.txtNewPsw.Text,this.txtRetypePsw.Text, false) != 0)
			{
				IkErrorMsg.ShowMsg("无效密码");
				return;
			}

			string oldPsw = this.Project.Option.Psw;

			this.Project.Option.Psw = this.txtNewPsw.Text;

			if (
				IkGlobal.IkRtn.None != this.Project.Option.Save()
			)
			{
				IkErrorMsg.ShowMsg("保存密码失败");
				// On a failed save the old password is restored and Commit is skipped, leaving the
				// project as it was.
				this.Project.Option.Psw = oldPsw;
				return;
			}

			this.Project.Commit();

			IkErrorMsg.ShowMsg("保存密码成功");
			this.DialogResult = System.Windows.Forms.DialogResult.OK;

		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#endregion

	}

}
