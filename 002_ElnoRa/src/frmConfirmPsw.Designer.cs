namespace ElnoRa
{
    partial class frmConfirmPsw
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
            grpPassword = new DevExpress.XtraEditors.GroupControl();
            lblPsw = new DevExpress.XtraEditors.LabelControl();
            txtPsw = new DevExpress.XtraEditors.TextEdit();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            grpPassword.SuspendLayout();
            SuspendLayout();
            // 
            // grpPassword
            // 
            grpPassword.Controls.Add(lblPsw);
            grpPassword.Controls.Add(txtPsw);
            grpPassword.Location = new System.Drawing.Point(12, 12);
            grpPassword.Name = "grpPassword";
            grpPassword.Size = new System.Drawing.Size(328, 58);
            grpPassword.TabIndex = 0;
            grpPassword.Text = "工程密码";
            // 
            // lblPsw
            // 
            lblPsw.Location = new System.Drawing.Point(7, 29);
            lblPsw.Name = "lblPsw";
            lblPsw.Size = new System.Drawing.Size(24, 13);
            lblPsw.Text = "密码";
            // 
            // txtPsw
            // 
            txtPsw.Location = new System.Drawing.Point(97, 26);
            txtPsw.Name = "txtPsw";
            txtPsw.Properties.PasswordChar = '*';
            txtPsw.Size = new System.Drawing.Size(224, 20);
            txtPsw.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(346, 12);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 25);
            btnOK.TabIndex = 1;
            btnOK.Text = "确定";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(346, 43);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            // 
            // frmConfirmPsw
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(436, 82);
            Controls.Add(grpPassword);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmConfirmPsw";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "输入密码";
            grpPassword.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpPassword;
        private DevExpress.XtraEditors.LabelControl lblPsw;
        private DevExpress.XtraEditors.TextEdit txtPsw;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
