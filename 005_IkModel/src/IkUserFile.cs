/*
 * Searches a user file's content and name for a keyword. FindData picks a loader by item type:
 * Docx, Txt and Rtf content is read into a temporary RichEditControl and searched by
 * FindDataInRichEditor, while Pdf content is searched in a temporary PdfViewer. Rich-edit hits
 * store the match's start position in X with Y at -1, and name matches keep both X and Y at -1.
 * PDF hits store a page number and a rectangle instead and get no name match.
 */
using System;
using System.IO;
using System.Collections.Generic;

using DevExpress.XtraRichEdit;
using DevExpress.XtraPdfViewer;

using IkGlobal;
using IkCore;

namespace IkModel
{
    /// <summary>
    /// 普通文件。
    /// </summary>
    public class IkUserFile : IkFile
    {
        public System.Xml.XmlNode DirNode { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public IkUserFile()
            : base()
        {
            //设置选项

            this.Option = new IkOptionFile();
        }

        /// <summary>
        /// Mht and every other type reach the last branch and yield an empty list, with no check of
        /// the name either.
        /// </summary>
        public override List<FindResultBase> FindData(FindSetting setting)
        {
            List<FindResultBase> rst;

            // 获取相关数据。
            if (this.Option.ItemType == IkItemType.Ids.Docx)
            {
                rst = this.FindDataInDoc(setting);
            }

            else if (this.Option.ItemType == IkItemType.Ids.Txt)
            {
                rst = this.FindDataInTxt(setting);
            }

            else if (this.Option.ItemType == IkItemType.Ids.Rtf)
            {
                rst = this.FindDataInRtf(setting);
            }

            else if (this.Option.ItemType == IkItemType.Ids.Pdf)
            {
                // 获取PDF的文本信息。
                rst = this.FindDataInPdf(setting);
            }

            // 返回一个空。
            else
            {
                rst = new List<FindResultBase>();
            }

            return rst;
        }

        /// <summary>
        /// The bytes are loaded as OpenXml into a control that the using declaration disposes only
        /// after FindDataInRichEditor has returned the list.
        /// </summary>
        private List<FindResultBase> FindDataInDoc(FindSetting setting)
        {
            // 获取。
            MemoryStream doc = new MemoryStream(this.ReadBinaryData());

            using RichEditControl rec = new RichEditControl();
            rec.LoadDocument(doc, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

            return this.FindDataInRichEditor(rec, setting);
        }

        private List<FindResultBase> FindDataInTxt(FindSetting setting)
        {
            // 获取纯文本对象。
            string txt = this.ReadTextData();

            using RichEditControl rec = new RichEditControl();

            // Txt文本格式。
            if (this.Option.ItemType == IkItemType.Ids.Txt)
            {
                // Setting Text loads the content as plain text, so any markup characters are
                // searched literally.
                rec.Text = txt;
            }

            // Rtf格式。
            else
            {
                rec.RtfText = txt;
            }

            return this.FindDataInRichEditor(rec, setting);
        }

        private List<FindResultBase> FindDataInRtf(FindSetting setting)
        {
            // 获取纯文本对象。
            string txt = this.ReadTextData();

            using RichEditControl rec = new RichEditControl();
            // RtfText parses the markup, so the search sees the displayed text rather than RTF
            // control words.
            rec.RtfText = txt;

            return this.FindDataInRichEditor(rec, setting);
        }

        /// <summary>
        /// Loads the PDF into a viewer and calls FindText repeatedly. The loop stops at the first
        /// call whose status is not Found, and each pass adds that pass's hits.
        /// </summary>
        private List<FindResultBase> FindDataInPdf(FindSetting setting)
        {
            byte[] pdfData = this.ReadBinaryData();

            using PdfViewer pdf = new PdfViewer();

            MemoryStream ms = new MemoryStream(pdfData);
            pdf.LoadDocument(ms);
            ms.Close();

            DevExpress.Pdf.PdfTextSearchParameters pyperameter = new DevExpress.Pdf.PdfTextSearchParameters();
            pyperameter.Direction = DevExpress.Pdf.PdfTextSearchDirection.Forward;
            pyperameter.WholeWords = pyperameter.CaseSensitive = false;


            //====Limit 1================================

            if (setting.CompareType == FindCompareType.Caseless__Substring)
            {
                pyperameter.CaseSensitive = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Whole)
            {
                pyperameter.CaseSensitive = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Substring)
            {
                pyperameter.WholeWords = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Whole)
            {
                pyperameter.WholeWords = true;
            }


            // The view is reset to page 1 with both scroll positions at 0 before the first
            // FindText call.
            pdf.CurrentPageNumber = 1;
            pdf.VerticalScroll.Value = 0;
            pdf.HorizontalScroll.Value = 0;

            bool findContinue = true;

            String path = this.GetModelViewPath();

            List<FindResultBase> rstList = new List<FindResultBase>();

            while (findContinue)
            {
                DevExpress.Pdf.PdfTextSearchResults ptsr = pdf.FindText(setting.Keyword, pyperameter);

                if (ptsr.Status == DevExpress.Pdf.PdfTextSearchStatus.Found)
                {
                    // One match may cover several rectangles, and each gets its own result with
                    // the same page and message.
                    for (int i = 0; i < ptsr.Rectangles.Count; i++)
                    {
                        FindResultPdf fr = new FindResultPdf();

                        DevExpress.Pdf.PdfOrientedRectangle rect = ptsr.Rectangles[i];
                        // The oriented rectangle is converted to the RectangleF that FindResultPdf
                        // stores.
                        fr.SelectRange = IkGdi.Convert2Rect(rect);

                        fr.PageNumber = ptsr.PageNumber;

                        fr.ModelObj = this;
                        // The text comes from the viewer's selection rather than from the keyword.
                        // It is read while the selection is unchanged, so all rectangles of one
                        // match get the same message.
                        fr.Message = path + ": " + pdf.GetSelectionContent().Text;

                        rstList.Add(fr);
                    }
                }
                else
                {
                    findContinue = false;
                }
            }


            return rstList;
        }

        private List<FindResultBase> FindDataInMht(FindSetting setting)
        {
            byte[] pdfData = this.Data.GetData();
            string str = IkText.GetString(pdfData);

            PdfViewer pdf = new PdfViewer();

            MemoryStream ms = new MemoryStream(pdfData);
            pdf.LoadDocument(ms);
            ms.Close();

            DevExpress.Pdf.PdfTextSearchParameters pyperameter = new DevExpress.Pdf.PdfTextSearchParameters();
            pyperameter.Direction = DevExpress.Pdf.PdfTextSearchDirection.Forward;
            pyperameter.WholeWords = pyperameter.CaseSensitive = false;


            //====Limit 1================================

            if (setting.CompareType == FindCompareType.Caseless__Substring)
            {
                pyperameter.CaseSensitive = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Whole)
            {
                pyperameter.CaseSensitive = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Substring)
            {
                pyperameter.WholeWords = true;
            }

            if (setting.CompareType == FindCompareType.Exact_Whole)
            {
                pyperameter.WholeWords = true;
            }


            pdf.CurrentPageNumber = 1;
            pdf.VerticalScroll.Value = 0;
            pdf.HorizontalScroll.Value = 0;

            bool findContinue = true;

            List<FindResultBase> rstList = new List<FindResultBase>();

            while (findContinue)
            {
                DevExpress.Pdf.PdfTextSearchResults ptsr = pdf.FindText(setting.Keyword, pyperameter);

                if (ptsr.Status == DevExpress.Pdf.PdfTextSearchStatus.Found)
                {
                    FindResultPdf fr = new FindResultPdf();

                    fr.SelectRange = IkGdi.Convert2Rect(ptsr.Rectangles[0]);

                    fr.PageNumber = fr.PageNumber;

                    rstList.Add(fr);
                }
                else
                {
                    findContinue = false;
                }
            }


            return rstList;
        }

        /// <summary>
        /// Builds the search options from the compare type, with any other type leaving None. It
        /// then checks the file name and, unless the scope is None, runs a forward search through
        /// the document.
        /// </summary>
        private List<FindResultBase> FindDataInRichEditor(RichEditControl re, FindSetting setting)
        {
            DevExpress.XtraRichEdit.API.Native.SearchOptions opt = DevExpress.XtraRichEdit.API.Native.SearchOptions.None;

            // 区分大小写，但忽略单词。
            if (setting.CompareType == FindCompareType.Caseless__Substring)
            {
                opt = DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive;
            }

            // 区分大小写，并且全词匹配。
            else if (setting.CompareType == FindCompareType.Exact_Whole)
            {
                opt = DevExpress.XtraRichEdit.API.Native.SearchOptions.CaseSensitive | DevExpress.XtraRichEdit.API.Native.SearchOptions.WholeWord;
            }

            // 全词匹配。
            else if (setting.CompareType == FindCompareType.Exact_Substring)
            {
                opt = DevExpress.XtraRichEdit.API.Native.SearchOptions.WholeWord;
            }

            String path = this.GetModelViewPath();

            List<FindResultBase> rstList = new List<FindResultBase>();

            // 匹配文件名称。
            if (setting.ScopeType == FindScopeType.Flat || setting.ScopeType == FindScopeType.None)
            {
                // Name matching happens only for the Flat and None scopes. For example, with scope
                // None and a name that CompareKeyword accepts, the list holds one result with X
                // and Y at -1, and the content is not searched.
                if (IkGlobal.IkText.CompareKeyword(this.Option.Name, setting.Keyword, setting.CompareType))
                {
                    var fr = new FindResultBase();
                    fr.Setting = setting;
                    fr.ModelObj = this;
                    fr.X = fr.Y = -1;
                    fr.Message = path;
                    rstList.Add(fr);
                }
            }

            // Scope None stops here with at most the name match. Every other scope goes on to the
            // content search, and scopes other than Flat and None get content hits only.
            if (setting.ScopeType == FindScopeType.None)
            {
                return rstList;
            }

            // FindNext moves to each next hit and returns false when none is left; CurrentResult
            // is the range of the hit just found.
            DevExpress.XtraRichEdit.API.Native.ISearchResult rst = re.Document.StartSearch(setting.Keyword, opt, DevExpress.XtraRichEdit.API.Native.SearchDirection.Forward);
            while (rst.FindNext())
            {
                FindResultBase fr = new FindResultBase();
                fr.Setting = setting;
                fr.ModelObj = this;
                // X is the hit's start position in the document; a match beginning at position 12
                // gives X = 12 and the message "path at 12".
                fr.X = rst.CurrentResult.Start.ToInt();
                fr.Y = -1;
                fr.Message = path + " at " + fr.X;

                rstList.Add(fr);
            }

            return rstList;
        }
    }
}
