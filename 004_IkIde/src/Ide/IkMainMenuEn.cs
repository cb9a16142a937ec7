/*
 * Builds the English main menu bar and the project-view context menus on top of a shared
 * BarManager. The constructor first stores the BarManager, the container and the menu item set in
 * the base-class properties. It then calls private builders that each create a submenu or popup,
 * register it with the BarManager, and link buttons taken from MenuItems. The nested submenus
 * AddNewItem and RecentProjects are built first, because the File menu and the fold popup link the
 * properties that hold them. Top-level menus go into Menus in File, Edit, View, Project order, and
 * Edit, View and Project start hidden.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;

namespace IkIde.Ide
{
    public class IkMainMenuEn:IkMenuManager
    {
        #region main menu

        /// <summary>
        /// Top-level menus in build order; the constructor fills it with four entries and hides all
        /// but FileMenu.
        /// </summary>
        public List<IkBarSubItem> Menus { get; set; }

        public IkBarSubItem FileMenu { get; set; }

        /// <summary>
        /// Submenu holding the New File and New Fold buttons; the same instance is linked from both
        /// the File menu and the fold-node popup.
        /// </summary>
        public IkBarSubItem AddNewItem { get; set; }

        /// <summary>
        /// Built with no links of its own; the File menu links it after a separator.
        /// </summary>
        public IkBarSubItem RecentProjects { get; set; }

        public IkBarSubItem EditMenu { get; set; }

        public IkBarSubItem ViewMenu { get; set; }

        /// <summary>
        /// Toolbars submenu of check items; it is built here but not added to Menus.
        /// </summary>
        public IkBarSubItem ToolbarItem { get; set; }

        public IkBarSubItem ProjectMenu { get; set; }

        #endregion

        #region Popup Menu

        /// <summary>
        /// Context menus for the project view, all built with the ProjectViewPop holder: one each
        /// for a fold node, a file node and a multi-node selection.
        /// </summary>
        public PopupMenu FoldNodePopMenu { get; set; }
        public PopupMenu FileNodePopMenu { get; set; }
        public PopupMenu MultiNodePopMenu { get; set; }

        #endregion

        public IkMainMenuEn(BarManager barManager, IContainer components, IkMenuItem menuItems)
        {
            Menus=new List<IkBarSubItem>();
            // Must be set before any builder runs, since each builder calls
            // BarManager.GetNewItemId and adds its item to BarManager.Items.
            BarManager = barManager;
            Components = components;
            // Every builder reads its buttons from MenuItems, so this is set before the first
            // Build call.
            MenuItems = menuItems;
            // AddNewItem and RecentProjects must exist before BuildFileMenu, which links these
            // properties directly; a later build would leave those File menu links empty.
            AddNewItem = BuildAddNewItem(this, IkMenuHolder.MainMenu);
            RecentProjects = BuildRecentOpendedKbs(this, IkMenuHolder.MainMenu);
            FileMenu = BuildFileMenu(this, IkMenuHolder.MainMenu);
            Menus.Add(FileMenu);
            EditMenu = BuildEditMenu(this, IkMenuHolder.MainMenu);
            // Edit is listed in Menus but set to Never, so it stays hidden until other code
            // changes its Visibility.
            EditMenu.Visibility = BarItemVisibility.Never;
            Menus.Add(EditMenu);
            // ToolbarItem is built before ViewMenu but is not linked into it here.
            ToolbarItem = BuildToolbarItem(this, IkMenuHolder.MainMenu);
            ViewMenu = BuildViewMenu(this, IkMenuHolder.MainMenu);
            ViewMenu.Visibility = BarItemVisibility.Never;
            Menus.Add(ViewMenu);
            ProjectMenu = BuildProjectMenu(this, IkMenuHolder.MainMenu);
            ProjectMenu.Visibility = BarItemVisibility.Never;
            Menus.Add(ProjectMenu);
            // The popups use the ProjectViewPop holder, while every menu above uses MainMenu.
            FoldNodePopMenu = BuildFoldPopMenu(this, IkMenuHolder.ProjectViewPop);
            FileNodePopMenu = BuildFilePopMenu(this, IkMenuHolder.ProjectViewPop);
            MultiNodePopMenu = BuildMultiNodePopMenu(this, IkMenuHolder.ProjectViewPop);
        }

        #region menu item

        /// <summary>
        /// Project menu, opened with Alt+P, with a single SetPassword link; Tag also carries
        /// menuHolder.
        /// </summary>
        private IkBarSubItem BuildProjectMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barProject = new IkBarSubItem(menuHolder) { Name = "Project", Caption = "&Project", Id = menuManager.BarManager.GetNewItemId() };
            barProject.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt);
            barProject.Tag = menuHolder;
            menuManager.BarManager.Items.Add(barProject);
            barProject.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(menuManager.MenuItems.SetPassword) });
            return barProject;
        }

        /// <summary>
        /// Edit menu, opened with Alt+E; its only link is FindAll.
        /// </summary>
        private IkBarSubItem BuildEditMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barProject = new IkBarSubItem(menuHolder) { Name = "Edit", Caption = "&Edit", Id = menuManager.BarManager.GetNewItemId() };
            barProject.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt);
            barProject.Tag = menuHolder;
            menuManager.BarManager.Items.Add(barProject);
            barProject.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(menuManager.MenuItems.FindAll) });
            return barProject;
        }

        /// <summary>
        /// Sets no shortcut and no Tag; it is reached only through the File menu and fold popup
        /// links.
        /// </summary>
        private IkBarSubItem BuildAddNewItem(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem addNew = new IkBarSubItem(menuHolder) { Name = "AddNewItem", Caption = "New Item", Id = menuManager.BarManager.GetNewItemId() };
            menuManager.BarManager.Items.Add(addNew);
            addNew.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(menuManager.MenuItems.NewFile), new LinkPersistInfo(menuManager.MenuItems.NewFold) });
            return addNew;
        }

        /// <summary>
        /// Registers an empty submenu with the BarManager; no links are added here.
        /// </summary>
        private IkBarSubItem BuildRecentOpendedKbs(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barRecentKb = new IkBarSubItem(menuHolder) { Name = "RecentOpenedProject", Caption = "Recent Projects", Id = menuManager.BarManager.GetNewItemId() };
            menuManager.BarManager.Items.Add(barRecentKb);
            return barRecentKb;
        }

        /// <summary>
        /// File menu, opened with Alt+F; it links AddNewItem and RecentProjects, so both must
        /// already be built.
        /// </summary>
        private IkBarSubItem BuildFileMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barFile = new IkBarSubItem(menuHolder) { Name = "File", Caption = "&File", Id = menuManager.BarManager.GetNewItemId() };
            barFile.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt);
            barFile.Tag = menuHolder;
            menuManager.BarManager.Items.Add(barFile);
            // A true second argument to LinkPersistInfo begins a new group, drawing a separator
            // before that entry; here the groups are New Project | Open Project | New Item, Close,
            // Close Project | Save, Save All, Export, Import | Recent Projects | Exit.
            barFile.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(menuManager.MenuItems.CreateNewProjet),
                new LinkPersistInfo(menuManager.MenuItems.OpenProjet, true), 
                new LinkPersistInfo(AddNewItem, true), 
                new LinkPersistInfo(menuManager.MenuItems.CloseOpenedItem), 
                new LinkPersistInfo(menuManager.MenuItems.CloseProjet),

                new LinkPersistInfo(menuManager.MenuItems.Save, true),
                new LinkPersistInfo(menuManager.MenuItems.SaveAll), 
                new LinkPersistInfo(menuManager.MenuItems.ExportItem),
                new LinkPersistInfo(menuManager.MenuItems.ImportItem),

                new LinkPersistInfo(RecentProjects, true), new LinkPersistInfo(menuManager.MenuItems.ExitProject, true)
            });
            return barFile;
        }

        /// <summary>
        /// View menu, opened with Alt+V, linking ProjectWin and FindWin.
        /// </summary>
        private IkBarSubItem BuildViewMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barView = new IkBarSubItem(menuHolder) { Name = "ViewMenu", Caption = "&View", Id = menuManager.BarManager.GetNewItemId() };
            barView.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Alt);
            barView.Tag = menuHolder;
            menuManager.BarManager.Items.Add(barView);
            barView.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(menuManager.MenuItems.ProjectWin),
                new LinkPersistInfo(menuManager.MenuItems.FindWin)
            });
            return barView;
        }
        private IkBarSubItem BuildToolbarItem(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkBarSubItem barToolBar = new IkBarSubItem(menuHolder) { Name = "ToolbarItem", Caption = "Toolbars", Id = menuManager.BarManager.GetNewItemId() };
            menuManager.BarManager.Items.Add(barToolBar);
            // Grouping by the true flags: EditBar alone, then FontBar, LinkBar and ParagraphBar
            // together, then PdfCommonBar and BrowserBar each in its own group.
            barToolBar.LinksPersistInfo.AddRange(new[] {
                    new LinkPersistInfo(menuManager.MenuItems.EditBar),
                    new LinkPersistInfo(menuManager.MenuItems.FontBar, true),
                    new LinkPersistInfo(menuManager.MenuItems.LinkBar),
                    new LinkPersistInfo(menuManager.MenuItems.ParagraphBar),
                    new LinkPersistInfo(menuManager.MenuItems.PdfCommonBar, true),
                    new LinkPersistInfo(menuManager.MenuItems.BrowserBar, true)
                });
            return barToolBar;
        }

        private PopupMenu BuildFoldPopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // The shared container goes to the PopupMenu base constructor, which registers the
            // popup with Components.
            IkPopupMenu pmFoldNode = new IkPopupMenu(menuHolder, menuManager.Components);
            // BeginInit and EndInit bracket the setting of Manager, Name and links, following the
            // ISupportInitialize pattern.
            pmFoldNode.BeginInit();
            // Ties the popup to the BarManager that holds every item it links.
            pmFoldNode.Manager = menuManager.BarManager;
            pmFoldNode.Name = "FoldNodePopMenu";
            // Among the popups, only this one links AddNewItem and ImportItem; separators come
            // before Delete and ExportItem.
            pmFoldNode.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(AddNewItem),
                new LinkPersistInfo(menuManager.MenuItems.Delete, true),
                new LinkPersistInfo(menuManager.MenuItems.FindAll),
                new LinkPersistInfo(menuManager.MenuItems.Rename),
                new LinkPersistInfo(menuManager.MenuItems.ExportItem, true),
                new LinkPersistInfo(menuManager.MenuItems.ImportItem)
            });
            pmFoldNode.EndInit();
            return pmFoldNode;
        }
        private PopupMenu BuildFilePopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkPopupMenu pmFileNode = new IkPopupMenu(menuHolder, menuManager.Components);
            pmFileNode.BeginInit();
            pmFileNode.Manager = menuManager.BarManager;
            pmFileNode.Name = "FileNodePopMenu";
            // Same entries as the fold popup, minus AddNewItem and ImportItem, with OpenFile added
            // after ExportItem.
            pmFileNode.LinksPersistInfo.AddRange(new[] {
                new LinkPersistInfo(menuManager.MenuItems.Delete, true),
                new LinkPersistInfo(menuManager.MenuItems.FindAll),
                new LinkPersistInfo(menuManager.MenuItems.Rename),
                new LinkPersistInfo(menuManager.MenuItems.ExportItem, true),
                new LinkPersistInfo(menuManager.MenuItems.OpenFile)
            });
            pmFileNode.EndInit();
            return pmFileNode;
        }

        private PopupMenu BuildMultiNodePopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            IkPopupMenu pmMultiNode = new IkPopupMenu(menuHolder,menuManager.Components);
            pmMultiNode.BeginInit();
            pmMultiNode.Manager = menuManager.BarManager;
            pmMultiNode.Name = "MultiNodePopMenu";
            // Keeps Delete, FindAll and ExportItem and leaves out Rename and OpenFile.
            pmMultiNode.LinksPersistInfo.AddRange(new[] { 
                new LinkPersistInfo(menuManager.MenuItems.Delete, true),
                new LinkPersistInfo(menuManager.MenuItems.FindAll),
                new LinkPersistInfo(menuManager.MenuItems.ExportItem, true)
            });
            pmMultiNode.EndInit();
            return pmMultiNode;
        }
        #endregion
    }
}
