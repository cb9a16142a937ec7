namespace ElnoRa
{
    partial class frmInsertCode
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
            lblParser = new DevExpress.XtraEditors.LabelControl();
            cboParser = new System.Windows.Forms.ComboBox();
            lblCode = new DevExpress.XtraEditors.LabelControl();
            txtCode = new System.Windows.Forms.TextBox();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // lblParser
            // 
            lblParser.Location = new System.Drawing.Point(12, 15);
            lblParser.Name = "lblParser";
            lblParser.Size = new System.Drawing.Size(24, 13);
            lblParser.Text = "语言";
            // 
            // cboParser
            // 
            cboParser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboParser.Location = new System.Drawing.Point(60, 12);
            cboParser.Name = "cboParser";
            cboParser.Size = new System.Drawing.Size(160, 21);
            cboParser.TabIndex = 0;
            // 
            // lblCode
            // 
            lblCode.Location = new System.Drawing.Point(12, 42);
            lblCode.Name = "lblCode";
            lblCode.Size = new System.Drawing.Size(24, 13);
            lblCode.Text = "代码";
            // 
            // txtCode
            // 
            txtCode.AcceptsReturn = true;
            txtCode.AcceptsTab = true;
            txtCode.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            txtCode.Location = new System.Drawing.Point(12, 61);
            txtCode.Multiline = true;
            txtCode.Name = "txtCode";
            txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtCode.Size = new System.Drawing.Size(414, 260);
            txtCode.TabIndex = 1;
            txtCode.WordWrap = false;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(260, 331);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 25);
            btnOK.TabIndex = 2;
            btnOK.Text = "插入";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(346, 331);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            // 
            // frmInsertCode
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(438, 368);
            Controls.Add(lblParser);
            Controls.Add(cboParser);
            Controls.Add(lblCode);
            Controls.Add(txtCode);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmInsertCode";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "插入代码";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblParser;
        private System.Windows.Forms.ComboBox cboParser;
        private DevExpress.XtraEditors.LabelControl lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
