/*
 * Exercises the project model without any window: a project is built in a temporary file item by
 * item, then closed and read back through a fresh data file object, so each assertion checks what
 * reached disk rather than what stayed in memory. Add repeats the model's own sequence for a new
 * item: storage entries, import into the parent, tree node, directory XML, commit. Docx and Pdf
 * build real one-line documents, and the window tests reuse them. The remaining tests pin down
 * find, keyword matching, the code parser, type name mapping and generated item names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList;
using DocumentFormat.OpenXml.Packaging;
using IkCore;
using IkGlobal;
using IkModel;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace ElnoRa.Tests
{
    /// <summary>
    /// The project file, the text helpers and the code parser, through the model's own classes.
    /// </summary>
    public class IkModelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own file name under
        /// the temp directory, and Dispose deletes it afterwards.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kbf");
        /// <summary>
        /// Hosts the nodes that Add appends, since each item carries a tree node; this tree is
        /// never shown.
        /// </summary>
        private readonly TreeList _tree = new TreeList();

        /// <summary>
        /// Runs after every test, a failed one too, removing the project file and freeing the tree.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_path);
            _tree.Dispose();
        }

        /// <summary>
        /// Builds a minimal Word document holding one paragraph with the given text. The package is
        /// written into the stream when the using block disposes it, so ToArray has to come after
        /// that block; the memory stream stays readable after the package is closed.
        /// </summary>
        internal static byte[] Docx(string text)
        {
            MemoryStream stream = new MemoryStream();
            using (WordprocessingDocument doc = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text(text)))));
            return stream.ToArray();
        }

        /// <summary>
        /// Builds a one-page A4 PDF with the text in 12-point Helvetica, 72 points from the left
        /// and 720 up from the bottom, near the top of the page, so find reports its hits on page
        /// 1.
        /// </summary>
        internal static byte[] Pdf(string text)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4).AddText(text, 12, new UglyToad.PdfPig.Core.PdfPoint(72, 720), font);
            return builder.Build();
        }

        /// <summary>
        /// Reads a project the way a fresh open does: a new data file object on the path, then Init
        /// builds the model from it.
        /// </summary>
        private static IkProject Open(string path)
        {
            IkDataFile df = new IkDataFile();
            df.OpenFile(path, false);
            IkProject project = new IkProject();
            project.Init(df);
            return project;
        }

        /// <summary>
        /// The file is closed before it is opened again, so the returned project holds only what
        /// was committed; the old project object is not used afterwards.
        /// </summary>
        private static IkProject Reopen(IkProject project)
        {
            string path = project.Df.Path;
            project.Df.CloseFile();
            return Open(path);
        }

        // The calls ElnoRaModel makes for a new or imported item, then the directory and commit.
        private T Add<T>(IkProject project, IkFold parent, T item, string name, IkItemType.Ids type, object content) where T : IkItemBase
        {
            // A date-based name that becomes the key of the item's entries in DataFold;
            // BuildNameByDateNeverRepeats checks that repeated calls never give the same one.
            item.ItemName = IkText.BuildNameByDate();
            item.Option.Name = name;
            item.Option.ItemType = type;
            // The item's options are stored as XML in an entry of their own, keyed by the item
            // name with Config_ in front.
            item.Option.Data = project.Df.InsertTextData(project.DataFold, "Config_" + item.ItemName, item.Option.BuildXml(null));
            // The content's runtime type picks the storage: a string becomes a text entry, a byte
            // array a binary entry, and null (as for folders) an empty entry.
            if (content is string)
                item.Data = project.Df.InsertTextData(project.DataFold, item.ItemName, (string)content);
            else if (content is byte[])
                item.Data = project.Df.InsertBinaryData(project.DataFold, item.ItemName, (byte[])content);
            else
                item.Data = project.Df.InsertEntry(project.DataFold, item.ItemName);
            // Links the item under parent, or at the root when parent is null; the tree node
            // follows, under the parent's node or at the top of the tree.
            project.ImportItem(parent, item);
            item.Node = _tree.AppendNode(new object[] { name }, parent == null ? null : parent.Node);
            // The project's XML directory is saved into the config entry NoteLibDir before the
            // commit; RemoveObjDropsItem does the same after a removal so that the reopen reflects
            // it.
            project.Df.SaveTextData(project.ConfigFold.GetStream("NoteLibDir"), project.XmlDoc.OuterXml);
            project.Df.Commit();
            return item;
        }

        private IkProject Create()
        {
            IkProject project = new IkProject();
            project.Option.Name = "知识库";
            project.CreateFile(_path);
            return project;
        }

        [Fact]
        public void ProjectReopensWithSameTreeNamesAndContents()
        {
            // Items of every stored kind: a folder holding text, RTF and MHT items, plus binary
            // DOCX and PDF items at the root.
            IkProject project = Create();
            byte[] docx = Docx("文档"), pdf = Pdf("Hello");
            IkFold fold = Add(project, null, new IkFold(), "文件夹", IkItemType.Ids.Fold, null);
            Add(project, fold, new IkUserFile(), "笔记", IkItemType.Ids.Txt, "中文 text\r\n第二行");
            Add(project, fold, new IkUserFile(), "rich", IkItemType.Ids.Rtf, @"{\rtf1 \u20013? x}");
            Add(project, fold, new IkUserFile(), "page", IkItemType.Ids.Mht, "MIME-Version: 1.0");
            Add(project, null, new IkUserFile(), "文档", IkItemType.Ids.Docx, docx);
            Add(project, null, new IkUserFile(), "pdf", IkItemType.Ids.Pdf, pdf);
            // Read back as text, the file does not contain the Chinese note content literally, so
            // that content is not stored as plain UTF-8 text.
            Assert.DoesNotContain("中文", File.ReadAllText(_path));

            // After the reopen, names, types and contents come back in the order they were added,
            // with text and bytes unchanged.
            project = Reopen(project);
            Assert.Equal("知识库", project.Option.Name);
            IkFold fold2 = Assert.Single(project.Folds);
            Assert.Equal("文件夹", fold2.Option.Name);
            Assert.Equal(IkItemType.Ids.Fold, fold2.Option.ItemType);
            Assert.Equal(new[] { "笔记", "rich", "page" }, fold2.Files.Select(p => p.Option.Name));
            Assert.Equal(new List<IkItemType.Ids> { IkItemType.Ids.Txt, IkItemType.Ids.Rtf, IkItemType.Ids.Mht }, fold2.Files.Select(p => p.Option.ItemType).ToList());
            Assert.Equal("中文 text\r\n第二行", fold2.Files[0].ReadTextData());
            Assert.Equal(@"{\rtf1 \u20013? x}", fold2.Files[1].ReadTextData());
            Assert.Equal(new[] { "文档", "pdf" }, project.Files.Select(p => p.Option.Name));
            Assert.Equal(docx, project.Files[0].ReadBinaryData());
            Assert.Equal(pdf, project.Files[1].ReadBinaryData());
            project.Df.CloseFile();
        }

        [Fact]
        public void RenameAndPasswordSurviveReopen()
        {
            IkProject project = Create();
            IkUserFile file = Add(project, null, new IkUserFile(), "旧名", IkItemType.Ids.Rtf, "");
            file.Option.Name = "新名";
            // A renamed file's options save with Success, while the project's options return None
            // on each save; the test pins both codes.
            Assert.Equal(IkRtn.Success, file.Option.Save());
            // A second save writes the same values: nothing is escaped twice.
            project.Option.Name = "知&库";
            project.Option.Psw = "密码";
            Assert.Equal(IkRtn.None, project.Option.Save());
            Assert.Equal(IkRtn.None, project.Option.Save());
            // Only Commit runs here, with no directory save, and the option changes still reach
            // the file.
            project.Commit();

            project = Reopen(project);
            // The names with & and the password keep their exact characters after the reopen, and
            // the RTF item created empty reads back as empty text.
            Assert.Equal("新名", project.Files[0].Option.Name);
            Assert.Equal("", project.Files[0].ReadTextData());
            Assert.Equal("知&库", project.Option.Name);
            Assert.Equal("密码", project.Option.Psw);
            project.Df.CloseFile();
        }

        [Fact]
        public void RemoveObjDropsItem()
        {
            IkProject project = Create();
            IkFold fold = Add(project, null, new IkFold(), "a", IkItemType.Ids.Fold, null);
            IkUserFile file = Add(project, fold, new IkUserFile(), "b", IkItemType.Ids.Txt, "x");
            Add(project, fold, new IkUserFile(), "c", IkItemType.Ids.Txt, "y");
            // Removal deletes the item's data entry at once; the directory is then saved and
            // committed so that the reopen sees the item gone.
            project.RemoveObj(file);
            Assert.Null(project.DataFold.GetStream(file.ItemName));
            project.Df.SaveTextData(project.ConfigFold.GetStream("NoteLibDir"), project.XmlDoc.OuterXml);
            project.Commit();

            project = Reopen(project);
            Assert.Equal(new[] { "c" }, project.Folds[0].Files.Select(p => p.Option.Name));
            // Removing a folder also works on the reopened model and empties Folds in memory.
            project.RemoveObj(project.Folds[0]);
            Assert.Empty(project.Folds);
            project.Df.CloseFile();
        }

        [Theory]
        [InlineData(FindCompareType.None, 1, 2)]
        [InlineData(FindCompareType.Caseless__Substring, 0, 1)]
        [InlineData(FindCompareType.Exact_Substring, 1, 1)]
        [InlineData(FindCompareType.Exact_Whole, 0, 0)]
        public void FindDataFindsNamesAndContents(FindCompareType compare, int nameHits, int contentHits)
        {
            // The keyword is world. Under None, each name containing World gives one name hit, and
            // the text gives two content hits, World and worldly. The other rows pin each compare
            // type's counts for the same data.
            const string content = "Hello World worldly";
            IkProject project = Create();
            IkFold fold = Add(project, null, new IkFold(), "World map", IkItemType.Ids.Fold, null);
            List<IkUserFile> files = new List<IkUserFile>
            {
                Add(project, fold, new IkUserFile(), "rtf World", IkItemType.Ids.Rtf, @"{\rtf1\ansi " + content + "}"),
                Add(project, fold, new IkUserFile(), "txt World", IkItemType.Ids.Txt, content),
                Add(project, fold, new IkUserFile(), "docx World", IkItemType.Ids.Docx, Docx(content)),
            };
            // The PDF item's name has no World in it, so every hit it gives comes from its text.
            IkUserFile pdf = Add(project, fold, new IkUserFile(), "pdf", IkItemType.Ids.Pdf, Pdf(content));

            FindSetting setting = new FindSetting { Keyword = "world", CompareType = compare, ScopeType = FindScopeType.All };
            Assert.Equal(nameHits, fold.FindData(setting).Count);
            foreach (IkUserFile file in files)
            {
                List<FindResultBase> results = file.FindData(setting);
                // A result with X of -1 is a name hit; any X of 0 or more is a hit inside the
                // content.
                Assert.Equal(nameHits, results.Count(p => p.X == -1));
                Assert.Equal(contentHits, results.Count(p => p.X >= 0));
                // Name scope gives the name hits and nothing from the content.
                Assert.Equal(nameHits, file.FindData(new FindSetting { Keyword = "world", CompareType = compare, ScopeType = FindScopeType.Name }).Count);
            }
            List<FindResultBase> pdfResults = pdf.FindData(setting);
            Assert.Equal(contentHits, pdfResults.Count);
            // The PDF has a single page, so every content hit reports page 1.
            Assert.All(pdfResults, p => Assert.Equal(1, ((FindResultPdf)p).PageNumber));
            project.Df.CloseFile();
        }

        [Fact]
        public void ParseCodeTurnsCSharpIntoHtml()
        {
            // Four lines of C# go in; the result is HTML with one span per token class and a cell
            // of line numbers.
            IkParseResult result = IkParser.ParseCode("public class A\n{ // open\n    int x;\n} // end", IkParserId.Ids.IkParserCSharp);
            Assert.Contains("<span class=\"Keyword\">public</span>", result.ParsedCode);
            Assert.Contains("<span class=\"DataType\">int</span>", result.ParsedCode);
            Assert.Contains("<span class=\"Comment\">// end</span>", result.ParsedCode);
            // A line comment ends at its line: the next line stays a line of its own.
            Assert.Contains("<span class=\"Comment\">// open</span></br>", result.ParsedCode);
            // One number per source line, separated by the same </br> markup that the code lines
            // use.
            Assert.Contains("<td class=\"LineNumber\">1</br>2</br>3</br>4</td>", result.ParsedCode);
        }

        [Fact]
        public void ItemTypeNamesReadBackWhateverNameToStringGives()
        {
            // A suffix with its dot maps to an id, and IdToTxt turns that id back into the name
            // Docx.
            Assert.Equal("Docx", IkItemType.IdToTxt(IkItemType.SuffixToId(".docx")));
            // Whatever name ToString yields for KbHtmlDoc or Folder, TxtToId maps it to Mht or
            // Fold.
            Assert.Equal(IkItemType.Ids.Mht, IkItemType.TxtToId(IkItemType.Ids.KbHtmlDoc.ToString()));
            Assert.Equal(IkItemType.Ids.Fold, IkItemType.TxtToId(IkItemType.Ids.Folder.ToString()));
            // The importable types come back sorted by name, and CSharp is the only parser name.
            Assert.Equal(new List<string> { "Docx", "Mht", "Pdf", "Rtf", "Txt" }, IkItemType.GetImportableList());
            Assert.Equal(new List<string> { "CSharp" }, IkParserId.GetNameList());
        }

        [Fact]
        public void BuildNameByDateNeverRepeats()
        {
            // Two thousand back-to-back calls must all differ, since each name keys an item's
            // entries in the data file.
            List<string> names = Enumerable.Range(0, 2000).Select(i => IkText.BuildNameByDate()).ToList();
            Assert.Equal(names.Count, names.Distinct().Count());
        }

        [Theory]
        [InlineData("Hello World", "hello", FindCompareType.None, true)]
        [InlineData("Hello World", "hello", FindCompareType.CaseSensitive, false)]
        [InlineData("Hello World", "Hell", FindCompareType.CaseSensitive, true)]
        [InlineData("Hello World", "hell", FindCompareType.WholeWord, false)]
        [InlineData("Hello World", "world", FindCompareType.WholeWord, true)]
        [InlineData("Hello World", "world", FindCompareType.CaseSensitiveWholeWord, false)]
        [InlineData("Hello World", "World", FindCompareType.Exact_Whole, true)]
        [InlineData("a.b*c", ".b*", FindCompareType.None, true)]
        public void CompareKeywordFollowsCompareType(string text, string keyword, FindCompareType type, bool found)
        {
            // None matches case-insensitive substrings (hello in Hello World). WholeWord rejects
            // hell inside Hello but takes world. The case-sensitive variants reject a lowercase
            // world. The last row shows that .b* is matched as literal text, not as a pattern.
            Assert.Equal(found, IkText.CompareKeyword(text, keyword, type));
        }
    }
}
