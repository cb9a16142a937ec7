/*
 * Builds the IDE shell of the main window, then turns menu clicks, tree events and find-result
 * double clicks into argument objects built over the shared Context and hands them to the business
 * model or to Kb. Commands return IkRtn and run through Run, which shows an IkException as a
 * message box and returns IkRtn.Error. Opening a project first closes a different open one. It
 * then puts the path at the head of the recent list in Setting and rebuilds the recent-projects
 * menu. Closing all documents decides whether a project close, and so the window close, goes
 * ahead. TrasitState moves the IDE state on startup, on open and close, and when a pane or
 * document gets focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using IkControl;
using IkGlobal;
using IkIde.Ide;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// The MDI main window. It builds the IDE context (menus, toolbars, panes) and joins every menu,
    /// popup and pane event to its command in ElnoRaModel or ElnoRaKb; it holds no command logic
    /// of its own.
    /// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the main menu, toolbar and tool-window slots; it is set only in InitIde.
        /// </summary>
        public IkIdeContext IdeContext { get; private set; }

        /// <summary>
        /// The one context every command runs with; Project is set by OpenKb and cleared on close.
        /// </summary>
        public UcArgContext Context { get; private set; }

        /// <summary>
        /// Creates, opens and closes the knowledge-base file; per-item commands go to
        /// Context.BizModel instead.
        /// </summary>
        public ElnoRaKb Kb { get; private set; }

        /// <summary>
        /// RecentKbs is kept most-recent-first and saved after every change to it.
        /// </summary>
        public IkSetting Setting { get; private set; }

        public frmMain()
        {
            // Must run before InitIde, which uses barManager, projectTree and findResult as
            // created here.
            InitializeComponent();
            InitIde();
        }

        #region Init

        /// <summary>
        /// The panes must be set on ToolWin before InitControl, and the menus exist only after the
        /// context is built, so the order here is fixed.
        /// </summary>
        private void InitIde()
        {
            IdeContext = new IkIdeContext(barManager, components);
            IdeContext.MainForm = this;
            // Each main menu is linked into the designer's main bar in the order the context lists
            // them.
            foreach (IkBarSubItem menu in IdeContext.MainMenu.Menus)
            {
                barMainMenu.LinksPersistInfo.Add(new LinkPersistInfo(menu));
            }
            IdeContext.ToolBar.InitTool();

            projectTree.Init();
            IdeContext.ToolWin.ProjectWin = projectTree;
            IdeContext.ToolWin.FindWin = findResult;
            IdeContext.InitControl();

            // Every command builds its argument over this Context, so it has to exist before
            // JoinMenuItems wires any command.
            Context = new UcArgContext();
            Context.MainForm = this;
            Context.BizModel = new ElnoRaModel();
            Context.ProjectTree = projectTree;
            Context.FindResult = findResult;
            Kb = new ElnoRaKb();

            // Settings are loaded before FillRecentProjects reads RecentKbs.
            Setting = new IkSetting();
            Setting.Load();
            FillRecentProjects();

            JoinMenuItems();
            JoinPanes();
            // Init is the no-project state; CloseProject returns to it.
            IdeContext.TrasitState(IkIdeState.Init);
        }

        private void JoinMenuItems()
        {
            IkMenuItem items = IdeContext.MenuItem;
            Join(items.CreateNewProjet, () => Kb.CreateKb(new UcArgCreateKb(Context)));
            // A null path makes OpenProject ask for a file first.
            Join(items.OpenProjet, () => OpenProject(null));
            Join(items.CloseProjet, () => CloseProject());
            // Close raises OnFormClosing, which can still cancel the exit.
            Join(items.ExitProject, () => { Close(); return IkRtn.Ok; });
            Join(items.NewFile, () => NewFile());
            Join(items.NewFold, () => NewFold());
            Join(items.ImportItem, () => ImportFile());
            Join(items.ExportItem, () => ExportFile());
            Join(items.OpenFile, () => OpenFile(projectTree.FocusedNode));
            Join(items.Save, () => SaveFile());
            Join(items.SaveAll, () => SaveAllFiles());
            // A child that is not a frmFileBase, or no child, becomes null and CloseFile returns
            // None.
            Join(items.CloseOpenedItem, () => CloseFile(ActiveMdiChild as frmFileBase));
            Join(items.Rename, () => RenameObj());
            Join(items.Delete, () => DeleteObj());
            Join(items.FindAll, () => FindData());
            Join(items.SetPassword, () => SetPassword());
            Join(items.ProjectWin, () => ShowPane(projectTree));
            Join(items.FindWin, () => ShowPane(findResult));

            IkMainToolbar toolBar = IdeContext.ToolBar;
            // Each check item is tied to the toolbar of the same name, both at start and on every
            // toggle.
            JoinBar(items.EditBar, toolBar.EditBar);
            JoinBar(items.FontBar, toolBar.FontBar);
            JoinBar(items.LinkBar, toolBar.LinkBar);
            JoinBar(items.ParagraphBar, toolBar.ParagraphBar);
            JoinBar(items.PdfCommonBar, toolBar.PdfCommonBar);
            JoinBar(items.BrowserBar, toolBar.BrowserBar);
        }

        private void JoinPanes()
        {
            projectTree.EhLoadContextMenu += projectTree_LoadContextMenu;
            projectTree.EhInternalDragDrop += projectTree_InternalDragDrop;
            projectTree.DoubleClick += projectTree_DoubleClick;
            findResult.DoubleClick += findResult_DoubleClick;

            // Focusing either pane, or activating a document, moves the IDE to ControlFocused.
            projectTree.Enter += (s, e) => IdeContext.TrasitState(IkIdeState.ControlFocused);
            // 删除 and its Delete key belong to the tree; an editor keeps its own Delete.
            projectTree.LostFocus += (s, e) => IdeContext.MenuItem.Delete.Enabled = false;
            findResult.Enter += (s, e) => IdeContext.TrasitState(IkIdeState.ControlFocused);
            MdiChildActivate += (s, e) => IdeContext.TrasitState(IkIdeState.ControlFocused);
        }

        /// <summary>
        /// Every command runs through here, so the fixed messages an IkException carries are shown
        /// the way IkErrorMsg is meant to show them.
        /// </summary>
        private void Join(BarItem item, Func<IkRtn> command)
        {
            // One handler is added per call, so joining the same item twice would run its command
            // twice per click.
            item.ItemClick += (s, e) => Run(command);
        }

        private IkRtn Run(Func<IkRtn> command)
        {
            try
            {
                // Only IkException is caught here; any other exception leaves the handler
                // unhandled.
                return command();
            }
            catch (IkException ex)
            {
                IkErrorMsg.ShowMsg(ex.Message);
                return IkRtn.Error;
            }
        }

        /// <summary>
        /// The check item mirrors the bar: it starts with the bar's state and shows or hides it.
        /// </summary>
        private void JoinBar(BarCheckItem item, Bar bar)
        {
            item.Checked = bar.Visible;
            item.CheckedChanged += (s, e) => bar.Visible = item.Checked;
        }

        #endregion

        #region Project

        /// <summary>
        /// A null path is asked for first; a project already open is closed, as File > 关闭工程
        /// does, only when another path was chosen.
        /// </summary>
        public IkRtn OpenProject(string path)
        {
            if (path == null)
            {
                path = "";
                // path starts empty and is filled by the dialog through ref; any result but Ok,
                // such as a cancelled dialog, is returned unchanged.
                IkRtn asked = IkIo.GetOpenFilePath("KBF files (*.kbf)|*.kbf", "", ref path);
                if (asked != IkRtn.Ok)
                    return asked;
            }

            // The comparison ignores case, so C:\a.kbf and c:\A.kbf count as the same file and the
            // open project is not closed first.
            if (Context.Project != null && Context.Project.Df != null &&
                string.Compare(path, Context.Project.Df.Path, true) != 0)
            {
                // If the close is refused, for example a save prompt is cancelled, the new project
                // is not opened.
                IkRtn closed = CloseProject();
                if (closed != IkRtn.Ok)
                    return closed;
            }

            UcArgOpenKb arg = new UcArgOpenKb(Context);
            arg.BuildArg(path);
            IkRtn rtn = Kb.OpenKb(arg);
            if (rtn != IkRtn.Ok)
                return rtn;

            // Any case-insensitive match is removed before the insert, so each file appears once;
            // with the list [b, a], opening a gives [a, b].
            Setting.RecentKbs.RemoveAll(p => string.Compare(p, arg.Path, true) == 0);
            Setting.RecentKbs.Insert(0, arg.Path);
            Setting.Save();
            // The menu is rebuilt from the saved list so it shows the new order at once.
            FillRecentProjects();
            IdeContext.TrasitState(IkIdeState.ProjectOpened);
            return IkRtn.Ok;
        }

        public IkRtn CloseProject()
        {
            // With nothing open this succeeds at once, which lets OnFormClosing exit without
            // prompts.
            if (Context.Project == null)
                return IkRtn.Ok;

            // Unless closing the documents returns Success, the project stays open and that result
            // goes back to the caller.
            IkRtn rtn = Context.BizModel.CloseAllFiles(new UcArgCloseAllFiles(Context));
            if (rtn != IkRtn.Success)
                return rtn;

            // The close argument is built while Context.Project still refers to the project;
            // Project is cleared only afterwards.
            Kb.CloseKb(new UcArgCloseKb(Context));
            Context.Project = null;
            IdeContext.TrasitState(IkIdeState.Init);
            return IkRtn.Ok;
        }

        /// <summary>
        /// One item per remembered path; a path that no longer opens may be removed from the list.
        /// </summary>
        private void FillRecentProjects()
        {
            IkBarSubItem recent = IdeContext.MainMenu.RecentProjects;
            // Old links are cleared first so that repeated calls do not pile up duplicate entries.
            recent.LinksPersistInfo.Clear();
            foreach (string path in Setting.RecentKbs)
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = path;
                // Each new item takes a fresh id from barManager.
                item.Id = barManager.GetNewItemId();
                // A local copy is captured so each click handler keeps its own path.
                string kbPath = path;
                item.ItemClick += (s, e) => OpenRecentProject(kbPath);
                recent.LinksPersistInfo.Add(new LinkPersistInfo(item));
            }
        }

        private void OpenRecentProject(string path)
        {
            IkRtn rtn;
            try
            {
                rtn = OpenProject(path);
            }
            catch (Exception)
            {
                // Any exception, not only IkException, is treated as a missing file, so a bad
                // entry leads to the removal prompt instead of an unhandled error.
                rtn = IkRtn.FileNotExists;
            }

            // Cancel means the user backed out of a dialog, so the entry is kept and no prompt is
            // shown.
            if (rtn == IkRtn.Ok || rtn == IkRtn.Cancel)
                return;

            if (IkErrorMsg.ShowMsgYesOrNo(IkErrorMsg.FailedToOpenRecentProject) == DialogResult.Yes)
            {
                // The path came from the list itself, so this exact-string Remove finds it.
                Setting.RecentKbs.Remove(path);
                Setting.Save();
                FillRecentProjects();
            }
        }

        private IkRtn SetPassword()
        {
            using frmSetPassword frm = new frmSetPassword();
            frm.Init(Context.Project);
            frm.ShowDialog();
            return IkRtn.Ok;
        }

        #endregion

        #region Items

        private IkRtn NewFile()
        {
            UcArgDefineFile arg = new UcArgDefineFile(Context);
            // Only the focused node is supplied; the other fields are passed as null or Invalid.
            arg.BuildArg(null, IkItemType.Ids.Invalid, null, null, projectTree.FocusedNode);
            return Context.BizModel.DefineFile(arg);
        }

        private IkRtn NewFold()
        {
            UcArgDefineFold arg = new UcArgDefineFold(Context);
            arg.BuildArg(null, null, null, projectTree.FocusedNode);
            return Context.BizModel.DefineFold(arg);
        }

        private IkRtn ImportFile()
        {
            UcArgImportFile arg = new UcArgImportFile(Context);
            arg.BuildArg(null, IkItemType.Ids.Unknown, null, projectTree.FocusedNode);
            return Context.BizModel.ImportFile(arg);
        }

        private IkRtn ExportFile()
        {
            UcArgExportFile arg = new UcArgExportFile(Context);
            // Export takes the whole tree selection, not just the focused node.
            arg.BuildArg(null, projectTree.Selection);
            return Context.BizModel.ExportFile(arg);
        }

        private IkRtn OpenFile(TreeListNode node)
        {
            // A folder node or no focus gives None, so double-clicking a folder opens nothing.
            IkUserFile file = node == null ? null : node.Tag as IkUserFile;
            if (file == null)
                return IkRtn.None;

            UcArgOpenFile arg = new UcArgOpenFile(Context);
            arg.BuildArg(file);
            return Context.BizModel.OpenFile(arg);
        }

        private IkRtn RenameObj()
        {
            IkItemBase obj = projectTree.FocusedNode == null ? null : 
                projectTree.FocusedNode.Tag as IkItemBase;
            if (obj == null)
                return IkRtn.None;

            UcArgRenameObj arg = new UcArgRenameObj(Context);
            arg.BuildArg(obj, null);
            return Context.BizModel.RenameObj(arg);
        }

        private IkRtn DeleteObj()
        {
            UcArgDeleteObj arg = new UcArgDeleteObj(Context);
            // Delete, like Export, acts on every selected node.
            arg.BuildArg(projectTree.Selection);
            return Context.BizModel.DeleteObj(arg);
        }

        private IkRtn FindData()
        {
            // Without an open project, Find does nothing and returns None.
            if (Context.Project == null)
                return IkRtn.None;

            UcArgFindData arg = new UcArgFindData(Context);
            arg.BuildArg(new FindSetting());
            return Context.BizModel.FindData(arg);
        }

        private IkRtn ShowPane(Control pane)
        {
            // A pane the user had hidden is shown again before focus moves to it.
            pane.Visible = true;
            pane.Focus();
            return IkRtn.Ok;
        }

        #endregion

        #region Documents

        /// <summary>
        /// File > 保存 is the user's own decision, so no confirmation is asked.
        /// </summary>
        private IkRtn SaveFile()
        {
            frmFileBase frm = ActiveMdiChild as frmFileBase;
            if (frm == null)
                return IkRtn.None;

            UcArgSaveFile arg = new UcArgSaveFile(Context);
            // A failed BuildArg is raised as an IkException, which Run shows as the save-failure
            // message.
            if (arg.BuildArg(frm, true) != IkRtn.Ok)
                throw new IkException(IkErrorMsg.FailedToSaveFile);
            return Context.BizModel.SaveFile(arg);
        }

        private IkRtn SaveAllFiles()
        {
            UcArgSaveAllFiles arg = new UcArgSaveAllFiles(Context);
            // Passes true, the same flag SaveFile gives its own BuildArg.
            arg.BuildArg(true);
            return Context.BizModel.SaveAllFiles(arg);
        }

        /// <summary>
        /// File > 关闭 and a document window's close box both end here.
        /// </summary>
        public IkRtn CloseFile(frmFileBase frm)
        {
            if (frm == null)
                return IkRtn.None;

            UcArgCloseFile arg = new UcArgCloseFile(Context);
            arg.BuildArg(frm);
            // CloseFile is called outside Join, so it wraps the model call in Run itself.
            return Run(() => Context.BizModel.CloseFile(arg));
        }

        #endregion

        #region Event

        private void projectTree_LoadContextMenu(TreeListNode node, MouseEventArgs e)
        {
            IkMainMenu menu = IdeContext.MainMenu;
            PopupMenu popup;
            // The first match wins: blank area, then a multi-node selection, then a folder, else a
            // document.
            if (node == null)
                popup = menu.BlankPopMenu;
            else if (projectTree.Selection.Count > 1)
                popup = menu.MultiNodePopMenu;
            else if (node.Tag is IkFold)
                popup = menu.FoldNodePopMenu;
            else
                popup = menu.FileNodePopMenu;

            // TrasitState leaves Delete off; it is offered only while nodes are selected.
            IdeContext.MenuItem.Delete.Enabled = node != null && Context.Project != null;
            // The mouse location is relative to the tree and is converted to screen coordinates
            // for the popup.
            popup.ShowPopup(projectTree.PointToScreen(e.Location));
        }

        private void projectTree_InternalDragDrop(List<TreeListNode> dragNodes, TreeListNode overNode,
            TreeListNode originParentNode)
        {
            UcArgDragDropNode arg = new UcArgDragDropNode(Context);
            arg.BuildArg(dragNodes, overNode, originParentNode);
            // Drag-drop and double clicks are not bar items, so they call Run directly to get the
            // same error display.
            Run(() => Context.BizModel.DragDropNode(arg));
        }

        private void projectTree_DoubleClick(object sender, EventArgs e)
        {
            Run(() => OpenFile(projectTree.FocusedNode));
        }

        private void findResult_DoubleClick(object sender, EventArgs e)
        {
            // Only a focused row whose Tag holds a FindResultBase, as FillResult stores it, can be
            // shown.
            FindResultBase result = findResult.FocusedNode == null ? null :
                findResult.FocusedNode.Tag as FindResultBase;
            if (result == null)
                return;

            UcArgShowFindingResult arg = new UcArgShowFindingResult(Context);
            arg.BuildArg(result);
            Run(() => Context.BizModel.ShowFindingResult(arg));
        }

        /// <summary>
        /// Exit asks to save changed documents like CloseAllFiles; a Cancel keeps the window open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancel from a save prompt, or Error from an IkException caught by Run, keeps the
            // window open; base runs afterwards so FormClosing handlers see that decision.
            if (Run(() => CloseProject()) != IkRtn.Ok)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        #endregion
    }
}
