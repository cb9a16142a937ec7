namespace ElnoRa
{
    partial class frmFindDataSetting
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
            grpFind = new DevExpress.XtraEditors.GroupControl();
            lblKeyword = new DevExpress.XtraEditors.LabelControl();
            txtKeyword = new DevExpress.XtraEditors.TextEdit();
            lblCompare = new DevExpress.XtraEditors.LabelControl();
            cboCompare = new System.Windows.Forms.ComboBox();
            grpScope = new DevExpress.XtraEditors.GroupControl();
            rdoScopeAll = new System.Windows.Forms.RadioButton();
            rdoScopeName = new System.Windows.Forms.RadioButton();
            grpNode = new DevExpress.XtraEditors.GroupControl();
            rdoAllProject = new System.Windows.Forms.RadioButton();
            rdoCurrentTree = new System.Windows.Forms.RadioButton();
            chkSubFolder = new System.Windows.Forms.CheckBox();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            grpFind.SuspendLayout();
            grpScope.SuspendLayout();
            grpNode.SuspendLayout();
            SuspendLayout();
            // 
            // grpFind
            // 
            grpFind.Controls.Add(lblKeyword);
            grpFind.Controls.Add(txtKeyword);
            grpFind.Controls.Add(lblCompare);
            grpFind.Controls.Add(cboCompare);
            grpFind.Location = new System.Drawing.Point(12, 12);
            grpFind.Name = "grpFind";
            grpFind.Size = new System.Drawing.Size(328, 84);
            grpFind.TabIndex = 0;
            grpFind.Text = "查找";
            // 
            // lblKeyword
            // 
            lblKeyword.Location = new System.Drawing.Point(7, 29);
            lblKeyword.Name = "lblKeyword";
            lblKeyword.Size = new System.Drawing.Size(48, 13);
            lblKeyword.Text = "查找内容";
            // 
            // txtKeyword
            // 
            txtKeyword.Location = new System.Drawing.Point(97, 26);
            txtKeyword.Name = "txtKeyword";
            txtKeyword.Size = new System.Drawing.Size(224, 20);
            txtKeyword.TabIndex = 0;
            // 
            // lblCompare
            // 
            lblCompare.Location = new System.Drawing.Point(7, 55);
            lblCompare.Name = "lblCompare";
            lblCompare.Size = new System.Drawing.Size(48, 13);
            lblCompare.Text = "匹配方式";
            // 
            // cboCompare
            // 
            cboCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCompare.Items.AddRange(new object[] { "不区分大小写", "区分大小写", "全词匹配", "区分大小写并全词匹配" });
            cboCompare.Location = new System.Drawing.Point(97, 52);
            cboCompare.Name = "cboCompare";
            cboCompare.Size = new System.Drawing.Size(224, 21);
            cboCompare.TabIndex = 1;
            // 
            // grpScope
            // 
            grpScope.Controls.Add(rdoScopeAll);
            grpScope.Controls.Add(rdoScopeName);
            grpScope.Location = new System.Drawing.Point(12, 102);
            grpScope.Name = "grpScope";
            grpScope.Size = new System.Drawing.Size(328, 52);
            grpScope.TabIndex = 1;
            grpScope.Text = "查找范围";
            // 
            // rdoScopeAll
            // 
            rdoScopeAll.Checked = true;
            rdoScopeAll.Location = new System.Drawing.Point(10, 24);
            rdoScopeAll.Name = "rdoScopeAll";
            rdoScopeAll.Size = new System.Drawing.Size(150, 20);
            rdoScopeAll.TabIndex = 0;
            rdoScopeAll.TabStop = true;
            rdoScopeAll.Text = "名称和内容";
            // 
            // rdoScopeName
            // 
            rdoScopeName.Location = new System.Drawing.Point(170, 24);
            rdoScopeName.Name = "rdoScopeName";
            rdoScopeName.Size = new System.Drawing.Size(150, 20);
            rdoScopeName.TabIndex = 1;
            rdoScopeName.Text = "仅名称";
            // 
            // grpNode
            // 
            grpNode.Controls.Add(rdoAllProject);
            grpNode.Controls.Add(rdoCurrentTree);
            grpNode.Location = new System.Drawing.Point(12, 160);
            grpNode.Name = "grpNode";
            grpNode.Size = new System.Drawing.Size(328, 52);
            grpNode.TabIndex = 2;
            grpNode.Text = "查找位置";
            // 
            // rdoAllProject
            // 
            rdoAllProject.Checked = true;
            rdoAllProject.Location = new System.Drawing.Point(10, 24);
            rdoAllProject.Name = "rdoAllProject";
            rdoAllProject.Size = new System.Drawing.Size(150, 20);
            rdoAllProject.TabIndex = 0;
            rdoAllProject.TabStop = true;
            rdoAllProject.Text = "整个工程";
            // 
            // rdoCurrentTree
            // 
            rdoCurrentTree.Location = new System.Drawing.Point(170, 24);
            rdoCurrentTree.Name = "rdoCurrentTree";
            rdoCurrentTree.Size = new System.Drawing.Size(150, 20);
            rdoCurrentTree.TabIndex = 1;
            rdoCurrentTree.Text = "选中的项目";
            // 
            // chkSubFolder
            // 
            chkSubFolder.Checked = true;
            chkSubFolder.Location = new System.Drawing.Point(22, 218);
            chkSubFolder.Name = "chkSubFolder";
            chkSubFolder.Size = new System.Drawing.Size(310, 20);
            chkSubFolder.TabIndex = 3;
            chkSubFolder.Text = "查找子文件夹";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(346, 12);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 25);
            btnOK.TabIndex = 4;
            btnOK.Text = "查找";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(346, 43);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 25);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            // 
            // frmFindDataSetting
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(436, 248);
            Controls.Add(grpFind);
            Controls.Add(grpScope);
            Controls.Add(grpNode);
            Controls.Add(chkSubFolder);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmFindDataSetting";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "查找";
            grpFind.ResumeLayout(false);
            grpScope.ResumeLayout(false);
            grpNode.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpFind;
        private DevExpress.XtraEditors.LabelControl lblKeyword;
        private DevExpress.XtraEditors.TextEdit txtKeyword;
        private DevExpress.XtraEditors.LabelControl lblCompare;
        private System.Windows.Forms.ComboBox cboCompare;
        private DevExpress.XtraEditors.GroupControl grpScope;
        private System.Windows.Forms.RadioButton rdoScopeAll;
        private System.Windows.Forms.RadioButton rdoScopeName;
        private DevExpress.XtraEditors.GroupControl grpNode;
        private System.Windows.Forms.RadioButton rdoAllProject;
        private System.Windows.Forms.RadioButton rdoCurrentTree;
        private System.Windows.Forms.CheckBox chkSubFolder;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
