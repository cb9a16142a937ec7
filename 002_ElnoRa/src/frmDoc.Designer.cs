namespace ElnoRa
{
    public class frmDoc : frmFileBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraRichEdit.RichEditControl editor;

        #region Ribbon Tool

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        #region Edit Bar

        public DevExpress.XtraRichEdit.UI.EditingBar EditBar { get;  set; }
        public DevExpress.XtraRichEdit.UI.UndoItem CmdUndo { get; set; }
        public DevExpress.XtraRichEdit.UI.RedoItem CmdRedo { get; set; }
        public DevExpress.XtraRichEdit.UI.PasteItem CmdPaste { get; set; }
        public DevExpress.XtraRichEdit.UI.CutItem CmdCut { get; set; }
        public DevExpress.XtraRichEdit.UI.CopyItem CmdCopy { get; set; }
        public DevExpress.XtraRichEdit.UI.PasteSpecialItem CmdPasteSpecial { get; set; }
        public DevExpress.XtraRichEdit.UI.FindItem CmdFind { get; set; }
        public DevExpress.XtraRichEdit.UI.ReplaceItem CmdReplace { get; set; }
        public DevExpress.XtraRichEdit.UI.QuickPrintItem CmdQuickPrint { get; set; }
        public DevExpress.XtraRichEdit.UI.PrintPreviewItem CmdPrintPreview { get; set; }
        
        #endregion

        #region Paragraph Bar
		public DevExpress.XtraRichEdit.UI.ParagraphBar ParagraphBar { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleBulletedListItem CmdToggleBulleted { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleNumberingListItem CmdToggleNumbering { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem CmdToggleMultiLevel { get; set; }
		public DevExpress.XtraRichEdit.UI.DecreaseIndentItem CmdDecreaseIndent { get; set; }
		public DevExpress.XtraRichEdit.UI.IncreaseIndentItem CmdIncreaseIndent { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem CmdToggleParagraphAlignmentLeft { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem CmdToggleParagraphAlignmentCenter { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem CmdToggleParagraphAlignmentRight { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem CmdToggleParagraphAlignmentJustify { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem CmdToggleShowWhitespace { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem CmdChangeParagraphLineSpacing { get; set; }
		public DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem CmdSetSingleParagraphSpacing { get; set; }
		public DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem CmdSetSesquialteralParagraphSpacing { get; set; }
		public DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem CmdSetDoubleParagraphSpacing { get; set; }
		public DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem CmdShowLineSpacingForm { get; set; }
		public DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem CmdAddSpacingBeforeParagraph { get; set; }
		public DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem CmdRemoveSpacingBeforeParagraph { get; set; }
		public DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem CmdAddSpacingAfterParagraph { get; set; }
		public DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem CmdRemoveSpacingAfterParagraph { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem CmdChangeParagraphBackColor { get; set; }
		public DevExpress.XtraRichEdit.UI.ShowParagraphFormItem CmdShowParagraphForm { get; set; }

        #endregion

        #region Font Bar

		public DevExpress.XtraRichEdit.UI.FontBar FontBar { get; set; }

		public DevExpress.XtraRichEdit.UI.ChangeFontNameItem CmdChangeFontName { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeFontSizeItem CmdChangeFontSize { get; set; }
		public DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem CmdFontSizeIncrease { get; set; }
		public DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem CmdFontSizeDecrease { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontBoldItem CmdToggleFontBold { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontItalicItem CmdToggleFontItalic { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem CmdToggleFontUnderline { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem CmdToggleFontDoubleUnderline { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem CmdToggleFontStrikeout { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem CmdToggleFontDoubleStrikeout { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem CmdToggleFontSuperscript { get; set; }
		public DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem CmdToggleFontSubscript { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeFontColorItem CmdChangeFontColor { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem CmdChangeFontBackColor { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeTextCaseItem CmdChangeTextCase { get; set; }
		public DevExpress.XtraRichEdit.UI.ClearFormattingItem CmdClearFormatting { get; set; }
		public DevExpress.XtraRichEdit.UI.ShowFontFormItem CmdShowFontForm { get; set; }

        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit _repFontEdit;
        private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit _repFontSizeEdit;
        private DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem _makeTextUpperCase;
        private DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem _makeTextLowerCase;
        private DevExpress.XtraRichEdit.UI.CapitalizeEachWordCaseItem _capitalizeEachWordCase;
        private DevExpress.XtraRichEdit.UI.ToggleTextCaseItem _toggleTextCase;
        #endregion
	
        #region Link Bar

		public DevExpress.XtraRichEdit.UI.LinksBar LinkBar { get; set; }

		public DevExpress.XtraRichEdit.UI.InsertPictureItem CmdInsertPicture { get; set; }
		public DevExpress.XtraRichEdit.UI.InsertFloatingPictureItem CmdInsertFloatingPicture { get; set; }
		public DevExpress.XtraRichEdit.UI.CheckSpellingItem CmdCheckSpelling { get; set; }
		public DevExpress.XtraRichEdit.UI.ChangeLanguageItem CmdChangeLanguage { get; set; }
		public DevExpress.XtraRichEdit.UI.InsertBookmarkItem CmdInsertBookmark { get; set; }
		public DevExpress.XtraRichEdit.UI.InsertHyperlinkItem CmdInsertHyperlink { get; set; }
        #endregion

        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController;
        #endregion

        public DevExpress.XtraRichEdit.RichEditControl RichEditor
        {
            get { return this.editor; }
        }


        public DevExpress.XtraRichEdit.UI.RichEditBarController RichEditBarController
        {
            get { return this.richEditBarController; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.editor = new DevExpress.XtraRichEdit.RichEditControl();

            this.richEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            this.SuspendLayout();
            // 
            // editor
            // 
            this.editor.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.editor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.EnableToolTips = true;
            this.editor.Location = new System.Drawing.Point(0, 0);
            this.editor.MenuManager = this.barManager;
            this.editor.Name = "editor";
            this.editor.Options.CopyPaste.MaintainDocumentSectionSettings = false
                ;
            this.editor.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.editor.Options.MailMerge.KeepLastParagraph = false;
            this.editor.Options.Printing.PrintPreviewFormKind = DevExpress.XtraRichEdit.PrintPreviewFormKind.Bars;
            this.editor.ShowCaretInReadOnly = false;
            this.editor.Size = new System.Drawing.Size(695, 352);
            this.editor.TabIndex = 0;
            this.editor.RtfTextChanged += new System.EventHandler(this.editor_RtfTextChanged);

            //
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 242;
            this.barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.barManager_ShortcutItemClick);

            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(695, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 352);
            this.barDockControlBottom.Size = new System.Drawing.Size(695, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 352);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(695, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 352);


            //
            //richEditBarController
            //
            this.richEditBarController.Control = this.editor;

            // 
            // frmDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 352);
            this.Controls.Add(this.editor);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmDoc";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public frmDoc()
        {
            InitializeComponent();
            InitTool();
        }

        public override void Init(IkModel.IkUserFile file)
        {
            var data = file.ReadBinaryData();

            this.ModelObj = file;

            var ms = new System.IO.MemoryStream(data);
            editor.LoadDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            this.NeedSave = false;
        }

        #region Tool Bar

        /// <summary>
        /// Construct Tool Bar
        /// http://help.devexpress.com/#WindowsForms/CustomDocument233312
        /// </summary>
        private void InitTool()
        {
            _repFontEdit = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            _repFontSizeEdit = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();

            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontSizeEdit)).BeginInit();

            BuildEditBar();
            BuildParagraphBar();
            BuildFontBar();
            BuildLinkBar();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontSizeEdit)).EndInit();
        }

        /// <summary>
        /// Construct Edit Bar
        /// </summary>
        private void BuildEditBar()
        {
            // Create bar items.  Undo
            this.CmdUndo = new DevExpress.XtraRichEdit.UI.UndoItem();
            this.CmdUndo.Id = this.barManager.GetNewItemId();
            this.CmdUndo.Name = "CmdDocUndo";

            // Create bar items.  Redo
            this.CmdRedo = new DevExpress.XtraRichEdit.UI.RedoItem();
            this.CmdRedo.Id = this.barManager.GetNewItemId();
            this.CmdRedo.Name = "CmdDocRedo";
            
            this.CmdPaste = new DevExpress.XtraRichEdit.UI.PasteItem();
            this.CmdPaste.Id = this.barManager.GetNewItemId();
            this.CmdPaste.Name = "CmdDocPaste";

            this.CmdCut = new DevExpress.XtraRichEdit.UI.CutItem();
            this.CmdCut.Id = this.barManager.GetNewItemId();
            this.CmdCut.Name = "CmdDocCut";
            
            this.CmdCopy = new DevExpress.XtraRichEdit.UI.CopyItem();
            this.CmdCopy.Id = this.barManager.GetNewItemId();
            this.CmdCopy.Name = "CmdDocCopy";
            
            this.CmdPasteSpecial = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
            this.CmdPasteSpecial.Id = this.barManager.GetNewItemId();
            this.CmdPasteSpecial.Name = "CmdDocPasteSpecial";

            this.CmdFind = new DevExpress.XtraRichEdit.UI.FindItem();
            this.CmdFind.Id = this.barManager.GetNewItemId();
            this.CmdFind.Name = "CmdDocFind";

            this.CmdReplace = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            this.CmdReplace.Id = this.barManager.GetNewItemId();
            this.CmdReplace.Name = "CmdDocReplace";
            
            this.CmdQuickPrint = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            this.CmdQuickPrint.Id = this.barManager.GetNewItemId();
            this.CmdQuickPrint.Name = "CmdDocQuickPrint";

            this.CmdPrintPreview = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            this.CmdPrintPreview.Id = this.barManager.GetNewItemId();
            this.CmdPrintPreview.Name = "CmdDocPrintPreview";

            // 
            // Create and initialize the editing bar.
            // 
            this.EditBar = new DevExpress.XtraRichEdit.UI.EditingBar();
            this.EditBar.BarName = "DocEditingBar";
            this.EditBar.Control = this.editor;
            this.EditBar.DockCol = 0;
            this.EditBar.DockRow = 0;
            this.EditBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.EditBar.OptionsBar.AllowCollapse = true;
            this.EditBar.OptionsBar.AllowQuickCustomization = false;
            this.EditBar.OptionsBar.DisableCustomization = true;

            this.EditBar.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdUndo),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRedo),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdCut, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdCopy),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdPaste),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdPasteSpecial),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdFind, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdReplace)});

            this.barManager.Bars.Add(this.EditBar);

            this.barManager.Items.AddRange(
                new DevExpress.XtraBars.BarItem[] {
			    this.CmdUndo,
				this.CmdRedo,
				this.CmdCut,
				this.CmdCopy,
				this.CmdPaste,
				this.CmdPasteSpecial,
				this.CmdFind,
                this.CmdReplace});
            // 
            // Register Command Bar Items.
            // 
            this.richEditBarController.BarItems.Add(this.CmdUndo);
            this.richEditBarController.BarItems.Add(this.CmdRedo);
            this.richEditBarController.BarItems.Add(this.CmdCut);
            this.richEditBarController.BarItems.Add(this.CmdCopy);
            this.richEditBarController.BarItems.Add(this.CmdPaste);
            this.richEditBarController.BarItems.Add(this.CmdPasteSpecial);
            this.richEditBarController.BarItems.Add(this.CmdFind);
            this.richEditBarController.BarItems.Add(this.CmdReplace);

        }

        /// <summary>
        /// Construct Paragraph Bar
        /// http://help.devexpress.com/#WindowsForms/CustomDocument233320
        /// </summary>
        private void BuildParagraphBar()
        {
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();

            // Create bar items.  
            this.CmdToggleBulleted = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            this.CmdToggleBulleted.Id = this.barManager.GetNewItemId();
            this.CmdToggleBulleted.Name = "CmdToggleBulletedListItem";

            this.CmdToggleNumbering = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            this.CmdToggleNumbering.Id = this.barManager.GetNewItemId();
            this.CmdToggleNumbering.Name = "CmdToggleNumbering";

            this.CmdToggleMultiLevel = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            this.CmdToggleMultiLevel.Id = this.barManager.GetNewItemId();
            this.CmdToggleMultiLevel.Name = "CmdToggleMultiLevel";

            this.CmdDecreaseIndent = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            this.CmdDecreaseIndent.Id = this.barManager.GetNewItemId();
            this.CmdDecreaseIndent.Name = "CmdDecreaseIndent";

            this.CmdIncreaseIndent = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            this.CmdIncreaseIndent.Id = this.barManager.GetNewItemId();
            this.CmdIncreaseIndent.Name = "CmdIncreaseIndent";

            this.CmdToggleParagraphAlignmentLeft = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            this.CmdToggleParagraphAlignmentLeft.Id = this.barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentLeft.Name = "CmdToggleParagraphAlignmentLeft";

            this.CmdToggleParagraphAlignmentCenter = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            this.CmdToggleParagraphAlignmentCenter.Id = this.barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentCenter.Name = "CmdToggleParagraphAlignmentCenter";

            this.CmdToggleParagraphAlignmentRight = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            this.CmdToggleParagraphAlignmentRight.Id = this.barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentRight.Name = "CmdToggleParagraphAlignmentRight";

            this.CmdToggleParagraphAlignmentJustify = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            this.CmdToggleParagraphAlignmentJustify.Id = this.barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentJustify.Name = "CmdToggleParagraphAlignmentJustify";

            this.CmdToggleShowWhitespace = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            this.CmdToggleShowWhitespace.Id = this.barManager.GetNewItemId();
            this.CmdToggleShowWhitespace.Name = "CmdToggleShowWhitespace";

            this.CmdChangeParagraphLineSpacing = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            this.CmdChangeParagraphLineSpacing.Id = this.barManager.GetNewItemId();
            this.CmdChangeParagraphLineSpacing.Name = "CmdChangeParagraphLineSpacing";

            this.CmdSetSingleParagraphSpacing = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            this.CmdSetSingleParagraphSpacing.Id = this.barManager.GetNewItemId();
            this.CmdSetSingleParagraphSpacing.Name = "CmdSetSingleParagraphSpacing";

            this.CmdSetSesquialteralParagraphSpacing = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            this.CmdSetSesquialteralParagraphSpacing.Id = this.barManager.GetNewItemId();
            this.CmdSetSesquialteralParagraphSpacing.Name = "CmdSetSesquialteralParagraphSpacing";

            this.CmdSetDoubleParagraphSpacing = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            this.CmdSetDoubleParagraphSpacing.Id = this.barManager.GetNewItemId();
            this.CmdSetDoubleParagraphSpacing.Name = "CmdSetDoubleParagraphSpacing";

            this.CmdShowLineSpacingForm = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            this.CmdShowLineSpacingForm.Id = this.barManager.GetNewItemId();
            this.CmdShowLineSpacingForm.Name = "CmdShowLineSpacingForm";

            this.CmdAddSpacingBeforeParagraph = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            this.CmdAddSpacingBeforeParagraph.Id = this.barManager.GetNewItemId();
            this.CmdAddSpacingBeforeParagraph.Name = "CmdAddSpacingBeforeParagraph";

            this.CmdRemoveSpacingBeforeParagraph = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            this.CmdRemoveSpacingBeforeParagraph.Id = this.barManager.GetNewItemId();
            this.CmdRemoveSpacingBeforeParagraph.Name = "CmdRemoveSpacingBeforeParagraph";

            this.CmdAddSpacingAfterParagraph = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            this.CmdAddSpacingAfterParagraph.Id = this.barManager.GetNewItemId();
            this.CmdAddSpacingAfterParagraph.Name = "CmdAddSpacingAfterParagraph";

            this.CmdRemoveSpacingAfterParagraph = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            this.CmdRemoveSpacingAfterParagraph.Id = this.barManager.GetNewItemId();
            this.CmdRemoveSpacingAfterParagraph.Name = "CmdRemoveSpacingAfterParagraph";

            this.CmdChangeParagraphBackColor = new DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem();
            this.CmdChangeParagraphBackColor.Id = this.barManager.GetNewItemId();
            this.CmdChangeParagraphBackColor.Name = "CmdChangeParagraphBackColor";

            this.CmdShowParagraphForm = new DevExpress.XtraRichEdit.UI.ShowParagraphFormItem();
            this.CmdShowParagraphForm.Id = this.barManager.GetNewItemId();
            this.CmdShowParagraphForm.Name = "CmdShowParagraphForm";


            // 
            // paragraphBar
            // 
            this.ParagraphBar = new DevExpress.XtraRichEdit.UI.ParagraphBar();
            this.ParagraphBar.BarName = "DocParagraphBar";
            this.ParagraphBar.Control = this.editor;
            this.ParagraphBar.DockCol = 0;
            this.ParagraphBar.DockRow = 0;
            this.ParagraphBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ParagraphBar.OptionsBar.AllowCollapse = true;
            this.ParagraphBar.OptionsBar.AllowQuickCustomization = false;
            this.ParagraphBar.OptionsBar.DisableCustomization = true;

            this.ParagraphBar.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleBulleted),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleNumbering),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleMultiLevel),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdDecreaseIndent),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdIncreaseIndent),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleParagraphAlignmentLeft),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleParagraphAlignmentCenter),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleParagraphAlignmentRight),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleParagraphAlignmentJustify),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleShowWhitespace),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeParagraphLineSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeParagraphBackColor),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdShowParagraphForm)});

            this.CmdChangeParagraphLineSpacing.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetSingleParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetSesquialteralParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetDoubleParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdShowLineSpacingForm),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdAddSpacingBeforeParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRemoveSpacingBeforeParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdAddSpacingAfterParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRemoveSpacingAfterParagraph)});


            this.barManager.Bars.Add(this.ParagraphBar);

            this.barManager.Items.AddRange(
                new DevExpress.XtraBars.BarItem[] {
				this.CmdToggleBulleted,
				this.CmdToggleNumbering,
				this.CmdToggleMultiLevel,
				this.CmdDecreaseIndent,
				this.CmdIncreaseIndent,
				this.CmdToggleParagraphAlignmentLeft,
				this.CmdToggleParagraphAlignmentCenter,
				this.CmdToggleParagraphAlignmentRight,
				this.CmdToggleParagraphAlignmentJustify,
				this.CmdToggleShowWhitespace,
				this.CmdChangeParagraphLineSpacing,
				this.CmdSetSingleParagraphSpacing,
				this.CmdSetSesquialteralParagraphSpacing,
				this.CmdSetDoubleParagraphSpacing,
				this.CmdShowLineSpacingForm,
				this.CmdAddSpacingBeforeParagraph,
				this.CmdRemoveSpacingBeforeParagraph,
				this.CmdAddSpacingAfterParagraph,
				this.CmdRemoveSpacingAfterParagraph,
				this.CmdChangeParagraphBackColor,
				this.CmdShowParagraphForm});

            // 
            // Register Command Bar Items.
            // 
            this.richEditBarController.BarItems.Add(this.CmdToggleBulleted);
            this.richEditBarController.BarItems.Add(this.CmdToggleNumbering);
            this.richEditBarController.BarItems.Add(this.CmdToggleMultiLevel);
            this.richEditBarController.BarItems.Add(this.CmdDecreaseIndent);
            this.richEditBarController.BarItems.Add(this.CmdIncreaseIndent);
            this.richEditBarController.BarItems.Add(this.CmdToggleParagraphAlignmentLeft);
            this.richEditBarController.BarItems.Add(this.CmdToggleParagraphAlignmentCenter);
            this.richEditBarController.BarItems.Add(this.CmdToggleParagraphAlignmentRight);
            this.richEditBarController.BarItems.Add(this.CmdToggleParagraphAlignmentJustify);
            this.richEditBarController.BarItems.Add(this.CmdToggleShowWhitespace);
            this.richEditBarController.BarItems.Add(this.CmdChangeParagraphLineSpacing);
            this.richEditBarController.BarItems.Add(this.CmdSetSingleParagraphSpacing);
            this.richEditBarController.BarItems.Add(this.CmdSetSesquialteralParagraphSpacing);
            this.richEditBarController.BarItems.Add(this.CmdSetDoubleParagraphSpacing);
            this.richEditBarController.BarItems.Add(this.CmdShowLineSpacingForm);
            this.richEditBarController.BarItems.Add(this.CmdAddSpacingBeforeParagraph);
            this.richEditBarController.BarItems.Add(this.CmdRemoveSpacingBeforeParagraph);
            this.richEditBarController.BarItems.Add(this.CmdAddSpacingAfterParagraph);
            this.richEditBarController.BarItems.Add(this.CmdRemoveSpacingAfterParagraph);
            this.richEditBarController.BarItems.Add(this.CmdChangeParagraphBackColor);
            this.richEditBarController.BarItems.Add(this.CmdShowParagraphForm);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
        }

        /// <summary>
        /// Construct Font Bar
        /// http://help.devexpress.com/#WindowsForms/CustomDocument233328
        /// </summary>
        private void BuildFontBar()
        {
            // Create bar items.  
            this.CmdChangeFontName = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.CmdChangeFontName.Id = this.barManager.GetNewItemId();
            this.CmdChangeFontName.Name = "CmdChangeFontName";

            this.CmdChangeFontSize = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            this.CmdChangeFontSize.Id = this.barManager.GetNewItemId();
            this.CmdChangeFontSize.Name = "CmdChangeFontSize";

            this.CmdFontSizeIncrease = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            this.CmdFontSizeIncrease.Id = this.barManager.GetNewItemId();
            this.CmdFontSizeIncrease.Name = "CmdFontSizeIncrease";

            this.CmdFontSizeDecrease = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            this.CmdFontSizeDecrease.Id = this.barManager.GetNewItemId();
            this.CmdFontSizeDecrease.Name = "CmdFontSizeDecrease";

            this.CmdToggleFontBold = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.CmdToggleFontBold.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontBold.Name = "CmdToggleFontBold";

            this.CmdToggleFontItalic = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.CmdToggleFontItalic.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontItalic.Name = "CmdToggleFontItalic";

            this.CmdToggleFontUnderline = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.CmdToggleFontUnderline.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontUnderline.Name = "CmdToggleFontUnderline";

            this.CmdToggleFontDoubleUnderline = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
            this.CmdToggleFontDoubleUnderline.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontDoubleUnderline.Name = "CmdToggleFontDoubleUnderline";

            this.CmdToggleFontStrikeout = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.CmdToggleFontStrikeout.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontStrikeout.Name = "CmdToggleFontStrikeout";

            this.CmdToggleFontDoubleStrikeout = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
            this.CmdToggleFontDoubleStrikeout.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontDoubleStrikeout.Name = "CmdToggleFontDoubleStrikeout";

            this.CmdToggleFontSuperscript = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
            this.CmdToggleFontSuperscript.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontSuperscript.Name = "CmdToggleFontSuperscript";

            this.CmdToggleFontSubscript = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
            this.CmdToggleFontSubscript.Id = this.barManager.GetNewItemId();
            this.CmdToggleFontSubscript.Name = "CmdToggleFontSubscript";

            this.CmdChangeFontColor = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.CmdChangeFontColor.Id = this.barManager.GetNewItemId();
            this.CmdChangeFontColor.Name = "CmdChangeFontColor";

            this.CmdChangeFontBackColor = new DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem();
            this.CmdChangeFontBackColor.Id = this.barManager.GetNewItemId();
            this.CmdChangeFontBackColor.Name = "CmdChangeFontBackColor";

            this.CmdChangeTextCase = new DevExpress.XtraRichEdit.UI.ChangeTextCaseItem();
            this.CmdChangeTextCase.Id = this.barManager.GetNewItemId();
            this.CmdChangeTextCase.Name = "CmdChangeTextCase";


            this._makeTextUpperCase = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
            this._makeTextUpperCase.Id = this.barManager.GetNewItemId();
            this._makeTextUpperCase.Name = "_makeTextUpperCase";

            this._makeTextLowerCase = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
            this._makeTextLowerCase.Id = this.barManager.GetNewItemId();
            this._makeTextLowerCase.Name = "_makeTextLowerCase";

            this._capitalizeEachWordCase = new DevExpress.XtraRichEdit.UI.CapitalizeEachWordCaseItem();
            this._capitalizeEachWordCase.Id = this.barManager.GetNewItemId();
            this._capitalizeEachWordCase.Name = "_capitalizeEachWordCase";

            this._toggleTextCase = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
            this._toggleTextCase.Id = this.barManager.GetNewItemId();
            this._toggleTextCase.Name = "_toggleTextCase";

            this.CmdChangeTextCase.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this._makeTextUpperCase),
				new DevExpress.XtraBars.LinkPersistInfo(this._makeTextLowerCase),
				new DevExpress.XtraBars.LinkPersistInfo(this._capitalizeEachWordCase),
				new DevExpress.XtraBars.LinkPersistInfo(this._toggleTextCase)});


            this.CmdClearFormatting = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
            this.CmdClearFormatting.Id = this.barManager.GetNewItemId();
            this.CmdClearFormatting.Name = "CmdClearFormatting";

            this.CmdShowFontForm = new DevExpress.XtraRichEdit.UI.ShowFontFormItem();
            this.CmdShowFontForm.Id = this.barManager.GetNewItemId();
            this.CmdShowFontForm.Name = "CmdShowFontForm";


            this._repFontEdit.AutoHeight = false;
            this._repFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._repFontEdit.Name = "RepFontEdit";

            this.CmdChangeFontName.Edit = this._repFontEdit;

            this._repFontSizeEdit.AutoHeight = false;
            this._repFontSizeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._repFontSizeEdit.Control = this.editor;
            this._repFontSizeEdit.Name = "RepFontSizeEdit";

            this.CmdChangeFontSize.Edit = this._repFontSizeEdit;

            // 
            // fontBar
            // 
            this.FontBar = new DevExpress.XtraRichEdit.UI.FontBar();
            this.FontBar.BarName = "DocFontBar";
            this.FontBar.Control = this.editor;
            this.FontBar.DockCol = 0;
            this.FontBar.DockRow = 0;
            this.FontBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.FontBar.OptionsBar.AllowCollapse = true;
            this.FontBar.OptionsBar.AllowQuickCustomization = false;
            this.FontBar.OptionsBar.DisableCustomization = true;

            this.FontBar.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeFontName),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeFontSize),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdFontSizeIncrease),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdFontSizeDecrease),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontBold),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontItalic),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontUnderline),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontDoubleUnderline),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontStrikeout),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontDoubleStrikeout),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontSuperscript),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdToggleFontSubscript),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeFontColor),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeFontBackColor),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdChangeTextCase),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdClearFormatting),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdShowFontForm)});


            this.barManager.Bars.Add(this.FontBar);

            this.barManager.Items.AddRange(
                new DevExpress.XtraBars.BarItem[] {
				this.CmdChangeFontName,
				this.CmdChangeFontSize,
				this.CmdFontSizeIncrease,
				this.CmdFontSizeDecrease,
				this.CmdToggleFontBold,
				this.CmdToggleFontItalic,
				this.CmdToggleFontUnderline,
				this.CmdToggleFontDoubleUnderline,
				this.CmdToggleFontStrikeout,
				this.CmdToggleFontDoubleStrikeout,
				this.CmdToggleFontSuperscript,
				this.CmdToggleFontSubscript,
				this.CmdChangeFontColor,
				this.CmdChangeFontBackColor,
				this.CmdChangeTextCase,
				this.CmdClearFormatting,
				this.CmdShowFontForm,
                this._makeTextUpperCase,
                this._makeTextLowerCase,
                this._capitalizeEachWordCase,
                this._toggleTextCase
                });


            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repFontEdit,
            this._repFontSizeEdit});

            // 
            // Register Command Bar Items.
            // 
            this.richEditBarController.BarItems.Add(this.CmdChangeFontName);
            this.richEditBarController.BarItems.Add(this.CmdChangeFontSize);
            this.richEditBarController.BarItems.Add(this.CmdFontSizeIncrease);
            this.richEditBarController.BarItems.Add(this.CmdFontSizeDecrease);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontBold);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontItalic);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontUnderline);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontDoubleUnderline);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontStrikeout);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontDoubleStrikeout);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontSuperscript);
            this.richEditBarController.BarItems.Add(this.CmdToggleFontSubscript);
            this.richEditBarController.BarItems.Add(this.CmdChangeFontColor);
            this.richEditBarController.BarItems.Add(this.CmdChangeFontBackColor);
            this.richEditBarController.BarItems.Add(this.CmdChangeTextCase);
            this.richEditBarController.BarItems.Add(this.CmdClearFormatting);
            this.richEditBarController.BarItems.Add(this.CmdShowFontForm);
            this.richEditBarController.BarItems.Add(this._makeTextUpperCase);
            this.richEditBarController.BarItems.Add(this._makeTextLowerCase);
            this.richEditBarController.BarItems.Add(this._capitalizeEachWordCase);
            this.richEditBarController.BarItems.Add(this._toggleTextCase);
        }

        /// <summary>
        /// Construct Link Bar
        /// http://help.devexpress.com/#WindowsForms/CustomDocument233338
        /// </summary>
        private void BuildLinkBar()
        {
            // Create bar items.  
            this.CmdInsertPicture = new DevExpress.XtraRichEdit.UI.InsertPictureItem();
            this.CmdInsertPicture.Id = this.barManager.GetNewItemId();
            this.CmdInsertPicture.Name = "CmdInsertPicture";

            this.CmdInsertFloatingPicture = new DevExpress.XtraRichEdit.UI.InsertFloatingPictureItem();
            this.CmdInsertFloatingPicture.Id = this.barManager.GetNewItemId();
            this.CmdInsertFloatingPicture.Name = "CmdInsertFloatingPicture";

            this.CmdCheckSpelling = new DevExpress.XtraRichEdit.UI.CheckSpellingItem();
            this.CmdCheckSpelling.Id = this.barManager.GetNewItemId();
            this.CmdCheckSpelling.Name = "CmdCheckSpelling";

            this.CmdChangeLanguage = new DevExpress.XtraRichEdit.UI.ChangeLanguageItem();
            this.CmdChangeLanguage.Id = this.barManager.GetNewItemId();
            this.CmdChangeLanguage.Name = "CmdChangeLanguage";

            this.CmdInsertBookmark = new DevExpress.XtraRichEdit.UI.InsertBookmarkItem();
            this.CmdInsertBookmark.Id = this.barManager.GetNewItemId();
            this.CmdInsertBookmark.Name = "CmdInsertBookmark";

            this.CmdInsertHyperlink = new DevExpress.XtraRichEdit.UI.InsertHyperlinkItem();
            this.CmdInsertHyperlink.Id = this.barManager.GetNewItemId();
            this.CmdInsertHyperlink.Name = "CmdInsertHyperlink";


            // 
            // docLinkBar
            // 
            this.LinkBar = new DevExpress.XtraRichEdit.UI.LinksBar();
            this.LinkBar.BarName = "DocLinkBar";
            this.LinkBar.Control = this.editor;
            this.LinkBar.DockCol = 0;
            this.LinkBar.DockRow = 0;
            this.LinkBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.LinkBar.OptionsBar.AllowCollapse = true;
            this.LinkBar.OptionsBar.AllowQuickCustomization = false;
            this.LinkBar.OptionsBar.DisableCustomization = true;

            this.LinkBar.LinksPersistInfo.AddRange(
                new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertPicture),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertBookmark, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertHyperlink)});

            this.barManager.Bars.Add(this.LinkBar);

            this.barManager.Items.AddRange(
                new DevExpress.XtraBars.BarItem[] {
				this.CmdInsertPicture,
				this.CmdInsertBookmark,
				this.CmdInsertHyperlink});


            // 
            // Register Command Bar Items.
            // 
            this.richEditBarController.BarItems.Add(this.CmdInsertPicture);
            this.richEditBarController.BarItems.Add(this.CmdInsertBookmark);
            this.richEditBarController.BarItems.Add(this.CmdInsertHyperlink);
        }

        #endregion


        public override byte[] GetData()
        {
            try
            {
                var ms = new System.IO.MemoryStream();
                editor.SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                return ms.ToArray();
            }
            catch
            {
                return null;
            }
        }

        private void editor_RtfTextChanged(object sender, System.EventArgs e)
        {
            ProcessTextChanged();
        }



        private void barManager_ShortcutItemClick(object sender, DevExpress.XtraBars.ShortcutItemClickEventArgs e)
        {
            e.Cancel = !this.editor.Focused;
        }

    }
}
