// Stand-in for DevExpress (not served by any registry): the PDF viewer's command bar and items.
// Page and zoom items act on the bound viewer; print, find and the fit zoom modes (which need
// page sizes the viewer does not expose) are plain items that only raise ItemClick.
using System.Linq;
using DevExpress.XtraBars;
using PdfButtonItem = DevExpress.XtraBars.CommandButtonItem<DevExpress.XtraPdfViewer.PdfViewer>;
using PdfCheckItem = DevExpress.XtraBars.CommandCheckItem<DevExpress.XtraPdfViewer.PdfViewer>;

namespace DevExpress.XtraPdfViewer.Bars
{
    public class PdfBarController : BarController<PdfViewer>
    {
    }

    public class PdfCommandBar : Bar
    {
        public PdfViewer Control { get; set; }

        public PdfCommandBar()
        {
            Text = "PDF";
        }
    }

    static class Zoom
    {
        static readonly float[] Steps = { 10, 25, 50, 75, 100, 125, 150, 200, 400, 500 };

        internal static void In(PdfViewer v)
        {
            v.ZoomFactor = Steps.Where(s => s > v.ZoomFactor).DefaultIfEmpty(v.ZoomFactor).First();
        }

        internal static void Out(PdfViewer v)
        {
            v.ZoomFactor = Steps.Where(s => s < v.ZoomFactor).DefaultIfEmpty(v.ZoomFactor).Last();
        }
    }

    /// <summary>A fixed zoom in percent, checked while the viewer shows it.</summary>
    public class PdfZoomCheckItem : PdfCheckItem
    {
        internal PdfZoomCheckItem(string caption, float zoom) : base(caption, v => v.ZoomFactor = zoom, v => v.ZoomFactor == zoom) { }
    }

    /// <summary>
    /// Print and Find carry no action here. The DevExpress items print the bound viewer's document
    /// and open its find panel.
    /// </summary>
    public class PdfFilePrintBarItem : PdfButtonItem { public PdfFilePrintBarItem() : base("Print") { } }
    public class PdfFindTextBarItem : PdfButtonItem { public PdfFindTextBarItem() : base("Find") { } }
    public class PdfPreviousPageBarItem : PdfButtonItem { public PdfPreviousPageBarItem() : base("Previous", v => { if (v.CurrentPageNumber > 1) v.CurrentPageNumber--; }) { } }
    public class PdfNextPageBarItem : PdfButtonItem { public PdfNextPageBarItem() : base("Next", v => { if (v.CurrentPageNumber < v.PageCount) v.CurrentPageNumber++; }) { } }
    public class PdfZoomOutBarItem : PdfButtonItem { public PdfZoomOutBarItem() : base("Zoom Out", Zoom.Out) { } }
    public class PdfZoomInBarItem : PdfButtonItem { public PdfZoomInBarItem() : base("Zoom In", Zoom.In) { } }
    public class PdfExactZoomListBarSubItem : BarSubItem { public PdfExactZoomListBarSubItem() { Caption = "Zoom"; } }
    public class PdfZoom10CheckItem : PdfZoomCheckItem { public PdfZoom10CheckItem() : base("10%", 10) { } }
    public class PdfZoom25CheckItem : PdfZoomCheckItem { public PdfZoom25CheckItem() : base("25%", 25) { } }
    public class PdfZoom50CheckItem : PdfZoomCheckItem { public PdfZoom50CheckItem() : base("50%", 50) { } }
    public class PdfZoom75CheckItem : PdfZoomCheckItem { public PdfZoom75CheckItem() : base("75%", 75) { } }
    public class PdfZoom100CheckItem : PdfZoomCheckItem { public PdfZoom100CheckItem() : base("100%", 100) { } }
    public class PdfZoom125CheckItem : PdfZoomCheckItem { public PdfZoom125CheckItem() : base("125%", 125) { } }
    public class PdfZoom150CheckItem : PdfZoomCheckItem { public PdfZoom150CheckItem() : base("150%", 150) { } }
    public class PdfZoom200CheckItem : PdfZoomCheckItem { public PdfZoom200CheckItem() : base("200%", 200) { } }
    public class PdfZoom400CheckItem : PdfZoomCheckItem { public PdfZoom400CheckItem() : base("400%", 400) { } }
    public class PdfZoom500CheckItem : PdfZoomCheckItem { public PdfZoom500CheckItem() : base("500%", 500) { } }
    public class PdfSetActualSizeZoomModeCheckItem : PdfZoomCheckItem { public PdfSetActualSizeZoomModeCheckItem() : base("Actual Size", 100) { } }
    /// <summary>
    /// These three fit-mode items are plain buttons here, with no checked state and no effect on
    /// the viewer. In DevExpress they are check items that set the viewer's zoom mode.
    /// </summary>
    public class PdfSetPageLevelZoomModeCheckItem : PdfButtonItem { public PdfSetPageLevelZoomModeCheckItem() : base("Zoom to Page Level") { } }
    public class PdfSetFitWidthZoomModeCheckItem : PdfButtonItem { public PdfSetFitWidthZoomModeCheckItem() : base("Fit Width") { } }
    public class PdfSetFitVisibleZoomModeCheckItem : PdfButtonItem { public PdfSetFitVisibleZoomModeCheckItem() : base("Fit Visible") { } }
}
