namespace ElnoRa
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private IkControl.IkProjectTree projectTree;
        private IkControl.IkKbFindResult findResult;
        private System.Windows.Forms.Splitter splitterProject;
        private System.Windows.Forms.Splitter splitterFind;

        #region Windows 窗体设计器生成的代码


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // barManager is created with components as its container, so disposing components also
            // disposes it and the popup menus the IDE context adds to components.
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
            // The panes are added before the dock controls, so the bars take the top edge first and
            // the panes fill the rest beside the MDI area.
            components = new System.ComponentModel.Container();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barMainMenu = new DevExpress.XtraBars.Bar();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            projectTree = new IkControl.IkProjectTree();
            findResult = new IkControl.IkKbFindResult();
            splitterProject = new System.Windows.Forms.Splitter();
            splitterFind = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(barManager)).BeginInit();
            SuspendLayout();
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { barMainMenu });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MainMenu = barMainMenu;
            // 
            // barMainMenu
            // 
            barMainMenu.BarName = "MainMenu";
            barMainMenu.DockCol = 0;
            barMainMenu.DockRow = 0;
            barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            barMainMenu.OptionsBar.MultiLine = true;
            barMainMenu.OptionsBar.UseWholeRow = true;
            barMainMenu.Text = "主菜单";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(1024, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 700);
            barDockControlBottom.Size = new System.Drawing.Size(1024, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 700);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1024, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 700);
            // 
            // projectTree
            // 
            projectTree.Dock = System.Windows.Forms.DockStyle.Left;
            projectTree.Name = "projectTree";
            projectTree.Size = new System.Drawing.Size(260, 700);
            projectTree.TabIndex = 0;
            // 
            // splitterProject
            // 
            splitterProject.Dock = System.Windows.Forms.DockStyle.Left;
            splitterProject.Name = "splitterProject";
            splitterProject.Size = new System.Drawing.Size(4, 700);
            // 
            // findResult
            // 
            findResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            findResult.Name = "findResult";
            findResult.Size = new System.Drawing.Size(1024, 150);
            findResult.TabIndex = 1;
            // 
            // splitterFind
            // 
            splitterFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitterFind.Name = "splitterFind";
            splitterFind.Size = new System.Drawing.Size(1024, 4);
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1024, 700);
            Controls.Add(splitterProject);
            Controls.Add(projectTree);
            Controls.Add(splitterFind);
            Controls.Add(findResult);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IsMdiContainer = true;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ElnoRa";
            ((System.ComponentModel.ISupportInitialize)(barManager)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
