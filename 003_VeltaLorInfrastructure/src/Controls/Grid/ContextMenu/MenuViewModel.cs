/*
 * Backs a grid context menu with Prism DelegateCommands for printing, Excel export, copying,
 * choosing the selection unit, auto-fit or stretched columns, and six conditional-order actions.
 * Each order action reads the grid's current item and continues only when that item's container is
 * a DataRow. It then resolves the "OrdersBasketViewModel" registration from the container, sets
 * four of its properties by reflection and calls one of its methods by name. Any exception is
 * logged, not rethrown. All CanExecute handlers except CanCopy return true, so those menu items
 * are always enabled, and each action checks its own preconditions.
 */
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using VeltaLor.Infrastructure.Container;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Export;
using VeltaLor.Infrastructure.DataStructures;
using System.Linq;
using System.Windows.Controls;
using VeltaLor.Infrastructure.ContextMenu;
using System.Printing;
using System.Windows;
using VeltaLor.Infrastructure.Controls.Dialog;
using Microsoft.Win32;
using System;
using System.Windows.Media;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Controls.Grid.ContextMenu
{
    public class MenuViewModel : MenuDataSource
    {
        #region Public Properties
        public ICommand PrintGrid { get; set; }

        public ICommand ExportToExcel { get; set; }

        public ICommand SetSelectionType { get; set; }

        public ICommand Copy { get; set; }

        public ICommand OpenView { get; set; }

        public ICommand GridAutoFit { get; set; }

        public ICommand SetGridColumnStretchMode { get; set; }
        
        public ICommand SendNow { get; set; }

        public ICommand SuspendOrder { get; set; }

        public ICommand ActivateOrder { get; set; }

        public ICommand ModifyOrder { get; set; }

        public ICommand DeleteOrder { get; set; }

        public ICommand DuplicateOrder { get; set; }

        /// <summary>
        /// Holds the basket view model that was last resolved. Each order action overwrites it, so
        /// it only ever reflects the most recent call.
        /// </summary>
        private object _OrderBasketVMRefrence { get; set; }
        public string StateName { get; set; }
        

        #endregion

        public MenuViewModel()
        {
            Items = new DataItemCollection();

            PrintGrid = new DelegateCommand<DataGridControl>(Print, CanPrint);
            ExportToExcel = new DelegateCommand<DataGridControl>(ExportExcel, CanExportToExcel);
            SetSelectionType = new DelegateCommand<SelectionTypeArg>(SetSelectionUnit, CanSetSelectionUnit);
            Copy = new DelegateCommand<DataGridControl>(DoCopy, CanCopy);
            // GridAutoFit and SetGridColumnStretchMode have no CanExecute delegate, so they are
            // always enabled. Their parameter is a FoxXGridControl, not a plain DataGridControl.
            GridAutoFit = new DelegateCommand<FoxXGridControl>(ExecuteGridAutoFit);
            SetGridColumnStretchMode = new DelegateCommand<FoxXGridControl>(ExecuteSetGridColumnStretchMode);
            SendNow = new DelegateCommand<DataGridControl>(SendCoNowToMarket, CanSendNow);
            SuspendOrder = new DelegateCommand<DataGridControl>(ExecuteSuspendOrder, CanSuspendOrder);
            ActivateOrder = new DelegateCommand<DataGridControl>(ExecuteActivateOrder, CanActivateOrder);
            ModifyOrder = new DelegateCommand<DataGridControl>(ExecuteModifyOrder, CanModifyOrder);
            DeleteOrder = new DelegateCommand<DataGridControl>(ExecuteDeleteOrder, CanDeleteOrder);
            DuplicateOrder = new DelegateCommand<DataGridControl>(ExecutDuplicateOrder, CanDuplicateOrder);
        }
        /// <summary>
        /// Prepares the basket view model like the other order actions, then calls
        /// ShowPlaceConditionalOrderConfirmationDialog with no arguments.
        /// </summary>
        private void ExecutDuplicateOrder(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                // GetContainerFromItem returns null when there is no current item or its row has
                // not been generated. 'is DataRow' is false for null and for any container that is
                // not a data row, so the action then does nothing.
                var _CurrentContainerCell = grid.GetContainerFromItem(_CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    // The view model is looked up by its registration name and handled only as an
                    // object. A null result, or a property or method name it lacks, makes
                    // GetProperty or GetMethod return null. The following call then throws a
                    // NullReferenceException, which the catch below logs.
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    // Reflection matches these names as exact, case-sensitive strings, so they
                    // must match the members of the resolved type character for character.
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    // Passes null as View when the grid has no FoxViewBase ancestor in the visual
                    // tree.
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    // Passes the grid's whole ItemsSource, together with the single current item
                    // set above.
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // The four properties are assigned first so they are already in place when the
                    // named method is invoked.
                    _OrderBasketVMRefrence.GetType().GetMethod("ShowPlaceConditionalOrderConfirmationDialog").Invoke(_OrderBasketVMRefrence, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked method arrive wrapped in
                // TargetInvocationException. ex.ToString() includes the inner exception, so the
                // real cause still reaches the log.
                InfrastructureFacade.Instance.Logger.Log("Error while Duplicate CO: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }
        private void ExecuteDeleteOrder(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                var _CurrentContainerCell = grid.GetContainerFromItem(_CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // The three strings are passed positionally to
                    // ShowConditionalConfirmationDialog. Activate and Suspend call the same method
                    // with their own three strings, so these arguments are all that tells delete,
                    // activate and suspend apart.
                    _OrderBasketVMRefrence.GetType().GetMethod("ShowConditionalConfirmationDialog").Invoke(_OrderBasketVMRefrence, new object[] { "DeleteCOMessage", "D", "DeleteMessage" });
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while Delete CO: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }
        private void ExecuteModifyOrder(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                var _CurrentContainerCell = grid.GetContainerFromItem(grid.CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // Modify does not go through a confirmation dialog here. It invokes
                    // ExecuteModifyCommand directly with a single string argument.
                    _OrderBasketVMRefrence.GetType().GetMethod("ExecuteModifyCommand").Invoke(_OrderBasketVMRefrence, new object[] { "" });
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while Modify CO: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }
        private void ExecuteActivateOrder(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                var _CurrentContainerCell = grid.GetContainerFromItem(_CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // Same dialog method as delete and suspend, with the activate-specific set of
                    // three strings.
                    _OrderBasketVMRefrence.GetType().GetMethod("ShowConditionalConfirmationDialog").Invoke(_OrderBasketVMRefrence, new object[] { "ActivteCOMessage", "A", "ActivateMessage" });
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while Activate CO: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }

        private void SendCoNowToMarket(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                var _CurrentContainerCell = grid.GetContainerFromItem(_CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // Invoke passes a string and a bool and discards the return value. If the
                    // method returns a Task, only exceptions thrown before it returns can reach
                    // the catch below.
                    _OrderBasketVMRefrence.GetType().GetMethod("BasketOrdersSubmitAsyn").Invoke(_OrderBasketVMRefrence, new object[] { "SubmitCO", true });
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while Sending CO to Market: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }

        private void ExecuteSuspendOrder(DataGridControl grid)
        {
            try
            {
                var _CurrentItem = grid.CurrentItem;
                var _CurrentContainerCell = grid.GetContainerFromItem(_CurrentItem);
                if (_CurrentContainerCell is DataRow)
                {
                    _OrderBasketVMRefrence = ContainerExtentions.Resolve(InfrastructureFacade.Instance.Container, "OrdersBasketViewModel");
                    _OrderBasketVMRefrence.GetType().GetProperty("IsConditoinalMode").SetValue(_OrderBasketVMRefrence, true);
                    _OrderBasketVMRefrence.GetType().GetProperty("CurrentSelectedCoItem").SetValue(_OrderBasketVMRefrence, _CurrentItem);
                    var _View = FindParent<FoxViewBase>(grid);
                    _OrderBasketVMRefrence.GetType().GetProperty("View").SetValue(_OrderBasketVMRefrence, _View);
                    _OrderBasketVMRefrence.GetType().GetProperty("ConditionalSavedOrders").SetValue(_OrderBasketVMRefrence, grid.ItemsSource);
                    // Same dialog method as delete and activate, with the suspend-specific set of
                    // three strings.
                    _OrderBasketVMRefrence.GetType().GetMethod("ShowConditionalConfirmationDialog").Invoke(_OrderBasketVMRefrence, new object[] { "SuspendCOMessage", "S", "SuspendMessage" });
                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while Suspending Order : " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }
        }

        #region Extra Functions

        /// <summary>
        /// Climbs the visual tree one parent at a time and returns the nearest ancestor of type T,
        /// never the child itself. It returns null at the root. VisualTreeHelper.GetParent throws
        /// for an object that is not a Visual or Visual3D, and the recursion depth equals the
        /// number of levels climbed. Example: for grid → Border → FoxViewBase, the first call sees
        /// the Border, recurses, and the second call returns the FoxViewBase.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
                return parent;
            
            return FindParent<T>(parentObject);
        }
        #region --Private Functions--
        private void DoCopy(DataGridControl grid)
        {
            try
            {
                // In Cell selection mode only the current cell is copied. For any other selection
                // unit, copying is left to the grid's built-in Copy command.
                if (grid.SelectionUnit == SelectionUnit.Cell)
                {
                    // 'as DataRow' yields null for a missing container or one that is not a data
                    // row, and nothing is copied.
                    var row = grid.GetContainerFromItem(grid.CurrentItem) as DataRow;
                    if (row != null)
                    {
                        // The row's cells are indexed by the current column's Index. A null
                        // CurrentColumn throws here, and the catch below logs it.
                        Cell cell = row.Cells[grid.CurrentColumn.Index];
                        // An empty cell leaves the clipboard as it was. Otherwise the clipboard
                        // gets the content's ToString() text.
                        if (cell != null && cell.HasContent)
                            Clipboard.SetText(cell.Content.ToString());
                    }
                }
                else
                {
                    // The grid is passed as the command target so the routed Copy command is
                    // handled by the grid itself.
                    ApplicationCommands.Copy.Execute(null, grid);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error while copying to clipboard: " + ex.ToString(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }

        }

        /// <summary>
        /// Print function for the grid
        /// </summary>
        /// <param name="grid">Grid to print</param>
        private void Print(DataGridControl grid)
        {
            try
            {
                // The grid's Name is used as the document title. The bool argument is the negation
                // of IsXbap, so the print dialog appears only when not running as an XBAP.
                grid.Print(grid.Name, !InfrastructureFacade.IsXbap);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(string.Format("Error while printing: {0}", ex), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
            }

        }

        /// <summary>
        /// Exports the data grid data to excel sheet
        /// </summary>
        /// <param name="grid">Datagrid</param>
        private void ExportExcel(DataGridControl grid)
        {
            try
            {
                // The dialog is pre-filled with a default file name and limited to the .xls
                // extension.
                var sfd = new SaveFileDialog
                    {
                        FileName = "FoxXList",
                        DefaultExt = ".xls",
                        Filter = "Excel Sheet (.xls)|*.xls"
                    };
               
                var result = sfd.ShowDialog();
                // ShowDialog returns a nullable bool. Cancel or closing the dialog gives false or
                // null, and nothing is exported.
                if (result == true)
                {
                    string fileName = sfd.FileName;
                    // Headers are written, using column titles rather than field names.
                    var exporter = new ExcelExporter(BuildCloneGrid(grid)) { IncludeColumnHeaders = true, UseFieldNamesInHeader = false };
                    exporter.Export(fileName);
                }
            }
            catch
            {
                // Every export failure, including one from the dialog, ends here. The user sees a
                // localized message box, and unlike the other handlers nothing is logged.
                CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Error"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Properties.Resources", "ErrorExporting"), MessageBoxButton.OK);
            }

        }
        #endregion
        #region --IsChecked Handling--
        /// <summary>
        /// sets the column selection unit on the grid 
        /// </summary>
        private void SetSelectionUnit(SelectionTypeArg info)
        {
            // the parent item should be a data Item
            if (info.ParentItem is DataItem)
            {
                // Acts like a radio group over the parent's checkable children: only the selected
                // child ends up checked, and the others are cleared. Example: with checkable A and
                // B, non-checkable C, and B selected, A becomes false, B becomes true and C is
                // left alone. If ParentItem is not a DataItem, Children is null or SelectedItem is
                // null, nothing changes, including the grid's selection unit. If SelectedItem is
                // not a DataItem, every checkable child is unchecked and the unit is still set.
                DataItem parent = (DataItem)info.ParentItem;
                // check if we have a parent item and a selected item
                if (parent.Children != null && info.SelectedItem != null)
                {
                    // cast the selected item as a data item
                    DataItem selectedItem = info.SelectedItem as DataItem;

                    // set the check state for all the children
                    foreach (DataItem item in parent.Children.Where(item => item.IsCheckable))
                    {
                        if (selectedItem != null && item == selectedItem)
                        {
                            // set IsChecked = true
                            item.IsChecked = true;
                            // Change notification is raised after each assignment so bound menu
                            // items refresh their check marks.
                            item.OnPropertyChanged("IsChecked");
                        }
                        else
                        {
                            item.IsChecked = false;
                            item.OnPropertyChanged("IsChecked");
                        }
                    }
                    //setting the grid SelectionUnit
                    if (info.Grid != null)
                    {
                        // Reached only after the check states have been updated. A null Grid
                        // leaves the selection unit unchanged.
                        info.Grid.SelectionUnit = info.SelectionType;
                    }
                }
            }
        }
        #endregion
        #region GridAutoFit
        
        /// <summary>
        /// Turns stretching off before AutoFit so the widths it computes are not stretched to fill
        /// the view. Views other than TableView keep their stretch mode. InAutoFitMode is set to
        /// true first.
        /// </summary>
        private void ExecuteGridAutoFit(FoxXGridControl grid)
        {
            grid.InAutoFitMode = true;

            if (grid.View is Xceed.Wpf.DataGrid.Views.TableView)
            {
                (grid.View as Xceed.Wpf.DataGrid.Views.TableView).ColumnStretchMode = Xceed.Wpf.DataGrid.Views.ColumnStretchMode.None;
            }

            grid.AutoFit();
        }

        /// <summary>
        /// Undoes auto-fit mode: InAutoFitMode is set to false and, for a TableView, all columns
        /// stretch to fill the width. AutoFit is not called. Neither grid handler catches
        /// exceptions.
        /// </summary>
        private void ExecuteSetGridColumnStretchMode(FoxXGridControl grid)
        {
            grid.InAutoFitMode = false;

            if (grid.View is Xceed.Wpf.DataGrid.Views.TableView)
            {
                (grid.View as Xceed.Wpf.DataGrid.Views.TableView).ColumnStretchMode = Xceed.Wpf.DataGrid.Views.ColumnStretchMode.All;
            }
        }

        #endregion

        #region --CanExecute--
        /// <summary>
        /// Asks if we can print this grid
        /// </summary>
        /// <param name="grid">grid to print</param>
        /// <returns></returns>
        private bool CanPrint(DataGridControl grid)
        {
            // Printing is always enabled. Failures are handled inside Print.
            return true;
        }

        /// <summary>
        /// Asks if a grid can be exported to excel
        /// </summary>
        /// <param name="grid">Grid to export</param>
        /// <returns></returns>
        private bool CanExportToExcel(DataGridControl grid)
        {
            return true;
        }

        /// <summary>
        /// Asks if the user can set the column selection unit on the grid 
        /// </summary>
        private bool CanSetSelectionUnit(SelectionTypeArg info)
        {
            return true;
        }
        #region --CO Context Menu Methodes--
        /// <summary>
        /// These six CO checks always return true. The matching Execute methods quietly do nothing
        /// when the current item has no DataRow container.
        /// </summary>
        private bool CanDuplicateOrder(DataGridControl grid)
        {
            return true;
        }

        private bool CanDeleteOrder(DataGridControl grid)
        {
            return true;
        }

        private bool CanModifyOrder(DataGridControl grid)
        {
            return true;
        }

        private bool CanActivateOrder(DataGridControl grid)
        {
            return true;
        }

        private bool CanSendNow(DataGridControl grid)
        {
            return true;
        }

        private bool CanSuspendOrder(DataGridControl grid)
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Asks if the user can execute Copy commmand
        /// </summary>
        /// <param name="grid">a reference to the data grid</param>
        /// <returns>true if he can</returns>
        private bool CanCopy(DataGridControl grid)
        {
            // Uses the routed Copy command's own CanExecute against the grid. If that check
            // throws, the menu item is disabled rather than the exception spreading.
            try
            {
                return ApplicationCommands.Copy.CanExecute(null, grid);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        private static DataGridControl BuildCloneGrid(DataGridControl grid)
        {

            return grid;
        }
        #endregion
    }
}
