/*
 * Shows a user file in a DevExpress rich-text editor inside a document window and hands its
 * content back for saving. The constructor first builds the form's controls, then four toolbars:
 * editing, paragraph, font and links. Each toolbar item is registered with both the bar manager
 * and the RichEditBarController so that it acts on the editor. Init must run before GetData: it
 * stores the file in ModelObj, then gives the editor either RTF text or, for an Mht, the HTML page
 * that MhtPage pulls out of the MIME text, read-only. Edits reach the base class through
 * RtfTextChanged and ProcessTextChanged, and GetData chooses plain text, stored text or RTF by
 * item type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraEditors.Repository;
using IkGlobal;
using IkModel;

namespace ElnoRa
{
    /// <summary>
    /// Document window for rich-text user files. Init loads a file's RTF into the editor, and
    /// GetData returns the current RTF as bytes; a Txt stays plain text and an Mht shows its page
    /// read-only. Four toolbars drive the editor's commands.
    /// </summary>
    public class frmRtf:frmFileBase
    {
        #region Var
        /// <summary>
        /// Combo editor for the font-name box. InitTool creates it before any Build method runs,
        /// because BuildFontBar configures it, binds it to CmdChangeFontName and registers it in
        /// barManager.RepositoryItems.
        /// </summary>
        private RepositoryItemFontEdit _repFontEdit;
        /// <summary>
        /// Combo editor for the font-size box. BuildFontBar sets its Control to the editor, binds
        /// it to CmdChangeFontSize and registers it with the manager.
        /// </summary>
        private RepositoryItemRichEditFontSizeEdit _repFontSizeEdit;
        /// <summary>
        /// The four case items are the entries of CmdChangeTextCase's drop-down. Unlike the other
        /// items, they are kept in private fields rather than exposed as properties.
        /// </summary>
        private MakeTextUpperCaseItem _makeTextUpperCase;
        private MakeTextLowerCaseItem _makeTextLowerCase;
        private CapitalizeEachWordCaseItem _capitalizeEachWordCase;
        private ToggleTextCaseItem _toggleTextCase;

        #endregion

        #region Prop
        /// <summary>
        /// Gives outside code the editor itself. Text assigned through it still raises
        /// RtfTextChanged, so it reaches ProcessTextChanged just as a user edit would.
        /// </summary>
        public RichEditControl RichEditor
        {
            get { return editor; }
        }
        /// <summary>
        /// The controller that binds every registered bar item to the editor's commands.
        /// </summary>
        public RichEditBarController RichEditBarController
        {
            get { return richEditBarController; }
        }
        /// <summary>
        /// Each bar and item property stays null until the constructor's InitTool has run, and the
        /// Build method for its bar assigns it once. Setting a property later only replaces the
        /// reference; the bar keeps showing the item it was built with.
        /// </summary>
        public EditingBar EditBar { get; set; }
        public UndoItem CmdUndo { get; set; }
        public RedoItem CmdRedo { get; set; }
        public PasteItem CmdPaste { get; set; }
        public CutItem CmdCut { get; set; }
        public CopyItem CmdCopy { get; set; }
        public PasteSpecialItem CmdPasteSpecial { get; set; }
        public FindItem CmdFind { get; set; }
        public ReplaceItem CmdReplace { get; set; }
        public QuickPrintItem CmdQuickPrint { get; set; }
        public PrintPreviewItem CmdPrintPreview { get; set; }
        public ParagraphBar ParagraphBar { get; set; }
        public ToggleBulletedListItem CmdToggleBulleted { get; set; }
        public ToggleNumberingListItem CmdToggleNumbering { get; set; }
        public ToggleMultiLevelListItem CmdToggleMultiLevel { get; set; }
        public DecreaseIndentItem CmdDecreaseIndent { get; set; }
        public IncreaseIndentItem CmdIncreaseIndent { get; set; }
        public ToggleParagraphAlignmentLeftItem CmdToggleParagraphAlignmentLeft { get; set; }
        public ToggleParagraphAlignmentCenterItem CmdToggleParagraphAlignmentCenter { get; set; }
        public ToggleParagraphAlignmentRightItem CmdToggleParagraphAlignmentRight { get; set; }
        public ToggleParagraphAlignmentJustifyItem CmdToggleParagraphAlignmentJustify { get; set; }
        public ToggleShowWhitespaceItem CmdToggleShowWhitespace { get; set; }
        public ChangeParagraphLineSpacingItem CmdChangeParagraphLineSpacing { get; set; }
        public SetSingleParagraphSpacingItem CmdSetSingleParagraphSpacing { get; set; }
        public SetSesquialteralParagraphSpacingItem CmdSetSesquialteralParagraphSpacing { get; set; }
        public SetDoubleParagraphSpacingItem CmdSetDoubleParagraphSpacing { get; set; }
        public ShowLineSpacingFormItem CmdShowLineSpacingForm { get; set; }
        public AddSpacingBeforeParagraphItem CmdAddSpacingBeforeParagraph { get; set; }
        public RemoveSpacingBeforeParagraphItem CmdRemoveSpacingBeforeParagraph { get; set; }
        public AddSpacingAfterParagraphItem CmdAddSpacingAfterParagraph { get; set; }
        public RemoveSpacingAfterParagraphItem CmdRemoveSpacingAfterParagraph { get; set; }
        public ChangeParagraphBackColorItem CmdChangeParagraphBackColor { get; set; }
        public ShowParagraphFormItem CmdShowParagraphForm { get; set; }
        public FontBar FontBar { get; set; }
        public ChangeFontNameItem CmdChangeFontName { get; set; }
        public ChangeFontSizeItem CmdChangeFontSize { get; set; }
        public FontSizeIncreaseItem CmdFontSizeIncrease { get; set; }
        public FontSizeDecreaseItem CmdFontSizeDecrease { get; set; }
        public ToggleFontBoldItem CmdToggleFontBold { get; set; }
        public ToggleFontItalicItem CmdToggleFontItalic { get; set; }
        public ToggleFontUnderlineItem CmdToggleFontUnderline { get; set; }
        public ToggleFontDoubleUnderlineItem CmdToggleFontDoubleUnderline { get; set; }
        public ToggleFontStrikeoutItem CmdToggleFontStrikeout { get; set; }
        public ToggleFontDoubleStrikeoutItem CmdToggleFontDoubleStrikeout { get; set; }
        public ToggleFontSuperscriptItem CmdToggleFontSuperscript { get; set; }
        public ToggleFontSubscriptItem CmdToggleFontSubscript { get; set; }
        public ChangeFontColorItem CmdChangeFontColor { get; set; }
        public ChangeFontBackColorItem CmdChangeFontBackColor { get; set; }
        public ChangeTextCaseItem CmdChangeTextCase { get; set; }
        public ClearFormattingItem CmdClearFormatting { get; set; }
        public ShowFontFormItem CmdShowFontForm { get; set; }
        public LinksBar LinkBar { get; set; }
        public InsertPictureItem CmdInsertPicture { get; set; }
        public InsertFloatingPictureItem CmdInsertFloatingPicture { get; set; }
        public CheckSpellingItem CmdCheckSpelling { get; set; }
        public ChangeLanguageItem CmdChangeLanguage { get; set; }
        public InsertBookmarkItem CmdInsertBookmark { get; set; }
        public InsertHyperlinkItem CmdInsertHyperlink { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent has to come first, because InitTool and every Build method use
        /// barManager, editor and richEditBarController, which only exist once it has run.
        /// </summary>
        public frmRtf()
        {
            InitializeComponent();
            // Builds all four toolbars before any file is loaded, so the window is fully set up by
            // the time Init is called.
            InitTool();
        }
        #endregion

        #region Public
        /// <summary>
        /// Loads one user file into the window. It is expected once per window, after construction
        /// and before GetData is called.
        /// </summary>
        public override void Init(IkUserFile file)
        {
            // GetData reads ModelObj later, both for the item type and, for an Mht, for the stored
            // text, so this assignment has to come before anything can ask for data.
            ModelObj = file;
            // The file's text data is handed to the editor as RTF markup (text that is not RTF goes
            // in as plain text); an Mht's page goes in as HTML.
            string txt = file.ReadTextData();
            // Assigning RtfText raises RtfTextChanged, and editor_RtfTextChanged then runs
            // ProcessTextChanged. NeedSave is cleared on the next line, after the load, so a newly
            // opened file starts out unchanged. If the reset moved above this assignment, the load
            // itself could leave the file flagged as edited.
            // An Mht, like a Pdf, is kept as it was stored, so its window takes no edits.
            editor.ReadOnly = file.Option.ItemType == IkItemType.Ids.Mht;
            // ReadOnly is set before either load path runs. An Mht goes through MhtPage into
            // HtmlText; every other type, a Txt included, is assigned to RtfText.
            if (editor.ReadOnly)
                editor.HtmlText = MhtPage(txt);
            else
                editor.RtfText = txt;
            NeedSave = false;
        }
        #endregion

        #region Private
        /// <summary>
        /// Wraps the creation of all four bars in BeginInit/EndInit on the manager, the controller
        /// and both repository items. Changes made in between are therefore applied when EndInit
        /// runs, with the bar links in LinksPersistInfo resolved against the items already added.
        /// </summary>
        void InitTool()
        {
            // Both repository items must exist before BuildFontBar, which sets their buttons and
            // binds them to the font-name and font-size items.
            this._repFontEdit = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this._repFontSizeEdit = new RepositoryItemRichEditFontSizeEdit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontSizeEdit)).BeginInit();
            // The call order sets the order in which bars are added to barManager.Bars. All four
            // bars ask for the same top dock row and column, so this order decides how they line
            // up.
            this.BuildEditBar();
            this.BuildParagraphBar();
            this.BuildFontBar();
            this.BuildLinkBar();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._repFontSizeEdit)).EndInit();
        }
        /// <summary>
        /// Builds the editing bar using the same steps as the other Build methods. First it creates
        /// each item with a fresh Id from the manager. Then it lists the items the bar shows, adds
        /// the bar and items to the manager, and registers each item with the controller so it runs
        /// the editor's command.
        /// </summary>
        private void BuildEditBar()
        {
            // GetNewItemId hands out an Id not yet used by the manager. Items built later in
            // InitTool therefore get higher Ids than these.
            this.CmdUndo = new UndoItem();
            this.CmdUndo.Id = barManager.GetNewItemId();
            this.CmdUndo.Name = "CmdDocUndo";
            this.CmdRedo = new RedoItem();
            this.CmdRedo.Id = barManager.GetNewItemId();
            this.CmdRedo.Name = "CmdDocRedo";
            this.CmdPaste = new PasteItem();
            this.CmdPaste.Id = barManager.GetNewItemId();
            this.CmdPaste.Name = "CmdDocPaste";
            this.CmdCut = new CutItem();
            this.CmdCut.Id = barManager.GetNewItemId();
            this.CmdCut.Name = "CmdDocCut";
            this.CmdCopy = new CopyItem();
            this.CmdCopy.Id = barManager.GetNewItemId();
            this.CmdCopy.Name = "CmdDocCopy";
            this.CmdPasteSpecial = new PasteSpecialItem();
            this.CmdPasteSpecial.Id = barManager.GetNewItemId();
            this.CmdPasteSpecial.Name = "CmdDocPasteSpecial";
            this.CmdFind = new FindItem();
            this.CmdFind.Id = barManager.GetNewItemId();
            this.CmdFind.Name = "CmdDocFind";
            this.CmdReplace = new ReplaceItem();
            this.CmdReplace.Id = barManager.GetNewItemId();
            this.CmdReplace.Name = "CmdDocReplace";
            this.CmdQuickPrint = new QuickPrintItem();
            this.CmdQuickPrint.Id = barManager.GetNewItemId();
            this.CmdQuickPrint.Name = "CmdDocQuickPrint";
            this.CmdPrintPreview = new PrintPreviewItem();
            this.CmdPrintPreview.Id = barManager.GetNewItemId();
            this.CmdPrintPreview.Name = "CmdDocPrintPreview";

            // Control ties the bar to this editor. With DisableCustomization on and quick
            // customization off, the user cannot change which items the bar shows; AllowCollapse
            // still lets the bar fold.
            this.EditBar = new EditingBar();
            this.EditBar.BarName = "DocEditingBar";
            this.EditBar.Control = this.editor;
            this.EditBar.DockCol = 0;
            this.EditBar.DockRow = 0;
            this.EditBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.EditBar.OptionsBar.AllowCollapse = true;
            this.EditBar.OptionsBar.AllowQuickCustomization = false;
            this.EditBar.OptionsBar.DisableCustomization = true;
            // LinksPersistInfo(item, true) starts a new group with a separator before that item.
            // This bar therefore reads Undo Redo | Cut Copy Paste PasteSpecial | Find Replace.
            this.EditBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdUndo),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRedo),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdCut, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdCopy),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdPaste),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdPasteSpecial),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdFind, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdReplace)
			});

            // Adds the bar to the manager, which docks it on the form's top dock control.
            this.barManager.Bars.Add(this.EditBar);

            // The manager owns each item that a bar link points to, so every item shown on the bar
            // is added here as well.
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.CmdUndo,
                this.CmdRedo,
                this.CmdCut,
                this.CmdCopy,
                this.CmdPaste,
                this.CmdPasteSpecial,
                this.CmdFind,
                this.CmdReplace});

            // Registering an item with the controller connects it to the matching editor command,
            // so the command runs on click and the item's state follows the editor.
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
        /// Builds the paragraph bar. It brackets itself in its own BeginInit/EndInit pair, which
        /// InitTool's outer pair encloses.
        /// </summary>
        private void BuildParagraphBar()
        {
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).BeginInit();
            // Names here do not always follow the property name, for example
            // CmdToggleBulletedListItem. Code that looks items up by Name has to use the strings
            // exactly as written.
            this.CmdToggleBulleted = new ToggleBulletedListItem();
            this.CmdToggleBulleted.Id = barManager.GetNewItemId();
            this.CmdToggleBulleted.Name = "CmdToggleBulletedListItem";
            this.CmdToggleNumbering = new ToggleNumberingListItem();
            this.CmdToggleNumbering.Id = barManager.GetNewItemId();
            this.CmdToggleNumbering.Name = "CmdToggleNumbering";
            this.CmdToggleMultiLevel = new ToggleMultiLevelListItem();
            this.CmdToggleMultiLevel.Id = barManager.GetNewItemId();
            this.CmdToggleMultiLevel.Name = "CmdToggleMultiLevel";
            this.CmdDecreaseIndent = new DecreaseIndentItem();
            this.CmdDecreaseIndent.Id = barManager.GetNewItemId();
            this.CmdDecreaseIndent.Name = "CmdDecreaseIndent";
            this.CmdIncreaseIndent = new IncreaseIndentItem();
            this.CmdIncreaseIndent.Id = barManager.GetNewItemId();
            this.CmdIncreaseIndent.Name = "CmdIncreaseIndent";
            this.CmdToggleParagraphAlignmentLeft = new ToggleParagraphAlignmentLeftItem();
            this.CmdToggleParagraphAlignmentLeft.Id = barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentLeft.Name = "CmdToggleParagraphAlignmentLeft";
            this.CmdToggleParagraphAlignmentCenter = new ToggleParagraphAlignmentCenterItem();
            this.CmdToggleParagraphAlignmentCenter.Id = barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentCenter.Name = "CmdToggleParagraphAlignmentCenter";
            this.CmdToggleParagraphAlignmentRight = new ToggleParagraphAlignmentRightItem();
            this.CmdToggleParagraphAlignmentRight.Id = barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentRight.Name = "CmdToggleParagraphAlignmentRight";
            this.CmdToggleParagraphAlignmentJustify = new ToggleParagraphAlignmentJustifyItem();
            this.CmdToggleParagraphAlignmentJustify.Id = barManager.GetNewItemId();
            this.CmdToggleParagraphAlignmentJustify.Name = "CmdToggleParagraphAlignmentJustify";
            this.CmdToggleShowWhitespace = new ToggleShowWhitespaceItem();
            this.CmdToggleShowWhitespace.Id = barManager.GetNewItemId();
            this.CmdToggleShowWhitespace.Name = "CmdToggleShowWhitespace";
            this.CmdChangeParagraphLineSpacing = new ChangeParagraphLineSpacingItem();
            this.CmdChangeParagraphLineSpacing.Id = barManager.GetNewItemId();
            this.CmdChangeParagraphLineSpacing.Name = "CmdChangeParagraphLineSpacing";
            this.CmdSetSingleParagraphSpacing = new SetSingleParagraphSpacingItem();
            this.CmdSetSingleParagraphSpacing.Id = barManager.GetNewItemId();
            this.CmdSetSingleParagraphSpacing.Name = "CmdSetSingleParagraphSpacing";
            this.CmdSetSesquialteralParagraphSpacing = new SetSesquialteralParagraphSpacingItem();
            this.CmdSetSesquialteralParagraphSpacing.Id = barManager.GetNewItemId();
            this.CmdSetSesquialteralParagraphSpacing.Name = "CmdSetSesquialteralParagraphSpacing";
            this.CmdSetDoubleParagraphSpacing = new SetDoubleParagraphSpacingItem();
            this.CmdSetDoubleParagraphSpacing.Id = barManager.GetNewItemId();
            this.CmdSetDoubleParagraphSpacing.Name = "CmdSetDoubleParagraphSpacing";
            this.CmdShowLineSpacingForm = new ShowLineSpacingFormItem();
            this.CmdShowLineSpacingForm.Id = barManager.GetNewItemId();
            this.CmdShowLineSpacingForm.Name = "CmdShowLineSpacingForm";
            this.CmdAddSpacingBeforeParagraph = new AddSpacingBeforeParagraphItem();
            this.CmdAddSpacingBeforeParagraph.Id = barManager.GetNewItemId();
            this.CmdAddSpacingBeforeParagraph.Name = "CmdAddSpacingBeforeParagraph";
            this.CmdRemoveSpacingBeforeParagraph = new RemoveSpacingBeforeParagraphItem();
            this.CmdRemoveSpacingBeforeParagraph.Id = barManager.GetNewItemId();
            this.CmdRemoveSpacingBeforeParagraph.Name = "CmdRemoveSpacingBeforeParagraph";
            this.CmdAddSpacingAfterParagraph = new AddSpacingAfterParagraphItem();
            this.CmdAddSpacingAfterParagraph.Id = barManager.GetNewItemId();
            this.CmdAddSpacingAfterParagraph.Name = "CmdAddSpacingAfterParagraph";
            this.CmdRemoveSpacingAfterParagraph = new RemoveSpacingAfterParagraphItem();
            this.CmdRemoveSpacingAfterParagraph.Id = barManager.GetNewItemId();
            this.CmdRemoveSpacingAfterParagraph.Name = "CmdRemoveSpacingAfterParagraph";
            this.CmdChangeParagraphBackColor = new ChangeParagraphBackColorItem();
            this.CmdChangeParagraphBackColor.Id = barManager.GetNewItemId();
            this.CmdChangeParagraphBackColor.Name = "CmdChangeParagraphBackColor";
            this.CmdShowParagraphForm = new ShowParagraphFormItem();
            this.CmdShowParagraphForm.Id = barManager.GetNewItemId();
            this.CmdShowParagraphForm.Name = "CmdShowParagraphForm";
            // Set up the same way as the editing bar: bound to the editor, docked at the top, with
            // customization turned off.
            this.ParagraphBar = new ParagraphBar();
            this.ParagraphBar.BarName = "DocParagraphBar";
            this.ParagraphBar.Control = this.editor;
            this.ParagraphBar.DockCol = 0;
            this.ParagraphBar.DockRow = 0;
            this.ParagraphBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ParagraphBar.OptionsBar.AllowCollapse = true;
            this.ParagraphBar.OptionsBar.AllowQuickCustomization = false;
            this.ParagraphBar.OptionsBar.DisableCustomization = true;

            // The bar has no group breaks. Line spacing appears on it as a single drop-down item,
            // and the spacing commands sit inside that drop-down.
            this.ParagraphBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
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
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdShowParagraphForm)
			});

            // These eight items are the line-spacing drop-down's entries: the single,
            // one-and-a-half and double presets, the spacing dialog, and adding or removing space
            // before and after a paragraph.
            this.CmdChangeParagraphLineSpacing.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
                new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetSingleParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetSesquialteralParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdSetDoubleParagraphSpacing),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdShowLineSpacingForm),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdAddSpacingBeforeParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRemoveSpacingBeforeParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdAddSpacingAfterParagraph),
				new DevExpress.XtraBars.LinkPersistInfo(this.CmdRemoveSpacingAfterParagraph)
            });

            this.barManager.Bars.Add(this.ParagraphBar);

            // The drop-down's children are added to the manager alongside the bar's own items,
            // because each link inside the drop-down also points to an item the manager must own.
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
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

            // Every item is registered with the controller, drop-down entries included, so each
            // one can run its command on the editor.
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
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController)).EndInit();
        }
        /// <summary>
        /// Builds the font bar. It also wires the two combo editors created in InitTool and the
        /// text-case drop-down.
        /// </summary>
        private void BuildFontBar()
        {
            this.CmdChangeFontName = new ChangeFontNameItem();
            this.CmdChangeFontName.Id = barManager.GetNewItemId();
            this.CmdChangeFontName.Name = "CmdChangeFontName";
            this.CmdChangeFontSize = new ChangeFontSizeItem();
            this.CmdChangeFontSize.Id = barManager.GetNewItemId();
            this.CmdChangeFontSize.Name = "CmdChangeFontSize";
            this.CmdFontSizeIncrease = new FontSizeIncreaseItem();
            this.CmdFontSizeIncrease.Id = barManager.GetNewItemId();
            this.CmdFontSizeIncrease.Name = "CmdFontSizeIncrease";
            this.CmdFontSizeDecrease = new FontSizeDecreaseItem();
            this.CmdFontSizeDecrease.Id = barManager.GetNewItemId();
            this.CmdFontSizeDecrease.Name = "CmdFontSizeDecrease";
            this.CmdToggleFontBold = new ToggleFontBoldItem();
            this.CmdToggleFontBold.Id = barManager.GetNewItemId();
            this.CmdToggleFontBold.Name = "CmdToggleFontBold";
            this.CmdToggleFontItalic = new ToggleFontItalicItem();
            this.CmdToggleFontItalic.Id = barManager.GetNewItemId();
            this.CmdToggleFontItalic.Name = "CmdToggleFontItalic";
            this.CmdToggleFontUnderline = new ToggleFontUnderlineItem();
            this.CmdToggleFontUnderline.Id = barManager.GetNewItemId();
            this.CmdToggleFontUnderline.Name = "CmdToggleFontUnderline";
            this.CmdToggleFontDoubleUnderline = new ToggleFontDoubleUnderlineItem();
            this.CmdToggleFontDoubleUnderline.Id = barManager.GetNewItemId();
            this.CmdToggleFontDoubleUnderline.Name = "CmdToggleFontDoubleUnderline";
            this.CmdToggleFontStrikeout = new ToggleFontStrikeoutItem();
            this.CmdToggleFontStrikeout.Id = barManager.GetNewItemId();
            this.CmdToggleFontStrikeout.Name = "CmdToggleFontStrikeout";
            this.CmdToggleFontDoubleStrikeout = new ToggleFontDoubleStrikeoutItem();
            this.CmdToggleFontDoubleStrikeout.Id = barManager.GetNewItemId();
            this.CmdToggleFontDoubleStrikeout.Name = "CmdToggleFontDoubleStrikeout";
            this.CmdToggleFontSuperscript = new ToggleFontSuperscriptItem();
            this.CmdToggleFontSuperscript.Id = barManager.GetNewItemId();
            this.CmdToggleFontSuperscript.Name = "CmdToggleFontSuperscript";
            this.CmdToggleFontSubscript = new ToggleFontSubscriptItem();
            this.CmdToggleFontSubscript.Id = barManager.GetNewItemId();
            this.CmdToggleFontSubscript.Name = "CmdToggleFontSubscript";
            this.CmdChangeFontColor = new ChangeFontColorItem();
            this.CmdChangeFontColor.Id = barManager.GetNewItemId();
            this.CmdChangeFontColor.Name = "CmdChangeFontColor";
            this.CmdChangeFontBackColor = new ChangeFontBackColorItem();
            this.CmdChangeFontBackColor.Id = barManager.GetNewItemId();
            this.CmdChangeFontBackColor.Name = "CmdChangeFontBackColor";
            // This item appears on the bar only as a drop-down, and the four case items created
            // below are its entries.
            this.CmdChangeTextCase = new ChangeTextCaseItem();
            this.CmdChangeTextCase.Id = barManager.GetNewItemId();
            this.CmdChangeTextCase.Name = "CmdChangeTextCase";
            this._makeTextUpperCase = new MakeTextUpperCaseItem();
            this._makeTextUpperCase.Id = barManager.GetNewItemId();
            this._makeTextUpperCase.Name = "_makeTextUpperCase";
            this._makeTextLowerCase = new MakeTextLowerCaseItem();
            this._makeTextLowerCase.Id = barManager.GetNewItemId();
            this._makeTextLowerCase.Name = "_makeTextLowerCase";
            this._capitalizeEachWordCase = new CapitalizeEachWordCaseItem();
            this._capitalizeEachWordCase.Id = barManager.GetNewItemId();
            this._capitalizeEachWordCase.Name = "_capitalizeEachWordCase";
            this._toggleTextCase = new ToggleTextCaseItem();
            this._toggleTextCase.Id = barManager.GetNewItemId();
            this._toggleTextCase.Name = "_toggleTextCase";
            // Listed in this order, the drop-down shows upper case, lower case, capitalize each
            // word and toggle case.
            this.CmdChangeTextCase.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
      new DevExpress.XtraBars.LinkPersistInfo(this._makeTextUpperCase),
      new DevExpress.XtraBars.LinkPersistInfo(this._makeTextLowerCase),
      new DevExpress.XtraBars.LinkPersistInfo(this._capitalizeEachWordCase),
      new DevExpress.XtraBars.LinkPersistInfo(this._toggleTextCase)});
            this.CmdClearFormatting = new ClearFormattingItem();
            this.CmdClearFormatting.Id = barManager.GetNewItemId();
            this.CmdClearFormatting.Name = "CmdClearFormatting";
            this.CmdShowFontForm = new ShowFontFormItem();
            this.CmdShowFontForm.Id = barManager.GetNewItemId();
            this.CmdShowFontForm.Name = "CmdShowFontForm";
            // AutoHeight off lets the combo take the bar's height rather than sizing itself. The
            // Combo predefined button gives it a drop-down arrow.
            this._repFontEdit.AutoHeight = false;
            this._repFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._repFontEdit.Name = "RepFontEdit";
            this.CmdChangeFontName.Edit = this._repFontEdit;
            this._repFontSizeEdit.AutoHeight = false;
            this._repFontSizeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // Because this editor's Control is the editor, the size list it offers comes from the
            // rich-text control.
            this._repFontSizeEdit.Control = this.editor;
            this._repFontSizeEdit.Name = "RepFontSizeEdit";
            this.CmdChangeFontSize.Edit = this._repFontSizeEdit;
            // Configured like the other bars. All seventeen links run in one row, with no group
            // breaks.
            this.FontBar = new FontBar();
            this.FontBar.BarName = "DocFontBar";
            this.FontBar.Control = editor;
            this.FontBar.DockCol = 0;
            this.FontBar.DockRow = 0;
            this.FontBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.FontBar.OptionsBar.AllowCollapse = true;
            this.FontBar.OptionsBar.AllowQuickCustomization = false;
            this.FontBar.OptionsBar.DisableCustomization = true;
            this.FontBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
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
            this.barManager.Bars.Add(FontBar);
            // Here the four case items follow the bar's own items, since the manager must own
            // every item a link points to, drop-down entries included.
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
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
      this._toggleTextCase});
            // The manager's RepositoryItems own the two combo editors used by the font-name and
            // font-size items.
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
      this._repFontEdit,
      this._repFontSizeEdit});
            // The case entries are registered too, so that each one runs its case command on the
            // selection.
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
        /// Builds the links bar. It shows picture, bookmark and hyperlink insertion.
        /// </summary>
        private void BuildLinkBar()
        {
            this.CmdInsertPicture = new InsertPictureItem();
            this.CmdInsertPicture.Id = barManager.GetNewItemId();
            this.CmdInsertPicture.Name = "CmdInsertPicture";
            this.CmdInsertFloatingPicture = new InsertFloatingPictureItem();
            this.CmdInsertFloatingPicture.Id = barManager.GetNewItemId();
            this.CmdInsertFloatingPicture.Name = "CmdInsertFloatingPicture";
            this.CmdCheckSpelling = new CheckSpellingItem();
            this.CmdCheckSpelling.Id = barManager.GetNewItemId();
            this.CmdCheckSpelling.Name = "CmdCheckSpelling";
            this.CmdChangeLanguage = new ChangeLanguageItem();
            this.CmdChangeLanguage.Id = barManager.GetNewItemId();
            this.CmdChangeLanguage.Name = "CmdChangeLanguage";
            this.CmdInsertBookmark = new InsertBookmarkItem();
            this.CmdInsertBookmark.Id = barManager.GetNewItemId();
            this.CmdInsertBookmark.Name = "CmdInsertBookmark";
            this.CmdInsertHyperlink = new InsertHyperlinkItem();
            this.CmdInsertHyperlink.Id = barManager.GetNewItemId();
            this.CmdInsertHyperlink.Name = "CmdInsertHyperlink";
            this.LinkBar = new LinksBar();
            this.LinkBar.BarName = "DocLinkBar";
            this.LinkBar.Control = editor;
            this.LinkBar.DockCol = 0;
            this.LinkBar.DockRow = 0;
            this.LinkBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.LinkBar.OptionsBar.AllowCollapse = true;
            this.LinkBar.OptionsBar.AllowQuickCustomization = false;
            this.LinkBar.OptionsBar.DisableCustomization = true;
            // The true flag puts a separator before InsertBookmark, so the bar reads Picture |
            // Bookmark Hyperlink.
            this.LinkBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
      new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertPicture),
      new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertBookmark, true),
      new DevExpress.XtraBars.LinkPersistInfo(this.CmdInsertHyperlink)});

            // Adds the links bar after the other three, following the Build order in InitTool.
            this.barManager.Bars.Add(LinkBar);
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
      this.CmdInsertPicture,
      this.CmdInsertBookmark,
      this.CmdInsertHyperlink});

            // Only the three items shown on the links bar are registered with the controller here.
            this.richEditBarController.BarItems.Add(this.CmdInsertPicture);
            this.richEditBarController.BarItems.Add(this.CmdInsertBookmark);
            this.richEditBarController.BarItems.Add(this.CmdInsertHyperlink);
        }

        /// <summary>
        /// Returns the editor's current RTF markup, turned into bytes by IkText.GetBytes; a Txt
        /// gives the editor's plain text, and an Mht, as there is no HTML editor, its stored page
        /// unchanged. Any exception from reading or converting the text is swallowed and null is
        /// returned. Callers must treat null as failure, not as an empty document.
        /// </summary>
        public override byte[] GetData()
        {
            // Everything from reading ModelObj through the byte conversion is inside the try. A
            // null ModelObj before Init, a read failure or a conversion error therefore all end in
            // the catch.
            try
            {
                var type = ModelObj.Option.ItemType;
                // The item type picks the source. A Txt gives editor.Text, so any formatting
                // applied in the editor is dropped. An Mht re-reads the stored text, returning the
                // whole MIME text rather than the HTML page the editor shows. Every other type
                // gives the editor's RTF.
                var txt = type == IkItemType.Ids.Txt ? editor.Text
                    : type == IkItemType.Ids.Mht ? ModelObj.ReadTextData() : editor.RtfText;
                // The same IkText.GetBytes call turns text into bytes in MhtPage, so the two
                // directions share one conversion.
                return IkText.GetBytes(txt);
            }
            catch
            {
                // The exception is discarded with no logging.
                return null;
            }
        }

        /// <summary>
        /// The page of an Mht: the HTML body of its MIME message. Text that is no MIME message, or
        /// has no HTML body, is the page.
        /// </summary>
        private static string MhtPage(string mht)
        {
            // Only FormatException is caught here. Any other exception from the conversion or from
            // MimeKit propagates into Init.
            try
            {
                // The text is converted to bytes, wrapped in a MemoryStream and parsed by MimeKit
                // as a complete MIME message.
                MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(new System.IO.MemoryStream(IkText.GetBytes(mht)));
                // HtmlBody is null when the message has no HTML part, and the whole input text is
                // then shown instead.
                return message.HtmlBody ?? mht;
            }
            catch (FormatException)
            {
                // Text that MimeKit cannot parse as a message is handed to the editor's HtmlText
                // unchanged.
                return mht;
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// InitializeComponent subscribes this handler. Every change to the editor's RTF, whether
        /// typed or assigned in code, goes through ProcessTextChanged in the base class.
        /// </summary>
        private void editor_RtfTextChanged(object sender, EventArgs e)
        {
            ProcessTextChanged();
        }

        /// <summary>
        /// Cancels a bar shortcut unless the editor has focus. With focus on a toolbar combo, for
        /// example, Ctrl+Z does not run the editor's undo.
        /// </summary>
        private void barManager_ShortcutItemClick(object sender, DevExpress.XtraBars.ShortcutItemClickEventArgs e)
        {
            e.Cancel = !editor.Focused;
        }
        #endregion

        #region UI

        /// <summary>
        /// The bar manager is created with this container, so disposing the container in Dispose
        /// also disposes the manager.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The editor fills the form, and every bar, the controller and the font-size combo act on
        /// it.
        /// </summary>
        private DevExpress.XtraRichEdit.RichEditControl editor;
        private DevExpress.XtraBars.BarManager barManager;
        private RichEditBarController richEditBarController;
        /// <summary>
        /// The four dock controls surround the editor, and the manager places its bars on them; all
        /// four bars here go on the top one.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// Disposes the component container, which holds the bar manager. The controls in Controls,
        /// the editor included, are disposed through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the editor to the Simple view with no border and no caret while read-only, and
        /// makes barManager its menu manager. The manager is bound to this form and the controller
        /// to the editor. The editor is added to Controls before the dock controls, so WinForms
        /// docks the four edges first and the Fill-docked editor takes the space left over.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            editor = new DevExpress.XtraRichEdit.RichEditControl();
            barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            richEditBarController = new RichEditBarController();
            ((ISupportInitialize)(barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(richEditBarController)).BeginInit();
            SuspendLayout();
            // 
            // editor
            // 
            editor.ActiveViewType = RichEditViewType.Simple;
            editor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            editor.Dock = System.Windows.Forms.DockStyle.Fill;
            editor.EnableToolTips = true;
            editor.Location = new System.Drawing.Point(0, 0);
            editor.MenuManager = barManager;
            editor.Name = "editor";
            editor.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            editor.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            editor.Options.MailMerge.KeepLastParagraph = false;
            editor.Options.Printing.PrintPreviewFormKind = PrintPreviewFormKind.Bars;
            editor.ShowCaretInReadOnly = false;
            editor.Size = new System.Drawing.Size(695, 352);
            editor.TabIndex = 0;
            this.editor.RtfTextChanged += new System.EventHandler(this.editor_RtfTextChanged);
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MaxItemId = 242;
            barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(barManager_ShortcutItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(695, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 352);
            barDockControlBottom.Size = new System.Drawing.Size(695, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 352);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(695, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 352);
            // 
            // richEditBarController
            // 
            richEditBarController.Control = editor;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(695, 352);
            Controls.Add(this.editor);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "frmRtf";
            Text = "Form1";
            ((ISupportInitialize)(barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(richEditBarController)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
