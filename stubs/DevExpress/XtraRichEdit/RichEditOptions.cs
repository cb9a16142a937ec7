// Stand-in for DevExpress (not served by any registry): the rich-text editor's view kinds,
// formats and the option bags the designers set; the options are held, nothing reads them.
namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { OpenXml }

    public enum RichEditViewType { Simple }

    public enum PrintPreviewFormKind { Bars }

    public class RichEditControlOptions
    {
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();
        public FieldOptions Fields { get; } = new FieldOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
        public PrintingOptions Printing { get; } = new PrintingOptions();
    }

    public class CopyPasteOptions { public bool MaintainDocumentSectionSettings { get; set; } }

    public class FieldOptions { public bool UseCurrentCultureDateTimeFormat { get; set; } }

    public class MailMergeOptions { public bool KeepLastParagraph { get; set; } }

    public class PrintingOptions { public PrintPreviewFormKind PrintPreviewFormKind { get; set; } }
}
