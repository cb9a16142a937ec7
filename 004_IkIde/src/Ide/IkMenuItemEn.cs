/*
 * Creates the English menu buttons and toolbar check items, registers each with the given
 * BarManager, and exposes them as properties for the menu builders to link. The constructor sets
 * BarManager and Components first, then calls the InitMenuItem and InitMenuCheckItem helpers. Each
 * helper takes a fresh item Id from the BarManager, sets caption, name, glyph and shortcut, and
 * adds the item to BarManager.Items. One BarShortcut variable is reassigned before each item that
 * needs a key.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using IkGlobal.Resource;

namespace IkIde.Ide
{
    public class IkMenuItemEn
    {
        /// <summary>
        /// Stored alongside BarManager; the helpers below build items using BarManager only.
        /// </summary>
        public IContainer Components { get; set; }
        public BarManager BarManager { get; set; }
        #region File Menu

        public BarButtonItem CreateNewProjet { get; set; }
        public BarButtonItem OpenProjet { get; set; }
        public BarButtonItem CloseOpenedItem { get; set; }
        public BarButtonItem CloseProjet { get; set; }
        /// <summary>
        /// SetProjectPassword and SetPassword are separate buttons with the same caption; only
        /// SetPassword gets a shortcut.
        /// </summary>
        public BarButtonItem SetProjectPassword { get; set; }
        public BarButtonItem PrintItem { get; set; }
        public BarButtonItem PreviewItem { get; set; }
        public BarButtonItem PageSetup { get; set; }
        public BarButtonItem ExitProject { get; set; }
        public BarButtonItem NewFile { get; set; }
        public BarButtonItem NewFold { get; set; }

        #endregion

        #region Edit Menu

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

        #endregion

        #region View Menu

        public BarButtonItem ProjectWin { get; set; }
        public BarButtonItem FindWin { get; set; }

        #endregion

        #region Toolbar

        /// <summary>
        /// Check items, so each toolbar entry carries a checked state rather than acting as a plain
        /// button.
        /// </summary>
        public BarCheckItem EditBar { get; set; }
        public BarCheckItem ParagraphBar { get; set; }
        public BarCheckItem FontBar { get; set; }
        public BarCheckItem LinkBar { get; set; }
        public BarCheckItem BrowserBar { get; set; }
        public BarCheckItem PdfCommonBar { get; set; }

        #endregion

        #region Project Menu

        public BarButtonItem ProjectOption { get; set; }
        public BarButtonItem SetPassword { get; set; }

        #endregion

        #region Item menu

        public BarButtonItem FindAll { get; set; }
        public BarButtonItem Rename { get; set; }
        public BarButtonItem Delete { get; set; }
        public BarButtonItem OpenFile { get; set; }

        #endregion

        public IkMenuItemEn(BarManager barManager, IContainer components)
        {
            // Must be assigned before the first InitMenuItem call, which reads BarManager for the
            // Id and the Items collection.
            BarManager = barManager;
            Components = components;

            #region Static
            // shortCut is reused: each new BarShortcut replaces the previous one, and items
            // created through the three-argument overload get no shortcut at all.
            BarShortcut shortCut = new BarShortcut(Keys.N | Keys.Control);
            CreateNewProjet = InitMenuItem("&New Project...", "CreateNewProjet", shortCut, IkImages.NewFile);
            shortCut = new BarShortcut(Keys.O | Keys.Control);
            OpenProjet = InitMenuItem("&Open Project...", "OpenProjet", shortCut, IkImages.OpenedFold);
            shortCut = new BarShortcut(Keys.F4 | Keys.Control);
            // Passes a null glyph, so Close shows only its caption.
            CloseOpenedItem = InitMenuItem("Close", "CloseOpenedItem", shortCut, null);
            CloseProjet = InitMenuItem("Close Project", "CloseProject", IkImages.CloseProject);
            // A null third argument resolves to the image overload, giving neither a glyph nor a
            // shortcut.
            SetProjectPassword = InitMenuItem("Set Password...", "SetProjectPassword", null);

            // Ctrl+P is also the first key of SetPassword's two-key shortcut below.
            shortCut = new BarShortcut(Keys.P | Keys.Control);
            PrintItem = InitMenuItem("Print...", "PrintItem", shortCut, IkImages.Print);
            PreviewItem = InitMenuItem("Preview...", "PrintPreview", IkImages.PrintPreview);
            PageSetup = InitMenuItem("Page Setup...", "PrintPreview", null);
            shortCut = new BarShortcut(Keys.F4 | Keys.Alt);
            ExitProject = InitMenuItem("Exit", "ExitProject", shortCut, IkImages.Exit);
            NewFile = InitMenuItem("File...", "NewFile", IkImages.NewFile);
            NewFold = InitMenuItem("Fold...", "NewFold", IkImages.NewFold);

            // Delete is assigned again further down; the property ends up holding that later
            // button with the Delete key, while this one stays registered in BarManager.Items.
            Delete = InitMenuItem("&Delete", "Delete", IkImages.Delete);
            SelectAll = InitMenuItem("Select &All", "SelectAll", IkImages.SelectAll);
            shortCut = new BarShortcut(Keys.S | Keys.Control);
            Save = InitMenuItem("&Save", "Save", shortCut, IkImages.Save);
            SaveAll = InitMenuItem("Save All", "SaveAll", IkImages.SaveAll);
            shortCut = new BarShortcut(Keys.I | Keys.Control);
            ImportItem = InitMenuItem("&Import...", "ImportItem", shortCut, IkImages.Import);
            shortCut = new BarShortcut(Keys.E | Keys.Control);
            ExportItem = InitMenuItem("&Export...", "ExportItem", shortCut, IkImages.Export);

            // Two-key shortcut: Ctrl+W followed by P; FindWin below uses Ctrl+W followed by F.
            shortCut = new BarShortcut(Keys.W | Keys.Control, Keys.P);
            ProjectWin = InitMenuItem("Project", "ProjectWin", shortCut, null);
            shortCut = new BarShortcut(Keys.W | Keys.Control, Keys.F);
            FindWin = InitMenuItem("Find", "FindWin", shortCut, null);

            // Toolbar check items get no glyph and no shortcut.
            EditBar = InitMenuCheckItem("Edit", "EditBar", null);
            ParagraphBar = InitMenuCheckItem("Paragraph", "ParagraphBar", null);
            FontBar = InitMenuCheckItem("Font", "FontBar", null);
            LinkBar = InitMenuCheckItem("Link", "LinkBar", null);
            BrowserBar = InitMenuCheckItem("Browser", "BrowserBar", null);
            PdfCommonBar = InitMenuCheckItem("PdfCommon", "PdfCommonBar", null);

            ProjectOption = InitMenuItem("Option...", "ProjectOption", IkImages.Setting);
            shortCut = new BarShortcut(Keys.P | Keys.Control, Keys.S);
            SetPassword = InitMenuItem("Set Password...", "SetPassword", shortCut, null);

            shortCut = new BarShortcut(Keys.F | Keys.Control);
            FindAll = InitMenuItem("Find...", "FindAll", shortCut, IkImages.Find);
            shortCut = new BarShortcut(Keys.R | Keys.Control);
            Rename = InitMenuItem("&Rename...", "Rename", shortCut, IkImages.Rename);

            // Single-key shortcut: pressing Delete alone triggers this item.
            shortCut = new BarShortcut(Keys.Delete);
            Delete = InitMenuItem("Delete...", "Delete", shortCut, IkImages.DeleteFile);
            // No shortcut: Ctrl+O is the shortcut of OpenProjet.
            OpenFile = InitMenuItem("&OpenFile", "OpenFile", IkImages.OpenedFile);
            #endregion
        }

        /// <summary>
        /// Overload for items without a shortcut; it forwards a null shortcut to the full version.
        /// </summary>
        private BarButtonItem InitMenuItem(string caption, string name, System.Drawing.Image image)
        {
            return InitMenuItem(caption, name, null, image);
        }

        /// <summary>
        /// Each call takes a new Id from the BarManager and adds the button to its Items, so the
        /// call order fixes the Ids; Visibility is set to Always explicitly.
        /// </summary>
        private BarButtonItem InitMenuItem(string caption, string name, BarShortcut shortCut, System.Drawing.Image image)
        {
            BarButtonItem btn = new BarButtonItem();
            btn.Caption = caption;
            btn.Name = name;
            btn.Id = this.BarManager.GetNewItemId();
            btn.Glyph = image;
            btn.Visibility = BarItemVisibility.Always;
            btn.ItemShortcut = shortCut;
            BarManager.Items.Add(btn);
            return btn;
        }
        /// <summary>
        /// Same steps as InitMenuItem, but builds a BarCheckItem and takes no shortcut.
        /// </summary>
        private BarCheckItem InitMenuCheckItem(string caption, string name, System.Drawing.Image image)
        {
            BarCheckItem btn = new BarCheckItem();
            btn.Caption = caption;
            btn.Name = name;
            btn.Id = this.BarManager.GetNewItemId();
            btn.Glyph = image;
            btn.Visibility = BarItemVisibility.Always;
            BarManager.Items.Add(btn);
            return btn;
        }

        /// <summary>
        /// Wraps a single key in a new BarShortcut and, unlike the other helpers, leaves Visibility
        /// at its default.
        /// </summary>
        private BarButtonItem InitMenuItem(string caption, string name, System.Drawing.Image image, Keys key)
        {
            BarButtonItem btn = new BarButtonItem();
            btn.ItemShortcut = new BarShortcut(key);
            btn.Caption = caption;
            btn.Name = name;
            btn.Id = this.BarManager.GetNewItemId();
            btn.Glyph = image;
            BarManager.Items.Add(btn);
            return btn;
        }
    }
}
