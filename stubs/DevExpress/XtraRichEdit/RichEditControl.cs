// Stand-in for DevExpress (not served by any registry): the rich-text editor, built on the
// WinForms RichTextBox.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl : System.Windows.Forms.RichTextBox
    {
        public RichEditControl()
        {
            Document = new Document(this);
        }

        public Document Document { get; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditViewType ActiveViewType { get; set; }
        public bool EnableToolTips { get; set; }
        public bool ShowCaretInReadOnly { get; set; }
        // Held only: menus come from the bar manager's own items.
        public object MenuManager { get; set; }

        DevExpress.XtraEditors.Controls.BorderStyles _borderStyle;
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public event EventHandler RtfTextChanged;

        // A format changes no text, so the command items tell of it here.
        internal void OnFormatChanged()
        {
            RtfTextChanged?.Invoke(this, EventArgs.Empty);
        }

        // Mono drops the formats put on the text before the handle is made (a document window
        // loads its file before it is shown), so they are put on again then.
        List<RtfFormat.Run> _pendingRuns;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_pendingRuns != null)
                Format(0, _pendingRuns);
            _pendingRuns = null;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _pendingRuns = null;
            base.OnTextChanged(e);
            RtfTextChanged?.Invoke(this, e);
        }

        /// <summary>Text that does not start as RTF is taken as plain text.</summary>
        public string RtfText
        {
            get { return WriteRtf(); }
            set
            {
                value = value ?? "";
                if (!value.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
                {
                    Text = value;
                    return;
                }
                var runs = new List<RtfFormat.Run>();
                Text = RtfFormat.Read(value, Font, runs);
                Format(0, runs);
                if (!IsHandleCreated)
                    _pendingRuns = runs;
            }
        }

        /// <summary>Tags and title dropped, line breaks kept, text coloured from the page's CSS.</summary>
        public string HtmlText
        {
            set
            {
                var runs = new List<RtfFormat.Run>();
                Text = RtfFormat.FromHtml(value ?? "", Font, runs);
                Format(0, runs);
                if (!IsHandleCreated)
                    _pendingRuns = runs;
            }
        }

        internal void InsertRtf(int at, string rtf)
        {
            var runs = new List<RtfFormat.Run>();
            string text = RtfFormat.Read(rtf, Font, runs);
            Select(at, 0);
            SelectedText = text;
            Format(at, runs);
            Select(at + text.Length, 0);
        }

        // Mono's own RTF reader puts non-ASCII text in the format of the text before it and
        // drops the bytes of double-byte code pages (Chinese RTF from Word or WordPad), so the
        // text goes in plain and the runs are put on it here, a line at a time: Mono fails on
        // a format across a line end.
        void Format(int at, List<RtfFormat.Run> runs)
        {
            string text = Text;
            _walking = true;
            foreach (RtfFormat.Run run in runs)
            {
                for (int i = at; i < at + run.Length; i++)
                {
                    int end = text.IndexOf('\n', i, at + run.Length - i);
                    end = end < 0 ? at + run.Length : end;
                    if (end > i)
                    {
                        Select(i, end - i);
                        SelectionFont = run.Font;
                        SelectionColor = run.Color.IsEmpty ? ForeColor : run.Color;
                    }
                    i = end;
                }
                at += run.Length;
            }
            Select(0, 0);
            _walking = false;
        }

        // Doc is read as a docx stream too. Only the paragraphs' text goes in and out.
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            if (stream.Length == 0)
            {
                Text = "";
                return;
            }
            using (var doc = WordprocessingDocument.Open(stream, false))
            {
                var body = doc.MainDocumentPart?.Document?.Body;
                Text = body == null ? "" : string.Join("\n", body.Descendants<W.Paragraph>()
                    .Select(p => string.Concat(p.Descendants<W.Text>().Select(t => t.Text))));
            }
        }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            using (var doc = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var body = new W.Body();
                foreach (string line in Text.Split('\n'))
                    body.Append(new W.Paragraph(new W.Run(new W.Text(line.TrimEnd('\r'))
                        { Space = SpaceProcessingModeValues.Preserve })));
                doc.AddMainDocumentPart().Document = new W.Document(body);
            }
        }

        // Mono's own RTF writer mis-escapes text that came in through \u (Chinese text among it),
        // so the RTF is written here from the text and the runs of font and colour.
        string WriteRtf()
        {
            string text = Text;
            // Mono counts a line end twice in SelectionLength.
            int selStart = SelectionStart, selLength = SelectedText.Length;
            int top = GetCharIndexFromPosition(new System.Drawing.Point(1, 1));
            _walking = true;
            var runs = new List<RtfFormat.Run>();
            for (int i = 0; i < text.Length; )
            {
                // A run is the longest selection from i that is of one font and colour, found by
                // halving. Mono answers that truly only within a line, so runs stop at line ends;
                // the rest of the line is tried whole first.
                int end = text.IndexOf('\n', i);
                if (end == i)
                {
                    // A line end needs no font of its own: it goes with the run before it.
                    var lineEnd = runs.Count > 0 ? runs[runs.Count - 1] : new RtfFormat.Run { Font = Font };
                    lineEnd.Length = 1;
                    runs.Add(lineEnd);
                    i++;
                    continue;
                }
                end = end < 0 ? text.Length : end;
                int good = 1, bad = end - i;
                if (IsOneRun(i, bad))
                    good = bad;
                while (bad - good > 1)
                {
                    int mid = (good + bad) / 2;
                    if (IsOneRun(i, mid)) good = mid; else bad = mid;
                }
                Select(i, good);
                runs.Add(new RtfFormat.Run { Length = good, Font = SelectionFont ?? Font,
                    Color = SelectionColor.IsEmpty ? ForeColor : SelectionColor });
                i += good;
            }
            // Selecting scrolls: the top line is brought back from below, then the selection.
            Select(text.Length, 0);
            Select(top, 0);
            Select(selStart, selLength);
            _walking = false;
            return RtfFormat.Write(text, runs);
        }

        // The walk over the runs is not the user's selecting.
        bool _walking;
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!_walking)
                base.OnSelectionChanged(e);
        }

        bool IsOneRun(int start, int length)
        {
            Select(start, length);
            return SelectionFont != null && !SelectionColor.IsEmpty;
        }
    }
}
