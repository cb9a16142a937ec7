namespace ElnoRa
{
    partial class frmPdf
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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

        private DevExpress.XtraPdfViewer.PdfViewer viewer;
    }
}
