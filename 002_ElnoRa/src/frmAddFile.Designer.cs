namespace ElnoRa
{
    partial class frmAddFile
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
            grpFile = new DevExpress.XtraEditors.GroupControl();
            lblName = new DevExpress.XtraEditors.LabelControl();
            txtName = new DevExpress.XtraEditors.TextEdit();
            lblType = new DevExpress.XtraEditors.LabelControl();
            cboType = new System.Windows.Forms.ComboBox();
            grpPlace = new DevExpress.XtraEditors.GroupControl();
            rdoCurrent = new System.Windows.Forms.RadioButton();
            rdoRoot = new System.Windows.Forms.RadioButton();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            grpFile.SuspendLayout();
            grpPlace.SuspendLayout();
            SuspendLayout();
            // 
            // grpFile
            // 
            grpFile.Controls.Add(lblName);
            grpFile.Controls.Add(txtName);
            grpFile.Controls.Add(lblType);
            grpFile.Controls.Add(cboType);
            grpFile.Location = new System.Drawing.Point(12, 12);
            grpFile.Name = "grpFile";
            grpFile.Size = new System.Drawing.Size(328, 84);
            grpFile.TabIndex = 0;
            grpFile.Text = "文件";
            // 
            // lblName
            // 
            lblName.Location = new System.Drawing.Point(7, 29);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(24, 13);
            lblName.Text = "名称";
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(97, 26);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(224, 20);
            txtName.TabIndex = 0;
            // 
            // lblType
            // 
            lblType.Location = new System.Drawing.Point(7, 55);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(24, 13);
            lblType.Text = "类型";
            // 
            // cboType
            // 
            cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboType.Location = new System.Drawing.Point(97, 52);
            cboType.Name = "cboType";
            cboType.Size = new System.Drawing.Size(224, 21);
            cboType.TabIndex = 1;
            // 
            // grpPlace
            // 
            grpPlace.Controls.Add(rdoCurrent);
            grpPlace.Controls.Add(rdoRoot);
            grpPlace.Location = new System.Drawing.Point(12, 102);
            grpPlace.Name = "grpPlace";
            grpPlace.Size = new System.Drawing.Size(328, 76);
            grpPlace.TabIndex = 1;
            grpPlace.Text = "位置";
            // 
            // rdoCurrent
            // 
            rdoCurrent.Checked = true;
            rdoCurrent.Location = new System.Drawing.Point(10, 24);
            rdoCurrent.Name = "rdoCurrent";
            rdoCurrent.Size = new System.Drawing.Size(310, 20);
            rdoCurrent.TabIndex = 0;
            rdoCurrent.TabStop = true;
            rdoCurrent.Text = "选中的文件夹下";
            // 
            // rdoRoot
            // 
            rdoRoot.Location = new System.Drawing.Point(10, 48);
            rdoRoot.Name = "rdoRoot";
            rdoRoot.Size = new System.Drawing.Size(310, 20);
            rdoRoot.TabIndex = 1;
            rdoRoot.Text = "工程根目录下";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(346, 12);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 25);
            btnOK.TabIndex = 2;
            btnOK.Text = "确定";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(346, 43);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            // 
            // frmAddFile
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(436, 190);
            Controls.Add(grpFile);
            Controls.Add(grpPlace);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmAddFile";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "新建文件";
            grpFile.ResumeLayout(false);
            grpPlace.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpFile;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl lblType;
        private System.Windows.Forms.ComboBox cboType;
        private DevExpress.XtraEditors.GroupControl grpPlace;
        private System.Windows.Forms.RadioButton rdoCurrent;
        private System.Windows.Forms.RadioButton rdoRoot;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
