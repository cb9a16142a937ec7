namespace ElnoRa
{
    partial class frmFileBase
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
            SuspendLayout();
            // 
            // frmFileBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(695, 352);
            Name = "frmFileBase";
            ResumeLayout(false);
        }

        #endregion
    }
}
