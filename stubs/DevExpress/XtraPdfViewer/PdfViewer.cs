// Stand-in for DevExpress (not served by any registry): the PDF viewer, built on WinForms.
namespace DevExpress.XtraPdfViewer
{
    public partial class PdfViewer : System.Windows.Forms.UserControl
    {
        /// <summary>1-based page shown at the top of the view.</summary>
        public int CurrentPageNumber { get; set; }

        public int PageCount { get; }

        /// <summary>Zoom in percent; 100 is actual size.</summary>
        public float ZoomFactor { get; set; }
    }
}
