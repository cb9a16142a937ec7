/*
 * Keeps the IDE's menu enablement and visibility in step with what the user is doing, using a
 * small state machine over Init, ProjectOpened and ControlFocused. A caller asks for a state
 * through TrasitState, which picks a transition method by target. That method reads the current
 * MainFormState and the main form's focus, runs one Set...State routine and records the new state.
 * Each routine that writes menu items, apart from SetInitState itself, starts from SetInitState's
 * baseline and then enables what its situation allows. The constructor builds the menu objects,
 * but MainForm and the tool windows in ToolWin must be assigned before InitControl or any
 * focus-based transition runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ElnoRa;
using IkControl;
using IkGlobal.Resource;

namespace IkIde.Ide
{

    public class IkIdeContext
    {
        /// <summary>
        /// Re-entrancy guard for TrasitState: while it is true, a nested request returns at once
        /// and is dropped rather than queued.
        /// </summary>
        private bool _prcessingState;

        public frmMain MainForm { get; set; }
        public IkMenuItem MenuItem { get; set; }
        public IkMainMenu MainMenu { get; set; }
        public IkMainToolbar ToolBar { get; set; }
        public IkMainToolWindow ToolWin { get; set; }
        public List<Control> Controls { get; set; }
        public Control ActiveControl { get; set; }
        public frmFileBase ActiveChildForm { get; set; }
        /// <summary>
        /// Source state for every transition; the transition methods update it after applying
        /// menus, so it names the last state applied.
        /// </summary>
        public IkIdeState MainFormState { get; set; }

        /// <summary>
        /// MenuItem is built before MainMenu because MainMenu takes it. The context starts in Init
        /// without touching the menus; a first TrasitState(Init) applies them, since
        /// TransitToInitState also handles the Init-to-Init case.
        /// </summary>
        public IkIdeContext(BarManager barManager, IContainer components)
        {
            barManager.Images = IkImages.ImagesList;
            _prcessingState = false;
            Controls = new List<Control>();
            MenuItem = new IkMenuItem(barManager, components);
            MainMenu = new IkMainMenu(barManager, components, MenuItem);
            ToolBar = new IkMainToolbar(barManager);
            ToolWin = new IkMainToolWindow(barManager);
            MainFormState = IkIdeState.Init;
        }

        /// <summary>
        /// Adds whatever ToolWin holds at call time, so ProjectWin and FindWin must be assigned
        /// first or null entries go into Controls.
        /// </summary>
        public void InitControl()
        {
            Controls.Add(ToolWin.ProjectWin);
            Controls.Add(ToolWin.FindWin);
        }

        /// <summary>
        /// Dispatches on the requested state only. A target other than the three handled leaves the
        /// menus as they are but still reaches the Delete step. The guard is cleared at the end, so
        /// a later call runs normally.
        /// </summary>
        public void TrasitState(IkIdeState newState)
        {
            if (_prcessingState)
            {
                return;
            }
            _prcessingState = true;

            if (newState == IkIdeState.Init)
            {
                TransitToInitState();
            }
            else if (newState == IkIdeState.ProjectOpened)
            {
                TransitToProjectOpenedState();
            }
            else if (newState == IkIdeState.ControlFocused)
            {
                TransitToControlFocusedState();
            }

            // Delete ends disabled after every transition that gets past the guard, overriding
            // anything the chosen routine enabled.
            MenuItem.Delete.Enabled = false;
            _prcessingState = false;
        }

        /// <summary>
        /// From any of the three handled states the result is the same: baseline menus and state
        /// Init.
        /// </summary>
        private void TransitToInitState()
        {
            if (MainFormState == IkIdeState.Init)
            {
                SetInitState();
                MainFormState = IkIdeState.Init;
            }
            else if (MainFormState == IkIdeState.ProjectOpened)
            {
                SetInitState();
                MainFormState = IkIdeState.Init;
            }
            else if (MainFormState == IkIdeState.ControlFocused)
            {
                SetInitState();
                MainFormState = IkIdeState.Init;
            }
        }

        /// <summary>
        /// Only Init and ControlFocused move to ProjectOpened; a request while already
        /// ProjectOpened leaves the menus and the state untouched.
        /// </summary>
        private void TransitToProjectOpenedState()
        {
            if (MainFormState == IkIdeState.Init)
            {
                SetProjectOpenedState();
                MainFormState = IkIdeState.ProjectOpened;
            }
            else if (MainFormState == IkIdeState.ControlFocused)
            {
                SetProjectOpenedState();
                MainFormState = IkIdeState.ProjectOpened;
            }
        }

        /// <summary>
        /// Applies the document-window menus and records the active MDI child as ActiveChildForm,
        /// but leaves MainFormState as it was. From any state other than ProjectOpened or
        /// ControlFocused it does nothing.
        /// </summary>
        private void TransitToMdiFormFocusedState()
        {
            if (MainFormState == IkIdeState.ProjectOpened)
            {
                SetMdiFormFocusedState();
                ActiveChildForm = MainForm.ActiveMdiChild as frmFileBase;

            }
            else if (MainFormState == IkIdeState.ControlFocused)
            {
                SetMdiFormFocusedState();
                ActiveChildForm = MainForm.ActiveMdiChild as frmFileBase;
            }
        }

        /// <summary>
        /// Nothing happens from Init. From ProjectOpened the state becomes ControlFocused even when
        /// the active control is neither a document form nor a tool window, in which case
        /// SetControlFocusedState changes no menus.
        /// </summary>
        private void TransitToControlFocusedState()
        {
            if (MainFormState == IkIdeState.ProjectOpened)
            {
                if (MainForm.ActiveControl is frmFileBase)
                {
                    SetMdiFormFocusedState();
                }
                else
                {
                    SetControlFocusedState();
                }
                MainFormState = IkIdeState.ControlFocused;
            }
            else if (MainFormState == IkIdeState.ControlFocused)
            {
                if (MainForm.ActiveControl is frmFileBase)
                {
                    SetMdiFormFocusedState();
                    MainFormState = IkIdeState.ControlFocused;
                }
                else if (MainForm.ActiveControl != null)
                {
                    SetControlFocusedState();
                    MainFormState = IkIdeState.ControlFocused;
                }
                else
                {
                    // With MainForm.ActiveControl null, both the menus and the state fall back to
                    // ProjectOpened.
                    SetProjectOpenedState();
                    MainFormState = IkIdeState.ProjectOpened;
                }

            }


        }

        /// <summary>
        /// Baseline for every other menu state: all top menus are hidden, then File and View are
        /// shown with every item disabled except project create, open and exit, recent projects,
        /// the toolbar item, the two tool-window items and FindAll. Items are disabled by menu, so
        /// an item not linked in File or View keeps whatever Enabled value it had.
        /// </summary>
        private void SetInitState()
        {
            SetAllMenuVisible(false);

            EnableMenuItems(MainMenu.FileMenu, false);
            MainMenu.FileMenu.Visibility = BarItemVisibility.Always;
            MenuItem.CreateNewProjet.Enabled = true;
            MenuItem.OpenProjet.Enabled = true;
            MenuItem.ExitProject.Enabled = true;
            MainMenu.RecentProjects.Enabled = true;

            EnableMenuItems(MainMenu.ViewMenu, false);
            MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;
            MainMenu.ToolbarItem.Enabled = true;
            MenuItem.ProjectWin.Enabled = true;
            MenuItem.FindWin.Enabled = true;
            MenuItem.FindAll.Enabled = true;

        }

        /// <summary>
        /// Adds project-level actions on top of the baseline and shows Edit and Project with only
        /// FindAll and SetPassword enabled. Each block clears a whole menu before re-enabling its
        /// chosen items, so an item enabled earlier that is also linked in a menu cleared later
        /// ends disabled. View is cleared again here, and only the two tool-window items come back
        /// on.
        /// </summary>
        private void SetProjectOpenedState()
        {
            SetInitState();

            MenuItem.CloseProjet.Enabled = true;
            MenuItem.ImportItem.Enabled = true;
            MenuItem.ExportItem.Enabled = true;
            MainMenu.AddNewItem.Enabled = true;

            EnableMenuItems(MainMenu.EditMenu,false);
            MenuItem.FindAll.Enabled = true;
            MainMenu.EditMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ViewMenu, false);
            MenuItem.FindWin.Enabled = true;
            MenuItem.ProjectWin.Enabled = true;
            MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ProjectMenu, false);
            MenuItem.SetPassword.Enabled = true;
            MainMenu.ProjectMenu.Visibility = BarItemVisibility.Always;

        }

        /// <summary>
        /// Direct identity checks come first. Only when MainForm.ActiveControl is neither tool
        /// window does it descend to the innermost focused control and test again. If neither test
        /// matches, the menus stay as they were.
        /// </summary>
        private void SetControlFocusedState()
        {
            if (ReferenceEquals(MainForm.ActiveControl, ToolWin.ProjectWin))
            {
                SetProjectWinFocusedState();
            }
            else if (ReferenceEquals(MainForm.ActiveControl, ToolWin.FindWin))
            {
                SetFindWinFocusedState();
            }
            else
            {
                // Only the deepest control is compared, so a tool window is found here only when
                // it ends the focus chain, not when it is a container along the way.
                var control = FindFocusedControl(MainForm.ActiveControl);

                if (ReferenceEquals(control, ToolWin.ProjectWin))
                {
                    SetProjectWinFocusedState();
                }
                else if (ReferenceEquals(control, ToolWin.FindWin))
                {
                    SetFindWinFocusedState();
                }
            }
        }

        /// <summary>
        /// Both branches apply the same items, so the project tree's selection count has no effect
        /// on the result.
        /// </summary>
        private void SetProjectWinFocusedState()
        {
            if (ToolWin.ProjectWin.Selection.Count == 0)
            {
                SetInitState();

                MenuItem.CloseProjet.Enabled = true;
                MenuItem.ImportItem.Enabled = true;
                MenuItem.ExportItem.Enabled = true;
                MainMenu.AddNewItem.Enabled = true;

                // Two open documents give MdiChildren.Length 2 and enable both save items. With
                // zero, they keep the value left earlier, which SetInitState sets to disabled if
                // they are linked in File.
                if (MainForm.MdiChildren.Length > 0)
                {
                    MenuItem.Save.Enabled = true;
                    MenuItem.SaveAll.Enabled = true;
                }
                
                EnableMenuItems(MainMenu.EditMenu, false);
                MenuItem.FindAll.Enabled = true;
                MainMenu.EditMenu.Visibility = BarItemVisibility.Always;

                EnableMenuItems(MainMenu.ViewMenu, false);
                MenuItem.FindWin.Enabled = true;
                MenuItem.ProjectWin.Enabled = true;
                MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;

                EnableMenuItems(MainMenu.ProjectMenu, false);
                MenuItem.SetPassword.Enabled = true;
                MainMenu.ProjectMenu.Visibility = BarItemVisibility.Always;
            }
            else
            {
                SetInitState();

                MenuItem.CloseProjet.Enabled = true;
                MenuItem.ImportItem.Enabled = true;
                MenuItem.ExportItem.Enabled = true;
                MainMenu.AddNewItem.Enabled = true;

                if (MainForm.MdiChildren.Length > 0)
                {
                    MenuItem.Save.Enabled = true;
                    MenuItem.SaveAll.Enabled = true;
                }

                EnableMenuItems(MainMenu.EditMenu, false);
                MenuItem.FindAll.Enabled = true;
                MainMenu.EditMenu.Visibility = BarItemVisibility.Always;

                EnableMenuItems(MainMenu.ViewMenu, false);
                MenuItem.FindWin.Enabled = true;
                MenuItem.ProjectWin.Enabled = true;
                MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;

                EnableMenuItems(MainMenu.ProjectMenu, false);
                MenuItem.SetPassword.Enabled = true;
                MainMenu.ProjectMenu.Visibility = BarItemVisibility.Always;

            }
        }

        /// <summary>
        /// Gives the same menu state as project-tree focus: project items, the Edit, View and
        /// Project menus, and Save and SaveAll only while an MDI child is open.
        /// </summary>
        private void SetFindWinFocusedState()
        {
            SetInitState();

            MenuItem.CloseProjet.Enabled = true;
            MenuItem.ImportItem.Enabled = true;
            MenuItem.ExportItem.Enabled = true;
            MainMenu.AddNewItem.Enabled = true;

            if (MainForm.MdiChildren.Length > 0)
            {
                MenuItem.Save.Enabled = true;
                MenuItem.SaveAll.Enabled = true;
            }

            EnableMenuItems(MainMenu.EditMenu, false);
            MenuItem.FindAll.Enabled = true;
            MainMenu.EditMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ViewMenu, false);
            MenuItem.FindWin.Enabled = true;
            MenuItem.ProjectWin.Enabled = true;
            MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ProjectMenu, false);
            MenuItem.SetPassword.Enabled = true;
            MainMenu.ProjectMenu.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// activeChild is the result of an "as" cast and is dereferenced without a null check, so
        /// the active MDI child is expected to be a frmFileBase. Item types outside those listed leave
        /// the menus unchanged.
        /// </summary>
        private void SetMdiFormFocusedState()
        {
            var activeChild = MainForm.ActiveMdiChild as frmFileBase;
            // Each listed item type, including the text-data and Docx check, ends in
            // SetDocMdiFormFocusedState.
            if (activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.KbBrwDoc)
            {
                SetDocMdiFormFocusedState();
            }
            else if (activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.Folder)
            {
                SetDocMdiFormFocusedState();
            }
            else if (activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.KbHtmlDoc)
            {
                SetDocMdiFormFocusedState();
            }
            else if (activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.KbPdfDoc)
            {
                SetDocMdiFormFocusedState();
            }
            else if (activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.KbMdDoc)
            {
                SetDocMdiFormFocusedState();
            }
            // The rich-text, Word and text windows of this version take the same document state.
            else if (IkModel.IkItemType.IsTextData(activeChild.ModelObj.Option.ItemType) ||
                activeChild.ModelObj.Option.ItemType == IkModel.IkItemType.Ids.Docx)
            {
                SetDocMdiFormFocusedState();
            }
        }
        /// <summary>
        /// File is cleared and rebuilt with the project actions plus closing the open item. Save
        /// and SaveAll are enabled unconditionally, since this runs only for an active document
        /// window. Edit, View and Project follow the project-opened pattern.
        /// </summary>
        private void SetDocMdiFormFocusedState()
        {
            SetInitState();

            EnableMenuItems(MainMenu.FileMenu, false);
            MenuItem.CreateNewProjet.Enabled = true;
            MenuItem.OpenProjet.Enabled = true;
            MainMenu.AddNewItem.Enabled = true;
            MenuItem.ExitProject.Enabled = true;
            MainMenu.RecentProjects.Enabled = true;
            MenuItem.CloseOpenedItem.Enabled = true;
            MenuItem.CloseProjet.Enabled = true;
            MenuItem.Save.Enabled = true;
            MenuItem.SaveAll.Enabled = true;
            MenuItem.ExportItem.Enabled = true;
            MenuItem.ImportItem.Enabled = true;

            EnableMenuItems(MainMenu.EditMenu, false);
            MenuItem.FindAll.Enabled = true;
            MainMenu.EditMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ViewMenu, false);
            MenuItem.FindWin.Enabled = true;
            MenuItem.ProjectWin.Enabled = true;
            MainMenu.ViewMenu.Visibility = BarItemVisibility.Always;

            EnableMenuItems(MainMenu.ProjectMenu, false);
            MenuItem.SetPassword.Enabled = true;
            MainMenu.ProjectMenu.Visibility = BarItemVisibility.Always;
        }


        /// <summary>
        /// Follows ActiveControl through nested IContainerControl instances until it reaches a
        /// control that is not a container. For a form whose ActiveControl is a UserControl whose
        /// ActiveControl is a TextBox, the result is the TextBox. If a container in the chain has
        /// no active control, the result is null. A non-container input is returned unchanged, and
        /// a null input returns null.
        /// </summary>
        private Control FindFocusedControl(Control control)
        {
            var container = control as IContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }

            return control;
        }

        /// <summary>
        /// The only call here passes false, which maps to Never and hides every top menu before
        /// each state shows the menus it needs.
        /// </summary>
        private void SetAllMenuVisible(bool visible = false)
        {
            var vis = visible ? BarItemVisibility.Always : BarItemVisibility.Never;

            for (var i = 0; i < MainMenu.Menus.Count; i++)
            {
                MainMenu.Menus[i].Visibility = vis;
            }
        }

        /// <summary>
        /// Sets Enabled on the BarItem behind each link, not on the link, so an item linked in
        /// several menus changes everywhere it appears. Only direct links are touched; a nested
        /// sub-menu item is switched as a whole, and its own children keep their values.
        /// </summary>
        private void EnableMenuItems(BarSubItem bar, bool enable)
        {
            for (var i = 0; i < bar.ItemLinks.Count; i++)
            {
                bar.ItemLinks[i].Item.Enabled = enable;
            }
        }
    }

    /// <summary>
    /// Holds the two tool windows that the context compares focus against. The constructor stores
    /// only the BarManager, so ProjectWin and FindWin stay null until assigned.
    /// </summary>
    public class IkMainToolWindow
    {
        public BarManager BarManager { get; set; }
        public IkProjectTree ProjectWin { get; set; }
        public IkKbFindResult FindWin { get; set; }

        public IkMainToolWindow(BarManager barManager)
        {
            BarManager = barManager;
        }

    }
}
