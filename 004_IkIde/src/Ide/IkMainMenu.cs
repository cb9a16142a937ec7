/*
 * Builds the DevExpress bar items and popup menus for the IDE's main menu bar and its project tree
 * context menus, registering each one on a shared BarManager. The constructor stores the
 * BarManager, the component container and the menu item set. It then calls the Build methods in a
 * fixed order: the nested AddNewItem, RecentProjects and ToolbarItem submenus are created before
 * the top-level menus and popups that link them, because those Build methods read these properties
 * directly. The four top-level menus are collected in Menus, and every one except File is hidden.
 * The popups reuse the same command items, so one item can appear in several menus at once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace IkIde.Ide
{
    public class IkMainMenu : IkMenuManager
    {
        /// <summary>
        /// Holds the top-level menus in build order: File, Edit, View, Project. The nested submenus
        /// AddNewItem, RecentProjects and ToolbarItem are linked inside other menus and are not
        /// added here.
        /// </summary>
        public List<IkBarSubItem> Menus { get; set; }

        /// <summary>
        /// 文件菜单
        /// </summary>
        public IkBarSubItem FileMenu { get; set; }

        /// <summary>
        /// 新建
        /// </summary>
        public IkBarSubItem AddNewItem { get; set; }

        /// <summary>
        /// 打开的工程
        /// </summary>
        public IkBarSubItem RecentProjects { get; set; }

        /// <summary>
        /// 编辑菜单
        /// </summary>
        public IkBarSubItem EditMenu { get; set; }

        /// <summary>
        /// 视图菜单
        /// </summary>
        public IkBarSubItem ViewMenu { get; set; }

        /// <summary>
        /// 工具条
        /// </summary>
        public IkBarSubItem ToolbarItem { get; set; }

        /// <summary>
        /// 工程管理
        /// </summary>
        public IkBarSubItem ProjectMenu { get; set; }

        /// <summary>
        /// 目录树上的菜单
        /// </summary>
        public PopupMenu FoldNodePopMenu { get; set; }

        /// <summary>
        /// Same links as FoldNodePopMenu, except that its last entry is OpenFile instead of
        /// ImportItem.
        /// </summary>
        public PopupMenu FileNodePopMenu { get; set; }

        /// <summary>
        /// Has only Delete, FindAll and ExportItem; it leaves out AddNewItem, Rename and the import
        /// entry.
        /// </summary>
        public PopupMenu MultiNodePopMenu { get; set; }

        /// <summary>
        /// Lists project-level commands (create, open, add new, close, import) rather than node
        /// commands.
        /// </summary>
        public PopupMenu BlankPopMenu { get; set; }


        /// <summary>
        /// Each Build call dereferences barManager and menuItems, so a null in either argument
        /// throws during construction.
        /// </summary>
        public IkMainMenu(BarManager barManager, IContainer components, IkMenuItem menuItems)
        {
            // The list is created first so the Menus.Add calls below have somewhere to go.
            Menus = new List<IkBarSubItem>();
            BarManager = barManager;
            Components = components;
            MenuItems = menuItems;
            // AddNewItem must exist before BuildFileMenu and the fold, file and blank popups run,
            // because they link this property; if it were built later, those links would receive
            // null.
            AddNewItem = BuildAddNewItem(this, IkMenuHolder.MainMenu);
            // RecentProjects is linked by the File menu, so it must also be built before
            // BuildFileMenu.
            RecentProjects = BuildRecentOpendedKbs(this, IkMenuHolder.MainMenu);
            FileMenu = BuildFileMenu(this, IkMenuHolder.MainMenu);
            // File is the only top-level menu left at its default visibility.
            Menus.Add(FileMenu);

            EditMenu = BuildEditMenu(this, IkMenuHolder.MainMenu);
            // The menu and its links stay registered; only Visibility is Never, so changing
            // Visibility later is enough to show it.
            EditMenu.Visibility = BarItemVisibility.Never;
            Menus.Add(EditMenu);

            // ToolbarItem is not added to Menus; the view menu links it, so it is built first.
            ToolbarItem = BuildToolbarItem(this, IkMenuHolder.MainMenu);

            ViewMenu = BuildViewMenu(this, IkMenuHolder.MainMenu);
            ViewMenu.Visibility = BarItemVisibility.Never;
            // The hidden View menu is still added to Menus, keeping the File, Edit, View, Project
            // order.
            Menus.Add(ViewMenu);

            ProjectMenu = BuildProjectMenu(this, IkMenuHolder.MainMenu);
            ProjectMenu.Visibility = BarItemVisibility.Never;
            // Project is hidden like Edit and View, and it is the last entry in Menus.
            Menus.Add(ProjectMenu);


            // The popups use the ProjectViewPop holder instead of MainMenu and are not in Menus;
            // they are reached only through these four properties.
            FoldNodePopMenu = BuildFoldPopMenu(this, IkMenuHolder.ProjectViewPop);
            FileNodePopMenu = BuildFilePopMenu(this, IkMenuHolder.ProjectViewPop);
            MultiNodePopMenu = BuildMultiNodePopMenu(this, IkMenuHolder.ProjectViewPop);
            BlankPopMenu = BuildBlankPopMenu(this, IkMenuHolder.ProjectViewPop);
        }


        /// <summary>
        /// 工程管理菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildProjectMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // The Id comes from the shared BarManager's GetNewItemId. The & in the caption marks P
            // as the access key, matching the Alt+P shortcut, and Tag carries the holder passed
            // in.
            var projectMenu = new IkBarSubItem(menuHolder)
            {
                Name = @"Project",
                Caption = @"工程(&P)",
                Id = menuManager.BarManager.GetNewItemId(),
                ItemShortcut =
                    new BarShortcut(Keys.P | Keys.Alt),
                Tag = menuHolder
            };
            // Registered on the shared BarManager's Items, as every bar item built in this class
            // is, before its links are added.
            menuManager.BarManager.Items.Add(projectMenu);
            // SetPassword is the only entry in this menu.
            projectMenu.LinksPersistInfo.AddRange(new[]
                                                      {
                                                          new LinkPersistInfo(
                                                              (BarItem)menuManager.MenuItems.SetPassword),
                                                      });
            // The constructor stores this in ProjectMenu and hides it.
            return projectMenu;
        }

        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildEditMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            var editMenu = new IkBarSubItem(menuHolder)
                               {
                                   Name = @"Edit",
                                   Caption = @"编辑(&E)",

                                   Id = menuManager.BarManager.GetNewItemId(),
                                   ItemShortcut =
                                       new BarShortcut(Keys.E | Keys.Alt),
                                   Tag = menuHolder
                               };
            menuManager.BarManager.Items.Add(editMenu);
            // FindAll is the only entry here; the same item is also linked in the fold, file and
            // multi-node popups.
            editMenu.LinksPersistInfo.AddRange(new[]
                                                   {
                                                       new LinkPersistInfo((BarItem)menuManager.MenuItems.FindAll),
                                                   });
            return editMenu;
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildAddNewItem(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Unlike the top-level menus, this item has no shortcut and no Tag; it is reached only
            // as a nested submenu.
            var addNewItem = new IkBarSubItem(menuHolder) { Name = @"AddNewItem", Caption = @"新建", Id = menuManager.BarManager.GetNewItemId() };
            menuManager.BarManager.Items.Add(addNewItem);
            // NewFile and NewFold form one group with no separator between them.
            addNewItem.LinksPersistInfo.AddRange(new[]
                                                                {  
                                                                    new LinkPersistInfo((BarItem)menuManager.MenuItems.NewFile),
                                                                    new LinkPersistInfo((BarItem)menuManager.MenuItems.NewFold)
                                                                });
            return addNewItem;
        }

        /// <summary>
        /// 最近打开工程
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildRecentOpendedKbs(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Has no shortcut, Tag or links, so the submenu is empty when construction finishes.
            var recentOpenedProject = new IkBarSubItem(menuHolder)
            {
                Name = @"RecentOpenedProject",
                Caption = @"最近打开工程",
                Id = menuManager.BarManager.GetNewItemId(),
            };
            menuManager.BarManager.Items.Add(recentOpenedProject);
            return recentOpenedProject;
        }

        /// <summary>
        /// 文件菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildFileMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Uses the same pattern as the other top-level menus: a new item Id, the Alt+F
            // shortcut with F marked as the access key in the caption, and the holder in Tag.
            var fileMenu = new IkBarSubItem(menuHolder)
                               {
                                   Name = @"File",
                                   Caption = @"文件(&F)",
                                   Id = menuManager.BarManager.GetNewItemId(),
                                   ItemShortcut =
                                       new BarShortcut(Keys.F | Keys.Alt),
                                   Tag = menuHolder
                               };
            menuManager.BarManager.Items.Add(fileMenu);
            // A true second argument starts a new group, which is drawn with a separator above it.
            // The groups are therefore [CreateNewProjet, OpenProjet], [AddNewItem,
            // CloseOpenedItem, CloseProjet], [Save, SaveAll, ExportItem, ImportItem],
            // [RecentProjects], [ExitProject]. AddNewItem and RecentProjects are read from this
            // instance, not from menuManager.
            fileMenu.LinksPersistInfo.AddRange(new[] { 
                new LinkPersistInfo((BarItem)menuManager.MenuItems.CreateNewProjet),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.OpenProjet),
                new LinkPersistInfo((BarItem)AddNewItem, true),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.CloseOpenedItem),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.CloseProjet),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.Save, true),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.SaveAll),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.ExportItem),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.ImportItem),
                new LinkPersistInfo((BarItem)RecentProjects, true),
                new LinkPersistInfo((BarItem)menuManager.MenuItems.ExitProject, true)
            });
            return fileMenu;
        }

        /// <summary>
        /// 视图菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildViewMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Alt+V opens this menu, and V is marked as the access key in the caption.
            var viewMenu = new IkBarSubItem(menuHolder)
                               {
                                   Name = @"ViewMenu",
                                   Caption = @"视图(&V)",
                                   Id = menuManager.BarManager.GetNewItemId(),
                                   ItemShortcut =
                                       new BarShortcut(Keys.V | Keys.Alt),
                                   Tag = menuHolder
                               };
            menuManager.BarManager.Items.Add(viewMenu);
            // ProjectWin and FindWin share the first group, and ToolbarItem starts a second group.
            // ToolbarItem is read from this instance, so it must already be built.
            viewMenu.LinksPersistInfo.AddRange(new[]
                                                   {
                                                       new LinkPersistInfo(
                                                           (BarItem)menuManager.MenuItems.ProjectWin),
                                                       new LinkPersistInfo((BarItem)menuManager.MenuItems.FindWin),
                                                       new LinkPersistInfo((BarItem)ToolbarItem, true)
                                                   });
            return viewMenu;
        }

        /// <summary>
        /// 操作快捷菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private IkBarSubItem BuildToolbarItem(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Like AddNewItem, this is a nested submenu with no shortcut or Tag.
            var toolbarItem = new IkBarSubItem(menuHolder) { Name = @"ToolbarItem", Caption = @"工具条", Id = menuManager.BarManager.GetNewItemId() };
            menuManager.BarManager.Items.Add(toolbarItem);
            // The groups are [EditBar], [FontBar, LinkBar, ParagraphBar], [PdfCommonBar],
            // [BrowserBar].
            toolbarItem.LinksPersistInfo.AddRange(new[]
                                                      {
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.EditBar),
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.FontBar,true),
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.LinkBar),
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.ParagraphBar),
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.PdfCommonBar,true),
                                                          new LinkPersistInfo((BarItem)menuManager.MenuItems.BrowserBar,true)
                                                      });
            return toolbarItem;
        }

        /// <summary>
        /// 文件夹右键菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private PopupMenu BuildFoldPopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // The popup receives the holder and the shared components container passed to the
            // constructor.
            var treeNodePopMenu = new IkPopupMenu(menuHolder, menuManager.Components);
            // BeginInit and EndInit bracket the setup, as in designer-generated code, so
            // initialization finishes only after Manager, Name and the links are all set. Each
            // BeginInit here is matched by an EndInit before the return.
            treeNodePopMenu.BeginInit();
            // Manager must be the same BarManager that holds the linked items.
            treeNodePopMenu.Manager = menuManager.BarManager;
            treeNodePopMenu.Name = @"FoldNodePopMenu";
            // The groups are [AddNewItem], [Delete, FindAll, Rename], [ExportItem, ImportItem].
            // AddNewItem is read from this instance.
            treeNodePopMenu.LinksPersistInfo.AddRange(new[]
                                                          {
                                                              new LinkPersistInfo((BarItem)AddNewItem),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.Delete, true),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.FindAll),
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.Rename),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.ExportItem, true),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.ImportItem)
                                                          });
            // Ends the initialization begun above, after the links are in place.
            treeNodePopMenu.EndInit();
            return treeNodePopMenu;
        }

        /// <summary>
        /// 文件右键菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private PopupMenu BuildFilePopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Built the same way as the fold popup: a holder and container, BeginInit, then
            // Manager, Name and links, and finally EndInit.
            var menu = new IkPopupMenu(menuHolder, menuManager.Components);
            menu.BeginInit();
            menu.Manager = menuManager.BarManager;
            menu.Name = @"FileNodePopMenu";
            // The groups match the fold popup, [AddNewItem], [Delete, FindAll, Rename],
            // [ExportItem, OpenFile], with OpenFile where the fold popup has ImportItem.
            menu.LinksPersistInfo.AddRange(new[]
                                                          {
                                                              new LinkPersistInfo((BarItem)AddNewItem),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.Delete, true),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.FindAll),
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.Rename),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.ExportItem, true),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.OpenFile)
                                                          });
            menu.EndInit();
            return menu;
        }

        /// <summary>
        /// 多选目录右键菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private PopupMenu BuildMultiNodePopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Follows the same BeginInit, Manager, Name, links, EndInit sequence as the other
            // popups.
            var treeNodePopMenu = new IkPopupMenu(menuHolder, menuManager.Components);
            treeNodePopMenu.BeginInit();
            treeNodePopMenu.Manager = menuManager.BarManager;
            treeNodePopMenu.Name = @"MultiNodePopMenu";
            // Delete carries the group flag even though it is the first link. ExportItem starts
            // the second group, so the layout is [Delete, FindAll], [ExportItem].
            treeNodePopMenu.LinksPersistInfo.AddRange(new[]
                                                          {
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.Delete, true),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.FindAll),
                                                              new LinkPersistInfo(
                                                                  (BarItem)menuManager.MenuItems.ExportItem, true),
                                                          });
            treeNodePopMenu.EndInit();
            return treeNodePopMenu;
        }

        /// <summary>
        /// 空白右键菜单
        /// </summary>
        /// <param name="menuManager"></param>
        /// <param name="menuHolder"></param>
        /// <returns></returns>
        private PopupMenu BuildBlankPopMenu(IkMenuManager menuManager, IkMenuHolder menuHolder)
        {
            // Also follows the BeginInit, Manager, Name, links, EndInit sequence.
            var menu = new IkPopupMenu(menuHolder, menuManager.Components);
            menu.BeginInit();
            menu.Manager = menuManager.BarManager;
            menu.Name = @"BlankPopMenu";
            // The groups are [CreateNewProjet, OpenProjet], [AddNewItem, CloseProjet],
            // [ImportItem]. AddNewItem is the same item that the File menu and the node popups
            // link.
            menu.LinksPersistInfo.AddRange(new[]
                                                          {
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.CreateNewProjet),
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.OpenProjet),
                                                              new LinkPersistInfo((BarItem)AddNewItem, true),
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.CloseProjet),
                                                              new LinkPersistInfo((BarItem)menuManager.MenuItems.ImportItem, true)
                                                          });
            menu.EndInit();
            // The constructor stores the result in BlankPopMenu as the last step of construction.
            return menu;
        }
    }
}
