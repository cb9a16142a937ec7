namespace ElnoRa
{
    partial class frmPdf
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
            viewer = new DevExpress.XtraPdfViewer.PdfViewer();
            SuspendLayout();
            // 
            // viewer
            // 
            viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            viewer.Location = new System.Drawing.Point(0, 0);
            viewer.Name = "viewer";
            viewer.Size = new System.Drawing.Size(695, 352);
            viewer.TabIndex = 0;
            // 
            // frmPdf
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(695, 352);
            Controls.Add(viewer);
            Name = "frmPdf";
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraPdfViewer.PdfViewer viewer;
    }
}
