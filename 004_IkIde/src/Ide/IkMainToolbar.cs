/*
 * Builds and manages the DevExpress toolbars of the IDE's main window: five bars whose commands
 * act on a private RichEditControl, and one PDF bar whose commands act on a hidden PdfViewer. All
 * bars and items are registered with the BarManager passed to the constructor. The constructor
 * creates the two command controllers and binds them to their target controls. InitTool must then
 * run once to build the six bars, because SetAllBarVisible and SetAllBarEnable use the bar
 * properties that only InitTool fills. Each builder follows the same sequence: open a batch on the
 * manager and the controller, create items with manager ids, create a hidden top-docked bar and
 * link the items, add the bar and items to the manager, register the items with the controller,
 * then close the batch.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPdfViewer.Bars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.UI;
using IkBarButtonItem = DevExpress.XtraBars.BarButtonItem;


//本类主要写工具条按钮代码

namespace IkIde.Ide
{
    /// <summary>
    /// 定义整个工具条管理资源
    /// </summary>
    public class IkMainToolbar
    {
        /// <summary>
        /// Created when the field is initialized, before the constructor body runs, so the
        /// constructor can bind RichEditController to it. The four rich-text bars and the font size
        /// editor also use it as their target. Every rich-text command built here therefore edits
        /// this one control, not a control supplied by the caller.
        /// </summary>
        private RichEditControl _defaultRichEdit = new RichEditControl();

        #region 富文本工具条图标字体条公共资源
        /// <summary>
        /// In-place editor for the font name item. It is created and given a combo button in
        /// BuildFontBar, then added to BarManager.RepositoryItems so the manager owns it with the
        /// other editors.
        /// </summary>
        private RepositoryItemFontEdit _repFontEdit;                                //字体名称控件
        /// <summary>
        /// In-place editor for the font size item. Unlike the font name editor, it is also bound to
        /// _defaultRichEdit in BuildFontBar.
        /// </summary>
        private RepositoryItemRichEditFontSizeEdit _repFontSizeEdit;                //字体大小控件
        /// <summary>
        /// The four text case items are private. Users reach them only through the dropdown menu of
        /// CmdChangeTextCase, although BuildFontBar still adds them to the manager's items and to
        /// the rich-edit controller like every other font item.
        /// </summary>
        private MakeTextUpperCaseItem _makeTextUpperCase;
        private MakeTextLowerCaseItem _makeTextLowerCase;
        private CapitalizeEachWordCaseItem _capitalizeEachWordCase;
        private ToggleTextCaseItem _toggleTextCase;
        #endregion

        /// <summary>
        /// Supplied by the caller and stored unchanged. Every builder takes item ids from it and
        /// adds its bar, items and editors to its collections. It also becomes the PdfViewer's
        /// MenuManager, so it must be non-null before InitTool runs.
        /// </summary>
        public BarManager BarManager { get; set; }                                      //管理器
        public List<Bar> Toolbars { get; set; }                                         //工具条列表
        /// <summary>
        /// Command controller for every item created in the edit, paragraph, font, link and browser
        /// builders. Its Control is set once in the constructor to _defaultRichEdit, so registering
        /// an item here ties that item's command to that control.
        /// </summary>
        private RichEditBarController RichEditController { get; set; }                  //富文本命令控制器
        /// <summary>
        /// Command controller for the PDF items. It targets PdfViewerControl, and BuildPdfCommonBar
        /// registers all twenty-one PDF items with it.
        /// </summary>
        private PdfBarController PdfBarController { get; set; }                         //Pdf命令控制器
        /// <summary>
        /// Hidden viewer created in the constructor. It is the target of both PdfBarController and
        /// PdfCommonBar, so PDF commands act on it even though this class never places it in a
        /// container or makes it visible.
        /// </summary>
        private PdfViewer PdfViewerControl { get; set; }                                //Pdf查看控件



        #region 富文本工具条按钮声明
        /// <summary>
        /// Null until BuildEditBar runs from InitTool. The same holds for every bar and item
        /// property below, so any caller reading them before InitTool gets null.
        /// </summary>
        public EditingBar EditBar { get; set; }                                         //编辑命令条
        public UndoItem CmdUndo { get; set; }                                           //撤销
        public RedoItem CmdRedo { get; set; }                                           //重做
        public PasteItem CmdPaste { get; set; }                                         //粘贴
        public CutItem CmdCut { get; set; }                                             //剪切
        public CopyItem CmdCopy { get; set; }                                           //复制
        public PasteSpecialItem CmdPasteSpecial { get; set; }                           //粘贴特性
        public FindItem CmdFind { get; set; }                                           //查找
        public ReplaceItem CmdReplace { get; set; }                                     //替换
        public QuickPrintItem CmdQuickPrint { get; set; }                               //图标_快速打印
        public PrintPreviewItem CmdPrintPreview { get; set; }                           //图标_打印预览

        public ParagraphBar ParagraphBar { get; set; }                                  //段落条
        public ToggleBulletedListItem CmdToggleBulleted { get; set; }                   //项符号
        public ToggleNumberingListItem CmdToggleNumbering { get; set; }                 //编号符号
        public ToggleMultiLevelListItem CmdToggleMultiLevel { get; set; }               //多级符号
        public DecreaseIndentItem CmdDecreaseIndent { get; set; }                       //减少缩进
        public IncreaseIndentItem CmdIncreaseIndent { get; set; }                       //增加缩进
        public ToggleParagraphAlignmentLeftItem CmdToggleParagraphAlignmentLeft { get; set; }
        public ToggleParagraphAlignmentCenterItem CmdToggleParagraphAlignmentCenter { get; set; }
        public ToggleParagraphAlignmentRightItem CmdToggleParagraphAlignmentRight { get; set; }
        public ToggleParagraphAlignmentJustifyItem CmdToggleParagraphAlignmentJustify { get; set; }
        public ToggleShowWhitespaceItem CmdToggleShowWhitespace { get; set; }           //显示特殊符号
        /// <summary>
        /// Dropdown item. BuildParagraphBar fills its menu with the eight spacing items declared
        /// next, and those eight appear only in that menu, not directly on ParagraphBar.
        /// </summary>
        public ChangeParagraphLineSpacingItem CmdChangeParagraphLineSpacing { get; set; }
        public SetSingleParagraphSpacingItem CmdSetSingleParagraphSpacing { get; set; }
        public SetSesquialteralParagraphSpacingItem CmdSetSesquialteralParagraphSpacing { get; set; }
        public SetDoubleParagraphSpacingItem CmdSetDoubleParagraphSpacing { get; set; }
        public ShowLineSpacingFormItem CmdShowLineSpacingForm { get; set; }             //显示行距对话框
        public AddSpacingBeforeParagraphItem CmdAddSpacingBeforeParagraph { get; set; } //加段前空白
        public RemoveSpacingBeforeParagraphItem CmdRemoveSpacingBeforeParagraph { get; set; }//减段前空白
        public AddSpacingAfterParagraphItem CmdAddSpacingAfterParagraph { get; set; }   //加段后空白
        public RemoveSpacingAfterParagraphItem CmdRemoveSpacingAfterParagraph { get; set; }//减段后空白
        public ChangeParagraphBackColorItem CmdChangeParagraphBackColor { get; set; }   //改变段落背景色
        public ShowParagraphFormItem CmdShowParagraphForm { get; set; }                 //显示段落对话框

        public FontBar FontBar { get; set; }                                            //字体条
        public ChangeFontNameItem CmdChangeFontName { get; set; }                       //改变字体名
        public ChangeFontSizeItem CmdChangeFontSize { get; set; }                       //改变字体大小
        public FontSizeIncreaseItem CmdFontSizeIncrease { get; set; }                   //增大字体大小
        public FontSizeDecreaseItem CmdFontSizeDecrease { get; set; }                   //减小字体大小
        public ToggleFontBoldItem CmdToggleFontBold { get; set; }                       //加粗
        public ToggleFontItalicItem CmdToggleFontItalic { get; set; }                   //斜体
        public ToggleFontUnderlineItem CmdToggleFontUnderline { get; set; }             //下划线
        public ToggleFontDoubleUnderlineItem CmdToggleFontDoubleUnderline { get; set; } //双下划线
        public ToggleFontStrikeoutItem CmdToggleFontStrikeout { get; set; }             //删除线
        public ToggleFontDoubleStrikeoutItem CmdToggleFontDoubleStrikeout { get; set; } //双删除线
        public ToggleFontSuperscriptItem CmdToggleFontSuperscript { get; set; }         //上标
        public ToggleFontSubscriptItem CmdToggleFontSubscript { get; set; }             //下标
        public ChangeFontColorItem CmdChangeFontColor { get; set; }                     //改变字体颜色
        public ChangeFontBackColorItem CmdChangeFontBackColor { get; set; }             //改变字体背景颜色
        /// <summary>
        /// Dropdown item whose menu holds the four private case items: upper, lower, capitalize
        /// each word, and toggle.
        /// </summary>
        public ChangeTextCaseItem CmdChangeTextCase { get; set; }                       //改变字符大小写
        public ClearFormattingItem CmdClearFormatting { get; set; }                     //清除格式
        public ShowFontFormItem CmdShowFontForm { get; set; }                           //显示字体窗口

        /// <summary>
        /// Despite its name, this bar holds picture, spelling, language, bookmark and hyperlink
        /// commands; see BuildLinkBar.
        /// </summary>
        public LinksBar LinkBar { get; set; }                                           //插入对象条
        public InsertPictureItem CmdInsertPicture { get; set; }                         //插入图片
        public InsertFloatingPictureItem CmdInsertFloatingPicture { get; set; }         //插入浮动图片
        public CheckSpellingItem CmdCheckSpelling { get; set; }                         //拼写检查
        public ChangeLanguageItem CmdChangeLanguage { get; set; }                       //改变语言
        public InsertBookmarkItem CmdInsertBookmark { get; set; }                       //插入书签
        public InsertHyperlinkItem CmdInsertHyperlink { get; set; }                     //插入超链接

        /// <summary>
        /// A plain DevExpress Bar. No Control is assigned to it, so its three buttons carry only a
        /// caption, an image index and a name from BuildBrowserBar.
        /// </summary>
        public Bar BrowserBar { get; set; }                                             //浏览器命令条
        /// <summary>
        /// The alias IkBarButtonItem names the same DevExpress.XtraBars.BarButtonItem type, so
        /// these three properties share one type even though they are spelled differently.
        /// </summary>
        public BarButtonItem CmdBackwardWebPage { get; set; }                           //返回
        public BarButtonItem CmdForwardWebPage { get; set; }                            //转向

        public IkBarButtonItem CmdRefreshWebPage { get; set; }                          //刷新


        /// <summary>
        /// Built last by InitTool, and bound to PdfViewerControl rather than to _defaultRichEdit.
        /// </summary>
        public PdfCommandBar PdfCommonBar { get; set; }                                 //Pdf命令条
        public PdfFilePrintBarItem CmdPdfFilePrint { get; set; }                        //Pdf打印
        public PdfPreviousPageBarItem CmdPdfPreviousPage { get; set; }                  //Pdf上一页
        public PdfNextPageBarItem CmdPdfNextPage { get; set; }                          //Pdf下一页
        public PdfFindTextBarItem CmdPdfFindText { get; set; }                          //Pdf查找文本
        public PdfZoomOutBarItem CmdPdfZoomOut { get; set; }                            //Pdf缩小
        public PdfZoomInBarItem CmdPdfZoomIn { get; set; }                              //Pdf放大
        /// <summary>
        /// Dropdown holding the ten fixed zoom check items and the four zoom mode check items
        /// declared below. Those fourteen items appear only inside this menu.
        /// </summary>
        public PdfExactZoomListBarSubItem SubItemPdfExactZoomList { get; set; }         //Pdf精确缩放列表
        public PdfZoom10CheckItem CmdPdfZoom10Check { get; set; }
        public PdfZoom25CheckItem CmdPdfZoom25Check { get; set; }
        public PdfZoom50CheckItem CmdPdfZoom50Check { get; set; }
        public PdfZoom75CheckItem CmdPdfZoom75Check { get; set; }
        public PdfZoom100CheckItem CmdPdfZoom100Check { get; set; }
        public PdfZoom125CheckItem CmdPdfZoom125Check { get; set; }
        public PdfZoom150CheckItem CmdPdfZoom150Check { get; set; }
        public PdfZoom200CheckItem CmdPdfZoom200Check { get; set; }
        public PdfZoom400CheckItem CmdPdfZoom400Check { get; set; }
        public PdfZoom500CheckItem CmdPdfZoom500Check { get; set; }
        public PdfSetActualSizeZoomModeCheckItem CmdPdfSetActualSizeZoomModeCheck { get; set; }//Pdf显示大小
        public PdfSetPageLevelZoomModeCheckItem CmdPdfSetPageLevelZoomModeCheck { get; set; }//Pdf页码级缩放
        public PdfSetFitWidthZoomModeCheckItem CmdPdfSetFitWidthZoomModeCheck { get; set; }//Pdf填充宽度
        public PdfSetFitVisibleZoomModeCheckItem CmdPdfSetFitVisibleZoomModeCheck { get; set; }//Pdf填充可见区

        #endregion

        #region 文档文件命令
       
        private FileNewItem CmdNewDoc { get; set; }                                     //图标_新建文档      
        private FileOpenItem CmdOpenDoc { get; set; }                                   //图标_打开文档
        private FileSaveItem CmdSave { get; set; }                                      //图标_保存
        private FileSaveAsItem CmdSaveAs { get; set; }                                  //图标_另保存
        private PrintItem CmdPrint { get; set; } 
        #endregion


        


       

        /// <summary>
        /// Creates only the controllers and their target controls, not any bar. barManager is
        /// stored without a check, and InitTool later calls GetNewItemId and other members on it,
        /// so a null manager makes InitTool throw.
        /// </summary>
        public IkMainToolbar(BarManager barManager)
        {
            this.BarManager = barManager;
            this.Toolbars = new List<Bar>();
            //**********************************************************************
            // RichEdit相关初始化
            //命令控制
            RichEditController = new RichEditBarController();
            // Binds the controller before any item exists. Items that the builders later add to
            // RichEditController.BarItems then run their commands against _defaultRichEdit.
            RichEditController.Control = _defaultRichEdit;
            //**********************************************************************

            //**********************************************************************
            //Pdf相关初始化

            //查看控件
            PdfViewerControl = new PdfViewer();
            // Makes the viewer's own menus use the same bar manager as the toolbars.
            PdfViewerControl.MenuManager = BarManager;
            // The viewer is named but stays invisible. Nothing in this class adds it to a form.
            PdfViewerControl.Name = "DefaultViewer";
            PdfViewerControl.Visible = false;

            //命令控制
            PdfBarController = new PdfBarController();
            // Binds the PDF controller to the hidden viewer. BuildPdfCommonBar assigns the same
            // viewer again before creating the bar.
            PdfBarController.Control = PdfViewerControl;
            //**********************************************************************
        }

        /// <summary>
        /// Builds the six main toolbars; each starts hidden.
        /// </summary>
        public void InitTool()
        {
            // The builders are independent of one another. The order only decides which items
            // receive the earlier manager ids. Calling InitTool a second time builds a second set
            // of bars and items in the manager and overwrites every property with the new ones.
            BuildEditBar();
            BuildParagraphBar();
            BuildFontBar();
            BuildLinkBar();
            BuildBrowserBar();
            BuildPdfCommonBar();
        }

        #region 编辑工具条
        /// <summary>
        /// Builds the undo, redo, clipboard and find toolbar for _defaultRichEdit. Only the eight
        /// items that are linked to the bar are added to the manager and registered with the
        /// controller.
        /// </summary>
        private void BuildEditBar()
        {
            // Opening both batches here and closing them at the end lets all the additions below
            // be applied together, rather than one at a time.
            BarManager.BeginInit();
            RichEditController.BeginInit();

            CmdUndo = new UndoItem();
            // Each item takes a new id from the manager, so no two items across the six builders
            // share an id.
            CmdUndo.Id = BarManager.GetNewItemId();
            // The edit items' names carry a "CmdDoc" prefix; the other builders use plain "Cmd"
            // names.
            CmdUndo.Name = "CmdDocUndo";

            CmdRedo = new RedoItem();
            CmdRedo.Id = BarManager.GetNewItemId();
            CmdRedo.Name = "CmdDocRedo";

            CmdPaste = new PasteItem();
            CmdPaste.Id = BarManager.GetNewItemId();
            CmdPaste.Name = "CmdDocPaste";

            CmdCut = new CutItem();
            CmdCut.Id = BarManager.GetNewItemId();
            CmdCut.Name = "CmdDocCut";

            CmdCopy = new CopyItem();
            CmdCopy.Id = BarManager.GetNewItemId();
            CmdCopy.Name = "CmdDocCopy";

            CmdPasteSpecial = new PasteSpecialItem();
            CmdPasteSpecial.Id = BarManager.GetNewItemId();
            CmdPasteSpecial.Name = "CmdDocPasteSpecial";

            CmdFind = new FindItem();
            CmdFind.Id = BarManager.GetNewItemId();
            CmdFind.Name = "CmdDocFind";

            CmdReplace = new ReplaceItem();
            CmdReplace.Id = BarManager.GetNewItemId();
            CmdReplace.Name = "CmdDocReplace";


            CmdQuickPrint = new QuickPrintItem();
            CmdQuickPrint.Id = BarManager.GetNewItemId();
            CmdQuickPrint.Name = "CmdDocQuickPrint";


            CmdPrintPreview = new PrintPreviewItem();
            CmdPrintPreview.Id = BarManager.GetNewItemId();
            CmdPrintPreview.Name = "CmdDocPrintPreview";

            // A rich-edit EditingBar. Its Control is set below, so it targets the same control as
            // RichEditController.
            EditBar = new DevExpress.XtraRichEdit.UI.EditingBar();
            // Every bar starts hidden. SetAllBarVisible, or code that sets Visible directly,
            // decides when it appears.
            EditBar.Visible = false;            
            EditBar.BarName = "DocEditingBar";
            // Points the bar at the same control as the controller, so the bar and its items act
            // on _defaultRichEdit.
            EditBar.Control = _defaultRichEdit;            
            // All six bars ask for the same top slot, column 0 and row 0. When several are shown
            // at once, the manager arranges them within the top dock.
            EditBar.DockCol = 0;
            EditBar.DockRow = 0;
            EditBar.DockStyle = BarDockStyle.Top;
            // The bar can collapse. With quick customization off and customization disabled, users
            // cannot add, remove or rearrange its items at run time.
            EditBar.OptionsBar.AllowCollapse = true;
            EditBar.OptionsBar.AllowQuickCustomization = false;
            EditBar.OptionsBar.DisableCustomization = true;
            // The true argument starts a new group, which draws a separator before that item. The
            // bar therefore reads Undo Redo | Cut Copy Paste PasteSpecial | Find Replace.
            EditBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {              
               new LinkPersistInfo(CmdUndo),
               new LinkPersistInfo(CmdRedo),
               new LinkPersistInfo(CmdCut, true),
               new LinkPersistInfo(CmdCopy),
               new LinkPersistInfo(CmdPaste),
               new LinkPersistInfo(CmdPasteSpecial),
               new LinkPersistInfo(CmdFind, true),
               new LinkPersistInfo(CmdReplace)});

            // Adding the bar to the manager is what lets it be docked and shown.
            BarManager.Bars.Add(EditBar);

            // The links above point at these items, and the manager must own them. The array lists
            // the same eight items that were linked.
            BarManager.Items.AddRange(new BarItem[] {
                CmdUndo,
                CmdRedo,
                CmdCut,
                CmdCopy,
                CmdPaste,
                CmdPasteSpecial,
                CmdFind,
                CmdReplace});

            // Registering each item with the controller connects its command to _defaultRichEdit.
            // An item left out would appear on the bar but be tied to no control.
            RichEditController.BarItems.Add(CmdUndo);
            RichEditController.BarItems.Add(CmdRedo);
            RichEditController.BarItems.Add(CmdCut);
            RichEditController.BarItems.Add(CmdCopy);
            RichEditController.BarItems.Add(CmdPaste);
            RichEditController.BarItems.Add(CmdPasteSpecial);
            RichEditController.BarItems.Add(CmdFind);
            RichEditController.BarItems.Add(CmdReplace);
            // Closes the manager batch first and the controller batch second. Every builder keeps
            // this order.
            BarManager.EndInit();
            RichEditController.EndInit();
        }
        #endregion

        #region 段落工具条
        /// <summary>
        /// Builds the paragraph toolbar. It has thirteen top-level items, and the line spacing
        /// dropdown holds eight more, so twenty-one items go to the manager and the controller.
        /// </summary>
        private void BuildParagraphBar()
        {
            BarManager.BeginInit();
            RichEditController.BeginInit();

            CmdToggleBulleted = new ToggleBulletedListItem();
            CmdToggleBulleted.Id = BarManager.GetNewItemId();
            CmdToggleBulleted.Name = "CmdToggleBulletedListItem";


            CmdToggleNumbering = new ToggleNumberingListItem();
            CmdToggleNumbering.Id = BarManager.GetNewItemId();
            CmdToggleNumbering.Name = "CmdToggleNumbering";

            CmdToggleMultiLevel = new ToggleMultiLevelListItem();
            CmdToggleMultiLevel.Id = BarManager.GetNewItemId();
            CmdToggleMultiLevel.Name = "CmdToggleMultiLevel";


            CmdDecreaseIndent = new DecreaseIndentItem();
            CmdDecreaseIndent.Id = BarManager.GetNewItemId();
            CmdDecreaseIndent.Name = "CmdDecreaseIndent";


            CmdIncreaseIndent = new IncreaseIndentItem();
            CmdIncreaseIndent.Id = BarManager.GetNewItemId();
            CmdIncreaseIndent.Name = "CmdIncreaseIndent";


            CmdToggleParagraphAlignmentLeft = new ToggleParagraphAlignmentLeftItem();
            CmdToggleParagraphAlignmentLeft.Id = BarManager.GetNewItemId();
            CmdToggleParagraphAlignmentLeft.Name = "CmdToggleParagraphAlignmentLeft";

            CmdToggleParagraphAlignmentCenter = new ToggleParagraphAlignmentCenterItem();
            CmdToggleParagraphAlignmentCenter.Id = BarManager.GetNewItemId();
            CmdToggleParagraphAlignmentCenter.Name = "CmdToggleParagraphAlignmentCenter";

            CmdToggleParagraphAlignmentRight = new ToggleParagraphAlignmentRightItem();
            CmdToggleParagraphAlignmentRight.Id = BarManager.GetNewItemId();
            CmdToggleParagraphAlignmentRight.Name = "CmdToggleParagraphAlignmentRight";

            CmdToggleParagraphAlignmentJustify = new ToggleParagraphAlignmentJustifyItem();
            CmdToggleParagraphAlignmentJustify.Id = BarManager.GetNewItemId();
            CmdToggleParagraphAlignmentJustify.Name = "CmdToggleParagraphAlignmentJustify";

            CmdToggleShowWhitespace = new ToggleShowWhitespaceItem();
            CmdToggleShowWhitespace.Id = BarManager.GetNewItemId();
            CmdToggleShowWhitespace.Name = "CmdToggleShowWhitespace";

            CmdChangeParagraphLineSpacing = new ChangeParagraphLineSpacingItem();
            CmdChangeParagraphLineSpacing.Id = BarManager.GetNewItemId();
            CmdChangeParagraphLineSpacing.Name = "CmdChangeParagraphLineSpacing";

            CmdSetSingleParagraphSpacing = new SetSingleParagraphSpacingItem();
            CmdSetSingleParagraphSpacing.Id = BarManager.GetNewItemId();
            CmdSetSingleParagraphSpacing.Name = "CmdSetSingleParagraphSpacing";

            CmdSetSesquialteralParagraphSpacing = new SetSesquialteralParagraphSpacingItem();
            CmdSetSesquialteralParagraphSpacing.Id = BarManager.GetNewItemId();
            CmdSetSesquialteralParagraphSpacing.Name = "CmdSetSesquialteralParagraphSpacing";


            CmdSetDoubleParagraphSpacing = new SetDoubleParagraphSpacingItem();
            CmdSetDoubleParagraphSpacing.Id = BarManager.GetNewItemId();
            CmdSetDoubleParagraphSpacing.Name = "CmdSetDoubleParagraphSpacing";


            CmdShowLineSpacingForm = new ShowLineSpacingFormItem();
            CmdShowLineSpacingForm.Id = BarManager.GetNewItemId();
            CmdShowLineSpacingForm.Name = "CmdShowLineSpacingForm";

            CmdAddSpacingBeforeParagraph = new AddSpacingBeforeParagraphItem();
            CmdAddSpacingBeforeParagraph.Id = BarManager.GetNewItemId();
            CmdAddSpacingBeforeParagraph.Name = "CmdAddSpacingBeforeParagraph";


            CmdRemoveSpacingBeforeParagraph = new RemoveSpacingBeforeParagraphItem();
            CmdRemoveSpacingBeforeParagraph.Id = BarManager.GetNewItemId();
            CmdRemoveSpacingBeforeParagraph.Name = "CmdRemoveSpacingBeforeParagraph";


            CmdAddSpacingAfterParagraph = new AddSpacingAfterParagraphItem();
            CmdAddSpacingAfterParagraph.Id = BarManager.GetNewItemId();
            CmdAddSpacingAfterParagraph.Name = "CmdAddSpacingAfterParagraph";


            CmdRemoveSpacingAfterParagraph = new RemoveSpacingAfterParagraphItem();
            CmdRemoveSpacingAfterParagraph.Id = BarManager.GetNewItemId();
            CmdRemoveSpacingAfterParagraph.Name = "CmdRemoveSpacingAfterParagraph";


            CmdChangeParagraphBackColor = new ChangeParagraphBackColorItem();
            CmdChangeParagraphBackColor.Id = BarManager.GetNewItemId();
            CmdChangeParagraphBackColor.Name = "CmdChangeParagraphBackColor";

            CmdShowParagraphForm = new ShowParagraphFormItem();
            CmdShowParagraphForm.Id = BarManager.GetNewItemId();
            CmdShowParagraphForm.Name = "CmdShowParagraphForm";


            // A rich-edit ParagraphBar, configured the same way as EditBar: hidden, docked in the
            // shared top slot, and with customization disabled.
            ParagraphBar = new DevExpress.XtraRichEdit.UI.ParagraphBar();
            ParagraphBar.Visible = false;            
            ParagraphBar.BarName = "DocParagraphBar";
            ParagraphBar.Control = _defaultRichEdit;            
            ParagraphBar.DockCol = 0;
            ParagraphBar.DockRow = 0;
            ParagraphBar.DockStyle = BarDockStyle.Top;
            ParagraphBar.OptionsBar.AllowCollapse = true;
            ParagraphBar.OptionsBar.AllowQuickCustomization = false;
            ParagraphBar.OptionsBar.DisableCustomization = true;
            // No group flags are passed, so these thirteen items appear in a row without
            // separators, from the list buttons through alignment and spacing to the paragraph
            // dialog.
            ParagraphBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(CmdToggleBulleted),
               new LinkPersistInfo(CmdToggleNumbering),
               new LinkPersistInfo(CmdToggleMultiLevel),
               new LinkPersistInfo(CmdDecreaseIndent),
               new LinkPersistInfo(CmdIncreaseIndent),
               new LinkPersistInfo(CmdToggleParagraphAlignmentLeft),
               new LinkPersistInfo(CmdToggleParagraphAlignmentCenter),
               new LinkPersistInfo(CmdToggleParagraphAlignmentRight),
               new LinkPersistInfo(CmdToggleParagraphAlignmentJustify),
               new LinkPersistInfo(CmdToggleShowWhitespace),
               new LinkPersistInfo(CmdChangeParagraphLineSpacing),
               new LinkPersistInfo(CmdChangeParagraphBackColor),
               new LinkPersistInfo(CmdShowParagraphForm)});
            // Fills the line spacing dropdown. Its eight entries are single, one and a half and
            // double spacing, the spacing dialog, and add or remove space before and after the
            // paragraph. They are linked only here.
            CmdChangeParagraphLineSpacing.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(CmdSetSingleParagraphSpacing),
               new LinkPersistInfo(CmdSetSesquialteralParagraphSpacing),
               new LinkPersistInfo(CmdSetDoubleParagraphSpacing),
               new LinkPersistInfo(CmdShowLineSpacingForm),
               new LinkPersistInfo(CmdAddSpacingBeforeParagraph),
               new LinkPersistInfo(CmdRemoveSpacingBeforeParagraph),
               new LinkPersistInfo(CmdAddSpacingAfterParagraph),
               new LinkPersistInfo(CmdRemoveSpacingAfterParagraph)
            });

            BarManager.Bars.Add(ParagraphBar);

            // Twenty-one items: the thirteen on the bar plus the eight in the dropdown. Items that
            // appear only in a menu must still be owned by the manager.
            BarManager.Items.AddRange(new BarItem[] {
                CmdToggleBulleted,
                CmdToggleNumbering,
                CmdToggleMultiLevel,
                CmdDecreaseIndent,
                CmdIncreaseIndent,
                CmdToggleParagraphAlignmentLeft,
                CmdToggleParagraphAlignmentCenter,
                CmdToggleParagraphAlignmentRight,
                CmdToggleParagraphAlignmentJustify,
                CmdToggleShowWhitespace,
                CmdChangeParagraphLineSpacing,
                CmdSetSingleParagraphSpacing,
                CmdSetSesquialteralParagraphSpacing,
                CmdSetDoubleParagraphSpacing,
                CmdShowLineSpacingForm,
                CmdAddSpacingBeforeParagraph,
                CmdRemoveSpacingBeforeParagraph,
                CmdAddSpacingAfterParagraph,
                CmdRemoveSpacingAfterParagraph,
                CmdChangeParagraphBackColor,
                CmdShowParagraphForm});

            // Sub-items are registered too, so every spacing command in the dropdown also acts on
            // _defaultRichEdit.
            RichEditController.BarItems.Add(CmdToggleBulleted);
            RichEditController.BarItems.Add(CmdToggleNumbering);
            RichEditController.BarItems.Add(CmdToggleMultiLevel);
            RichEditController.BarItems.Add(CmdDecreaseIndent);
            RichEditController.BarItems.Add(CmdIncreaseIndent);
            RichEditController.BarItems.Add(CmdToggleParagraphAlignmentLeft);
            RichEditController.BarItems.Add(CmdToggleParagraphAlignmentCenter);
            RichEditController.BarItems.Add(CmdToggleParagraphAlignmentRight);
            RichEditController.BarItems.Add(CmdToggleParagraphAlignmentJustify);
            RichEditController.BarItems.Add(CmdToggleShowWhitespace);
            RichEditController.BarItems.Add(CmdChangeParagraphLineSpacing);
            RichEditController.BarItems.Add(CmdSetSingleParagraphSpacing);
            RichEditController.BarItems.Add(CmdSetSesquialteralParagraphSpacing);
            RichEditController.BarItems.Add(CmdSetDoubleParagraphSpacing);
            RichEditController.BarItems.Add(CmdShowLineSpacingForm);
            RichEditController.BarItems.Add(CmdAddSpacingBeforeParagraph);
            RichEditController.BarItems.Add(CmdRemoveSpacingBeforeParagraph);
            RichEditController.BarItems.Add(CmdAddSpacingAfterParagraph);
            RichEditController.BarItems.Add(CmdRemoveSpacingAfterParagraph);
            RichEditController.BarItems.Add(CmdChangeParagraphBackColor);
            RichEditController.BarItems.Add(CmdShowParagraphForm);

            BarManager.EndInit();
            RichEditController.EndInit();
        }
        #endregion

        #region 字体工具条
        /// <summary>
        /// Builds the font toolbar. It has seventeen top-level items, four case items inside the
        /// text case dropdown, and two in-place editors for font name and size.
        /// </summary>
        private void BuildFontBar()
        {
            BarManager.BeginInit();
            RichEditController.BeginInit();

            CmdChangeFontName = new ChangeFontNameItem();
            CmdChangeFontName.Id = BarManager.GetNewItemId();
            CmdChangeFontName.Name = "CmdChangeFontName";


            CmdChangeFontSize = new ChangeFontSizeItem();
            CmdChangeFontSize.Id = BarManager.GetNewItemId();
            CmdChangeFontSize.Name = "CmdChangeFontSize";

            CmdFontSizeIncrease = new FontSizeIncreaseItem();
            CmdFontSizeIncrease.Id = BarManager.GetNewItemId();
            CmdFontSizeIncrease.Name = "CmdFontSizeIncrease";


            CmdFontSizeDecrease = new FontSizeDecreaseItem();
            CmdFontSizeDecrease.Id = BarManager.GetNewItemId();
            CmdFontSizeDecrease.Name = "CmdFontSizeDecrease";


            CmdToggleFontBold = new ToggleFontBoldItem();
            CmdToggleFontBold.Id = BarManager.GetNewItemId();
            CmdToggleFontBold.Name = "CmdToggleFontBold";


            CmdToggleFontItalic = new ToggleFontItalicItem();
            CmdToggleFontItalic.Id = BarManager.GetNewItemId();
            CmdToggleFontItalic.Name = "CmdToggleFontItalic";


            CmdToggleFontUnderline = new ToggleFontUnderlineItem();
            CmdToggleFontUnderline.Id = BarManager.GetNewItemId();
            CmdToggleFontUnderline.Name = "CmdToggleFontUnderline";


            CmdToggleFontDoubleUnderline = new ToggleFontDoubleUnderlineItem();
            CmdToggleFontDoubleUnderline.Id = BarManager.GetNewItemId();
            CmdToggleFontDoubleUnderline.Name = "CmdToggleFontDoubleUnderline";


            CmdToggleFontStrikeout = new ToggleFontStrikeoutItem();
            CmdToggleFontStrikeout.Id = BarManager.GetNewItemId();
            CmdToggleFontStrikeout.Name = "CmdToggleFontStrikeout";


            CmdToggleFontDoubleStrikeout = new ToggleFontDoubleStrikeoutItem();
            CmdToggleFontDoubleStrikeout.Id = BarManager.GetNewItemId();
            CmdToggleFontDoubleStrikeout.Name = "CmdToggleFontDoubleStrikeout";


            CmdToggleFontSuperscript = new ToggleFontSuperscriptItem();
            CmdToggleFontSuperscript.Id = BarManager.GetNewItemId();
            CmdToggleFontSuperscript.Name = "CmdToggleFontSuperscript";


            CmdToggleFontSubscript = new ToggleFontSubscriptItem();
            CmdToggleFontSubscript.Id = BarManager.GetNewItemId();
            CmdToggleFontSubscript.Name = "CmdToggleFontSubscript";


            CmdChangeFontColor = new ChangeFontColorItem();
            CmdChangeFontColor.Id = BarManager.GetNewItemId();
            CmdChangeFontColor.Name = "CmdChangeFontColor";

            CmdChangeFontBackColor = new ChangeFontBackColorItem();
            CmdChangeFontBackColor.Id = BarManager.GetNewItemId();
            CmdChangeFontBackColor.Name = "CmdChangeFontBackColor";

            CmdChangeTextCase = new ChangeTextCaseItem();
            CmdChangeTextCase.Id = BarManager.GetNewItemId();
            CmdChangeTextCase.Name = "CmdChangeTextCase";


            // These four case items are kept in private fields rather than public properties.
            // Apart from that, they follow the same id and name steps as the public items.
            _makeTextUpperCase = new MakeTextUpperCaseItem();
            _makeTextUpperCase.Id = BarManager.GetNewItemId();
            _makeTextUpperCase.Name = "_makeTextUpperCase";
            _makeTextLowerCase = new MakeTextLowerCaseItem();
            _makeTextLowerCase.Id = BarManager.GetNewItemId();
            _makeTextLowerCase.Name = "_makeTextLowerCase";
            _capitalizeEachWordCase = new CapitalizeEachWordCaseItem();
            _capitalizeEachWordCase.Id = BarManager.GetNewItemId();
            _capitalizeEachWordCase.Name = "_capitalizeEachWordCase";
            _toggleTextCase = new ToggleTextCaseItem();
            _toggleTextCase.Id = BarManager.GetNewItemId();
            _toggleTextCase.Name = "_toggleTextCase";


            // The four case items become the menu of CmdChangeTextCase, which makes it a dropdown
            // on the font bar.
            CmdChangeTextCase.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(_makeTextUpperCase),
               new LinkPersistInfo(_makeTextLowerCase),
               new LinkPersistInfo(_capitalizeEachWordCase),
               new LinkPersistInfo(_toggleTextCase)
            }); ;

            CmdClearFormatting = new ClearFormattingItem();
            CmdClearFormatting.Id = BarManager.GetNewItemId();
            CmdClearFormatting.Name = "CmdClearFormatting";


            CmdShowFontForm = new ShowFontFormItem();
            CmdShowFontForm.Id = BarManager.GetNewItemId();
            CmdShowFontForm.Name = "CmdShowFontForm";



            // Font name editor. Its setup is wrapped in the ISupportInitialize BeginInit and
            // EndInit calls, so the property changes are applied together.
            _repFontEdit = new RepositoryItemFontEdit();
            ((System.ComponentModel.ISupportInitialize)(_repFontEdit)).BeginInit();
            // With AutoHeight off, the editor does not size its own height.
            _repFontEdit.AutoHeight = false;
            // A single predefined combo button gives the editor its dropdown arrow.
            _repFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            _repFontEdit.Name = "RepFontEdit";
            // Attaching the editor makes CmdChangeFontName show a font name combo box on the bar.
            CmdChangeFontName.Edit = _repFontEdit;
            ((System.ComponentModel.ISupportInitialize)(_repFontEdit)).EndInit();

            // Font size editor, set up in the same wrapped pattern as the font name editor.
            _repFontSizeEdit = new RepositoryItemRichEditFontSizeEdit();
            ((System.ComponentModel.ISupportInitialize)(_repFontSizeEdit)).BeginInit();
            _repFontSizeEdit.AutoHeight = false;
            _repFontSizeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // Only the size editor gets a Control. It is bound to _defaultRichEdit, the same
            // control the font bar targets.
            _repFontSizeEdit.Control = _defaultRichEdit;
            _repFontSizeEdit.Name = "RepFontSizeEdit";
            // Attaches the size editor to CmdChangeFontSize in the same way the font name editor
            // was attached.
            CmdChangeFontSize.Edit = _repFontSizeEdit;
            ((System.ComponentModel.ISupportInitialize)(_repFontSizeEdit)).EndInit();

            // A rich-edit FontBar, configured with the same dock slot and options as the other
            // rich-text bars.
            FontBar = new DevExpress.XtraRichEdit.UI.FontBar();
            FontBar.Visible = false;            
            FontBar.BarName = "DocFontBar";
            FontBar.Control = _defaultRichEdit;            
            FontBar.DockCol = 0;
            FontBar.DockRow = 0;
            FontBar.DockStyle = BarDockStyle.Top;
            FontBar.OptionsBar.AllowCollapse = true;
            FontBar.OptionsBar.AllowQuickCustomization = false;
            FontBar.OptionsBar.DisableCustomization = true;
            // Seventeen links without separators, from the name and size editors through the style
            // toggles and colors to the case dropdown, clear formatting, and the font dialog.
            FontBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(CmdChangeFontName),
               new LinkPersistInfo(CmdChangeFontSize),
               new LinkPersistInfo(CmdFontSizeIncrease),
               new LinkPersistInfo(CmdFontSizeDecrease),
               new LinkPersistInfo(CmdToggleFontBold),
               new LinkPersistInfo(CmdToggleFontItalic),
               new LinkPersistInfo(CmdToggleFontUnderline),
               new LinkPersistInfo(CmdToggleFontDoubleUnderline),
               new LinkPersistInfo(CmdToggleFontStrikeout),
               new LinkPersistInfo(CmdToggleFontDoubleStrikeout),
               new LinkPersistInfo(CmdToggleFontSuperscript),
               new LinkPersistInfo(CmdToggleFontSubscript),
               new LinkPersistInfo(CmdChangeFontColor),
               new LinkPersistInfo(CmdChangeFontBackColor),
               new LinkPersistInfo(CmdChangeTextCase),
               new LinkPersistInfo(CmdClearFormatting),
               new LinkPersistInfo(CmdShowFontForm)});

            BarManager.Bars.Add(FontBar);

            // Twenty-one items: the seventeen linked on the bar plus the four case items that live
            // only in the dropdown.
            BarManager.Items.AddRange(new BarItem[] {
                CmdChangeFontName,
                CmdChangeFontSize,
                CmdFontSizeIncrease,
                CmdFontSizeDecrease,
                CmdToggleFontBold,
                CmdToggleFontItalic,
                CmdToggleFontUnderline,
                CmdToggleFontDoubleUnderline,
                CmdToggleFontStrikeout,
                CmdToggleFontDoubleStrikeout,
                CmdToggleFontSuperscript,
                CmdToggleFontSubscript,
                CmdChangeFontColor,
                CmdChangeFontBackColor,
                CmdChangeTextCase,
                CmdClearFormatting,
                CmdShowFontForm,
                _makeTextUpperCase,
                _makeTextLowerCase,
                _capitalizeEachWordCase,
                _toggleTextCase});

            // The manager must also own the two editors that the font name and size items use.
            // Without this, the items would reference editors that are not in its collections.
            BarManager.RepositoryItems.AddRange(new RepositoryItem[] {
                _repFontEdit,
                _repFontSizeEdit});

            // All twenty-one font items are registered, including the four private case items, so
            // every one of them acts on _defaultRichEdit.
            RichEditController.BarItems.Add(CmdChangeFontName);
            RichEditController.BarItems.Add(CmdChangeFontSize);
            RichEditController.BarItems.Add(CmdFontSizeIncrease);
            RichEditController.BarItems.Add(CmdFontSizeDecrease);
            RichEditController.BarItems.Add(CmdToggleFontBold);
            RichEditController.BarItems.Add(CmdToggleFontItalic);
            RichEditController.BarItems.Add(CmdToggleFontUnderline);
            RichEditController.BarItems.Add(CmdToggleFontDoubleUnderline);
            RichEditController.BarItems.Add(CmdToggleFontStrikeout);
            RichEditController.BarItems.Add(CmdToggleFontDoubleStrikeout);
            RichEditController.BarItems.Add(CmdToggleFontSuperscript);
            RichEditController.BarItems.Add(CmdToggleFontSubscript);
            RichEditController.BarItems.Add(CmdChangeFontColor);
            RichEditController.BarItems.Add(CmdChangeFontBackColor);
            RichEditController.BarItems.Add(CmdChangeTextCase);
            RichEditController.BarItems.Add(CmdClearFormatting);
            RichEditController.BarItems.Add(CmdShowFontForm);
            RichEditController.BarItems.Add(_makeTextUpperCase);
            RichEditController.BarItems.Add(_makeTextLowerCase);
            RichEditController.BarItems.Add(_capitalizeEachWordCase);
            RichEditController.BarItems.Add(_toggleTextCase);

            BarManager.EndInit();
            RichEditController.EndInit();
        }
        #endregion

        #region 插入项工具条
        /// <summary>
        /// Builds the insert toolbar, which holds six rich-edit items in three groups.
        /// </summary>
        private void BuildLinkBar()
        {
            BarManager.BeginInit();
            RichEditController.BeginInit();

            CmdInsertPicture = new InsertPictureItem();
            CmdInsertPicture.Id = BarManager.GetNewItemId();
            CmdInsertPicture.Name = "CmdInsertPicture";


            CmdInsertFloatingPicture = new InsertFloatingPictureItem();
            CmdInsertFloatingPicture.Id = BarManager.GetNewItemId();
            CmdInsertFloatingPicture.Name = "CmdInsertFloatingPicture";


            CmdCheckSpelling = new CheckSpellingItem();
            CmdCheckSpelling.Id = BarManager.GetNewItemId();
            CmdCheckSpelling.Name = "CmdCheckSpelling";


            CmdChangeLanguage = new ChangeLanguageItem();
            CmdChangeLanguage.Id = BarManager.GetNewItemId();
            CmdChangeLanguage.Name = "CmdChangeLanguage";


            CmdInsertBookmark = new InsertBookmarkItem();
            CmdInsertBookmark.Id = BarManager.GetNewItemId();
            CmdInsertBookmark.Name = "CmdInsertBookmark";


            CmdInsertHyperlink = new InsertHyperlinkItem();
            CmdInsertHyperlink.Id = BarManager.GetNewItemId();
            CmdInsertHyperlink.Name = "CmdInsertHyperlink";


            // A rich-edit LinksBar, configured with the same dock slot and options as the other
            // rich-text bars.
            LinkBar = new DevExpress.XtraRichEdit.UI.LinksBar();
            LinkBar.Visible = false;
            LinkBar.BarName = "DocLinkBar";
            LinkBar.Control = _defaultRichEdit;
            LinkBar.DockCol = 0;
            LinkBar.DockRow = 0;
            LinkBar.DockStyle = BarDockStyle.Top;
            LinkBar.OptionsBar.AllowCollapse = true;
            LinkBar.OptionsBar.AllowQuickCustomization = false;
            LinkBar.OptionsBar.DisableCustomization = true;
            // Separators come before spelling and before bookmark, giving Picture FloatingPicture
            // | CheckSpelling ChangeLanguage | Bookmark Hyperlink.
            LinkBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(CmdInsertPicture),
               new LinkPersistInfo(CmdInsertFloatingPicture),
               new LinkPersistInfo(CmdCheckSpelling,true),
               new LinkPersistInfo(CmdChangeLanguage),
               new LinkPersistInfo(CmdInsertBookmark,true),
               new LinkPersistInfo(CmdInsertHyperlink)});

            // Registers the insert bar with the manager so it can be docked and shown.
            BarManager.Bars.Add(LinkBar);

            // The same six items that were linked to the bar.
            BarManager.Items.AddRange(new BarItem[] {
                CmdInsertPicture,
                CmdInsertFloatingPicture,
                CmdCheckSpelling,
                CmdChangeLanguage,
                CmdInsertBookmark,
                CmdInsertHyperlink});

            // Registers each insert item with the rich-edit controller, which ties its command to
            // _defaultRichEdit.
            RichEditController.BarItems.Add(CmdInsertPicture);
            RichEditController.BarItems.Add(CmdInsertFloatingPicture);
            RichEditController.BarItems.Add(CmdCheckSpelling);
            RichEditController.BarItems.Add(CmdChangeLanguage);
            RichEditController.BarItems.Add(CmdInsertBookmark);
            RichEditController.BarItems.Add(CmdInsertHyperlink);

            BarManager.EndInit();
            RichEditController.EndInit();
        }
        #endregion

        #region 浏览条
        /// <summary>
        /// Builds the three-button browser toolbar. Unlike the rich-text items, these are plain
        /// buttons, and no ItemClick handler is attached here. The items are public, so whatever
        /// acts on a click has to be wired to them elsewhere.
        /// </summary>
        private void BuildBrowserBar()
        {
            BarManager.BeginInit();
            RichEditController.BeginInit();

            // A plain button with a text caption and an image index. The index selects an image
            // from the image collection of the manager's Images.
            CmdRefreshWebPage = new IkBarButtonItem();
            CmdRefreshWebPage.Caption = "Refresh";
            CmdRefreshWebPage.Id = BarManager.GetNewItemId();
            CmdRefreshWebPage.ImageIndex = 36;
            CmdRefreshWebPage.Name = "CmdRefreshWebPage";


            // The back button, set up the same way with its own caption and image index.
            CmdBackwardWebPage = new IkBarButtonItem();
            CmdBackwardWebPage.Caption = "Back";
            CmdBackwardWebPage.Id = BarManager.GetNewItemId();
            CmdBackwardWebPage.ImageIndex = 34;
            CmdBackwardWebPage.Name = "CmdBackwardWebPage";


            // The forward button; its caption is the literal "Fore".
            CmdForwardWebPage = new IkBarButtonItem();
            CmdForwardWebPage.Caption = "Fore";
            CmdForwardWebPage.Id = BarManager.GetNewItemId();
            CmdForwardWebPage.ImageIndex = 35;
            CmdForwardWebPage.Name = "CmdForwardWebPage";


            // A generic Bar, not a rich-edit bar, and no Control is assigned to it. Its
            // visibility, dock and options match the other bars.
            BrowserBar = new Bar();
            BrowserBar.Visible = false;
            
            BrowserBar.BarName = "BrowserBar";
            
            BrowserBar.DockCol = 0;
            BrowserBar.DockRow = 0;
            BrowserBar.DockStyle = BarDockStyle.Top;
            BrowserBar.OptionsBar.AllowCollapse = true;
            BrowserBar.OptionsBar.AllowQuickCustomization = false;
            BrowserBar.OptionsBar.DisableCustomization = true;
            // The order is Refresh, Back, Forward, with no separators.
            BrowserBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
               new LinkPersistInfo(CmdRefreshWebPage),
               new LinkPersistInfo(CmdBackwardWebPage),
               new LinkPersistInfo( CmdForwardWebPage ) });


            // Adds the browser bar to the manager, then its three buttons to the manager's items.
            BarManager.Bars.Add(BrowserBar);
            BarManager.Items.AddRange(new BarItem[] {
                CmdRefreshWebPage,
                CmdBackwardWebPage,
                CmdForwardWebPage});

            RichEditController.BarItems.Add(CmdRefreshWebPage);
            RichEditController.BarItems.Add(CmdBackwardWebPage);
            RichEditController.BarItems.Add(CmdForwardWebPage);

            BarManager.EndInit();
            RichEditController.EndInit();
        }
        #endregion

        #region Pdf Toolbar
        /// <summary>
        /// Builds the PDF toolbar, using PdfBarController and PdfViewerControl in place of the
        /// rich-edit pair. It creates twenty-one items, and only six of them are linked directly to
        /// the bar.
        /// </summary>
        private void BuildPdfCommonBar()
        {
            BarManager.BeginInit();
            // Opens a batch on the PDF controller, matching the EndInit call at the end of this
            // method.
            PdfBarController.BeginInit();

            CmdPdfFilePrint = new PdfFilePrintBarItem();
            CmdPdfFilePrint.Id = BarManager.GetNewItemId();
            CmdPdfFilePrint.Name = "CmdPdfFilePrint";

            CmdPdfPreviousPage = new PdfPreviousPageBarItem();
            CmdPdfPreviousPage.Id = BarManager.GetNewItemId();
            CmdPdfPreviousPage.Name = "CmdPdfPreviousPage";

            CmdPdfNextPage = new PdfNextPageBarItem();
            CmdPdfNextPage.Id = BarManager.GetNewItemId();
            CmdPdfNextPage.Name = "CmdPdfNextPage";

            CmdPdfFindText = new PdfFindTextBarItem();
            CmdPdfFindText.Id = BarManager.GetNewItemId();
            CmdPdfFindText.Name = "CmdPdfFindText";

            CmdPdfZoomOut = new PdfZoomOutBarItem();
            CmdPdfZoomOut.Id = BarManager.GetNewItemId();
            CmdPdfZoomOut.Name = "CmdPdfZoomOut";

            CmdPdfZoomIn = new PdfZoomInBarItem();
            CmdPdfZoomIn.Id = BarManager.GetNewItemId();
            CmdPdfZoomIn.Name = "CmdPdfZoomIn";

            // The ten fixed zoom percentages are check items. They are created one by one here and
            // appear only inside SubItemPdfExactZoomList.
            CmdPdfZoom10Check = new PdfZoom10CheckItem();
            CmdPdfZoom10Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom10Check.Name = "CmdPdfZoom10Check";

            CmdPdfZoom25Check = new PdfZoom25CheckItem();
            CmdPdfZoom25Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom25Check.Name = "CmdPdfZoom25Check";

            CmdPdfZoom50Check = new PdfZoom50CheckItem();
            CmdPdfZoom50Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom50Check.Name = "CmdPdfZoom50Check";

            CmdPdfZoom75Check = new PdfZoom75CheckItem();
            CmdPdfZoom75Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom75Check.Name = "CmdPdfZoom75Check";

            CmdPdfZoom100Check = new PdfZoom100CheckItem();
            CmdPdfZoom100Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom100Check.Name = "CmdPdfZoom100Check";

            CmdPdfZoom125Check = new PdfZoom125CheckItem();
            CmdPdfZoom125Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom125Check.Name = "CmdPdfZoom125Check";

            CmdPdfZoom150Check = new PdfZoom150CheckItem();
            CmdPdfZoom150Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom150Check.Name = "CmdPdfZoom150Check";

            CmdPdfZoom200Check = new PdfZoom200CheckItem();
            CmdPdfZoom200Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom200Check.Name = "CmdPdfZoom200Check";

            CmdPdfZoom400Check = new PdfZoom400CheckItem();
            CmdPdfZoom400Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom400Check.Name = "CmdPdfZoom400Check";

            CmdPdfZoom500Check = new PdfZoom500CheckItem();
            CmdPdfZoom500Check.Id = BarManager.GetNewItemId();
            CmdPdfZoom500Check.Name = "CmdPdfZoom500Check";

            // The four zoom mode check items: actual size, page level, fit width and fit visible.
            CmdPdfSetActualSizeZoomModeCheck = new PdfSetActualSizeZoomModeCheckItem();
            CmdPdfSetActualSizeZoomModeCheck.Id = BarManager.GetNewItemId();
            CmdPdfSetActualSizeZoomModeCheck.Name = "CmdPdfSetActualSizeZoomModeCheck";

            CmdPdfSetPageLevelZoomModeCheck = new PdfSetPageLevelZoomModeCheckItem();
            CmdPdfSetPageLevelZoomModeCheck.Id = BarManager.GetNewItemId();
            CmdPdfSetPageLevelZoomModeCheck.Name = "CmdPdfSetPageLevelZoomModeCheck";

            CmdPdfSetFitWidthZoomModeCheck = new PdfSetFitWidthZoomModeCheckItem();
            CmdPdfSetFitWidthZoomModeCheck.Id = BarManager.GetNewItemId();
            CmdPdfSetFitWidthZoomModeCheck.Name = "CmdPdfSetFitWidthZoomModeCheck";

            CmdPdfSetFitVisibleZoomModeCheck = new PdfSetFitVisibleZoomModeCheckItem();
            CmdPdfSetFitVisibleZoomModeCheck.Id = BarManager.GetNewItemId();
            CmdPdfSetFitVisibleZoomModeCheck.Name = "CmdPdfSetFitVisibleZoomModeCheck";

            SubItemPdfExactZoomList = new PdfExactZoomListBarSubItem();
            SubItemPdfExactZoomList.Id = BarManager.GetNewItemId();
            // The true flags place a separator before the 10% item and another before the actual
            // size item. The menu therefore shows the ten percentages, then a separator, then the
            // four modes.
            SubItemPdfExactZoomList.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.CmdPdfZoom10Check,true),
            new LinkPersistInfo(this.CmdPdfZoom25Check),
            new LinkPersistInfo(this.CmdPdfZoom50Check),           
            new LinkPersistInfo(this.CmdPdfZoom75Check),
            new LinkPersistInfo(this.CmdPdfZoom100Check),
            new LinkPersistInfo(this.CmdPdfZoom125Check),
            new LinkPersistInfo(this.CmdPdfZoom150Check),
            new LinkPersistInfo(this.CmdPdfZoom200Check),
            new LinkPersistInfo(this.CmdPdfZoom400Check),
            new LinkPersistInfo(this.CmdPdfZoom500Check),
            new LinkPersistInfo(this.CmdPdfSetActualSizeZoomModeCheck,true),
            new LinkPersistInfo(this.CmdPdfSetPageLevelZoomModeCheck),
            new LinkPersistInfo(this.CmdPdfSetFitWidthZoomModeCheck),
            new LinkPersistInfo(this.CmdPdfSetFitVisibleZoomModeCheck)});
            SubItemPdfExactZoomList.Name = "SubItemPdfExactZoomList";
            // With this paint style, the sub-item shows its image on a toolbar and its caption
            // inside menus.
            SubItemPdfExactZoomList.PaintStyle = BarItemPaintStyle.CaptionInMenu;

            // All twenty-one PDF items are registered with PdfBarController, including the
            // fourteen that live only inside the zoom menu. That ties every PDF command to
            // PdfViewerControl.
            this.PdfBarController.BarItems.Add(this.CmdPdfFilePrint);
            this.PdfBarController.BarItems.Add(this.CmdPdfPreviousPage);
            this.PdfBarController.BarItems.Add(this.CmdPdfNextPage);           
            this.PdfBarController.BarItems.Add(this.CmdPdfFindText);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoomOut);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoomIn);
            this.PdfBarController.BarItems.Add(this.SubItemPdfExactZoomList);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom10Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom25Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom50Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom75Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom100Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom125Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom150Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom200Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom400Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfZoom500Check);
            this.PdfBarController.BarItems.Add(this.CmdPdfSetActualSizeZoomModeCheck);
            this.PdfBarController.BarItems.Add(this.CmdPdfSetPageLevelZoomModeCheck);
            this.PdfBarController.BarItems.Add(this.CmdPdfSetFitWidthZoomModeCheck);
            this.PdfBarController.BarItems.Add(this.CmdPdfSetFitVisibleZoomModeCheck);
            this.PdfBarController.Control = this.PdfViewerControl;

            // Unlike the other five bars, this one gets no BarName and no OptionsBar settings, so
            // collapse and customization keep their defaults.
            PdfCommonBar = new PdfCommandBar();
            PdfCommonBar.Visible = false;            
            // Points the bar at the same hidden viewer that PdfBarController targets.
            PdfCommonBar.Control = this.PdfViewerControl;
            PdfCommonBar.DockCol = 0;
            PdfCommonBar.DockRow = 0;
            PdfCommonBar.DockStyle = BarDockStyle.Top;
            // Six links without separators: previous page, next page, find, zoom out, zoom in, and
            // the zoom dropdown.
            PdfCommonBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.CmdPdfPreviousPage),
            new LinkPersistInfo(this.CmdPdfNextPage),
            new LinkPersistInfo(this.CmdPdfFindText),
            new LinkPersistInfo(this.CmdPdfZoomOut),            
            new LinkPersistInfo(this.CmdPdfZoomIn),
            new LinkPersistInfo(this.SubItemPdfExactZoomList)});
            
            // Adds the PDF bar to the manager, followed by all twenty-one items.
            BarManager.Bars.Add(PdfCommonBar);
            BarManager.Items.AddRange(new BarItem[] {
            this.CmdPdfFilePrint,
            this.CmdPdfPreviousPage,
            this.CmdPdfNextPage,
            this.CmdPdfFindText,
            this.CmdPdfZoomOut,
            this.CmdPdfZoomIn,
            this.SubItemPdfExactZoomList,
            this.CmdPdfZoom10Check,
            this.CmdPdfZoom25Check,
            this.CmdPdfZoom50Check,
            this.CmdPdfZoom75Check,
            this.CmdPdfZoom100Check,
            this.CmdPdfZoom125Check,
            this.CmdPdfZoom150Check,
            this.CmdPdfZoom200Check,
            this.CmdPdfZoom400Check,
            this.CmdPdfZoom500Check,
            this.CmdPdfSetActualSizeZoomModeCheck,
            this.CmdPdfSetPageLevelZoomModeCheck,
            this.CmdPdfSetFitWidthZoomModeCheck,
            this.CmdPdfSetFitVisibleZoomModeCheck});
            
            // Closes the manager batch first and then the PDF controller batch, the same order as
            // the rich-text builders.
            BarManager.EndInit();
            PdfBarController.EndInit();
        }
        #endregion

        #region 显隐所有工具条
        /// <summary>
        /// Shows or hides all six bars at once, and with no argument hides them. It reads every bar
        /// property, so calling it before InitTool throws NullReferenceException on the first null
        /// bar.
        /// </summary>
        public void SetAllBarVisible(bool visible = false)
        {
            EditBar.Visible = visible;            
            BrowserBar.Visible = visible;            
            FontBar.Visible = visible;            
            LinkBar.Visible = visible;            
            ParagraphBar.Visible = visible;            
            PdfCommonBar.Visible = visible;
        }
        #endregion

        #region 置灰所有工具条
        /// <summary>
        /// Enables or disables the directly linked items of all six bars, and with no argument
        /// disables them. Like SetAllBarVisible, it needs InitTool to have run first.
        /// </summary>
        public void SetAllBarEnable(bool enable = false)
        {
            SetBarEnable(EditBar, enable);            
            SetBarEnable(BrowserBar, enable);            
            SetBarEnable(FontBar, enable);            
            SetBarEnable(LinkBar, enable);            
            SetBarEnable(ParagraphBar, enable);            
            SetBarEnable(PdfCommonBar, enable);
        }
        #endregion

        #region 指定工具条置灰
        /// <summary>
        /// Sets Enabled on the item behind each link of the given bar. Enabled belongs to the item,
        /// so every other link to that item changes too. Items reachable only through a dropdown
        /// are not visited. For example, SetBarEnable(ParagraphBar) disables its thirteen top-level
        /// items, and the eight spacing items keep their own Enabled value but can only be reached
        /// through the now-disabled dropdown. A null bar throws at the first access to ItemLinks.
        /// </summary>
        public void SetBarEnable(Bar bar, bool enable = false)
        {
            // Walks the bar's links by index, from 0 up to Count minus 1. A bar with no links
            // leaves the loop immediately and changes nothing.
            for (int i = 0; i < bar.ItemLinks.Count; i++)
            {
                bar.ItemLinks[i].Item.Enabled = enable;
            }
        }
        #endregion
    }
}
