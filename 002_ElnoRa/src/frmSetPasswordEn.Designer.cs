namespace ElnoRa
{
	partial class frmSetPasswordEn
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码


		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Windows Forms designer support - do not use
		/// the code editor to modify the contents of this method.
		/// </summary>
		private void InitializeComponent()
		{
			grpProjectPassword = new DevExpress.XtraEditors.GroupControl();
			txtRetypePsw = new DevExpress.XtraEditors.TextEdit();
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			txtNewPsw = new DevExpress.XtraEditors.TextEdit();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			txtCurrPsw = new DevExpress.XtraEditors.TextEdit();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			btnSave = new DevExpress.XtraEditors.SimpleButton();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)grpProjectPassword).BeginInit();
			grpProjectPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)txtRetypePsw.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtNewPsw.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtCurrPsw.Properties).BeginInit();
			SuspendLayout();
			// 
			// grpProjectPassword
			// 
			grpProjectPassword.Controls.Add(txtRetypePsw);
			grpProjectPassword.Controls.Add(labelControl7);
			grpProjectPassword.Controls.Add(txtNewPsw);
			grpProjectPassword.Controls.Add(labelControl6);
			grpProjectPassword.Controls.Add(txtCurrPsw);
			grpProjectPassword.Controls.Add(labelControl5);
			grpProjectPassword.Location = new System.Drawing.Point(12, 12);
			grpProjectPassword.Name = "grpProjectPassword";
			grpProjectPassword.Size = new System.Drawing.Size(328, 110);
			grpProjectPassword.TabIndex = 0;
			grpProjectPassword.Text = "Password";
			// 
			// txtRetypePsw
			// 
			txtRetypePsw.Location = new System.Drawing.Point(97, 78);
			txtRetypePsw.Name = "txtRetypePsw";
			txtRetypePsw.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			txtRetypePsw.Properties.PasswordChar = '*';
			txtRetypePsw.Size = new System.Drawing.Size(224, 20);
			txtRetypePsw.TabIndex = 2;
			// 
			// labelControl7
			// 
			labelControl7.Location = new System.Drawing.Point(7, 81);
			labelControl7.Name = "labelControl7";
			labelControl7.Size = new System.Drawing.Size(84, 13);
			labelControl7.TabIndex = 4;
			labelControl7.Text = "Retype Password";
			// 
			// txtNewPsw
			// 
			txtNewPsw.Location = new System.Drawing.Point(97, 52);
			txtNewPsw.Name = "txtNewPsw";
			txtNewPsw.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			txtNewPsw.Properties.PasswordChar = '*';
			txtNewPsw.Size = new System.Drawing.Size(224, 20);
			txtNewPsw.TabIndex = 1;
			// 
			// labelControl6
			// 
			labelControl6.Location = new System.Drawing.Point(21, 55);
			labelControl6.Name = "labelControl6";
			labelControl6.Size = new System.Drawing.Size(70, 13);
			labelControl6.TabIndex = 2;
			labelControl6.Text = "New Password";
			// 
			// txtCurrPsw
			// 
			txtCurrPsw.Location = new System.Drawing.Point(97, 26);
			txtCurrPsw.Name = "txtCurrPsw";
			txtCurrPsw.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			txtCurrPsw.Properties.PasswordChar = '*';
			txtCurrPsw.Size = new System.Drawing.Size(224, 20);
			txtCurrPsw.TabIndex = 0;
			// 
			// labelControl5
			// 
			labelControl5.Location = new System.Drawing.Point(5, 29);
			labelControl5.Name = "labelControl5";
			labelControl5.Size = new System.Drawing.Size(86, 13);
			labelControl5.TabIndex = 0;
			labelControl5.Text = "Current Password";
			// 
			// btnSave
			// 
			btnSave.Location = new System.Drawing.Point(346, 12);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(80, 25);
			btnSave.TabIndex = 3;
			btnSave.Text = "Save";
			btnSave.Click += new System.EventHandler(btnSave_Click);
			// 
			// btnCancel
			// 
			btnCancel.Location = new System.Drawing.Point(346, 43);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 25);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// frmSetPassword
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(436, 133);
			Controls.Add(grpProjectPassword);
			Controls.Add(btnCancel);
			Controls.Add(btnSave);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			Name = "frmSetPassword";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Set Password";
			((System.ComponentModel.ISupportInitialize)grpProjectPassword).EndInit();
			grpProjectPassword.ResumeLayout(false);
			grpProjectPassword.PerformLayout();
			((System.ComponentModel.ISupportInitialize)txtRetypePsw.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtNewPsw.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtCurrPsw.Properties).EndInit();
			ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.GroupControl grpProjectPassword;
		private DevExpress.XtraEditors.TextEdit txtRetypePsw;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.TextEdit txtNewPsw;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.TextEdit txtCurrPsw;
		private DevExpress.XtraEditors.LabelControl labelControl5;
	}

}
