using System;
using System.Windows.Forms;
using IkGlobal;

namespace ElnoRa
{
    /// <summary>
    /// Asks what to find (keyword, match, names or contents too) and where.
    /// </summary>
    public partial class frmFindDataSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// In the order of cboCompare's entries.
        /// </summary>
        private static readonly FindCompareType[] CompareTypes =
        {
            FindCompareType.None, FindCompareType.CaseSensitive, FindCompareType.WholeWord,
            FindCompareType.CaseSensitiveWholeWord
        };

        /// <summary>
        /// The setter shows a setting (a fresh one may have no keyword); the getter builds one from
        /// the fields.
        /// </summary>
        public FindSetting Setting
        {
            get
            {
                FindSetting setting = new FindSetting();
                setting.Keyword = txtKeyword.Text;
                setting.CompareType = CompareTypes[cboCompare.SelectedIndex];
                setting.ScopeType = rdoScopeName.Checked ? FindScopeType.Name : FindScopeType.All;
                setting.NodeType = rdoCurrentTree.Checked ? FindNodeType.CurrentTree : FindNodeType.AllProject;
                setting.FindSubFolder = chkSubFolder.Checked;
                return setting;
            }
            set
            {
                txtKeyword.Text = value.Keyword ?? "";
                cboCompare.SelectedIndex = Math.Max(0, Array.IndexOf(CompareTypes, value.CompareType));
                rdoScopeName.Checked = value.ScopeType == FindScopeType.Name;
                rdoScopeAll.Checked = !rdoScopeName.Checked;
                rdoCurrentTree.Checked = value.NodeType == FindNodeType.CurrentTree;
                rdoAllProject.Checked = !rdoCurrentTree.Checked;
                chkSubFolder.Checked = value.FindSubFolder;
            }
        }

        public frmFindDataSetting()
        {
            InitializeComponent();
            cboCompare.SelectedIndex = 0;
        }

        #region event

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtKeyword.Text.Length == 0)
            {
                IkErrorMsg.ShowMsg("请输入查找内容");
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
