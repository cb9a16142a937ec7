/*
 * Builds the IDE's command items against a single DevExpress BarManager. The constructor creates
 * the buttons and check items in one pass, stores each in a property and registers it in the
 * manager's Items collection. Each item gets a caption, name, manager-issued id, glyph, permanent
 * visibility and, for buttons, an optional keyboard shortcut. Placing the items into bars or menus
 * and attaching click handlers is left to whoever reads the properties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using IkGlobal.Resource;

namespace IkIde.Ide
{
    public class IkMenuItem
    {
        public IContainer Components { get; set; }
        public BarManager BarManager { get; set; }
        public BarButtonItem CreateNewProjet { get; set; }
        public BarButtonItem OpenProjet { get; set; }
        public BarButtonItem CloseOpenedItem { get; set; }
        public BarButtonItem CloseProjet { get; set; }
        public BarButtonItem SetProjectPassword { get; set; }
        public BarButtonItem PrintItem { get; set; }
        public BarButtonItem PreviewItem { get; set; }
        public BarButtonItem PageSetup { get; set; }
        public BarButtonItem ExitProject { get; set; }
        public BarButtonItem NewFile { get; set; }
        public BarButtonItem NewFold { get; set; }
        public BarButtonItem Redo { get; set; }
        public BarButtonItem Undo { get; set; }
        public BarButtonItem Copy { get; set; }
        public BarButtonItem Cut { get; set; }
        public BarButtonItem Paste { get; set; }
        public BarButtonItem Find { get; set; }
        public BarButtonItem SelectAll { get; set; }
        public BarButtonItem Save { get; set; }
        public BarButtonItem SaveAll { get; set; }
        public BarButtonItem ImportItem { get; set; }
        public BarButtonItem ExportItem { get; set; }
        public BarButtonItem ProjectWin { get; set; }
        public BarButtonItem FindWin { get; set; }
        /// <summary>
        /// Check items hold a checked state instead of acting as plain buttons. All of them are
        /// created with no glyph and no shortcut.
        /// </summary>
        public BarCheckItem EditBar { get; set; }
        public BarCheckItem ParagraphBar { get; set; }
        public BarCheckItem FontBar { get; set; }
        public BarCheckItem LinkBar { get; set; }

        public BarCheckItem BrowserBar { get; set; }
        public BarCheckItem PdfCommonBar { get; set; }

        public BarButtonItem ProjectOption { get; set; }

        public BarButtonItem SetPassword { get; set; }

        public BarButtonItem FindAll { get; set; }
        public BarButtonItem Rename { get; set; }
        public BarButtonItem Delete { get; set; }
        public BarButtonItem OpenFile { get; set; }

        /// <summary>
        /// barManager must be non-null, because every item created below asks it for an id and is
        /// added to its collection.
        /// </summary>
        public IkMenuItem(BarManager barManager, IContainer components)
        {
            // This has to be set before the first InitMenuItem call, since the helpers read the
            // BarManager property rather than the parameter.
            BarManager = barManager;
            Components = components;
            //File
            BarShortcut barShortcut = new BarShortcut((Keys.N | Keys.Control));
            // In captions, the character after & is the menu access key. For example, "(&N)" makes
            // N the mnemonic, separate from the Ctrl+N shortcut.
            CreateNewProjet = InitMenuItem("新建工程(&N)...", "CreateNewProjet", barShortcut, IkImages.NewFile);
            barShortcut = new BarShortcut((Keys.O | Keys.Control));
            OpenProjet = InitMenuItem("打开工程(&O)...", "OpenProjet", barShortcut, IkImages.OpenedFold);
            barShortcut = new BarShortcut((Keys.F4 | Keys.Control));
            // This is the four-argument overload called with a null image, so the item gets
            // Ctrl+F4 but no glyph.
            CloseOpenedItem = InitMenuItem("关闭", "CloseOpenedItem", barShortcut, null);
            CloseProjet = InitMenuItem("关闭工程", "CloseProject", IkImages.CloseProject);
            SetProjectPassword = InitMenuItem("设置密码...", "SetProjectPassword", null);

            barShortcut = new BarShortcut((Keys.P | Keys.Control));
            PrintItem = InitMenuItem("打印...", "PrintItem", barShortcut, IkImages.Print);
            PreviewItem = InitMenuItem("打印预览...", "PrintPreview", IkImages.PrintPreview);
            PageSetup = InitMenuItem("页面设置...", "PrintPreview", null);

            // Alt+F4 is bound to the exit item here as an ordinary item shortcut.
            barShortcut = new BarShortcut((Keys.F4 | Keys.Alt));
            ExitProject = InitMenuItem("退出", "ExitProject", barShortcut, IkImages.Exit);

            NewFile = InitMenuItem("文件...", "NewFile", IkImages.NewFile);
            NewFold = InitMenuItem("文件夹...", "NewFold", IkImages.NewFold);
            Delete = InitMenuItem("删除", "Delete", IkImages.Delete);

            SelectAll = InitMenuItem("全选", "SelectAll", IkImages.SelectAll);
            barShortcut = new BarShortcut(Keys.S | Keys.Control);
            Save = InitMenuItem("保存(&S)", "Save", barShortcut, IkImages.Save);
            SaveAll = InitMenuItem("全部保存", "SaveAll", IkImages.SaveAll);

            barShortcut = new BarShortcut((Keys.I | Keys.Control));
            ImportItem = InitMenuItem("导入(&I)...", "ImportItem", barShortcut, IkImages.Import);
            barShortcut = new BarShortcut((Keys.E | Keys.Control));
            ExportItem = InitMenuItem("导出(&E)...", "ExportItem", barShortcut, IkImages.Export);
            // The two-key BarShortcut constructor defines a chord. This item fires on Ctrl+W
            // followed by P, and the next one on Ctrl+W followed by F.
            barShortcut = new BarShortcut((Keys.W | Keys.Control), Keys.P);
            ProjectWin = InitMenuItem("工程", "ProjectWin", barShortcut, null);
            barShortcut = new BarShortcut((Keys.W | Keys.Control), Keys.F);
            FindWin = InitMenuItem("查找", "FindWin", barShortcut, null);


            // These check items go through InitMenuCheckItem, which has no shortcut parameter, so
            // they are reachable only by clicking.
            EditBar = InitMenuCheckItem("编辑", "EditBar", null);
            ParagraphBar = InitMenuCheckItem("Paragraph", "ParagraphBar", null);
            FontBar = InitMenuCheckItem("字体", "FontBar", null);
            LinkBar = InitMenuCheckItem("链接", "LinkBar", null);

            BrowserBar = InitMenuCheckItem("浏览器", "BrowserBar", null);
            PdfCommonBar = InitMenuCheckItem("Pdf文件", "PdfCommonBar", null);
            ProjectOption = InitMenuItem("选项...", "ProjectOption", IkImages.Setting);

            // Another chord: Ctrl+P followed by S.
            barShortcut = new BarShortcut((Keys.P | Keys.Control), Keys.S);
            SetPassword = InitMenuItem("设置密码...", "SetPassword", barShortcut, null);

            barShortcut = new BarShortcut((Keys.F | Keys.Control));
            FindAll = InitMenuItem("查找...", "FindAll", barShortcut, IkImages.Find);

            barShortcut = new BarShortcut((Keys.R | Keys.Control));
            Rename = InitMenuItem("重命名(&R)...", "Rename", barShortcut, IkImages.Rename);
            
            barShortcut = new BarShortcut((Keys.Delete));
            Delete = InitMenuItem("删除...", "Delete", barShortcut, IkImages.DeleteFile);

            // No shortcut: Ctrl+O is OpenProjet's.
            OpenFile = InitMenuItem("打开文件(&O)", "OpenFile", IkImages.OpenedFile);

        }

        /// <summary>
        /// Convenience overload for items without a shortcut. It passes null for the shortcut to
        /// the four-argument builder.
        /// </summary>
        private BarButtonItem InitMenuItem(string caption, string name, Image image)
        {
            return InitMenuItem(caption, name, null, image);
        }
        /// <summary>
        /// Shared builder for button items. It fills in the item's display and identity fields,
        /// binds the shortcut, and registers the item with BarManager before returning it.
        /// </summary>
        private BarButtonItem InitMenuItem(string caption, string name, BarShortcut shortCut, Image image)
        {
            BarButtonItem barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem.Caption = caption;
            barButtonItem.Name = name;
            // GetNewItemId returns an id not yet issued by this manager, so ids rise in the order
            // items are created in the constructor.
            barButtonItem.Id = BarManager.GetNewItemId();
            barButtonItem.Glyph = image;
            // Always keeps the item shown regardless of the context it is linked into.
            barButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // A null shortCut is assigned as is, which leaves the item without a key binding.
            barButtonItem.ItemShortcut = shortCut;
            // Adding the item to BarManager.Items puts it under this manager, so it can later be
            // linked into that manager's bars and menus.
            BarManager.Items.Add(barButtonItem);

            return barButtonItem;
        }
        /// <summary>
        /// Mirrors the button builder but creates a BarCheckItem and never sets ItemShortcut, so
        /// check items get no key binding.
        /// </summary>
        private BarCheckItem InitMenuCheckItem(string caption, string name, Image image)
        {
            BarCheckItem barButtonItem = new DevExpress.XtraBars.BarCheckItem();
            barButtonItem.Caption = caption;
            barButtonItem.Name = name;
            barButtonItem.Id = BarManager.GetNewItemId();
            barButtonItem.Glyph = image;
            barButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            BarManager.Items.Add(barButtonItem);
            return barButtonItem;
        }
        private BarButtonItem InitMenuItem(string caption, string name, Image image, Keys key)
        {
            BarButtonItem barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem.ItemShortcut = new BarShortcut(key);
            barButtonItem.Caption = caption;
            barButtonItem.Name = name;
            barButtonItem.Id = BarManager.GetNewItemId();
            barButtonItem.Glyph = image;
            BarManager.Items.Add(barButtonItem);


            return barButtonItem;
        }
    }
}
