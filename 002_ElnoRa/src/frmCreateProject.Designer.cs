namespace ElnoRa
{
    partial class frmCreateProject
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
            grpProject = new DevExpress.XtraEditors.GroupControl();
            lblName = new DevExpress.XtraEditors.LabelControl();
            txtName = new DevExpress.XtraEditors.TextEdit();
            lblFolder = new DevExpress.XtraEditors.LabelControl();
            txtFolder = new DevExpress.XtraEditors.TextEdit();
            btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            lblComment = new DevExpress.XtraEditors.LabelControl();
            txtComment = new DevExpress.XtraEditors.TextEdit();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            grpProject.SuspendLayout();
            SuspendLayout();
            // 
            // grpProject
            // 
            grpProject.Controls.Add(lblName);
            grpProject.Controls.Add(txtName);
            grpProject.Controls.Add(lblFolder);
            grpProject.Controls.Add(txtFolder);
            grpProject.Controls.Add(btnBrowse);
            grpProject.Controls.Add(lblComment);
            grpProject.Controls.Add(txtComment);
            grpProject.Location = new System.Drawing.Point(12, 12);
            grpProject.Name = "grpProject";
            grpProject.Size = new System.Drawing.Size(328, 110);
            grpProject.TabIndex = 0;
            grpProject.Text = "工程";
            // 
            // lblName
            // 
            lblName.Location = new System.Drawing.Point(7, 29);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(48, 13);
            lblName.Text = "工程名称";
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(97, 26);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(224, 20);
            txtName.TabIndex = 0;
            // 
            // lblFolder
            // 
            lblFolder.Location = new System.Drawing.Point(7, 55);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new System.Drawing.Size(48, 13);
            lblFolder.Text = "存放位置";
            // 
            // txtFolder
            // 
            txtFolder.Location = new System.Drawing.Point(97, 52);
            txtFolder.Name = "txtFolder";
            txtFolder.Size = new System.Drawing.Size(190, 20);
            txtFolder.TabIndex = 1;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new System.Drawing.Point(291, 51);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(30, 22);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "...";
            btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(7, 81);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(24, 13);
            lblComment.Text = "说明";
            // 
            // txtComment
            // 
            txtComment.Location = new System.Drawing.Point(97, 78);
            txtComment.Name = "txtComment";
            txtComment.Size = new System.Drawing.Size(224, 20);
            txtComment.TabIndex = 3;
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
            // frmCreateProject
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(436, 134);
            Controls.Add(grpProject);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmCreateProject";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "新建工程";
            grpProject.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpProject;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl lblFolder;
        private DevExpress.XtraEditors.TextEdit txtFolder;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.LabelControl lblComment;
        private DevExpress.XtraEditors.TextEdit txtComment;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
