using System.IO;
using DevExpress.XtraPdfViewer;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Read-only window for PDF items.
    /// </summary>
    public partial class frmPdf : frmFileBase
    {
        public PdfViewer PdfControl
        {
            get { return viewer; }
        }

        public frmPdf()
        {
            InitializeComponent();
        }

        #region Public
        public override void Init(IkUserFile file)
        {
            ModelObj = file;
            viewer.LoadDocument(new MemoryStream(file.ReadBinaryData()));
            NeedSave = false;
        }

        /// <summary>
        /// Nothing is edited here, so the stored bytes are given back unchanged.
        /// </summary>
        public override byte[] GetData()
        {
            return ModelObj.ReadBinaryData();
        }
        #endregion
    }
}
