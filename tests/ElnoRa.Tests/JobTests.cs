/*
 * Runs the program's jobs end to end through a real main window. MainWindow builds frmMain with
 * its settings in a temporary directory and creates project files through the model. It answers
 * the modal dialogs a command opens with polling timers; these are set up before the command is
 * clicked, because the click blocks until the dialog closes. Each test performs a job through menu
 * items or the model's argument objects, then reopens the project from disk to check what was
 * saved. Tests share a static settings path and the process-wide list of open forms, so the
 * assembly runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using IkGlobal;
using IkIde.Ide;
using IkModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElnoRa.Tests
{
    using Form = System.Windows.Forms.Form;

    /// <summary>
    /// Drives the main window as the program builds it; dialogs that a command opens are answered
    /// by a timer, as a user would answer them.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        /// <summary>
        /// A fresh directory under the temp path for each window; project files, imported sources
        /// and the settings file all go there.
        /// </summary>
        public readonly string Dir;
        public readonly frmMain Main;

        public MainWindow()
        {
            Dir = Path.Combine(Path.GetTempPath(), "elnora-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // Set before frmMain is built, so the window's settings, the recent list among them,
            // are read from and written to this directory.
            IkSetting.FilePath = Path.Combine(Dir, "IkSetting.xml");
            Main = new frmMain();
            // Showing the form and pumping messages creates the controls' handles before a test
            // clicks or focuses anything.
            Main.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Shortcuts to the main form's context, its model and its menu items, which the tests
        /// drive.
        /// </summary>
        public UcArgContext Context { get { return Main.Context; } }
        public ElnoRaModel Model { get { return Main.Context.BizModel; } }
        public IkMenuItem Items { get { return Main.IdeContext.MenuItem; } }

        /// <summary>
        /// The next form of type T that shows is handed to the action (on the UI thread, while its
        /// modal loop runs).
        /// </summary>
        public static void Answer<T>(Action<T> answer, string typeName = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread through whatever message loop is
            // running, a modal dialog's included, so it reaches a dialog while the call that
            // opened it is still blocked.
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Polls every 30 ms for a visible form of type T; typeName narrows the search to
                // an exact runtime type name, which matters when T is the base Form.
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible &&
                    (typeName == null || f.GetType().Name == typeName));
                if (frm == null)
                    return;
                // The timer is stopped and disposed before answering, so each call answers exactly
                // one form, and a later dialog needs an Answer of its own.
                timer.Stop();
                timer.Dispose();
                answer(frm);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers a MessageBox (or any other dialog not of this program) with the button whose
        /// caption is given; shown, if given, gets the box's message first.
        /// </summary>
        public static void AnswerBox(DialogResult result, Action<string> shown = null)
        {
            Answer<Form>(f =>
            {
                // The message box keeps its text in a private field, which is read by reflection.
                if (shown != null)
                    shown((string)f.GetType().GetField("msgbox_text",
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                // Setting DialogResult on a modal form closes it with that result, as a button
                // press would.
                f.DialogResult = result;
            }, "MessageBoxForm");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; a name that is not found throws and fails the test at
            // that point.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Types into the named fields (a check or radio box takes "True"), then presses OK.
        /// </summary>
        public static void Fill<T>(params string[] nameValues) where T : Form
        {
            Answer<T>(f =>
            {
                // nameValues alternates control names and values, so i steps by two.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    Control c = Find<Control>(f, nameValues[i]);
                    if (c is CheckBox)
                        ((CheckBox)c).Checked = bool.Parse(nameValues[i + 1]);
                    else if (c is RadioButton)
                        ((RadioButton)c).Checked = bool.Parse(nameValues[i + 1]);
                    else
                        c.Text = nameValues[i + 1];
                }
                // A form without an OK button is confirmed with btnSave instead.
                Control[] ok = f.Controls.Find("btnOK", true);
                ((Button)(ok.Length > 0 ? ok[0] : Find<Control>(f, "btnSave"))).PerformClick();
            });
        }

        public string NewProjectFile(string name, string psw = null)
        {
            string path = Path.Combine(Dir, name + ".kbf");
            IkProject project = new IkProject();
            // Created through the model alone, without the window; here the model returns Ok,
            // where item commands return Success.
            Assert.Equal(IkRtn.Ok, project.CreateFile(path));
            // With a password, the project options are saved and committed, so opening the file
            // later asks for the password (J02).
            if (psw != null)
            {
                project.Option.Psw = psw;
                project.Option.Save();
                project.Commit();
            }
            // Closed so the window can open the file afterwards.
            project.Df.CloseFile();
            return path;
        }

        public string OpenNew(string name = "kb")
        {
            string path = NewProjectFile(name);
            Assert.Equal(IkRtn.Ok, Main.OpenProject(path));
            return path;
        }

        public IkFold NewFold(string name, TreeListNode parent = null)
        {
            UcArgDefineFold arg = new UcArgDefineFold(Context);
            // The parent fold comes from the node's Tag; a null parent defines the folder at the
            // root.
            arg.BuildArg(name, parent == null ? null : (IkFold)parent.Tag, parent, parent);
            Assert.Equal(IkRtn.Success, Model.DefineNamedFold(arg));
            return arg.Fold;
        }

        public IkUserFile Import(string fileName, byte[] content, IkItemType.Ids type, IkFold parent = null)
        {
            string path = Path.Combine(Dir, fileName);
            // The model imports from a real file, so the content is first written into the
            // window's directory.
            File.WriteAllBytes(path, content);
            UcArgImportFile arg = new UcArgImportFile(Context);
            // The item name is the file name without its extension, and the suffix keeps its dot,
            // as in .pdf; for README the suffix is empty.
            arg.BuildArg(Path.GetFileNameWithoutExtension(path), type, parent,
                parent == null ? null : parent.Node);
            arg.Path = path;
            arg.Suffix = Path.GetExtension(path);
            arg.ParentNode = parent == null ? null : parent.Node;
            Assert.Equal(IkRtn.Success, Model.ImportFile(arg));
            return arg.UserFile;
        }

        public IkUserFile NewRtf(string name, IkFold parent = null)
        {
            UcArgDefineFile arg = new UcArgDefineFile(Context);
            TreeListNode node = parent == null ? null : parent.Node;
            // Creates a new document through the model, of type Rtf, the type the menu's new
            // document produces (J06).
            arg.BuildArg(name, IkItemType.Ids.Rtf, parent, node, node);
            Assert.Equal(IkRtn.Success, Model.DefineNamedFile(arg));
            return arg.UserFile;
        }

        public frmFileBase Open(IkUserFile file)
        {
            UcArgOpenFile arg = new UcArgOpenFile(Context);
            arg.BuildArg(file);
            Assert.Equal(IkRtn.Success, Model.OpenFile(arg));
            // Pumps messages so the new window is shown and laid out before the caller uses it.
            Application.DoEvents();
            return (frmFileBase)arg.Form;
        }

        /// <summary>
        /// The project as a fresh open of its file reads it.
        /// </summary>
        public static IkProject Reopen(string path)
        {
            // Independent of the window: a fresh data file object on the path, so only what
            // reached disk is seen.
            IkCore.IkDataFile df = new IkCore.IkDataFile();
            df.OpenFile(path, false);
            IkProject project = new IkProject();
            project.Init(df);
            return project;
        }

        public static List<string> Captions(TreeListNodes nodes)
        {
            // Each node's first column value, which holds the item's name.
            return nodes.Cast<TreeListNode>().Select(n => n[0].ToString()).ToList();
        }

        public void Dispose()
        {
            // Every document window is marked unchanged, so closing the main form raises no save
            // confirmation that no timer would answer.
            foreach (Form frm in Main.MdiChildren)
                ((frmFileBase)frm).NeedSave = false;
            Main.Close();
            Main.Dispose();
            // Pumps the messages left by the close before the next test builds its window.
            Application.DoEvents();
        }
    }

    /// <summary>
    /// One test a job of JOBS.md, through the main window and the calls its menus make; then the
    /// rules those jobs rest on.
    /// </summary>
    public class JobTests
    {
        static byte[] Utf8(string text)
        {
            return System.Text.Encoding.UTF8.GetBytes(text);
        }

        static void Click(DevExpress.XtraBars.BarItem item)
        {
            // A disabled item fails the test with its caption in the message, rather than being
            // clicked with no effect.
            Assert.True(item.Enabled, item.Caption + " is disabled");
            item.PerformClick();
            // Lets the command's effects on the window settle before the test checks them.
            Application.DoEvents();
        }

        [Fact]
        public void J01_CreateProject()
        {
            using (MainWindow w = new MainWindow())
            {
                // The dialog answer is set up first, because clicking the menu item blocks until
                // the dialog closes; the project is created in txtFolder as the name plus .kbf.
                MainWindow.Fill<frmCreateProject>("txtName", "笔记", "txtFolder", w.Dir, "txtComment", "备注");
                Click(w.Items.CreateNewProjet);

                IkProject project = MainWindow.Reopen(Path.Combine(w.Dir, "笔记.kbf"));
                Assert.Equal("笔记", project.Option.Name);
                Assert.Equal("备注", project.Option.Comment);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J02_OpenProjectAsksItsPassword()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.NewProjectFile("locked", "密码");
                // The password dialog is answered before OpenProject, which asks for the password
                // while opening.
                MainWindow.Fill<frmConfirmPsw>("txtPsw", "密码");
                Assert.Equal(IkRtn.Ok, w.Main.OpenProject(path));
                Assert.Equal(path, w.Context.Project.Df.Path);
                Assert.Equal(IkIdeState.ProjectOpened, w.Main.IdeContext.MainFormState);

                // Cancel in the open dialog keeps the project open.
                MainWindow.Answer<Form>(f => f.DialogResult = DialogResult.Cancel, "DialogForm");
                // Null makes OpenProject show the open file dialog; Cancel there returns Cancel
                // and keeps the current project.
                Assert.Equal(IkRtn.Cancel, w.Main.OpenProject(null));
                Assert.Equal(path, w.Context.Project.Df.Path);

                // A refused password leaves no project open and the file free to open again.
                w.Main.CloseProject();
                // Refusing the password returns Cancel and leaves no project open; the second
                // open, with the password, shows that the refused attempt left the file openable.
                MainWindow.Answer<frmConfirmPsw>(f => Find(f, "btnCancel").PerformClick());
                Assert.Equal(IkRtn.Cancel, w.Main.OpenProject(path));
                Assert.Null(w.Context.Project);
                MainWindow.Fill<frmConfirmPsw>("txtPsw", "密码");
                Assert.Equal(IkRtn.Ok, w.Main.OpenProject(path));
            }
        }

        [Fact]
        public void J02_AFileNoProjectCanUseIsRefusedWithItsMessage()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.NewProjectFile("kb");
                // A snapshot of the project's bytes; the refused create and the failed open below
                // leave them unchanged.
                byte[] before = File.ReadAllBytes(path);
                Assert.Equal(IkRtn.Ok, w.Main.OpenProject(path));

                // 新建工程 with the open project's own name is refused, and the dialog stays open.
                string shown = null;
                bool stayed = false;
                MainWindow.Answer<frmCreateProject>(f =>
                {
                    MainWindow.Find<Control>(f, "txtName").Text = "kb";
                    MainWindow.Find<Control>(f, "txtFolder").Text = w.Dir;
                    // Set up inside the answer, before OK, because the message box shows while the
                    // OK click is still running.
                    MainWindow.AnswerBox(DialogResult.OK, m => shown = m);
                    Find(f, "btnOK").PerformClick();
                    // A DialogResult still at None after OK means the refused dialog did not
                    // close; setting Cancel then closes it.
                    stayed = f.DialogResult == DialogResult.None;
                    f.DialogResult = DialogResult.Cancel;
                });
                Click(w.Items.CreateNewProjet);
                Assert.Equal(IkErrorMsg.ExistedFile, shown);
                Assert.True(stayed);
                Assert.Equal(path, w.Context.Project.Df.Path);

                // A file that is no project gives 打开文件失败 and leaves no project open.
                string junk = Path.Combine(w.Dir, "junk.kbf");
                File.WriteAllText(junk, "not a project");
                MainWindow.Answer<Form>(f =>
                {
                    // The path is typed into the open dialog's plain ComboBox, the one of exactly
                    // that type with empty text, and then Open is pressed.
                    f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = junk;
                    f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }, "DialogForm");
                MainWindow.AnswerBox(DialogResult.OK, m => shown = m);
                // The project open before is gone after the failure, and the window is back in its
                // Init state.
                Click(w.Items.OpenProjet);
                Assert.Equal(IkErrorMsg.FailedToOpenProject, shown);
                Assert.Null(w.Context.Project);
                Assert.Equal(IkIdeState.Init, w.Main.IdeContext.MainFormState);
                Assert.Equal(before, File.ReadAllBytes(path));
            }
        }

        /// <summary>
        /// Buttons are looked up by name and returned as IButtonControl for PerformClick.
        /// </summary>
        static IButtonControl Find(Form f, string name)
        {
            return MainWindow.Find<Button>(f, name);
        }

        [Fact]
        public void J03_RecentProjectsReopenAndOfferRemoval()
        {
            using (MainWindow w = new MainWindow())
            {
                string first = w.OpenNew("first");
                string second = w.OpenNew("second");
                var recent = w.Main.IdeContext.MainMenu.RecentProjects.ItemLinks;
                // The recent list shows the most recently opened project first, with the full
                // paths as captions.
                Assert.Equal(new[] { second, first }, recent.Select(l => l.Item.Caption));

                w.Main.CloseProject();
                // recent[1] is first here; reopening it moves it to the front, so recent[1]
                // becomes second.
                Click(recent[1].Item);
                Assert.Equal(first, w.Context.Project.Df.Path);
                Assert.Equal(new[] { first, second }, recent.Select(l => l.Item.Caption));

                w.Main.CloseProject();
                File.Delete(second);
                // The file behind second is deleted, so the message box offering its removal is
                // answered Yes; this drops the entry from the menu and from the saved settings.
                MainWindow.AnswerBox(DialogResult.Yes);
                Click(recent[1].Item);
                Assert.Equal(new[] { first }, recent.Select(l => l.Item.Caption));
                IkSetting saved = new IkSetting();
                saved.Load();
                Assert.Equal(new[] { first }, saved.RecentKbs);
            }
        }

        [Fact]
        public void J04_CloseProjectAsksToSaveChangedDocuments()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                IkUserFile file = w.NewRtf("doc");
                frmRtf frm = (frmRtf)w.Open(file);
                frm.RichEditor.Text = "saved on close";
                // Setting the editor's text marks the window changed.
                Assert.True(frm.NeedSave);

                // Yes in the save confirmation saves the document before the project closes.
                MainWindow.Answer<ElnoRa.Form.ConfirmSavingFilesForm>(f => Find(f, "btnYes").PerformClick());
                Click(w.Items.CloseProjet);

                // Closing clears the project, every document window and the tree, and returns the
                // window to Init.
                Assert.Null(w.Context.Project);
                Assert.Empty(w.Main.MdiChildren);
                Assert.Equal(0, w.Context.ProjectTree.Nodes.Count);
                Assert.Equal(IkIdeState.Init, w.Main.IdeContext.MainFormState);
                IkProject project = MainWindow.Reopen(path);
                // Only the typed words are checked, within whatever the stored RTF holds.
                Assert.Contains("saved on close", project.Files[0].ReadTextData());
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J05_NewFolderAtRootAndUnderTheFocusedFolder()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                // rdoRoot puts the first folder at the top of the tree.
                MainWindow.Fill<frmAddFold>("txtName", "资料", "rdoRoot", "True");
                Click(w.Items.NewFold);
                TreeListNode root = w.Context.ProjectTree.Nodes[0];
                w.Context.ProjectTree.FocusedNode = root;
                // With the new folder's node focused, rdoCurrent puts the next folder under it.
                MainWindow.Fill<frmAddFold>("txtName", "子目录", "rdoCurrent", "True");
                Click(w.Items.NewFold);

                Assert.Equal(new[] { "子目录" }, MainWindow.Captions(root.Nodes));
                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                Assert.Equal("资料", project.Folds[0].Option.Name);
                Assert.Equal("子目录", project.Folds[0].Folds[0].Option.Name);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J06_NewDocument()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                MainWindow.Fill<frmAddFile>("txtName", "新文档", "rdoRoot", "True");
                Click(w.Items.NewFile);

                Assert.Equal(new[] { "新文档" }, MainWindow.Captions(w.Context.ProjectTree.Nodes));
                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                // A new document is stored as an empty RTF item.
                Assert.Equal(IkItemType.Ids.Rtf, project.Files[0].Option.ItemType);
                Assert.Equal("", project.Files[0].ReadTextData());
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J07_ImportFilesOfEachKind()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                string txt = Path.Combine(w.Dir, "说明.txt");
                File.WriteAllText(txt, "中文 text");
                // The text file goes through the import dialog; the other kinds go straight
                // through the model's import call.
                MainWindow.Fill<frmImportFile>("txtPath", txt, "rdoRoot", "True");
                Click(w.Items.ImportItem);
                byte[] pdf = IkModelTests.Pdf("pdf words");
                byte[] docx = IkModelTests.Docx("docx words");
                w.Import("a.pdf", pdf, IkItemType.Ids.Pdf);
                w.Import("b.docx", docx, IkItemType.Ids.Docx);
                w.Import("c.rtf", Utf8(@"{\rtf1 rtf words}"), IkItemType.Ids.Rtf);
                w.Import("d.mht", Utf8("mht words"), IkItemType.Ids.Mht);

                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                Dictionary<string, IkUserFile> files = project.Files.ToDictionary(f => f.Option.Name);
                // Items are keyed by name, which is the source file name without extension; binary
                // kinds come back byte for byte, and text kinds as the same string.
                Assert.Equal(IkItemType.Ids.Txt, files["说明"].Option.ItemType);
                Assert.Equal("中文 text", files["说明"].ReadTextData());
                Assert.Equal(pdf, files["a"].ReadBinaryData());
                Assert.Equal(docx, files["b"].ReadBinaryData());
                Assert.Equal(@"{\rtf1 rtf words}", files["c"].ReadTextData());
                Assert.Equal("mht words", files["d"].ReadTextData());
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J08_OpenTwiceActivatesTheSameWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                IkUserFile pdf = w.Import("a.pdf", IkModelTests.Pdf("page text"), IkItemType.Ids.Pdf);
                // Open on the menu acts on the focused tree node.
                w.Context.ProjectTree.FocusedNode = pdf.Node;
                Click(w.Items.OpenFile);
                frmFileBase first = (frmFileBase)w.Main.ActiveMdiChild;
                Assert.IsType<frmPdf>(first);
                Assert.Equal(1, ((frmPdf)first).PdfControl.PageCount);
                // Opening the same item again returns the window that is already open, so there is
                // still only one.
                Assert.Same(first, w.Open(pdf));
                Assert.Single(w.Main.MdiChildren);
            }
        }

        [Fact]
        public void J08_AnMhtWindowShowsItsPage()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                // A one-part MHT whose HTML is quoted-printable: =C3=A9 are the UTF-8 bytes of é,
                // and an = at a line end is a soft break that joins the line to the next, so the
                // page reads Café page.
                string mht = "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"b\"\r\n\r\n--b\r\n" +
                    "Content-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\n" +
                    "<html><body><p>Caf=C3=A9 =\r\npage</p></body></html>\r\n--b--\r\n";
                frmRtf frm = (frmRtf)w.Open(w.Import("p.mht", Utf8(mht), IkItemType.Ids.Mht));
                Assert.Equal("Café page", frm.RichEditor.Text.Trim());

                // The page is kept as stored, so the window takes no typing and no format.
                Assert.True(frm.RichEditor.ReadOnly);
                frm.RichEditor.SelectAll();
                // Bold and Cut on the whole selection change neither the format nor the text, and
                // do not mark the window changed.
                Click(frm.CmdToggleFontBold);
                Click(frm.CmdCut);
                Assert.False(frm.RichEditor.SelectionFont.Bold);
                Assert.Equal("Café page", frm.RichEditor.Text.Trim());
                Assert.False(frm.NeedSave);
            }
        }

        [Fact]
        public void J09_EditAndSaveOneAndAll()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                IkUserFile rtf = w.NewRtf("rtf");
                IkUserFile docx = w.Import("b.docx", IkModelTests.Docx("old"), IkItemType.Ids.Docx);
                frmRtf frmRtf = (frmRtf)w.Open(rtf);
                frmRtf.RichEditor.Text = "富文本";
                frmRtf.Activate();
                // Save acts on the active document window.
                Click(w.Items.Save);
                Assert.False(frmRtf.NeedSave);

                frmRtf.RichEditor.Text = "富文本 again";
                frmRtf.RichEditor.SelectAll();
                // Bold is applied straight through the command, so the reopen can check that the
                // formatting survives Save All.
                frmRtf.CmdToggleFontBold.PerformClick();
                frmDoc frmDoc = (frmDoc)w.Open(docx);
                frmDoc.RichEditor.Text = "new docx text";
                // Save All saves every changed window, the RTF one and the DOCX one alike.
                Click(w.Items.SaveAll);
                Assert.False(frmRtf.NeedSave || frmDoc.NeedSave);

                w.Main.CloseProject();
                // Reopened through the window rather than from disk, so the document windows
                // themselves read the saved content back.
                Assert.Equal(IkRtn.Ok, w.Main.OpenProject(path));
                Dictionary<string, IkUserFile> files = w.Context.Project.Files.ToDictionary(f => f.Option.Name);
                frmRtf = (frmRtf)w.Open(files["rtf"]);
                Assert.Equal("富文本 again", frmRtf.RichEditor.Text);
                frmRtf.RichEditor.SelectAll();
                Assert.True(frmRtf.RichEditor.SelectionFont.Bold);
                Assert.Equal("new docx text", ((frmDoc)w.Open(files["b"])).RichEditor.Text);
            }
        }

        [Fact]
        public void J09_ATxtSavedFromItsWindowStaysPlainText()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                frmRtf frm = (frmRtf)w.Open(w.Import("t.txt", Utf8("plain"), IkItemType.Ids.Txt));
                frm.RichEditor.Text = "plain edited";
                frm.Activate();
                Click(w.Items.Save);

                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                // Compared exactly, so a TXT item saved from an editor window holds plain text,
                // with no RTF markup.
                Assert.Equal("plain edited", project.Files[0].ReadTextData());
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J10_CloseTheActiveDocument()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                frmRtf frm = (frmRtf)w.Open(w.NewRtf("doc"));
                frm.RichEditor.Text = "changed";

                // Cancel in the save confirmation keeps the window; No closes it unsaved.
                MainWindow.Answer<ElnoRa.Form.ConfirmSavingFilesForm>(f => Find(f, "btnCancel").PerformClick());
                // Cancel was set up as the answer, so the window stays open.
                Click(w.Items.CloseOpenedItem);
                Assert.Single(w.Main.MdiChildren);

                MainWindow.Answer<ElnoRa.Form.ConfirmSavingFilesForm>(f => Find(f, "btnNo").PerformClick());
                // Closing the window directly, with the confirmation answered No, closes it
                // without saving.
                frm.Close();
                // Waits up to one second, in 20 rounds of 50 ms with messages pumped, for the
                // window to go.
                for (int i = 0; i < 20 && w.Main.MdiChildren.Length > 0; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.Empty(w.Main.MdiChildren);
                // The item keeps the empty text it was created with.
                Assert.Equal("", w.Context.Project.Files[0].ReadTextData());
            }
        }

        [Fact]
        public void J11_RenameInTreeWindowAndFile()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                IkFold fold = w.NewFold("fold");
                IkUserFile file = w.NewRtf("old");
                frmFileBase frm = w.Open(file);
                w.Context.ProjectTree.FocusedNode = file.Node;
                // A name with & checks that the ampersand is kept literally in the tree, in the
                // window caption and in the stored name.
                MainWindow.Fill<frmRenameObj>("txtNewName", "新&名");
                Click(w.Items.Rename);
                w.Context.ProjectTree.FocusedNode = fold.Node;
                MainWindow.Fill<frmRenameObj>("txtNewName", "R&D");
                Click(w.Items.Rename);

                // Renaming the file also renamed its open window.
                Assert.Equal("新&名", file.Node[0]);
                Assert.Equal("新&名", frm.Text);
                Assert.Equal("R&D", fold.Node[0]);
                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                Assert.Equal("新&名", project.Files[0].Option.Name);
                Assert.Equal("R&D", project.Folds[0].Option.Name);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J12_DeleteRemovesEverythingBelowAndClosesItsWindows()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                IkFold fold = w.NewFold("fold");
                IkUserFile inner = w.NewRtf("inner", fold);
                w.NewRtf("kept");
                w.Open(inner);
                w.Context.ProjectTree.FocusedNode = fold.Node;

                // The delete confirmation is answered Yes.
                MainWindow.AnswerBox(DialogResult.Yes);
                // Delete is enabled by hand, because it is normally switched on for the tree's
                // popup menu (see J22).
                w.Items.Delete.Enabled = true;
                Click(w.Items.Delete);

                // Deleting the folder closed the window of the document inside it and removed the
                // folder's subtree, leaving only kept.
                Assert.Empty(w.Main.MdiChildren);
                Assert.Equal(new[] { "kept" }, MainWindow.Captions(w.Context.ProjectTree.Nodes));
                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                Assert.Empty(project.Folds);
                Assert.Equal("kept", project.Files.Single().Option.Name);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J13_DragDropMovesItemsOntoAFolderOrTheRoot()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                IkFold a = w.NewFold("a");
                IkFold b = w.NewFold("b", a.Node);
                IkUserFile doc = w.NewRtf("doc", a);
                var tree = w.Context.ProjectTree;

                // A folder cannot go below itself.
                Assert.False(tree.CanDragOver(b.Node, a.Node));

                // The mouse drags doc out of a onto b, its last move and release quick as a hand's.
                a.Node.Expanded = true;
                Application.DoEvents();
                // Screen positions of the two rows, taken from the tree's row layout.
                System.Drawing.Point from = tree.PointToScreen(tree.ViewInfo.RowsInfo[doc.Node].Bounds.Location);
                System.Drawing.Point to = tree.PointToScreen(tree.ViewInfo.RowsInfo[b.Node].Bounds.Location);
                // xdotool sends real mouse events. It presses 80 px right of and 5 px below doc's
                // row corner, makes two small moves down to start the drag, then moves to b's row
                // and releases. Messages are pumped while it runs, because the UI thread must
                // handle the drag as it happens.
                using (var xdo = System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} " +
                    "sleep 0.2 mousedown 1 sleep 0.2 mousemove {0} {2} sleep 0.2 mousemove {0} {3} sleep 0.2 " +
                    "mousemove {0} {4} mouseup 1", from.X + 80, from.Y + 5, from.Y + 12, from.Y + 15, to.Y + 5)))
                    while (!xdo.WaitForExit(10))
                        Application.DoEvents();
                // Waits up to one second for doc's node to land under b.
                for (int i = 0; i < 20 && doc.Node.ParentNode != b.Node; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }

                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                IkFold reopenedA = project.Folds.Single();
                // On disk, a holds no file any more, and its only folder, b, holds doc.
                Assert.Empty(reopenedA.Files);
                Assert.Equal("doc", reopenedA.Folds.Single().Files.Single().Option.Name);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J14_ExportSelectedItemsAsDirectoriesAndFiles()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                IkFold fold = w.NewFold("fold");
                byte[] pdf = IkModelTests.Pdf("exported");
                w.Import("a.pdf", pdf, IkItemType.Ids.Pdf, fold);
                w.Import("t.txt", Utf8("文本"), IkItemType.Ids.Txt, fold);
                w.Import("README", Utf8("无后缀"), IkItemType.Ids.Txt, fold);
                // Export works on the tree's selection, which here is the folder alone.
                w.Context.ProjectTree.Selection.Clear();
                w.Context.ProjectTree.Selection.Add(fold.Node);

                string target = Path.Combine(w.Dir, "out");
                UcArgExportFile arg = new UcArgExportFile(w.Context);
                arg.BuildArg(target, w.Context.ProjectTree.Selection);
                // The folder becomes a directory named after it, and each item becomes a file
                // named by its item name and original suffix.
                Assert.Equal(IkRtn.Success, w.Model.ExportFile(arg));

                Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(target, "fold", "a.pdf")));
                Assert.Equal("文本", File.ReadAllText(Path.Combine(target, "fold", "t.txt")));
                // README was imported without a suffix and is exported without one.
                Assert.Equal("无后缀", File.ReadAllText(Path.Combine(target, "fold", "README")));
            }
        }

        [Fact]
        public void J15_FindInNamesAndContents()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                IkFold fold = w.NewFold("keyword folder");
                w.Import("a.pdf", IkModelTests.Pdf("pdf keyword"), IkItemType.Ids.Pdf, fold);
                w.Import("b.docx", IkModelTests.Docx("docx keyword"), IkItemType.Ids.Docx);
                w.Import("c.txt", Utf8("txt keyword"), IkItemType.Ids.Txt);
                w.Import("d.rtf", Utf8(@"{\rtf1 rtf keyword}"), IkItemType.Ids.Rtf);
                w.Import("e.txt", Utf8("nothing"), IkItemType.Ids.Txt);

                // chkSubFolder extends the search into folders, so a, inside the folder, is found
                // along with the root items.
                MainWindow.Fill<frmFindDataSetting>("txtKeyword", "keyword", "chkSubFolder", "True");
                Click(w.Items.FindAll);

                List<FindResultBase> results = w.Context.FindResult.Nodes.Cast<TreeListNode>()
                    .Select(n => (FindResultBase)n.Tag).ToList();
                // The names are sorted before comparing, since this step does not check the order
                // of results. e holds no keyword and is left out, and the folder is found by its
                // name.
                Assert.Equal(new[] { "a", "b", "c", "d", "keyword folder" },
                    results.Select(r => r.ModelObj.Option.Name).OrderBy(n => n).ToArray());

                // Over the selected items only.
                w.Context.ProjectTree.Selection.Clear();
                w.Context.ProjectTree.Selection.Add(fold.Node);
                // rdoCurrentTree searches only the selected folder: the folder's own name comes
                // first, then the PDF inside it, in that order.
                MainWindow.Fill<frmFindDataSetting>("txtKeyword", "keyword", "rdoCurrentTree", "True");
                Click(w.Items.FindAll);
                Assert.Equal(new[] { "keyword folder", "a" }, w.Context.FindResult.Nodes.Cast<TreeListNode>()
                    .Select(n => ((FindResultBase)n.Tag).ModelObj.Option.Name).ToArray());
            }
        }

        [Fact]
        public void J16_ShowAResultSelectsTheMatchOrFocusesTheNode()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                IkUserFile rtf = w.Import("d.rtf", Utf8(@"{\rtf1 find the word here}"), IkItemType.Ids.Rtf);
                IkUserFile pdf = w.Import("a.pdf", IkModelTests.Pdf("pdf word"), IkItemType.Ids.Pdf);
                UcArgFindData find = new UcArgFindData(w.Context);
                find.BuildArg(new FindSetting { Keyword = "word" });
                // The search runs through the model without a dialog and fills find.Results.
                w.Model.FindSpecialData(find);

                UcArgShowFindingResult arg = new UcArgShowFindingResult(w.Context);
                arg.BuildArg(find.Results.First(r => r.ModelObj == rtf));
                Assert.Equal(IkRtn.Success, w.Model.ShowFindingResult(arg));
                frmRtf frm = (frmRtf)w.Main.ActiveMdiChild;
                // Showing a content hit opens the RTF item and selects the matched word, without
                // marking the window changed.
                Assert.Equal("word", frm.RichEditor.SelectedText);
                Assert.False(frm.NeedSave);

                arg.BuildArg(find.Results.First(r => r.ModelObj == pdf));
                w.Model.ShowFindingResult(arg);
                // For a PDF, the match is selected in the viewer.
                Assert.Equal("word", ((frmPdf)w.Main.ActiveMdiChild).PdfControl.GetSelectionContent().Text);

                // A result that holds only the item, as a name hit does, focuses the item's tree
                // node instead.
                FindResultBase name = new FindResultBase { ModelObj = rtf };
                arg.BuildArg(name);
                w.Model.ShowFindingResult(arg);
                Assert.Same(rtf.Node, w.Context.ProjectTree.FocusedNode);
            }
        }

        [Fact]
        public void J17_SetThePassword()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                // Both answers wait at the same time, each for its own form, so the message box
                // that follows the password dialog is answered too.
                MainWindow.AnswerBox(DialogResult.OK);
                // A new project has no password, so the current one is given as empty; the new one
                // mixes a quote and an ampersand.
                MainWindow.Fill<frmSetPassword>("txtCurrPsw", "", "txtNewPsw", "新\"密&码", "txtRetypePsw", "新\"密&码");
                Click(w.Items.SetPassword);

                w.Main.CloseProject();
                IkProject project = MainWindow.Reopen(path);
                Assert.Equal("新\"密&码", project.Option.Psw);
                project.Df.CloseFile();
            }
        }

        [Fact]
        public void J18_InsertCodeAtTheCaretOfADocxWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                frmDoc frm = (frmDoc)w.Open(w.Import("b.docx", IkModelTests.Docx("before after"), IkItemType.Ids.Docx));
                // The caret goes to 7, just after before and its space.
                frm.RichEditor.Select(7, 0);
                UcArgInsertCode arg = new UcArgInsertCode(w.Context);
                // C# with a two-line comment, a string holding an escaped quote and a generic
                // type, inserted as highlighted text.
                arg.BuildArg(frm, "/* one\ntwo */\npublic string s = \"\\\"\"; int x; List<T> y;", IkParserId.Ids.CSharp);
                Assert.Equal(IkRtn.Success, w.Model.InsertCode(arg));

                // A comment keeps its lines, "<" stays text, and an escaped quote does not end the string.
                string text = frm.RichEditor.Text;
                Assert.StartsWith("before ", text);
                Assert.Contains("/* one\ntwo */", text);
                Assert.Contains("public string s = \"\\\"\"; int x; List<T> y;", text);
                int at = text.IndexOf("public");
                frm.RichEditor.Select(at, 6);
                // public is coloured rather than left black, and int comes out blue.
                Assert.NotEqual(System.Drawing.Color.Black.ToArgb(), frm.RichEditor.SelectionColor.ToArgb());
                frm.RichEditor.Select(text.IndexOf("int x"), 3);
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), frm.RichEditor.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void J19_ShowAndFocusThePanes()
        {
            using (MainWindow w = new MainWindow())
            {
                // The find pane is hidden first, so the menu item has to show it as well as focus
                // it.
                w.Context.FindResult.Visible = false;
                Click(w.Items.FindWin);
                Assert.True(w.Context.FindResult.Visible);
                Assert.True(w.Context.FindResult.Focused);
                Click(w.Items.ProjectWin);
                Assert.True(w.Context.ProjectTree.Focused);
            }
        }

        [Fact]
        public void J20_ShowAndHideTheToolbars()
        {
            using (MainWindow w = new MainWindow())
            {
                IkMainToolbar bars = w.Main.IdeContext.ToolBar;
                IkMainMenu menu = w.Main.IdeContext.MainMenu;
                // The toolbar item can be reached from the View menu.
                Assert.Contains(menu.ViewMenu.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>(),
                    l => l.Item == menu.ToolbarItem);
                Assert.False(bars.FontBar.Visible);
                // Each click toggles both the font bar and the item's check mark.
                Click(w.Items.FontBar);
                Assert.True(bars.FontBar.Visible);
                Assert.True(w.Items.FontBar.Checked);
                Click(w.Items.FontBar);
                Assert.False(bars.FontBar.Visible);
            }
        }

        [Fact]
        public void J21_DocumentToolbarsFormatTheTextAndTheFormatIsSaved()
        {
            using (MainWindow w = new MainWindow())
            {
                string path = w.OpenNew();
                frmRtf frm = (frmRtf)w.Open(w.Import("d.rtf", Utf8(@"{\rtf1 bold words}"), IkItemType.Ids.Rtf));
                frm.RichEditor.Select(0, 4);
                Click(frm.CmdToggleFontBold);
                Assert.True(frm.NeedSave);
                frm.Activate();
                Click(w.Items.Save);

                w.Main.CloseProject();
                Assert.Equal(IkRtn.Ok, w.Main.OpenProject(path));
                frm = (frmRtf)w.Open(w.Context.Project.Files[0]);
                frm.RichEditor.Select(0, 4);
                Assert.True(frm.RichEditor.SelectionFont.Bold);
            }
        }

        [Fact]
        public void J22_MenusFollowTheState()
        {
            using (MainWindow w = new MainWindow())
            {
                IkMainMenu menu = w.Main.IdeContext.MainMenu;
                // Before a project is open, Close is disabled and the project menu is hidden.
                Assert.False(w.Items.CloseProjet.Enabled);
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Never, menu.ProjectMenu.Visibility);

                w.OpenNew();
                Assert.True(w.Items.CloseProjet.Enabled && w.Items.ImportItem.Enabled);
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, menu.ProjectMenu.Visibility);
                // With a project open but no document, Save stays disabled.
                Assert.False(w.Items.Save.Enabled);

                frmRtf frm = (frmRtf)w.Open(w.NewRtf("doc"));
                Assert.True(w.Items.CloseOpenedItem.Enabled && w.Items.Save.Enabled);
                w.Context.ProjectTree.Focus();
                Application.DoEvents();
                // Focus in the tree puts the window into ControlFocused, and Save stays enabled
                // while a document is open.
                Assert.Equal(IkIdeState.ControlFocused, w.Main.IdeContext.MainFormState);
                Assert.True(w.Items.Save.Enabled);

                // 删除, on for the tree's popup, goes off once the focus moves into the document.
                w.Items.Delete.Enabled = true;
                frm.RichEditor.Focus();
                Application.DoEvents();
                // Moving the focus into the document switched Delete off again.
                Assert.False(w.Items.Delete.Enabled);

                w.Main.CloseProject();
                // After closing, the menu is back in its no-project state.
                Assert.False(w.Items.CloseProjet.Enabled);
            }
        }

        [Fact]
        public void J23_ExitAsksToSaveAndCancelKeepsTheWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenNew();
                frmRtf frm = (frmRtf)w.Open(w.NewRtf("doc"));
                frm.RichEditor.Text = "changed";

                // Cancel in the save confirmation stops the exit: the main window stays visible
                // and the project stays open.
                MainWindow.Answer<ElnoRa.Form.ConfirmSavingFilesForm>(f => Find(f, "btnCancel").PerformClick());
                Click(w.Items.ExitProject);
                Assert.True(w.Main.Visible);
                Assert.NotNull(w.Context.Project);

                MainWindow.Answer<ElnoRa.Form.ConfirmSavingFilesForm>(f => Find(f, "btnNo").PerformClick());
                // No lets the exit go on without saving, which closes the project.
                Click(w.Items.ExitProject);
                Assert.Null(w.Context.Project);
            }
        }
    }
}
