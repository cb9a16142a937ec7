/*
 * Keeps an item's content as an encoded string inside a BaseStream, and searches that content. On
 * read, the stream bytes go through IkText.GetString and are decoded by _encoder with _defaultKey.
 * On save, the same steps run in reverse: text or binary is encoded, then written back with
 * SetData, so both directions must use the same key. FindData chooses a search by Option.ItemType.
 * Word documents and plain text are loaded into a RichEditControl and searched by
 * FindDataInRichEditor, and PDFs are loaded into a PdfViewer. Every hit becomes a FindResultBase
 * that points back to this item.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using IkCore;
using IkCore.DataFile;
using IkGlobal;
using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace IkModel
{
    public class IkFile : IkItemBase
    {
        /// <summary>
        /// Encodes content on save and decodes it on read; both directions use the key held in
        /// _defaultKey.
        /// </summary>
        protected IkEncrypt _encoder;
        protected string _defaultKey;

        /// <summary>
        /// Gives base.Data the BaseStream type; the cast throws if base.Data holds another kind of
        /// BaseItem.
        /// </summary>
        public new BaseStream Data
        {
            get { return (BaseStream)base.Data; }
            set { base.Data = value; }
        }

        /// <summary>
        /// Gives base.Option the IkOptionFile type, with the same cast rule as Data.
        /// </summary>
        public new IkOptionFile Option
        {
            get { return (IkOptionFile)base.Option; }
            set { base.Option = value; }
        }

        public IkFile()
        {
            _encoder = new IkEncrypt();
            _defaultKey = "YOUR_ENCRYPTION_KEY";
        }

        /// <summary>
        /// Returns the decoded text of the stored content. Data must be set, because GetData is
        /// called on it directly.
        /// </summary>
        public string ReadTextData()
        {
            string text = IkGlobal.IkText.GetString(Data.GetData());
            return _encoder.DecodeText(_defaultKey, text);
        }

        /// <summary>
        /// Works like ReadTextData but decodes to bytes; the Word and PDF searches load their
        /// documents from these bytes.
        /// </summary>
        public byte[] ReadBinaryData()
        {
            string text = IkGlobal.IkText.GetString(Data.GetData());
            return _encoder.DecodeBinary(_defaultKey, text);
        }

        /// <summary>
        /// Text item types are turned into a string and saved through SaveTextData, and every other
        /// type goes through SaveBinaryData. IkOptionModelObj overrides this so it always saves as
        /// text.
        /// </summary>
        public virtual IkGlobal.IkRtn Save(byte[] data)
        {
            if (IkItemType.IsTextData(Option.ItemType))
            {
                string text = IkGlobal.IkText.GetString(data);
                return SaveTextData(text);
            }
            return SaveBinaryData(data);
        }

        public IkGlobal.IkRtn SaveTextData(string data)
        {
            // The encoded result is a string, so IkText.GetBytes turns it into bytes before it
            // replaces the stream content.
            string encoded = _encoder.EncodeText(_defaultKey, data);
            Data.SetData(IkGlobal.IkText.GetBytes(encoded));
            return IkGlobal.IkRtn.Ok;
        }

        public IkGlobal.IkRtn SaveBinaryData(byte[] data)
        {
            string encoded = _encoder.EncodeBinary(_defaultKey, data);
            Data.SetData(IkGlobal.IkText.GetBytes(encoded));
            return IkGlobal.IkRtn.Ok;
        }

        /// <summary>
        /// Only Docx, Txt and Pdf items are searched; any other item type returns an empty list,
        /// not null.
        /// </summary>
        public override List<FindResultBase> FindData(FindSetting setting)
        {
            if (Option.ItemType == IkItemType.Ids.Docx)
            {
                return FindDataInDoc(setting);
            }
            else if (Option.ItemType == IkItemType.Ids.Txt)
            {
                return FindDataInTxt(setting);
            }
            else if (Option.ItemType == IkItemType.Ids.Pdf)
            {
                return FindDataInPdf(setting);
            }
            return new List<FindResultBase>();
        }

        private List<FindResultBase> FindDataInDoc(FindSetting setting)
        {
            // The decoded bytes are read as an OpenXml document.
            MemoryStream stream = new MemoryStream(ReadBinaryData());
            using RichEditControl editor = new RichEditControl();
            editor.LoadDocument(stream, DocumentFormat.OpenXml);
            return FindDataInRichEditor(editor, setting);
        }

        private List<FindResultBase> FindDataInTxt(FindSetting setting)
        {
            // The stored text is decoded and searched as plain text.
            string text = ReadTextData();
            using RichEditControl editor = new RichEditControl();
            editor.Text = text;
            return FindDataInRichEditor(editor, setting);
        }

        private List<FindResultBase> FindDataInPdf(FindSetting setting)
        {
            byte[] data = ReadBinaryData();
            IkGlobal.IkText.GetString(data);
            using PdfViewer viewer = new PdfViewer();
            MemoryStream stream = new MemoryStream(data);
            viewer.LoadDocument(stream);
            stream.Close();

            // Both flags start off. CaseSensitive is set for CaseSensitive and
            // CaseSensitiveWholeWord, and WholeWords for WholeWord and CaseSensitiveWholeWord, so
            // CaseSensitiveWholeWord turns on both.
            PdfTextSearchParameters parameters = new PdfTextSearchParameters();
            parameters.Direction = PdfTextSearchDirection.Forward;
            parameters.WholeWords = parameters.CaseSensitive = false;
            if (setting.CompareType == FindCompareType.CaseSensitive)
            {
                parameters.CaseSensitive = true;
            }
            if (setting.CompareType == FindCompareType.CaseSensitiveWholeWord)
            {
                parameters.CaseSensitive = true;
            }
            if (setting.CompareType == FindCompareType.WholeWord)
            {
                parameters.WholeWords = true;
            }
            if (setting.CompareType == FindCompareType.CaseSensitiveWholeWord)
            {
                parameters.WholeWords = true;
            }

            // Puts the viewer on page 1 at the top-left scroll position before the first FindText
            // call, so the forward search starts from there.
            viewer.CurrentPageNumber = 1;
            viewer.VerticalScroll.Value = 0;
            viewer.HorizontalScroll.Value = 0;

            bool searching = true;
            string path = GetModelViewPath();
            List<FindResultBase> results = new List<FindResultBase>();
            // FindText is called again after each hit, and the loop ends at the first call whose
            // status is not Found.
            while (searching)
            {
                PdfTextSearchResults searchResult = viewer.FindText(setting.Keyword, parameters);
                if (searchResult.Status == PdfTextSearchStatus.Found)
                {
                    // One hit can cover several rectangles. Each rectangle becomes its own result,
                    // with the same page number and message text.
                    for (int i = 0; i < searchResult.Rectangles.Count; ++i)
                    {
                        FindResultPdf result = new FindResultPdf();
                        PdfOrientedRectangle rect = searchResult.Rectangles[i];
                        result.SelectRange = IkGlobal.IkGdi.Convert2Rect(rect);
                        result.PageNumber = searchResult.PageNumber;
                        result.ModelObj = this;
                        // The message is the item's tree path followed by the text of the viewer's
                        // current selection.
                        result.Message = path + ": " + viewer.GetSelectionContent().Text;
                        results.Add(result);
                    }
                }
                else
                {
                    searching = false;
                }
            }
            return results;
        }

        private List<FindResultBase> FindDataInRichEditor(RichEditControl re, FindSetting setting)
        {
            // Maps CompareType onto SearchOptions; any other value searches with no options.
            SearchOptions options = SearchOptions.None;
            if (setting.CompareType == FindCompareType.CaseSensitive)
            {
                options = SearchOptions.CaseSensitive;
            }
            else if (setting.CompareType == FindCompareType.CaseSensitiveWholeWord)
            {
                options = SearchOptions.CaseSensitive | SearchOptions.WholeWord;
            }
            else if (setting.CompareType == FindCompareType.WholeWord)
            {
                options = SearchOptions.WholeWord;
            }

            string path = GetModelViewPath();
            List<FindResultBase> results = new List<FindResultBase>();
            // For scope All or Name, the item name is compared with the keyword. A name hit is
            // marked by X and Y both being -1.
            if (setting.ScopeType == FindScopeType.All || setting.ScopeType == FindScopeType.Name)
            {
                if (IkGlobal.IkText.CompareKeyword(Option.Name, setting.Keyword, setting.CompareType))
                {
                    FindResultBase nameResult = new FindResultBase();
                    nameResult.Setting = setting;
                    nameResult.ModelObj = this;
                    nameResult.X = nameResult.Y = -1;
                    nameResult.Message = path;
                    results.Add(nameResult);
                }
            }
            // Scope Name stops after the name check; every other scope value goes on to search the
            // document body.
            if (setting.ScopeType == FindScopeType.Name)
            {
                return results;
            }

            // Each FindNext moves forward to the next match. X is the match's start position in
            // the document. Example: keyword "ab" in the text "xab ab" gives X = 1 and X = 4, with
            // messages "path at 1" and "path at 4".
            ISearchResult search = re.Document.StartSearch(setting.Keyword, options, SearchDirection.Forward);
            while (search.FindNext())
            {
                FindResultBase result = new FindResultBase();
                result.Setting = setting;
                result.ModelObj = this;
                result.X = search.CurrentResult.Start.ToInt();
                result.Y = -1;
                result.Message = path + " at " + result.X.ToString();
                results.Add(result);
            }
            return results;
        }
    }
}
