// Stand-in for DevExpress (not served by any registry): the rich-text editor's document API.
// Positions are offsets into the editor's Text, the same ones its Select takes.
using System;

namespace DevExpress.XtraRichEdit.API.Native
{
    [Flags]
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    /// <summary>
    /// Only Forward is defined in this stub, whereas DevExpress's SearchDirection also has
    /// Backward.
    /// </summary>
    public enum SearchDirection { Forward }

    public class DocumentPosition
    {
        readonly int _offset;
        internal DocumentPosition(int offset) { _offset = offset; }
        public int ToInt() { return _offset; }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length)
        {
            Start = new DocumentPosition(start);
            Length = length;
        }
        public DocumentPosition Start { get; }
        public int Length { get; }
    }

    public interface ISearchResult
    {
        DocumentRange CurrentResult { get; }
        bool FindNext();
    }

    public class SubDocument
    {
        protected readonly RichEditControl Editor;
        internal SubDocument(RichEditControl editor) { Editor = editor; }

        public void InsertRtfText(DocumentPosition pos, string rtfText)
        {
            Editor.InsertRtf(pos.ToInt(), rtfText);
        }
    }

    public class Document : SubDocument
    {
        internal Document(RichEditControl editor) : base(editor) { }

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(Editor.SelectionStart); }
        }

        public DocumentRange Selection
        {
            // Mono counts a line end twice in SelectionLength.
            get { return new DocumentRange(Editor.SelectionStart, Editor.SelectedText.Length); }
            set { Editor.Select(value.Start.ToInt(), value.Length); }
        }

        public DocumentRange CreateRange(int start, int length)
        {
            return new DocumentRange(start, length);
        }

        /// <summary>
        /// The direction argument is ignored, so every search in this stub runs forward from the
        /// start of the text.
        /// </summary>
        public ISearchResult StartSearch(string text, SearchOptions options, SearchDirection direction)
        {
            return new Search(Editor.Text, text ?? "", options);
        }

        class Search : ISearchResult
        {
            readonly string _text, _word;
            readonly SearchOptions _options;
            int _next;

            public Search(string text, string word, SearchOptions options)
            {
                _text = text;
                _word = word;
                _options = options;
            }

            public DocumentRange CurrentResult { get; private set; }

            public bool FindNext()
            {
                var cmp = (_options & SearchOptions.CaseSensitive) != 0
                    ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                // An empty word would match everywhere without moving on.
                while (_word.Length > 0 && _next <= _text.Length - _word.Length)
                {
                    int at = _text.IndexOf(_word, _next, cmp);
                    if (at < 0)
                        break;
                    _next = at + 1;
                    int end = at + _word.Length;
                    if ((_options & SearchOptions.WholeWord) != 0
                        && (at > 0 && char.IsLetterOrDigit(_text[at - 1])
                            || end < _text.Length && char.IsLetterOrDigit(_text[end])))
                        continue;
                    _next = end;
                    CurrentResult = new DocumentRange(at, _word.Length);
                    return true;
                }
                return false;
            }
        }
    }
}
