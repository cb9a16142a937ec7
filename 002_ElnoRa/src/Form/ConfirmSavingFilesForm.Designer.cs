namespace ElnoRa.Form
{
	partial class ConfirmSavingFilesForm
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
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnNo = new DevExpress.XtraEditors.SimpleButton();
			btnYes = new DevExpress.XtraEditors.SimpleButton();
			treeFiles = new DevExpress.XtraTreeList.TreeList();
			treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)treeFiles).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(12, 12);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(108, 13);
			labelControl1.TabIndex = 1;
			labelControl1.Text = "是否保存下列文档？";
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(415, 246);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 25);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "取消";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnNo
			// 
			btnNo.Location = new System.Drawing.Point(329, 246);
			btnNo.Name = "btnNo";
			btnNo.Size = new System.Drawing.Size(80, 25);
			btnNo.TabIndex = 2;
			btnNo.Text = "不保存";
			btnNo.Click += new System.EventHandler(btnNo_Click);
			// 
			// btnYes
			// 
			btnYes.Location = new System.Drawing.Point(243, 246);
			btnYes.Name = "btnYes";
			btnYes.Size = new System.Drawing.Size(80, 25);
			btnYes.TabIndex = 1;
			btnYes.Text = "保存";
			btnYes.Click += new System.EventHandler(btnYes_Click);
			// 
			// treeFiles
			// 
			treeFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumn1 });
			treeFiles.Location = new System.Drawing.Point(12, 31);
			treeFiles.Name = "treeFiles";
			treeFiles.OptionsBehavior.Editable = false;
			treeFiles.OptionsBehavior.ResizeNodes = false;
			treeFiles.OptionsSelection.EnableAppearanceFocusedCell = false;
			treeFiles.OptionsSelection.EnableAppearanceFocusedRow = false;
			treeFiles.OptionsView.AllowGlyphSkinning = true;
			treeFiles.OptionsView.AutoWidth = false;
			treeFiles.OptionsView.ShowButtons = false;
			treeFiles.OptionsView.ShowColumns = false;
			treeFiles.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
			treeFiles.OptionsView.ShowFocusedFrame = false;
			treeFiles.OptionsView.ShowHorzLines = false;
			treeFiles.OptionsView.ShowIndicator = false;
			treeFiles.OptionsView.ShowRoot = false;
			treeFiles.OptionsView.ShowVertLines = false;
			treeFiles.RowHeight = 18;
			treeFiles.Size = new System.Drawing.Size(483, 209);
			treeFiles.TabIndex = 0;
			// 
			// treeListColumn1
			// 
			treeListColumn1.Caption = "treeListColumn1";
			treeListColumn1.FieldName = "treeListColumn1";
			treeListColumn1.Name = "treeListColumn1";
			treeListColumn1.Visible = true;
			treeListColumn1.VisibleIndex = 0;
			// 
			// ConfirmSavingFilesForm
			// 
			AcceptButton = btnYes;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(507, 288);
			Controls.Add(treeFiles);
			Controls.Add(btnYes);
			Controls.Add(btnNo);
			Controls.Add(btnCancel);
			Controls.Add(labelControl1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			Name = "ConfirmSavingFilesForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "保存文档";
			Shown += new System.EventHandler(ConfirmSavingFilesForm_Shown);
			((System.ComponentModel.ISupportInitialize)treeFiles).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnNo;
		private DevExpress.XtraEditors.SimpleButton btnYes;
		private DevExpress.XtraTreeList.TreeList treeFiles;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
	}

}
