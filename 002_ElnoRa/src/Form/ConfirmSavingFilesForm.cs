/*
 * Modal prompt that lists document names and asks whether to save them; the caller fills the list
 * through AddItem before showing it, then reads DialogResult as Yes, No or Cancel, which each
 * button sets and which closes the modal form.
 */
using System;
using System.Windows.Forms;


namespace ElnoRa.Form
{

	public partial class ConfirmSavingFilesForm : System.Windows.Forms.Form
	{

		public ConfirmSavingFilesForm()
		{

			InitializeComponent();

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this.treeFiles.RowHeight = 18;

		}

		public void AddItem(string txtItem)
		{

			// A null parent makes each item a top-level row, and SetValue puts the text into
			// column 0, the tree's only column.
			DevExpress.XtraTreeList.Nodes.TreeListNode aItem = this.treeFiles.AppendNode(txtItem, null);

			aItem.SetValue(0, txtItem);
		}

		#region event

		private void btnYes_Click(System.Object sender, System.EventArgs e)
		{

			this.DialogResult = System.Windows.Forms.DialogResult.Yes;
		}

		private void btnNo_Click(System.Object sender, System.EventArgs e)
		{

			this.DialogResult = System.Windows.Forms.DialogResult.No;
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void ConfirmSavingFilesForm_Shown(object sender, EventArgs e)
		{

			this.treeFiles.RowHeight = 18;
			// Widths are fitted on Shown, after the caller has added every item, so long names are
			// not cut off.
			this.treeFiles.BestFitColumns();
		}

		#endregion

	}

}
