namespace ElnoRa
{
    partial class frmRenameObj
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
            grpName = new DevExpress.XtraEditors.GroupControl();
            lblOld = new DevExpress.XtraEditors.LabelControl();
            lblOldName = new DevExpress.XtraEditors.LabelControl();
            lblNew = new DevExpress.XtraEditors.LabelControl();
            txtNewName = new DevExpress.XtraEditors.TextEdit();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            grpName.SuspendLayout();
            SuspendLayout();
            // 
            // grpName
            // 
            grpName.Controls.Add(lblOld);
            grpName.Controls.Add(lblOldName);
            grpName.Controls.Add(lblNew);
            grpName.Controls.Add(txtNewName);
            grpName.Location = new System.Drawing.Point(12, 12);
            grpName.Name = "grpName";
            grpName.Size = new System.Drawing.Size(328, 84);
            grpName.TabIndex = 0;
            grpName.Text = "名称";
            // 
            // lblOld
            // 
            lblOld.Location = new System.Drawing.Point(7, 29);
            lblOld.Name = "lblOld";
            lblOld.Size = new System.Drawing.Size(48, 13);
            lblOld.Text = "当前名称";
            // 
            // lblOldName
            // 
            lblOldName.Location = new System.Drawing.Point(97, 29);
            lblOldName.Name = "lblOldName";
            lblOldName.Size = new System.Drawing.Size(224, 13);
            // 
            // lblNew
            // 
            lblNew.Location = new System.Drawing.Point(7, 55);
            lblNew.Name = "lblNew";
            lblNew.Size = new System.Drawing.Size(36, 13);
            lblNew.Text = "新名称";
            // 
            // txtNewName
            // 
            txtNewName.Location = new System.Drawing.Point(97, 52);
            txtNewName.Name = "txtNewName";
            txtNewName.Size = new System.Drawing.Size(224, 20);
            txtNewName.TabIndex = 0;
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
            // frmRenameObj
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(436, 108);
            Controls.Add(grpName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmRenameObj";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "重命名";
            grpName.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpName;
        private DevExpress.XtraEditors.LabelControl lblOld;
        private DevExpress.XtraEditors.LabelControl lblOldName;
        private DevExpress.XtraEditors.LabelControl lblNew;
        private DevExpress.XtraEditors.TextEdit txtNewName;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
