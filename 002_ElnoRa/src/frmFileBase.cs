using System.Windows.Forms;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Base of the document windows: the item shown, its changed flag and the choice of window by
    /// item type.
    /// </summary>
    public partial class frmFileBase : System.Windows.Forms.Form
    {
        private bool _quitting;

        public IkUserFile ModelObj { get; set; }

        public bool NeedSave { get; set; }

        public frmFileBase()
        {
            InitializeComponent();
        }

        #region Public
        /// <summary>
        /// Txt and Mht open in frmRtf, the one window that shows text: it keeps a Txt plain text
        /// and shows an Mht's page.
        /// </summary>
        public static frmFileBase CreateObj(IkItemType.Ids type)
        {
            if (type == IkItemType.Ids.Docx)
                return new frmDoc();
            if (type == IkItemType.Ids.Pdf)
                return new frmPdf();
            return new frmRtf();
        }

        public virtual void Init(IkUserFile file)
        {
            ModelObj = file;
        }

        public virtual byte[] GetData()
        {
            return null;
        }

        public void ProcessTextChanged()
        {
            NeedSave = true;
        }

        public void ProcessTextSaved()
        {
            NeedSave = false;
        }

        /// <summary>
        /// Closes without asking; the callers have already saved or dropped the changes.
        /// </summary>
        public void QuitForm()
        {
            _quitting = true;
            Close();
        }
        #endregion

        #region Event
        /// <summary>
        /// The close box goes the way of File > 关闭 (frmMain.CloseFile), so a changed document is
        /// offered for saving; that call runs after this event, and closes through QuitForm.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            frmMain main = MdiParent as frmMain;
            if (!_quitting && e.CloseReason == CloseReason.UserClosing && main != null)
            {
                e.Cancel = true;
                BeginInvoke(new MethodInvoker(delegate { main.CloseFile(this); }));
            }
            base.OnFormClosing(e);
        }
        #endregion
    }
}
