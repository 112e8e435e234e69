/*
 * Declares what the shell template's code expects from a shell view model: a main-shell flag, the
 * region manager, the layout type, a way to fill the saved workspaces menu item, and a pair of
 * busy-task calls. The main menu's Opened handler calls PopulateSavedWorkSpacesMenuItem on the
 * shell's DataContext each time the menu opens.
 */
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;

namespace VeltaLor.ShellControls.ViewModels
{
    public abstract class ShellViewModelBase
    {
        #region Abstract Properties

        public abstract bool IsMainShell { get; set; }

        public abstract IRegionManager OperationgRegionManager { get; set; }

        public abstract LayoutType CurrentLayoutType { get; set; }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Populate the saved work spaces menu item inside the application icon's menu item
        /// </summary>
        /// <param name="savedWorkSpacesMenuItem">The menu item to populated</param>
        public abstract void PopulateSavedWorkSpacesMenuItem(MenuItem savedWorkSpacesMenuItem);

        public abstract void StartBusyTask();

        public abstract void EndBusyTask();
        #endregion
    }
}
