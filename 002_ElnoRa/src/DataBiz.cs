/*
 * Opens, closes and creates knowledge-base project files (.kbf) against a shared UcArgContext that
 * holds the current project, the project tree, the find results and the main form. Each operation
 * takes an argument object derived from UcArgBase that carries that context plus its own inputs,
 * which BuildArg can fill in. OpenKb picks or checks a path, installs a new IkProject in the
 * context, asks for its password when one is set and then fills the tree. CloseKb releases the
 * data file and clears the tree, the find results and file windows, while CreateKb writes a new
 * file and closes it without touching the context.
 */
using IkModel;
using System.IO;

namespace ElnoRa
{
    public class DataBiz
    {
        public DataBiz()
        {
        }
    }

    public class ElnoRaKb : DataBiz
    {
        /// <summary>
        /// Returns Ok, Cancel or the file picker's own result, and throws IkException when the file
        /// does not exist or cannot be opened.
        /// </summary>
        public IkGlobal.IkRtn OpenKb(UcArgOpenKb arg)
        {
            string path = "";
            // A null or empty Path lets the user pick the file; any non-Ok picker result is passed
            // straight back and arg.Path stays unchanged.
            if (string.IsNullOrEmpty(arg.Path))
            {
                string filter = "KBF files (*.kbf)|*.kbf";
                IkGlobal.IkRtn rtn = IkGlobal.IkIo.GetOpenFilePath(filter, "", ref path);
                if (rtn != IkGlobal.IkRtn.Ok)
                    return rtn;

                // The chosen path is written back into arg so the caller can see which file was
                // opened.
                arg.Path = path;
            }

            if (!File.Exists(arg.Path))
                throw new IkException("无效的目录或者文件名");

            //如果相同，就当成功吧
            IkProject cProjectOld = arg.Context.Project;
            // An open project on the same path, compared through WUText.Compare with true as its
            // third argument, returns Ok without reopening the file or refilling the tree.
            if (cProjectOld != null && cProjectOld.Df != null &&
                WULib.Text.WUText.Compare(arg.Path, cProjectOld.Df.Path, true) == 0)
            {
                return IkGlobal.IkRtn.Ok;
            }

            UcArgContext context = arg.Context;

            IkCore.IkDataFile cDf = new IkCore.IkDataFile();
            if (cDf.OpenFile(arg.Path, false) != IkGlobal.IkRtn.Ok)
                throw new IkException(IkErrorMsg.FailedToOpenProject);

            IkProject cProjectNew = new IkProject();
            // The new project replaces the context project before the password check; a
            // cancelled password closes its file and puts the old one back.
            context.Project = cProjectNew;
            // Init runs after the context points at the new project, so the Option.Psw read next
            // comes from the file just opened.
            cProjectNew.Init(cDf);
            //密码
            if (!string.IsNullOrEmpty(context.Project.Option.Psw))
            {
                using frmConfirmPsw cFrm = new frmConfirmPsw();
                cFrm.Init(context.Project);

                System.Windows.Forms.DialogResult dlgRtn = cFrm.ShowDialog();
                if (dlgRtn != System.Windows.Forms.DialogResult.OK)
                {
                    // The new data file is closed and cProjectOld, which may be null, is put back,
                    // leaving the context as it was before the call.
                    cDf.CloseFile();
                    context.Project = cProjectOld;
                    return IkGlobal.IkRtn.Cancel;
                }
            }

            // The tree is filled only once the password was accepted or none is set.
            context.ProjectTree.FillTree(context.Project);
            context.ProjectTree.BestFitFullRow();

            return IkGlobal.IkRtn.Ok;
        }

        [IkGlobal.IkMethodInfoAttribute("Kb_00015", "关闭工程", IkGlobal.IkMethodType.Logic, IkGlobal.IkMethodState.Usable, "0.1.0")]
        public IkGlobal.IkRtn CloseKb(UcArgCloseKb arg)
        {
            // A missing project or data file counts as already closed, so a second call returns Ok
            // and does nothing.
            UcArgContext context = arg.Context;
            if (context.Project == null || context.Project.Df == null)
                return IkGlobal.IkRtn.Ok;

            context.Project.Folds.Clear();
            context.Project.Files.Clear();

            context.Project.Df.CloseFile();
            // Clearing Df makes later CloseKb calls and OpenKb's same-path check see no open file.
            context.Project.Df = null;

            context.ProjectTree.ClearNodes();
            context.FindResult.ClearNodes();

            // Only children that are frmFileBase are asked to quit; other MDI children stay open.
            System.Windows.Forms.Form[] children = context.MainForm.MdiChildren;
            for (int i = 0; i < children.Length; ++i )
            {
                frmFileBase cFrm = children[i] as frmFileBase;
                if (cFrm != null)
                    cFrm.QuitForm();
            }

            return IkGlobal.IkRtn.Ok;
        }

        [IkGlobal.IkMethodInfoAttribute("Kb_00000", "创建工程", IkGlobal.IkMethodType.Logic, IkGlobal.IkMethodState.Usable, "0.1.0")]
        public IkGlobal.IkRtn CreateKb(UcArgCreateKb arg)
        {
            using frmCreateProject frm = new frmCreateProject();
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return IkGlobal.IkRtn.Cancel;

            arg.Path = frm.FullPath + ".kbf";

            IkOptionProject onlyInfo = new IkOptionProject();
            onlyInfo.Name = frm.ProjectName;
            onlyInfo.Comment = frm.Comment;

            IkProject cProJect = new IkProject();
            cProJect.Option = onlyInfo;
            if (cProJect.CreateFile(arg.Path) != IkGlobal.IkRtn.Ok)
                throw new IkException("新建项目失败");

            // The created file is released right away; the new project is never stored in the
            // context, so opening it is left to OpenKb.
            cProJect.Df.CloseFile();
            cProJect.Df = null;

            return IkGlobal.IkRtn.Ok;
        }
    }

    public class UcArgBase
    {
        public UcArgContext Context { get; set; }

    }

    public class UcArgOpenKb : UcArgBase
    {
        public string Path { get; set; }

        public UcArgOpenKb(UcArgContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Only sets Path and always returns Ok.
        /// </summary>
        public IkGlobal.IkRtn BuildArg(string path)
        {
            Path = path;
            return IkGlobal.IkRtn.Ok;
        }
    }

    public class UcArgCloseKb : UcArgBase
    {
        public bool ConfirmToSaveFiles { get; set; }

        public UcArgCloseKb(UcArgContext context)
        {
            Context = context;
            ConfirmToSaveFiles = false;
        }

        public IkGlobal.IkRtn BuildArg(bool confirmToSaveFiles)
        {
            ConfirmToSaveFiles = confirmToSaveFiles;
            return IkGlobal.IkRtn.Ok;
        }
    }
}
