/*
 * Implements the project-level actions of a note library. These actions export tree nodes to disk
 * folders; create, import, rename, delete and move files and folders; save and close editor
 * windows; insert code snippets; and search content and show the hits. Most public actions take an
 * argument object and fill any missing input through a modal dialog. Several then change the
 * project's data store, rewrite the project directory XML through SaveNoteLibDir, commit, and
 * update the project tree. Open editor windows are matched to model objects by reference, which
 * lets OpenFile reuse an existing window. Outcomes are reported as IkRtn values, with Cancel for a
 * declined dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Pdf;

using IkModel;
using IkCore.DataFile;
using IkControl;
using IkGlobal;

namespace ElnoRa
{
    /// <summary>
    /// Holds the action methods and one lazily created snippet dialog, which Dispose releases. The
    /// other methods keep no state between calls and work on the context carried by each argument.
    /// </summary>
    public class ElnoRaModel : DataBiz, IDisposable
    {
        [IkMethodInfo("Model_00015", "导出文件", IkMethodType.Biz, IkMethodState.Base, 
             "0.1.0")]
        public IkRtn ExportFile(UcArgExportFile arg)
        {
            // An empty selection means there is nothing to export, so it returns Success without
            // asking for a folder.
            if (arg.Roots.Count < 1)
                return IkRtn.Success;

            // With no target path the user picks a folder. Closing the dialog without a choice
            // returns Cancel, and nothing is written.
            if (string.IsNullOrEmpty(arg.Path))
                if (GetExportDirectory(arg) != IkRtn.Success)
                    return IkRtn.Cancel;

            // A path given by the caller may not exist yet. CreateDirectory also creates any
            // missing parent folders.
            if (!Directory.Exists(arg.Path))
                Directory.CreateDirectory(arg.Path);

            // A failing subtree turns into Failure here. Folders and files written before it stay
            // on disk.
            if (ExportFile(arg, arg.Path) != IkRtn.Success)
                return IkRtn.Failure;

            return IkRtn.Success;
        }

        /// <summary>
        /// The dialog result itself is not checked. An empty SelectedPath is what signals that no
        /// folder was chosen.
        /// </summary>
        private IkRtn GetExportDirectory(UcArgExportFile arg)
        {
            using FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowDialog();

            if (!string.IsNullOrEmpty(dlg.SelectedPath))
            {
                arg.Path = dlg.SelectedPath;
                return IkRtn.Success;
            }
            else
            {
                return IkRtn.Cancel;
            }
        }

        /// <summary>
        /// Exports each root in order and stops at the first root whose export does not return
        /// Success.
        /// </summary>
        private IkRtn ExportFile(UcArgExportFile arg, string path)
        {
            for (int i = 0; i < arg.Roots.Count; i++)
            {
                if (ExportFile(arg.Roots[i], path) != IkRtn.Success)
                    return IkRtn.Failure;
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Recursively writes a tree node. A folder node becomes a directory named after the
        /// folder, with its children written inside it. A file node becomes one file. A node tagged
        /// with anything else is skipped with Success. For example, folder A holding file B with
        /// suffix txt, under path out, gives out\A\B.txt.
        /// </summary>
        private IkRtn ExportFile(TreeListNode node, string path)
        {
            IkFold fold = node.Tag as IkFold;
            if (fold != null)
            {
                // Sibling folders with the same display name map to the same directory and share
                // its content. CreateDirectory does nothing when the directory already exists.
                string tmp = path + "\\" + fold.Option.Name;
                Directory.CreateDirectory(tmp);
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (ExportFile(node.Nodes[i], tmp) != IkRtn.Success)
                        return IkRtn.Failure;
                }

                return IkRtn.Success;
            }

            IkFile file = node.Tag as IkFile;
            if (file != null)
            {
                // Stored suffixes may or may not start with a dot. Both "txt" and ".txt" give
                // "Name.txt"; an empty suffix (a file imported without one) gives "Name".
                string suffix1 = (file.Option.Suffix == "" || file.Option.Suffix[0] == '.') ? "" : ".";
                // Two files with the same name and suffix in one folder map to one path. The
                // writers open with FileMode.Create, so the later file replaces the earlier one.
                string path1 = path + "\\" + file.Option.Name + suffix1 + 
                    file.Option.Suffix;
                // The item type decides whether content is read as a string or as raw bytes,
                // matching how creation and import store it.
                if (IkItemType.IsTextData(file.Option.ItemType))
                {
                    string text = file.ReadTextData();
                    WriteFile(path1, text);
                }
                else
                {
                    byte[] bytes = file.ReadBinaryData();
                    WriteFile(path1, bytes);
                }

                return IkRtn.Success;
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Writes raw bytes, creating the file or truncating an existing one to the new content.
        /// </summary>
        private void WriteFile(string path, byte[] bytes)
        {
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
        }

        /// <summary>
        /// Writes text through a StreamWriter, whose default encoding is UTF-8 without a byte-order
        /// mark. On any exception, both streams are closed before the error is rethrown, so the
        /// file handle is not left open.
        /// </summary>
        private void WriteFile(string path, string text)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                sw = new StreamWriter(fs);
                sw.Write(text);
                // Closing the writer flushes the buffered text and also closes fs, so the
                // following Close on fs has nothing more to do.
                sw.Close();
                fs.Close();
            }
            catch
            {
                if (sw != null)
                    sw.Close();

                if (fs != null)
                    fs.Close();

                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Saves every form in arg.Forms as one batch. Unless ConfirmToSave is already set, a
        /// dialog lists each form's tree path. Cancel there returns Cancel, and No returns No
        /// without saving anything. All contents are written first and committed once. Only after
        /// the commit are the forms told their text is saved.
        /// </summary>
        [IkMethodInfo("Model_00026", "保存文件", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn SaveAllFiles(UcArgSaveAllFiles arg)
        {
            // An empty list returns Success at once, so no confirmation dialog appears.
            if (arg.Forms.Count < 1)
                return IkRtn.Success;

            if (!arg.ConfirmToSave)
            {
                using ElnoRa.Form.ConfirmSavingFilesForm frm = new 
                  ElnoRa.Form.ConfirmSavingFilesForm();
                // Every form's full tree path is listed, so the user sees which items the batch
                // covers.
                for (int i = 0; i < arg.Forms.Count; i++)
                {
                    frmFileBase frm1 = arg.Forms[i];
                    string fullpath = arg.Context.ProjectTree.GetFullPath(frm1.ModelObj.
                        Node);
                    frm.AddItem(fullpath);


                }

                DialogResult dr = frm.ShowDialog();
                // Any result other than Cancel or No continues to the save loop.
                if (dr == DialogResult.Cancel)
                    return IkRtn.Cancel;
                else if (dr == DialogResult.No)
                    return IkRtn.No;
            }

            for (int i = 0; i < arg.Forms.Count; i++)
            {
                frmFileBase frm = arg.Forms[i];
                // GetData gives the window's current content as bytes, which are handed to the
                // item's Save.
                byte[] data = frm.GetData();
                // A failed save throws instead of returning Failure. This skips the commit and the
                // ProcessTextSaved loop, so no form is marked saved.
                if (((IkFile)frm.ModelObj).Save(data) != IkRtn.Success)
                    throw new IkException("保存数据失败");
            }

            // One commit covers the whole batch. ProcessTextSaved runs after it, so a form is
            // marked saved only once its data is committed.
            arg.Context.Project.Df.Commit();
            for (int i = 0; i < arg.Forms.Count; i++)
            {
                frmFileBase frm = arg.Forms[i];
                frm.ProcessTextSaved();
            }
        
            return IkRtn.Success;
        }

        /// <summary>
        /// Offers to save all files through SaveAllFiles, then closes every MDI child. Cancel from
        /// the save step stops here and keeps all windows open. No closes without saving. Any other
        /// result that is not Success is passed back unchanged.
        /// </summary>
        [IkMethodInfo("Model_00055", "关闭打开的项目", IkMethodType.Biz, IkMethodState.Global, 
            "0.1.0")]
        public IkRtn CloseAllFiles(UcArgCloseAllFiles arg)
        {
            UcArgSaveAllFiles arg1 = new UcArgSaveAllFiles(arg.Context);
            arg1.BuildArg(false);
            IkRtn rtn = SaveAllFiles(arg1);
            if (rtn == IkRtn.Cancel)
                return IkRtn.Cancel;
            else if (rtn != IkRtn.Success && rtn != IkRtn.No)
                return rtn;

            // The loop reads index 0 on each pass and ends only when MdiChildren is empty. It
            // therefore relies on QuitForm removing that child.
            while (arg.Context.MainForm.MdiChildren.Length > 0)
            {
                frmFileBase frm = arg.Context.MainForm.MdiChildren[0] as frmFileBase;
                frm.QuitForm();
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Closes one editor window. When NeedSave is set, it first saves through SaveFile. Cancel
        /// keeps the window open, No closes it without saving, and other failures are returned
        /// before QuitForm.
        /// </summary>
        [IkMethodInfo("Model_00055", "关闭打开的项目窗口", IkMethodType.Biz, 
            IkMethodState.Global, "0.1.0")]
        public IkRtn CloseFile(UcArgCloseFile arg)
        {
            if (arg.Form.NeedSave) 
            {
                UcArgSaveFile arg1 = new UcArgSaveFile(arg.Context);
                arg1.BuildArg(arg.Form, false);
                IkRtn rtn = SaveFile(arg1);
                if (rtn == IkRtn.Cancel)
                    return IkRtn.Cancel;
                else if (rtn != IkRtn.Success && rtn != IkRtn.No)
                    return rtn;
            }

            arg.Form.QuitForm();
            return IkRtn.Success;
        }


        /// <summary>
        /// Created on first use and kept for the model's lifetime. Init runs only once, and the
        /// same dialog object serves every InsertCode call until Dispose.
        /// </summary>
        frmInsertCode _frmInsertCode;
        private frmInsertCode InsertCodeForm
        {
            get {
                if (_frmInsertCode == null)
                {
                    _frmInsertCode = new frmInsertCode();
                    _frmInsertCode.Init();
                }
                return _frmInsertCode; 
            }
        }

        /// <summary>
        /// Releases the cached snippet dialog if it was ever created. Setting the field to null
        /// lets a later InsertCode build a fresh one.
        /// </summary>
        public void Dispose()
        {
            if (_frmInsertCode != null)
            {
                _frmInsertCode.Dispose();
                _frmInsertCode = null;
            }
        }

        /// <summary>
        /// Inserts highlighted code at the caret of the given document window. Missing code, or a
        /// parser id of None, opens the snippet dialog, which then supplies both values. The code
        /// is parsed into HTML and loaded into a temporary rich-edit control to convert it to RTF.
        /// That RTF is inserted into the target document.
        /// </summary>
        [IkMethodInfo("Model_00000", "插入代码片段", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn InsertCode(UcArgInsertCode arg)
        {
            if(string.IsNullOrEmpty(arg.Code) || arg.ParserId == IkParserId.Ids.None)
            {
                if(InsertCodeForm.ShowDialog() != DialogResult.OK)
                    return IkRtn.Cancel;

                // The dialog's values are written back into arg, so the caller sees what was
                // inserted.
                arg.Code = InsertCodeForm.Code;
                arg.ParserId = InsertCodeForm.ParserId;
            }

            IkParseResult parseResult = IkParser.ParseCode(arg.Code, arg.ParserId);
            using RichEditControl tmp = new RichEditControl();
            tmp.HtmlText = parseResult.ParsedCode;
            RichEditControl tmpRichEditor = tmp;
            // Inserting at CaretPosition places the snippet at the user's cursor, not at the end
            // of the document.
            Document doc = arg.DocForm.RichEditor.Document;
            ((SubDocument)doc).InsertRtfText(doc.CaretPosition, tmpRichEditor.RtfText);

            return IkRtn.Success;
        }


        /// <summary>
        /// Creates a new empty file item. When arg.FileName is empty, a dialog supplies the name,
        /// type and parent; otherwise the caller's values in arg are used as they stand.
        /// </summary>
        [IkMethodInfo("Model_00005", "插入新的文件", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn DefineFile(UcArgDefineFile arg)
        {
            if (string.IsNullOrEmpty(arg.FileName))
            {
                if (GetFileInfo(arg) != IkRtn.Success)
                    return IkRtn.Cancel;
            }

            return DefineNamedFile(arg);
        }

        /// <summary>
        /// Adds a new file item under arg.ParentObj and arg.ParentNode without any dialog. The
        /// order matters. First the option XML and an empty content record are inserted into the
        /// data fold. Then the item is registered in the project and the directory XML is
        /// rewritten. Everything is committed, and only then is the tree node created and the tree
        /// re-sorted.
        /// </summary>
        [IkMethodInfo("Model_00005", "插入新的文件", IkMethodType.Biz, IkMethodState.Base,
            "0.1.0")]
        public IkRtn DefineNamedFile(UcArgDefineFile arg)
        {
            arg.UserFile = new IkUserFile();
            // The internal item name is built from the current date and time and keys the store
            // records. Option.Name keeps the user's display name.
            arg.UserFile.ItemName = IkText.BuildNameByDate();
            arg.UserFile.Option.Name = arg.FileName;
            // IdToSuffix gives the stored suffix. Export adds a dot only when the suffix lacks
            // one.
            arg.UserFile.Option.Suffix = IkItemType.IdToSuffix(arg.ItemType);
            arg.UserFile.Option.ItemType = arg.ItemType;

            IkProject project = arg.Context.Project;
            BaseEntry data = project.DataFold;
            // The option record is keyed as Config_ plus the internal item name, so each item has
            // one option record beside its content record.
            string option = "Config_" + arg.UserFile.ItemName;
            string optionXml = arg.UserFile.Option.BuildXml(null);
            arg.UserFile.Option.Data = project.Df.InsertData(data, option, optionXml);
            // Text types start with an empty string and other types with a zero-length byte array,
            // so later reads match the type.
            if (IkItemType.IsTextData(arg.ItemType))
                arg.UserFile.Data = project.Df.InsertData(data, 
                    arg.UserFile.ItemName, "");
            else
                arg.UserFile.Data = project.Df.InsertData(data, 
                 arg.UserFile.ItemName, new byte[0]);

            project.ImportItem(arg.ParentObj, arg.UserFile);
            SaveNoteLibDir(project);
            project.Df.Commit();
            // The returned tree node is kept on the item, so rename, delete and find-result
            // display can reach it.
            arg.UserFile.Node = arg.Context.ProjectTree.Insert(arg.ParentNode, 
              arg.UserFile, arg.FileName);

            // Setting an ascending sort on the first column between BeginSort and EndSort re-sorts
            // the tree, so the new node lands in name order.
            arg.Context.ProjectTree.BeginSort();
            arg.Context.ProjectTree.Columns[0].SortOrder = SortOrder.Ascending;
            arg.Context.ProjectTree.EndSort();

            return IkRtn.Success;
        }

        /// <summary>
        /// Fills the name, type and parent from the add-file dialog. A Root choice puts the item at
        /// the top level. Otherwise the focused node decides: a folder becomes the parent, a file's
        /// own parent node is used, and no focus also means the top level. A focused node of any
        /// other kind leaves ParentNode unchanged.
        /// </summary>
        private IkRtn GetFileInfo(UcArgDefineFile arg)
        {
            using frmAddFile frm = new frmAddFile();
            if (frm.ShowDialog() != DialogResult.OK)
                return IkRtn.Cancel;

            arg.FileName = frm.FileName;
            if (frm.ParentNodeType == "Root")
            {
              arg.ParentNode = null;
              arg.ParentObj = null;
            }
            else
            {
                if(arg.FocusedNode == null)
                    arg.ParentNode = null;
                else if(arg.FocusedNode.Tag is IkFold)
                {
                    arg.ParentNode = arg.FocusedNode;
                }
                else if(arg.FocusedNode.Tag is IkUserFile)
                {
                    arg.ParentNode = arg.FocusedNode.ParentNode;
                }

                // ParentObj is derived from ParentNode, so the model parent and the tree parent
                // stay the same folder.
                arg.ParentObj = arg.ParentNode == null ? null : (IkFold)arg.ParentNode.Tag;
            }

            arg.ItemType = frm.FileType;
            return IkRtn.Success;
        }

        /// <summary>
        /// Renames an item and asks for the new name only when arg.NewName is empty.
        /// </summary>
        [IkMethodInfo("Model_00035", "重命名模型对象", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn RenameObj(UcArgRenameObj arg)
        {
            if (string.IsNullOrEmpty(arg.NewName))
            {
                if (GetNewName(arg) != IkRtn.Success)
                    return IkRtn.Cancel;
            }

            return RenameObjToNewName(arg);
        }

        /// <summary>
        /// Changes the option's name, saves and commits it, then updates the tree node text and the
        /// title of every open window for the same item. If saving the option fails, the old name
        /// is restored in memory and Failure is returned, so the model and the tree keep the old
        /// name.
        /// </summary>
        public IkRtn RenameObjToNewName(UcArgRenameObj arg)
        {
            string oldname = arg.ModelObj.Option.Name;
            arg.ModelObj.Option.Name = arg.NewName;
            // Only when this save succeeds does the method go on to commit.
            if (arg.ModelObj.Option.Save() != IkRtn.Success)
            {
                arg.ModelObj.Option.Name = oldname;
                return IkRtn.Failure;
            }

            arg.Context.Project.Df.Commit();

            arg.ModelObj.Option.Name = arg.ModelObj.Option.Name;
            // Column 0 holds the display name shown in the tree.
            arg.ModelObj.Node.SetValue(0, arg.ModelObj.Option.Name);

            // Every child window is checked, not just the first match.
            for (int i = 0; i < arg.Context.MainForm.MdiChildren.Length; i++)
            {
                frmFileBase frm1 = arg.Context.MainForm.MdiChildren[i] as frmFileBase;
                if (frm1 != null && object.ReferenceEquals(frm1.ModelObj, arg.ModelObj))
                {
                    frm1.Text = arg.NewName;
                }
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Shows the rename dialog, initialized from the item. Any result but OK returns Cancel and
        /// leaves arg.NewName empty.
        /// </summary>
        private IkRtn GetNewName(UcArgRenameObj arg)
        {
            using frmRenameObj frm = new frmRenameObj();
            frm.Init(arg.ModelObj);
            if (frm.ShowDialog() != DialogResult.OK)
                return IkRtn.Cancel;

            arg.NewName = frm.NewName;
            return IkRtn.Success;
        }

        /// <summary>
        /// Asks for confirmation and deletes only on Yes. An empty selection returns Cancel before
        /// any dialog appears.
        /// </summary>
        [IkMethodInfo("Model_00030", "删除对象", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn DeleteObj(UcArgDeleteObj arg)
        {
            if (arg.Nodes.Count < 1)
                return IkRtn.Cancel;
            DialogResult result = 
              IkErrorMsg.ShowMsgDeleteConfirm("数据将被永久删除并无法恢复。是否继续？");
            if (result == DialogResult.Yes)
              return DeleteObjDirect(arg);
            else
              return IkRtn.Cancel;
        }

        /// <summary>
        /// Deletes the selected nodes and their expanded node list without asking. First each item
        /// is removed from the project, stopping with Failure at the first refusal. Then each node
        /// is removed from the tree, and any window showing that file is closed. Finally the
        /// directory XML is rewritten and committed.
        /// </summary>
        [IkMethodInfo("Model_00030", "删除对象", IkMethodType.Biz, IkMethodState.Base,
            "0.1.0")]
        public IkRtn DeleteObjDirect(UcArgDeleteObj arg)
        {
            if (arg.Nodes.Count < 1)
                return IkRtn.Cancel;

            List<TreeListNode> all = arg.Context.ProjectTree.GetAllDescentNode(arg.Nodes);
            for (int i = 0; i < all.Count; i++)
            {
                IkItemBase obj = all[i].Tag as IkItemBase;
                // A failure here returns before the tree, the windows and the store are touched.
                // Items removed earlier in this loop stay removed from the project in memory.
                if (arg.Context.Project.RemoveObj(obj) != IkRtn.Success)
                    return IkRtn.Failure;
            }

            // The open windows are copied into a list once. Later lookups use this snapshot
            // instead of rereading MdiChildren while windows close.
            List<frmFileBase> forms = new List<frmFileBase>();
            for(int i=0; i<arg.Context.MainForm.MdiChildren.Length; i++)
            {
              frmFileBase frm = arg.Context.MainForm.MdiChildren[i] 
                  as frmFileBase;
              if (frm != null)
                forms.Add(frm);
            }

            for(int i=0; i<all.Count; i++)
            {
                IkItemBase obj = all[i].Tag as IkItemBase;
                arg.Context.ProjectTree.RemoveNode(obj);
                // The window for a file is closed after its tree node is removed.
                CloseOpenedForm(obj, forms);
            }

            SaveNoteLibDir(arg.Context.Project);
            arg.Context.Project.Df.Commit();

            return IkRtn.Success;
        }

        /// <summary>
        /// Only user files have editor windows, so folders return at once. The first window for the
        /// item is closed and the search stops, matching OpenFile's reuse of one window per item.
        /// </summary>
        private void CloseOpenedForm(IkItemBase obj, List<frmFileBase> forms)
        {
          if (!(obj is IkUserFile))
              return;

          for (int i = 0; i < forms.Count; i++)
          {
              if (object.ReferenceEquals(forms[i].ModelObj, obj))
              {
                forms[i].QuitForm();
                return;
              }
          }
        }

        /// <summary>
        /// Shows the search settings dialog, preloaded with arg.Setting. On OK the new setting is
        /// stored back. For a current-tree search, each selected tree item is added to
        /// StartModelObjs before the search runs. Any other result returns Cancel.
        /// </summary>
        [IkMethodInfo("Model_00040", "查找数据", IkMethodType.Biz, IkMethodState.Base, 
           "0.1.0")]
        public IkRtn FindData(UcArgFindData arg)
        {
            using frmFindDataSetting frm = new frmFindDataSetting();
            frm.Setting = arg.Setting;

            if (frm.ShowDialog() == DialogResult.OK)
            {
              arg.Setting = frm.Setting;
              if (arg.Setting.NodeType == FindNodeType.CurrentTree)
              {
                  for (int i = 0; i < arg.Context.ProjectTree.Selection.Count; i++)
                  {
                      // A tag that is not an IkItemBase is added as null. FindSpecialData passes
                      // over it, since neither of its type tests matches null.
                      arg.StartModelObjs.Add(arg.Context.ProjectTree.Selection[i].Tag 
                          as IkItemBase);
                  }
              }
              return FindSpecialData(arg);
            }

            return IkRtn.Cancel;
        }

        /// <summary>
        /// Runs the search and refills the result panel. arg.Results is appended to, not cleared,
        /// so a reused argument carries earlier hits into the panel. The panel is cleared and
        /// refilled even when nothing new is found.
        /// </summary>
        [IkMethodInfo("Model_00040", "查找数据", IkMethodType.Biz, IkMethodState.Base,
          "0.1.0")]
        public IkRtn FindSpecialData(UcArgFindData arg)
        {
            // An empty start list falls back to the whole project, so a current-tree search with
            // nothing selected still searches every top-level folder and file.
            if (arg.Setting.NodeType == FindNodeType.AllProject || 
                arg.StartModelObjs.Count < 1)
            {
                foreach (IkFold fold in arg.Context.Project.Folds)
                {
                    FindInFold(fold, arg);
                }

                foreach (IkUserFile file in arg.Context.Project.Files)
                {
                    FindInFile(file, arg);
                }

            }
            else if (arg.Setting.NodeType == FindNodeType.CurrentTree)
            {
              for (int i = 0; i < arg.StartModelObjs.Count; i++)
              {
                  IkItemBase obj = arg.StartModelObjs[i];
                  if (obj is IkFold)
                  {
                      FindInFold((IkFold)obj, arg);
                  }
                  else if (obj is IkUserFile)
                  {
                      FindInFile((IkUserFile)obj, arg);
                  }
              }
            }

            arg.Context.FindResult.ClearNodes();
            arg.Context.FindResult.FillResult(arg.Results);

            return IkRtn.Success;
        }

        /// <summary>
        /// Adds the folder's own hits, then recurses into subfolders only when FindSubFolder is
        /// set. Files directly in the folder are always searched. For example, with FindSubFolder
        /// off, searching folder A covers A and the files in A, but not A's subfolders or their
        /// files.
        /// </summary>
        private void FindInFold(IkFold modelObj, UcArgFindData arg)
        {
            FindSetting setting = arg.Setting;
            arg.Results.AddRange(modelObj.FindData(setting));

            if (setting.FindSubFolder)
            {
                foreach(IkFold fold in modelObj.Folds)
                {
                    FindInFold(fold, arg);
                }
            }

            foreach(IkUserFile file in modelObj.Files)
            {
                FindInFile(file, arg);
            }
        }

        private void FindInFile(IkUserFile modelObj, UcArgFindData arg)
        {
            // Only Code, Doc, Rtf, Txt and Pdf items are searched here. All other types are skipped.
            if (modelObj.Option.ItemType == IkItemType.Ids.Code
                || modelObj.Option.ItemType == IkItemType.Ids.Doc ||
                modelObj.Option.ItemType == IkItemType.Ids.Rtf ||
                modelObj.Option.ItemType == IkItemType.Ids.Txt || modelObj.Option.ItemType == IkItemType.Ids.Pdf)
            {
                FindSetting setting = arg.Setting;
                arg.Results.AddRange(modelObj.FindData(setting));
            }
        }


        /// <summary>
        /// Imports a disk file as a new item. When the type or the name is missing, a dialog
        /// supplies the path, type, name, suffix and parent. Code files are stored as rich text,
        /// with both the suffix and the item type switched to Rtf. The content is read as text or
        /// bytes. The item is then registered, committed and added to the tree, as in
        /// DefineNamedFile.
        /// </summary>
        [IkMethodInfo("Model_00015", "导入文件", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn ImportFile(UcArgImportFile arg)
        {
            // Either a missing type or a missing name sends the user to the dialog, which replaces
            // the type, name, path and suffix together.
            if (arg.ItemType == IkItemType.Ids.Unknown || string.IsNullOrEmpty(arg.FileName))
            {
                if (GetFileInfo(arg) != IkRtn.Success)
                    return IkRtn.Cancel;
            }

            arg.UserFile = new IkUserFile();
            arg.UserFile.ItemName = IkText.BuildNameByDate();
            arg.UserFile.Option.Name = arg.FileName;
            // Suffix comes from FileInfo.Extension and so begins with a dot, for example ".txt". A
            // file without an extension gives an empty suffix.
            arg.UserFile.Option.Suffix = arg.Suffix;

            if (arg.ItemType == IkItemType.Ids.Code)
            {
                // A dot is put in front here, and export leaves a suffix that starts with a dot
                // unchanged.
                arg.UserFile.Option.Suffix = "." + IkItemType.IdToSuffix(IkItemType.Ids.Rtf);
            }

            arg.UserFile.Option.ItemType = arg.ItemType;
            if (arg.ItemType == IkItemType.Ids.Code)
            {
                arg.UserFile.Option.ItemType = IkItemType.Ids.Rtf;
            }

            IkProject project = arg.Context.Project;
            BaseEntry data = project.DataFold;
            string option = "Config_" + arg.UserFile.ItemName;
            string optionXml = arg.UserFile.Option.BuildXml(null);
            arg.UserFile.Option.Data = project.Df.InsertTextData(data, option, optionXml);
            // This test uses arg.ItemType, which the Code-to-Rtf switch above does not change, so
            // the content branch follows the type chosen in the dialog.
            if (IkItemType.IsTextData(arg.ItemType))
            {
                // Reads the whole file into memory, as the binary branch below also does.
                string text = IkIo.ReadTextFile(arg.Path);
                arg.UserFile.Data = project.Df.InsertTextData(data,
                    arg.UserFile.ItemName, text);
            }
            else
            {
                byte[] bytes = IkIo.ReadStreamFile(arg.Path);
                arg.UserFile.Data = project.Df.InsertBinaryData(data, arg.UserFile.
                    ItemName, bytes);
            }

            project.ImportItem(arg.ParentObj, arg.UserFile);
            SaveNoteLibDir(project);
            project.Df.Commit();
            arg.UserFile.Node = arg.Context.ProjectTree.Insert(arg.ParentNode, 
                arg.UserFile, 
                arg.FileName);

            arg.Context.ProjectTree.BeginSort();
            arg.Context.ProjectTree.Columns[0].SortOrder = SortOrder.Ascending;
            arg.Context.ProjectTree.EndSort();

            return IkRtn.Success;
        }

        /// <summary>
        /// Applies the same parent rules as the add-file dialog. A path that does not exist returns
        /// FileNotExists, which ImportFile turns into Cancel. The path is checked after the parent
        /// is set, so arg keeps that parent.
        /// </summary>
        private IkRtn GetFileInfo(UcArgImportFile arg)
        {
            using frmImportFile frm1 = new frmImportFile();
            if (frm1.ShowDialog() != DialogResult.OK)
                return IkRtn.Cancel;

            if (frm1.ParentNodeType == "Root")
            {
                arg.ParentNode = null;
                arg.ParentObj = null;
            }
            else
            {
                if(arg.FocusedNode == null)
                    arg.ParentNode = null;
                else if(arg.FocusedNode.Tag is IkFold)
                {
                    arg.ParentNode = arg.FocusedNode;
                }
                else if(arg.FocusedNode.Tag is IkUserFile)
                {
                    arg.ParentNode = arg.FocusedNode.ParentNode;
                }

                arg.ParentObj = arg.ParentNode == null ? null : (IkFold)arg.ParentNode.Tag;
            }

            if (!File.Exists(frm1.Path))
                return IkRtn.FileNotExists;

            FileInfo fileInfo = new FileInfo(frm1.Path);
            arg.ItemType = frm1.FileType;
            arg.Path = frm1.Path;
            // For "notes.txt" the name becomes "notes" and the suffix ".txt". For "archive.tar.gz"
            // only the last extension is split off, giving "archive.tar" and ".gz".
            arg.FileName = Path.GetFileNameWithoutExtension(frm1.Path);
            arg.Suffix = fileInfo.Extension;

            return IkRtn.Success;
        }

        /// <summary>
        /// Creates a folder and asks for its name and parent only when arg.FoldName is empty.
        /// </summary>
        [IkMethodInfo("Model_00010", "插入新的文件夹", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn DefineFold(UcArgDefineFold arg)
        {
            if (string.IsNullOrEmpty(arg.FoldName))
            {
                if (GetFoldInfo(arg) != IkRtn.Success)
                    return IkRtn.Cancel;
            }

            return DefineNamedFold(arg);
        }

        /// <summary>
        /// Adds a folder item in the same order as DefineNamedFile. Its data is an entry from
        /// InsertEntry instead of text or byte content.
        /// </summary>
        [IkMethodInfo("Model_00010", "插入新的文件夹", IkMethodType.Biz, IkMethodState.Base,
            "0.1.0")]
        public IkRtn DefineNamedFold(UcArgDefineFold arg)
        {
            arg.Fold = new IkFold();
            arg.Fold.ItemName = IkText.BuildNameByDate();
            arg.Fold.Option.Name = arg.FoldName;
            arg.Fold.Option.ItemType = IkItemType.Ids.Fold;

            IkProject project = arg.Context.Project;
            BaseEntry data = project.DataFold;
            string option = "Config_" + arg.Fold.ItemName;
            string optionXml = arg.Fold.Option.BuildXml(null);
            arg.Fold.Option.Data = project.Df.InsertData(data, option, optionXml);
            arg.Fold.Data = project.Df.InsertEntry(data, arg.Fold.ItemName);

            project.ImportItem(arg.ParentObj, arg.Fold);
            SaveNoteLibDir(project);
            project.Df.Commit();
            arg.Fold.Node = arg.Context.ProjectTree.Insert(arg.ParentNode, arg.Fold, 
              arg.FoldName);
            arg.Context.ProjectTree.BeginSort();
            arg.Context.ProjectTree.Columns[0].SortOrder = SortOrder.Ascending;
            arg.Context.ProjectTree.EndSort();
            
            return IkRtn.Success;
        }

        /// <summary>
        /// Reads the folder name from the dialog and applies the same parent rules as the file
        /// dialogs.
        /// </summary>
        private IkRtn GetFoldInfo(UcArgDefineFold arg)
        {
            using frmAddFold frm1 = new frmAddFold();
            if (frm1.ShowDialog() != DialogResult.OK)
                return IkRtn.Cancel;

            arg.FoldName = frm1.FoldName;

            if (frm1.ParentNodeType == "Root")
            {
              arg.ParentNode = null;
              arg.ParentObj = null;
            }
            else
            {
                if(arg.FocusedNode == null)
                    arg.ParentNode = null;
                else if(arg.FocusedNode.Tag is IkFold)
                {
                    arg.ParentNode = arg.FocusedNode;
                }
                else if(arg.FocusedNode.Tag is IkUserFile)
                {
                    arg.ParentNode = arg.FocusedNode.ParentNode;
                }

                arg.ParentObj = arg.ParentNode == null ? null : (IkFold)arg.ParentNode.Tag;
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Writes the project's whole directory XML as text into the NoteLibDir stream of the
        /// config fold. It does not commit, so each caller commits afterwards and the directory
        /// lands together with the data change. It returns Success in every case, and the callers
        /// ignore the value.
        /// </summary>
        private IkRtn SaveNoteLibDir(IkProject project)
        {
            BaseStream stream1 = project.ConfigFold.GetStream("NoteLibDir");
            string str1 = project.XmlDoc.OuterXml;
            project.Df.SaveTextData(stream1, str1);
            return IkRtn.Success;
        }

        /// <summary>
        /// Shows the window for arg.ModelObj. An open window matched by reference is reused.
        /// Otherwise a window is created for the item type, attached to the main form and titled
        /// with the item name. The window is then shown, activated and returned in arg.Form.
        /// </summary>
        [IkMethodInfo("Model_00020", "打开文件", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn OpenFile(UcArgOpenFile arg)
        {
            bool exist = false;
            frmFileBase frm = null;
            foreach (System.Windows.Forms.Form form in arg.Context.MainForm.MdiChildren)
            {
                // frm is left holding the last child checked. The exist flag, not frm, decides
                // whether a new window is made.
                frm = form as frmFileBase;
                if (frm != null && object.ReferenceEquals(frm.ModelObj, arg.ModelObj))
                {
                  exist = true;
                  break;
                }
            }

            if (!exist)
            {
                // CreateObj picks the window class from the item type, and Init binds the new
                // window to the item.
                frm = frmFileBase.CreateObj(arg.ModelObj.Option.ItemType);
                frm.Init(arg.ModelObj);
                frm.MdiParent = arg.Context.MainForm;
                frm.Text = arg.ModelObj.Option.Name;
            }

            frm.Show();
            frm.Activate();
            arg.Form = frm;

            return IkRtn.Success;
        }

        /// <summary>
        /// Saves one window's content if NeedSave is set. Unless ConfirmToSave is set, a dialog
        /// showing the item's tree path offers Cancel or No, as in SaveAllFiles. Text types decode
        /// arg.Content to a string before saving; other types store the bytes. On success it
        /// commits and marks the window saved. A failed save returns Failure without committing.
        /// </summary>
        [IkMethodInfo("Model_00025", "保存文件", IkMethodType.Biz, IkMethodState.Base,
             "0.1.0")]
        public IkRtn SaveFile(UcArgSaveFile arg)
        {
            // A window without changes returns Success, with no dialog and no commit.
            if (!arg.Form.NeedSave)
                return IkRtn.Success;

            if (!arg.ConfirmToSave)
            {
                using ElnoRa.Form.ConfirmSavingFilesForm frm = new 
                   ElnoRa.Form.ConfirmSavingFilesForm();
                string fullpath = arg.Context.ProjectTree.GetFullPath(
                  arg.Form.ModelObj.Node);
                frm.AddItem(fullpath);

                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.Cancel)
                    return IkRtn.Cancel;
                else if (dr == DialogResult.No)
                    return IkRtn.No;
            }

            if (IkItemType.IsTextData(arg.Form.ModelObj.Option.ItemType))
            {
                // IkText.GetString turns the content bytes into the string stored for text items.
                string text1 = IkText.GetString(arg.Content);
                if (arg.UserFile.SaveTextData(text1) == IkRtn.Success)
                {
                    arg.Context.Project.Df.Commit();
                    arg.Form.ProcessTextSaved();
                    return IkRtn.Success;
                }
                else
                {
                    return IkRtn.Failure;
                }
            }
            else
            {
                if (arg.UserFile.SaveBinaryData(arg.Content) == IkRtn.Success)
                {
                    arg.Context.Project.Df.Commit();
                    arg.Form.ProcessTextSaved();
                    return IkRtn.Success;
                }
                else
                {
                    return IkRtn.Failure;
                }
            }
        }

        /// <summary>
        /// Moves the dragged nodes under OverNode, or to the top level when OverNode is null. Tree
        /// nodes move first. Then each item is detached from its old parent model and directory XML
        /// node and appended to the new ones, so the model matches the tree. The directory XML is
        /// then written and the project committed.
        /// </summary>
        [IkMethodInfo("Model_00050", "DragDropNode", IkMethodType.Biz, IkMethodState.Base, 
            "0.1.0")]
        public IkRtn DragDropNode(UcArgDragDropNode arg)
        {
            // Every node is moved in the tree before any model change.
            for (int i = 0; i < arg.DragNode.Count; i++)
            {
              TreeListNode dragNode = arg.DragNode[i];
              arg.Context.ProjectTree.MoveNode(dragNode, arg.OverNode);
            }
            arg.Context.ProjectTree.BestFitFullRow();

            for(int i=0; i<arg.DragNode.Count; i++)
            {
                IkItemBase modelObj = (IkItemBase)arg.DragNode[i].Tag;
                // The directory XML node is looked up before detaching, so the same node can be
                // re-attached under the new parent.
                XmlNode xnode = IkModelHelp.GetDirNodeByObj(modelObj);
                // A null OriginParentNode means the items were at the top level, so the project
                // itself is the old parent. This one origin is used for every dragged node.
                if (arg.OriginParentNode == null)
                {
                    arg.Context.Project.RemoveChild(modelObj);
                    arg.Context.Project.DirNode.RemoveChild(xnode);
                }
                else
                {
                    ((IkFold)arg.OriginParentNode.Tag).RemoveChild(modelObj);
                    ((IkFold)arg.OriginParentNode.Tag).DirNode.RemoveChild(xnode);
                }

                // AppendChild adds the moved XML node as the last child of the target's directory
                // node.
                if (arg.OverNode == null)
                {
                    arg.Context.Project.AddChild(modelObj);
                    arg.Context.Project.DirNode.AppendChild(xnode);
                }
                else
                {
                    ((IkFold)arg.OverNode.Tag).AddChild(modelObj);
                    ((IkFold)arg.OverNode.Tag).DirNode.AppendChild(xnode);
                }
            }

            SaveNoteLibDir(arg.Context.Project);
            // This commit goes through Project.Commit, while the other actions call Df.Commit.
            arg.Context.Project.Commit();
            return IkRtn.Success;
        }

        /// <summary>
        /// Folder hits, and hits whose X and Y are both -1, only focus and reveal the item in the
        /// project tree. Other hits open the item's window by type and select the matched text.
        /// </summary>
        [IkMethodInfo("Model_00045", "显示查找结果对应的内容", IkMethodType.Biz, 
            IkMethodState.Base, "0.1.0")]
        public IkRtn ShowFindingResult(UcArgShowFindingResult arg)
        {
            if(arg.Result.ModelObj is IkFold ||(arg.Result.X ==-1 && arg.Result.Y ==-1))
            {
                arg.Context.ProjectTree.Selection.Clear();
                arg.Context.ProjectTree.FocusedNode = null;

                arg.Context.ProjectTree.FocusedNode = arg.Result.ModelObj.Node;
                arg.Context.ProjectTree.MakeNodeVisible(arg.Result.ModelObj.Node);
            }
            else
            {
                IkItemType.Ids itemType = arg.Result.ModelObj.Option.ItemType;
                switch(itemType)
                {
                    // Other item types show nothing. Txt opens in the rich-text window.
                    case IkItemType.Ids.Pdf: HighLightTextInPdf(arg); break;
                    case IkItemType.Ids.Doc: HighLightTextInDoc(arg); break;
                    case IkItemType.Ids.Txt:
                    case IkItemType.Ids.Rtf: HighLightTextInRtf(arg); break;
                }
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Opens or reuses the PDF window, turns to the hit's page and selects the hit rectangle,
        /// then scrolls so it is visible. SelectRange is in PDF points of 1/72 inch, so its size is
        /// scaled by the screen DPI. For example, a match 144 points wide at 96 DPI gives 144 * 96
        /// / 72 = 192 pixels.
        /// </summary>
        private IkRtn HighLightTextInPdf(UcArgShowFindingResult arg)
        {
            frmPdf frm = FindMdiByModelObj(arg.Context.MainForm, arg.Result.ModelObj) 
              as frmPdf;
            if (frm == null)
            {
              UcArgOpenFile arg1 = new UcArgOpenFile(arg.Context);
              arg1.BuildArg((IkUserFile)arg.Result.ModelObj);
              if (OpenFile(arg1) != IkRtn.Success)
                  return IkRtn.Failure;
              frm = arg1.Form as frmPdf;
            }

            FindResultPdf result = (FindResultPdf) arg.Result;
            PdfViewer pdfViewer = frm.PdfControl;
            // The page is set first, so the point below is mapped on the page being shown.
            pdfViewer.CurrentPageNumber = result.PageNumber;

            using Graphics g = pdfViewer.CreateGraphics();
            int width = (int)(result.SelectRange.Width * g.DpiX/72);
            int height = (int)(result.SelectRange.Height * g.DpiY/72);

            PdfPoint point1 = new PdfPoint(result.SelectRange.Left, 
                result.SelectRange.Top);
            PdfDocumentPosition dp = new PdfDocumentPosition(
              pdfViewer.CurrentPageNumber, point1);
            // Only the top-left corner goes through GetClientPoint. The size comes from the DPI
            // arithmetic above.
            PointF pos = pdfViewer.GetClientPoint(dp);

            RectangleF range = new RectangleF(pos.X, pos.Y, (float)width, (float)height);
            pdfViewer.Select(range);

            Rectangle rc = pdfViewer.ClientRectangle;
            Size sz = IkGlobalControl.GetHScrollBarSize(pdfViewer);
            // A negative Y means the hit starts above the visible area. The negative offset
            // scrolls up by that many pixels.
            if (pos.Y < 0)
            {
                int offset = (int)pos.Y;
                pdfViewer.ScrollVertical(offset);
            }
            else if (pos.Y+height > (rc.Height - sz.Height))
            {
                // Take a client height of 600, a scrollbar height of 17, and a hit at y 590 with
                // height 40. This gives 630 - 600 + 17 = 47 pixels scrolled down, which keeps the
                // hit above the horizontal scrollbar.
                int bottom = (int)(pos.Y + height);
                int cheight = rc.Height;
                int offset = bottom-cheight+sz.Height;
                pdfViewer.ScrollVertical(offset);
            }

            // Finds the viewer's VScrollBar by walking fixed child-control indexes, to get its
            // width for the right-edge check.
            DevExpress.XtraEditors.VScrollBar vs = pdfViewer.Controls[1].Controls[2].Controls
                .OfType<DevExpress.XtraEditors.VScrollBar>().FirstOrDefault();
            int scrollBarWidth = vs.Width;
            if (pos.X < 0)
            {
                int offset = (int)pos.X;
                pdfViewer.ScrollHorizontal(offset);
            }
            else if (pos.X + width> (rc.Width - scrollBarWidth))
            {
                // Mirrors the vertical case: a right edge past the client width minus the
                // scrollbar width scrolls right by the overflow plus that width.
                int right = (int)(pos.X + width);
                int cwidth = rc.Width;
                int offset = right-cwidth+scrollBarWidth;
                pdfViewer.ScrollHorizontal(offset);
            }

            return IkRtn.Success;
        }

        /// <summary>
        /// Opens or reuses the Doc window, selects Keyword.Length characters starting at the hit's
        /// X position, and scrolls to the caret. NeedSave is saved and restored around the
        /// selection, so showing a hit leaves the window's unsaved-change flag as it was.
        /// </summary>
        private IkRtn HighLightTextInDoc(UcArgShowFindingResult arg)
        {
            frmDoc frm = FindMdiByModelObj(arg.Context.MainForm, arg.Result.ModelObj)
                as frmDoc;
            if (frm == null)
            {
                UcArgOpenFile arg1 = new UcArgOpenFile(arg.Context);
                arg1.BuildArg((IkUserFile)arg.Result.ModelObj);
                if (OpenFile(arg1) != IkRtn.Success)
                    return IkRtn.Failure;
                frm = arg1.Form as frmDoc;
            }

            bool needsave = frm.NeedSave;
            Document doc = frm.RichEditor.Document;
            // X is a character offset into the document. For a hit with X of 10 and keyword "abc",
            // positions 10 to 12 are selected.
            DocumentRange range = doc.CreateRange(arg.Result.X, 
                arg.Result.Setting.Keyword.Length);
            doc.Selection = range;
            frm.RichEditor.ScrollToCaret();
            frm.NeedSave = needsave;

            return IkRtn.Success;
        }

        /// <summary>
        /// Takes the same steps as HighLightTextInDoc for Rtf and Txt items, on an frmRtf window.
        /// </summary>
        private IkRtn HighLightTextInRtf(UcArgShowFindingResult arg)
        {
            frmRtf frm = FindMdiByModelObj(arg.Context.MainForm, arg.Result.ModelObj)
                as frmRtf;
            if (frm == null)
            {
                UcArgOpenFile arg1 = new UcArgOpenFile(arg.Context);
                arg1.BuildArg((IkUserFile)arg.Result.ModelObj);
                if (OpenFile(arg1) != IkRtn.Success)
                    return IkRtn.Failure;
                frm = arg1.Form as frmRtf;
            }

            bool needsave = frm.NeedSave;
            Document doc = frm.RichEditor.Document;
            DocumentRange range = doc.CreateRange(arg.Result.X, 
                arg.Result.Setting.Keyword.Length);
            doc.Selection = range;
            frm.RichEditor.ScrollToCaret();
            frm.NeedSave = needsave;

            return IkRtn.Success;
        }

        /// <summary>
        /// Returns the first child window of frmMain whose ModelObj is the same instance as
        /// modelObj, or null. Callers cast the result to the window type they expect.
        /// </summary>
        private frmFileBase FindMdiByModelObj(System.Windows.Forms.Form frmMain,IkItemBase modelObj)
        {
            frmFileBase findInstance = null;
            for (int i = 0; i < frmMain.MdiChildren.Length; i++)
            {
                findInstance = frmMain.MdiChildren[i] as frmFileBase;
                if (findInstance != null && object.ReferenceEquals(findInstance.ModelObj,
                    modelObj))
                {
                    return findInstance;
                }
            }

            return null;
        }

    }
}
