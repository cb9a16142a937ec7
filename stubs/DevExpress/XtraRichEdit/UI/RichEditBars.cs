// Stand-in for DevExpress (not served by any registry): the rich-edit command bars and items.
// Items the RichTextBox under RichEditControl can carry out act on the controller's control;
// the rest (created without a command) are plain items that only raise ItemClick.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.Design;
using RichEditButtonItem = DevExpress.XtraBars.CommandButtonItem<DevExpress.XtraRichEdit.RichEditControl>;
using RichEditCheckItem = DevExpress.XtraBars.CommandCheckItem<DevExpress.XtraRichEdit.RichEditControl>;

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Also refreshes the items' state as the editor's selection moves.</summary>
    public class RichEditBarController : BarController<RichEditControl>
    {
        protected override void OnControlChanged(RichEditControl old)
        {
            if (old != null) old.SelectionChanged -= OnSelectionChanged;
            if (Control != null) Control.SelectionChanged += OnSelectionChanged;
        }

        void OnSelectionChanged(object sender, EventArgs e)
        {
            UpdateItems();
        }

        // Mono's read-only RichTextBox still takes changes made in code, so a read-only editor
        // is given no command but Copy, which changes nothing.
        protected override bool Takes(Action<RichEditControl> command)
        {
            return !Control.ReadOnly || command == CopyItem.Command;
        }
    }

    public class RichEditSubItem : BarSubItem
    {
        internal RichEditSubItem(string caption)
        {
            Caption = caption;
        }
    }

    /// <summary>A combo on the bar that shows a value of the selection and sets it when changed.</summary>
    public class RichEditEditItem : BarEditItem, ICommandItem<RichEditControl>
    {
        readonly Func<RichEditControl, object> _read;
        readonly Action<RichEditControl, string> _apply;
        BarController<RichEditControl> _controller;

        internal RichEditEditItem(string caption, Func<RichEditControl, object> read, Action<RichEditControl, string> apply)
        {
            Caption = caption;
            _read = read;
            _apply = apply;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            _controller?.Run(r =>
            {
                _apply(r, EditValue as string);
                r.Focus();
            });
        }

        void ICommandItem<RichEditControl>.Bind(BarController<RichEditControl> controller)
        {
            _controller = controller;
        }

        void ICommandItem<RichEditControl>.Update(RichEditControl editor)
        {
            ShowValue(_read(editor));
        }
    }

    static class Cmd
    {
        internal static Font Current(RichTextBox r)
        {
            return r.SelectionFont ?? r.Font;
        }

        // Mono gives the default font at a line start, for a selection the mouse made and for a
        // caret. The same range selected anew gives its own, and a caret takes the font of the
        // character before it, or at a line start of the one after it, which a command keeps.
        static Font Own(RichTextBox r)
        {
            int start = r.SelectionStart, length = r.SelectedText.Length;
            var text = r.Text;
            int at = start > 0 && text[start - 1] != '\n' ? start - 1 : start;
            if (length > 0 || at >= text.Length || text[at] == '\n')
            {
                r.Select(start, length);
                return Current(r);
            }
            r.Select(at, 1);
            var font = Current(r);
            r.Select(start, 0);
            return font;
        }

        // A format changes no text, so the editor is told of it when it changed selected text.
        static void Changed(RichTextBox r)
        {
            if (r.SelectedText.Length > 0) ((RichEditControl)r).OnFormatChanged();
        }

        internal static void Style(RichTextBox r, FontStyle style)
        {
            var f = Own(r);
            r.SelectionFont = new Font(f, f.Style ^ style);
            Changed(r);
        }

        internal static bool Has(RichTextBox r, FontStyle style)
        {
            return (Current(r).Style & style) != 0;
        }

        internal static void Size(RichTextBox r, float size)
        {
            var f = Own(r);
            if (size <= 0) return;
            r.SelectionFont = new Font(f.FontFamily, size, f.Style);
            Changed(r);
        }

        internal static void Name(RichTextBox r, string name)
        {
            var f = Own(r);
            if (string.IsNullOrEmpty(name)) return;
            r.SelectionFont = new Font(name, f.Size, f.Style);
            Changed(r);
        }

        internal static void Case(RichTextBox r, Func<string, string> change)
        {
            int start = r.SelectionStart, length = r.SelectedText.Length;
            if (length == 0) return;
            r.SelectedText = change(r.SelectedText);
            r.Select(start, length);
        }

        internal static void Color(RichTextBox r, bool back)
        {
            using (var dialog = new ColorDialog { Color = back ? r.SelectionBackColor : r.SelectionColor })
            {
                if (dialog.ShowDialog(r) != DialogResult.OK) return;
                if (back) r.SelectionBackColor = dialog.Color;
                else r.SelectionColor = dialog.Color;
                Changed(r);
            }
        }

        internal static void Offset(RichTextBox r, int offset)
        {
            r.SelectionCharOffset = r.SelectionCharOffset == offset ? 0 : offset;
        }

        internal static void Clear(RichTextBox r)
        {
            r.SelectionFont = r.Font;
            r.SelectionColor = r.ForeColor;
            r.SelectionBackColor = r.BackColor;
            r.SelectionCharOffset = 0;
            Changed(r);
        }

        const string Bullet = "\u2022 ";

        static int ParagraphStart(string text, int index)
        {
            return index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;
        }

        internal static bool Marked(RichTextBox r, string mark = Bullet)
        {
            var text = r.Text;
            return string.CompareOrdinal(text, ParagraphStart(text, r.SelectionStart), mark, 0, mark.Length) == 0;
        }

        /// <summary>
        /// Bullets and indents are written as text at the start of each selected paragraph, since
        /// Mono's RichTextBox ignores SelectionBullet and SelectionIndent. add null toggles.
        /// </summary>
        internal static void Prefix(RichTextBox r, bool? add, string mark = Bullet)
        {
            var text = r.Text;
            // Mono counts a line break twice in SelectionLength, so the end comes from SelectedText.
            int start = r.SelectionStart, end = start + r.SelectedText.Length, delta = 0;
            var starts = new List<int>();
            for (var p = ParagraphStart(text, start); ; p = text.IndexOf('\n', p) + 1)
            {
                starts.Add(p);
                var next = text.IndexOf('\n', p);
                if (next < 0 || next >= end) break;
            }
            var remove = add.HasValue ? !add.Value : Marked(r, mark);
            for (var i = starts.Count - 1; i >= 0; i--)
            {
                var has = string.CompareOrdinal(text, starts[i], mark, 0, mark.Length) == 0;
                if (remove ? !has : has && add != true) continue;
                r.Select(starts[i], remove ? mark.Length : 0);
                r.SelectedText = remove ? "" : mark;
                delta += remove ? -mark.Length : mark.Length;
            }
            r.Select(starts[0], Math.Max(0, end + delta - starts[0]));
        }

        internal static float Step(RichTextBox r, bool up)
        {
            var size = Own(r).Size;
            var sizes = RepositoryItemRichEditFontSizeEdit.Sizes;
            return up ? sizes.FirstOrDefault(s => s > size) : sizes.LastOrDefault(s => s < size);
        }
    }

    public class UndoItem : RichEditButtonItem { public UndoItem() : base("Undo", r => r.Undo()) { } }
    public class RedoItem : RichEditButtonItem { public RedoItem() : base("Redo", r => r.Redo()) { } }
    public class CutItem : RichEditButtonItem { public CutItem() : base("Cut", r => r.Cut()) { } }
    public class CopyItem : RichEditButtonItem
    {
        internal static readonly Action<RichEditControl> Command = r => r.Copy();
        public CopyItem() : base("Copy", Command) { }
    }
    public class PasteItem : RichEditButtonItem { public PasteItem() : base("Paste", r => r.Paste()) { } }
    /// <summary>
    /// Paste Special and the Find, Replace, print and file items below get no command here, so a
    /// click only raises ItemClick, unlike DevExpress, whose items open their dialogs, print, or
    /// create, open and save documents.
    /// </summary>
    public class PasteSpecialItem : RichEditButtonItem { public PasteSpecialItem() : base("Paste Special") { } }
    public class FindItem : RichEditButtonItem { public FindItem() : base("Find") { } }
    public class ReplaceItem : RichEditButtonItem { public ReplaceItem() : base("Replace") { } }
    public class QuickPrintItem : RichEditButtonItem { public QuickPrintItem() : base("Quick Print") { } }
    public class PrintPreviewItem : RichEditButtonItem { public PrintPreviewItem() : base("Print Preview") { } }
    public class PrintItem : RichEditButtonItem { public PrintItem() : base("Print") { } }
    public class FileNewItem : RichEditButtonItem { public FileNewItem() : base("New") { } }
    public class FileOpenItem : RichEditButtonItem { public FileOpenItem() : base("Open") { } }
    public class FileSaveItem : RichEditButtonItem { public FileSaveItem() : base("Save") { } }
    public class FileSaveAsItem : RichEditButtonItem { public FileSaveAsItem() : base("Save As") { } }

    public class ToggleBulletedListItem : RichEditCheckItem { public ToggleBulletedListItem() : base("Bullets", r => Cmd.Prefix(r, null), r => Cmd.Marked(r)) { } }
    /// <summary>
    /// Numbering toggles the same bullet text that Bullets does, unlike DevExpress, which makes a
    /// numbered list; Multilevel List below gets no command at all, so a click only raises
    /// ItemClick.
    /// </summary>
    public class ToggleNumberingListItem : RichEditCheckItem { public ToggleNumberingListItem() : base("Numbering", r => Cmd.Prefix(r, null), r => Cmd.Marked(r)) { } }
    public class ToggleMultiLevelListItem : RichEditButtonItem { public ToggleMultiLevelListItem() : base("Multilevel List") { } }
    /// <summary>
    /// Both indent items remove or insert a tab character as text at the start of each selected
    /// paragraph, unlike DevExpress, which changes the paragraph indent and leaves the text as it
    /// is.
    /// </summary>
    public class DecreaseIndentItem : RichEditButtonItem { public DecreaseIndentItem() : base("Decrease Indent", r => Cmd.Prefix(r, false, "\t")) { } }
    public class IncreaseIndentItem : RichEditButtonItem { public IncreaseIndentItem() : base("Increase Indent", r => Cmd.Prefix(r, true, "\t")) { } }
    public class ToggleParagraphAlignmentLeftItem : RichEditCheckItem { public ToggleParagraphAlignmentLeftItem() : base("Left", r => r.SelectionAlignment = HorizontalAlignment.Left, r => r.SelectionAlignment == HorizontalAlignment.Left) { } }
    public class ToggleParagraphAlignmentCenterItem : RichEditCheckItem { public ToggleParagraphAlignmentCenterItem() : base("Center", r => r.SelectionAlignment = HorizontalAlignment.Center, r => r.SelectionAlignment == HorizontalAlignment.Center) { } }
    public class ToggleParagraphAlignmentRightItem : RichEditCheckItem { public ToggleParagraphAlignmentRightItem() : base("Right", r => r.SelectionAlignment = HorizontalAlignment.Right, r => r.SelectionAlignment == HorizontalAlignment.Right) { } }
    // RichTextBox has no justified alignment.
    public class ToggleParagraphAlignmentJustifyItem : RichEditButtonItem { public ToggleParagraphAlignmentJustifyItem() : base("Justify") { } }
    /// <summary>
    /// Show Whitespace and the line-spacing, paragraph-spacing, shading and paragraph-form items
    /// get no command here, so a click only raises ItemClick, unlike DevExpress, where they act on
    /// the paragraph or open its forms.
    /// </summary>
    public class ToggleShowWhitespaceItem : RichEditButtonItem { public ToggleShowWhitespaceItem() : base("Show Whitespace") { } }
    public class ChangeParagraphLineSpacingItem : RichEditSubItem { public ChangeParagraphLineSpacingItem() : base("Line Spacing") { } }
    public class SetSingleParagraphSpacingItem : RichEditButtonItem { public SetSingleParagraphSpacingItem() : base("1.0") { } }
    public class SetSesquialteralParagraphSpacingItem : RichEditButtonItem { public SetSesquialteralParagraphSpacingItem() : base("1.5") { } }
    public class SetDoubleParagraphSpacingItem : RichEditButtonItem { public SetDoubleParagraphSpacingItem() : base("2.0") { } }
    public class ShowLineSpacingFormItem : RichEditButtonItem { public ShowLineSpacingFormItem() : base("Line Spacing Options...") { } }
    public class AddSpacingBeforeParagraphItem : RichEditButtonItem { public AddSpacingBeforeParagraphItem() : base("Add Space Before") { } }
    public class RemoveSpacingBeforeParagraphItem : RichEditButtonItem { public RemoveSpacingBeforeParagraphItem() : base("Remove Space Before") { } }
    public class AddSpacingAfterParagraphItem : RichEditButtonItem { public AddSpacingAfterParagraphItem() : base("Add Space After") { } }
    public class RemoveSpacingAfterParagraphItem : RichEditButtonItem { public RemoveSpacingAfterParagraphItem() : base("Remove Space After") { } }
    public class ChangeParagraphBackColorItem : RichEditButtonItem { public ChangeParagraphBackColorItem() : base("Shading") { } }
    public class ShowParagraphFormItem : RichEditButtonItem { public ShowParagraphFormItem() : base("Paragraph...") { } }

    public class ChangeFontNameItem : RichEditEditItem { public ChangeFontNameItem() : base("Font", r => Cmd.Current(r).Name, Cmd.Name) { } }
    public class ChangeFontSizeItem : RichEditEditItem { public ChangeFontSizeItem() : base("Font Size", r => Cmd.Current(r).SizeInPoints.ToString(CultureInfo.CurrentCulture), (r, s) => Cmd.Size(r, float.TryParse(s, out var v) ? v : 0)) { } }
    public class FontSizeIncreaseItem : RichEditButtonItem { public FontSizeIncreaseItem() : base("Grow Font", r => Cmd.Size(r, Cmd.Step(r, true))) { } }
    public class FontSizeDecreaseItem : RichEditButtonItem { public FontSizeDecreaseItem() : base("Shrink Font", r => Cmd.Size(r, Cmd.Step(r, false))) { } }
    public class ToggleFontBoldItem : RichEditCheckItem { public ToggleFontBoldItem() : base("Bold", r => Cmd.Style(r, FontStyle.Bold), r => Cmd.Has(r, FontStyle.Bold)) { } }
    public class ToggleFontItalicItem : RichEditCheckItem { public ToggleFontItalicItem() : base("Italic", r => Cmd.Style(r, FontStyle.Italic), r => Cmd.Has(r, FontStyle.Italic)) { } }
    public class ToggleFontUnderlineItem : RichEditCheckItem { public ToggleFontUnderlineItem() : base("Underline", r => Cmd.Style(r, FontStyle.Underline), r => Cmd.Has(r, FontStyle.Underline)) { } }
    /// <summary>
    /// Double underline, and double strikeout below, get no command here, so a click only raises
    /// ItemClick, unlike DevExpress, which applies these styles.
    /// </summary>
    public class ToggleFontDoubleUnderlineItem : RichEditButtonItem { public ToggleFontDoubleUnderlineItem() : base("Double Underline") { } }
    public class ToggleFontStrikeoutItem : RichEditCheckItem { public ToggleFontStrikeoutItem() : base("Strikeout", r => Cmd.Style(r, FontStyle.Strikeout), r => Cmd.Has(r, FontStyle.Strikeout)) { } }
    public class ToggleFontDoubleStrikeoutItem : RichEditButtonItem { public ToggleFontDoubleStrikeoutItem() : base("Double Strikeout") { } }
    /// <summary>
    /// Superscript and subscript here raise or lower the baseline by 4 through SelectionCharOffset
    /// and keep the font size, unlike DevExpress, which applies real superscript and subscript
    /// formatting.
    /// </summary>
    public class ToggleFontSuperscriptItem : RichEditCheckItem { public ToggleFontSuperscriptItem() : base("Superscript", r => Cmd.Offset(r, 4), r => r.SelectionCharOffset > 0) { } }
    public class ToggleFontSubscriptItem : RichEditCheckItem { public ToggleFontSubscriptItem() : base("Subscript", r => Cmd.Offset(r, -4), r => r.SelectionCharOffset < 0) { } }
    public class ChangeFontColorItem : RichEditButtonItem { public ChangeFontColorItem() : base("Font Color", r => Cmd.Color(r, false)) { } }
    public class ChangeFontBackColorItem : RichEditButtonItem { public ChangeFontBackColorItem() : base("Highlight", r => Cmd.Color(r, true)) { } }
    public class ChangeTextCaseItem : RichEditSubItem { public ChangeTextCaseItem() : base("Change Case") { } }
    public class MakeTextUpperCaseItem : RichEditButtonItem { public MakeTextUpperCaseItem() : base("UPPERCASE", r => Cmd.Case(r, s => s.ToUpper())) { } }
    public class MakeTextLowerCaseItem : RichEditButtonItem { public MakeTextLowerCaseItem() : base("lowercase", r => Cmd.Case(r, s => s.ToLower())) { } }
    public class CapitalizeEachWordCaseItem : RichEditButtonItem { public CapitalizeEachWordCaseItem() : base("Capitalize Each Word", r => Cmd.Case(r, s => CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower()))) { } }
    public class ToggleTextCaseItem : RichEditButtonItem { public ToggleTextCaseItem() : base("tOGGLE cASE", r => Cmd.Case(r, s => new string(s.Select(c => char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c)).ToArray()))) { } }
    public class ClearFormattingItem : RichEditButtonItem { public ClearFormattingItem() : base("Clear Formatting", Cmd.Clear) { } }
    /// <summary>
    /// Font... gets no command here, so a click only raises ItemClick, unlike DevExpress, which
    /// opens its font dialog.
    /// </summary>
    public class ShowFontFormItem : RichEditButtonItem { public ShowFontFormItem() : base("Font...") { } }

    /// <summary>
    /// The picture, spelling, language, bookmark and hyperlink items get no command here, so a
    /// click only raises ItemClick, unlike DevExpress, which inserts the object or opens the
    /// matching dialog.
    /// </summary>
    public class InsertPictureItem : RichEditButtonItem { public InsertPictureItem() : base("Picture") { } }
    public class InsertFloatingPictureItem : RichEditButtonItem { public InsertFloatingPictureItem() : base("Floating Picture") { } }
    public class CheckSpellingItem : RichEditButtonItem { public CheckSpellingItem() : base("Spelling") { } }
    public class ChangeLanguageItem : RichEditButtonItem { public ChangeLanguageItem() : base("Language") { } }
    public class InsertBookmarkItem : RichEditButtonItem { public InsertBookmarkItem() : base("Bookmark") { } }
    public class InsertHyperlinkItem : RichEditButtonItem { public InsertHyperlinkItem() : base("Hyperlink") { } }

    /// <summary>A bar of rich-edit commands; its items act through the controller.</summary>
    public class RichEditBar : Bar
    {
        public RichEditControl Control { get; set; }
    }

    public class EditingBar : RichEditBar { public EditingBar() { Text = "Editing"; } }
    public class ParagraphBar : RichEditBar { public ParagraphBar() { Text = "Paragraph"; } }
    public class FontBar : RichEditBar { public FontBar() { Text = "Font"; } }
    public class LinksBar : RichEditBar { public LinksBar() { Text = "Links"; } }
}
