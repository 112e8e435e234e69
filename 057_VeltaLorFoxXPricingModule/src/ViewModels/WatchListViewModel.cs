/*
 * Backs a watch-list price grid. It holds a watch list through a temporary condition handler from
 * the watch list service and shows that handler's filtered price feed models as a grid collection
 * view. It turns the grid selection into linking notifications and into the buy and sell
 * order-entry arguments used by the injected context menu commands. Deleting the list or selected
 * symbols goes through a confirmation dialog, and a confirmed result runs the service call on a
 * queued background worker. GetStatObject, PopulateStateObject and IsSameState share one set of
 * dictionary keys for layout state, so any field added to one must be added to all three.
 */
#region Imports

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using Expression = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Expression;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModule.Properties;
using VeltaLor.FoxX.PricingModule.Views.WatchList;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using CommandEventArgs = VeltaLor.Infrastructure.ContextMenu.CommandEventArgs;

#endregion

namespace VeltaLor.FoxX.PricingModule.ViewModels;

public class WatchListViewModel :
    SavableViewModel<Dictionary<string, object>>, ILinkable, ISymbolProvider, IContextMenuViewer
{
    #region Fields

    // IMPORTANT, If Adding new fields to SaveState() Populate()

    #region Cached Services

    private IWatchListConditionHandler _watchListConditionHandler;
    /// <summary>
    /// Gives out the temporary condition handler, saves and deletes watch lists, and holds the last
    /// reply error message that ShowErrormessage displays.
    /// </summary>
    private readonly IWatchListService _watchListService;
    /// <summary>
    /// Backing field for ViewMetaData. OpenBuyOrderCommandArgument builds its argument only once
    /// this is set, while GetViewId and ViewID read metadata from the view's attached property
    /// instead.
    /// </summary>
    private ViewMetaData viewMetaData;

    #endregion

    #region Cached Instances

    /// <summary>
    /// Resolves the condition popup view and view model, and the lookups service, each time they
    /// are needed.
    /// </summary>
    private readonly IUnityContainer _container;

    /// <summary>
    /// Supplies full Symbol objects by ID and market for the order arguments, and the sectors,
    /// price feed markets and price feed symbols.
    /// </summary>
    private readonly IMarketStructure _marketStructure;

    /// <summary>
    /// Told about instrument changes when the grid selection changes, and about the link context
    /// restored when a view is created from saved state.
    /// </summary>
    private readonly ILinkingManager _linkingManager;

    /// <summary>
    /// Used only to remove this view from its window after a watch list is deleted.
    /// </summary>
    private readonly IWindowsManagerService _windowsManagerService;
    private readonly ILoggerFacade _logger;

    #endregion

    #region Private

    /// <summary>
    /// Resource set name passed to every localization lookup in this class.
    /// </summary>
    private const string ResourceName = "VeltaLor.FoxX.PricingModule.Properties.Resources";
    /// <summary>
    /// Saves run through one worker and whole-list deletes through another. Each worker's
    /// completion callback ends the busy state on the watch list view.
    /// </summary>
    private readonly QueuedBackgroundWorker _saveWatchListWorker;
    private readonly QueuedBackgroundWorker _deleteWatchListWorker;
    private Symbol _tempSelectedSymbol = null;
    private bool _autoScroll;
    /// <summary>
    /// Built lazily on the first read of OpenBuyOrderCommandArgument or
    /// OpenSellOrderCommandArgument. After that, UpdateBuySellCommandArguments and DisableArgs
    /// change them in place rather than replacing them.
    /// </summary>
    private OpenOrderEntryCommandArgs _openBuyOrderCommandArgument;
    private OpenOrderEntryCommandArgs _openSellOrderCommandArgument;

    /// <summary>
    /// Turning this on selects the first row, scrolls it into view and starts the timer with an
    /// interval of AutoScrollSpeed seconds. Turning it off detaches the tick handler and stops the
    /// timer.
    /// </summary>
    public bool AutoScroll
    {
        get => _autoScroll;
        set
        {
            _autoScroll = value;
            if (_autoScroll)
            {
                View.Grid.SelectedIndex = 0;
                // Removing the handler before adding it keeps exactly one subscription when
                // AutoScroll is set to true several times. Without it, each extra set would add a
                // handler and the grid would move several rows per tick.
                _autoScrollTimer.Tick -= _AutoScrollTimer_Tick;
                _autoScrollTimer.Tick += _AutoScrollTimer_Tick;

                View.Grid.BringItemIntoView(View.Grid.SelectedItem);
                // The speed is in seconds, so the default of 0.5 gives a 500 ms interval.
                _autoScrollTimer.Interval = TimeSpan.FromMilliseconds(AutoScrollSpeed * 1000);
                _autoScrollTimer.Start();
            }
            else
            {
                _autoScrollTimer.Tick -= _AutoScrollTimer_Tick;
                _autoScrollTimer.Stop();
            }
            OnPropertyChanged("AutoScroll");
        }
    }

    /// <summary>
    /// While scrolling is on, a new speed restarts the timer with the new interval at once. While
    /// it is off, the value is only stored and takes effect when AutoScroll is next turned on.
    /// </summary>
    public double AutoScrollSpeed
    {
        get => _autoScrollSpeed;
        set
        {
            _autoScrollSpeed = value;
            OnPropertyChanged("AutoScrollSpeed");
            if (!AutoScroll) return;
            _autoScrollTimer.Stop();
            _autoScrollTimer.Interval = TimeSpan.FromMilliseconds(AutoScrollSpeed * 1000);
            _autoScrollTimer.Start();
        }
    }

    /// <summary>
    /// Moves the selection down one row and wraps to the first row after the last. For example,
    /// with 5 rows and index 4, 4 + 1 equals 5, so the index goes back to 0.
    /// </summary>
    private void _AutoScrollTimer_Tick(object sender, EventArgs e)
    {
        if (View.Grid.SelectedIndex + 1 == View.Grid.Items.Count)
        {
            View.Grid.SelectedIndex = 0;
        }
        else
        {
            View.Grid.SelectedIndex++;
        }

        View.Grid.BringItemIntoView(View.Grid.SelectedItem);

        if (AutoScroll)
        {
            _autoScrollTimer.Start();
        }
    }

    /// <summary>
    /// These readonly holders are changed in place by the BidColor and OfferColor setters through
    /// FromColor, and are cast back to Color on read.
    /// </summary>
    private readonly ColorInfo _bidColor = new ColorInfo();
    private readonly ColorInfo _offerColor = new ColorInfo();
    private readonly Dictionary<Symbol, System.Collections.Generic.HashSet<string>> _updatedSymbols = new Dictionary<Symbol, System.Collections.Generic.HashSet<string>>();
    private readonly object _RefreshWatchListsLockObj = new object();
    private readonly DispatcherTimer _autoScrollTimer = new DispatcherTimer();
    /// <summary>
    /// Seconds between auto-scroll steps. This is also the value saved under "AutoScrollSpeed".
    /// </summary>
    private double _autoScrollSpeed = 0.5;
    /// <summary>
    /// Defaults used until PopulateStateObject restores the saved font and size.
    /// </summary>
    private FontFamily _selectedFont = new FontFamily("Segoe UI");
    private double _selectedFontSize = 12;
    /// <summary>
    /// Sets the preferred layout and applies theme default colors before storing the services. It
    /// also creates the two workers and the three menu commands; only the delete-symbols command
    /// has a can-execute check.
    /// </summary>
    public WatchListViewModel(
        IMarketStructure marketStructure, 
        IUnityContainer container, 
        ILoggerFacade logger,
        ILinkingManager linkingManager,
        IWindowsManagerService windowsManagerService,
        IWatchListService watchListService)
    {
        LogicalRegion = LogicalRegion.BottomLeft;
        PreferdWidth = 1024;
        PreferdHeight = 768;
        InitializeScreenColors();
        _container = container;
        _windowsManagerService = windowsManagerService;
        _linkingManager = linkingManager;
        _watchListService = watchListService;

        _saveWatchListWorker = new QueuedBackgroundWorker();
        _deleteWatchListWorker = new QueuedBackgroundWorker();
        EditWatchListCommand = new DelegateCommand<DataItem>(ExecuteEditWatchListCommand);
        DeleteWatchListCommand = new DelegateCommand<DataItem>(ExecuteDeleteWatchListCommand);
        DeleteSymbolCommand =
            new DelegateCommand<DataItem>(ExecuteDeleteSymbolCommand, CanExecuteDeleteSymbolCommand);
        _marketStructure = marketStructure;
        _logger = logger;

        // GroupHeader is a copy of the localized Header. LocalizationPropertyChanged copies it
        // again when the language changes.
        GroupHeader = Header;

        // Lets the clicked-cell flags be reset after the order-entry command runs.
        CommandExecuted += WatchListViewModelCommandExecuted;
    }

    /// <summary>
    /// ISymbolProvider member. Returns a symbol only when exactly one row is selected, and null
    /// otherwise.
    /// </summary>
    public object GetSymbol()
    {
        return CurrentSelectedSymbol;
    }

    /// <summary>
    /// Built once from the selected row's offer quantity and price, and only when view metadata and
    /// a single selection exist. If the offer cell was not the one clicked, price and quantity are
    /// zeroed, so a row with offer 10.5 x 200 opened from another cell gives Price 0 and Quantity
    /// 0.
    /// </summary>
    public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
    {
        get
        {
            if (viewMetaData != null && CurrentSelectedSymbol != null && _openBuyOrderCommandArgument == null)
            {
                _openBuyOrderCommandArgument = new OpenOrderEntryCommandArgs
                {
                    Quantity = CurrentSelectedSymbolOfferQuantity,
                    Price = CurrentSelectedSymbolOfferPrice,
                    Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                };
            }

            if (!View.OfferCellClicked && _openBuyOrderCommandArgument != null)
            {
                _openBuyOrderCommandArgument.Quantity = 0;
                _openBuyOrderCommandArgument.Price = 0;
            }

            return _openBuyOrderCommandArgument;
        }
    }

    /// <summary>
    /// Mirrors the buy argument using the bid side. Unlike the buy argument, it does not wait for
    /// view metadata before building.
    /// </summary>
    public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
    {
        get
        {
            if (CurrentSelectedSymbol != null &&
                _openSellOrderCommandArgument == null)
            {
                _openSellOrderCommandArgument = new OpenOrderEntryCommandArgs()
                {
                    Price = CurrentSelectedSymbolBidPrice,
                    Quantity = CurrentSelectedSymbolBidQuantity,
                    Symbol = _marketStructure.GetSymbol(CurrentSelectedSymbol.ID, CurrentSelectedSymbol.MarketID)
                };
            }

            if (!View.BidCellClicked && _openSellOrderCommandArgument != null)
            {
                _openSellOrderCommandArgument.Quantity = 0;
                _openSellOrderCommandArgument.Price = 0;
            }

            return _openSellOrderCommandArgument;
        }
    }

    /// <summary>
    /// FOXX20125 is the order-entry code injected into the context menu. Clearing both clicked-cell
    /// flags after it runs means later reads of the arguments give zero price and quantity until a
    /// bid or offer cell is clicked again.
    /// </summary>
    private void WatchListViewModelCommandExecuted(object sender, CommandExecutedEventArgs e)
    {
        if (e.FunctionCode == "FOXX20125")
        {
            View.BidCellClicked = false;
            View.OfferCellClicked = false;
        }
    }

    /// <summary>
    /// Maps "Create_Buy" or "Create_Sell" to its argument under the key "OrderEntryArgument". Any
    /// other code or mode returns an empty dictionary. Reading the property here can trigger the
    /// lazy build and the zeroing.
    /// </summary>
    public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
    {
        var parameters = new Dictionary<string, object>();

        if (functionCode == "FOXX20125")
        {
            if (commandMode == "Create_Buy")
            {
                parameters.Add("OrderEntryArgument", OpenBuyOrderCommandArgument);
            }

            if (commandMode == "Create_Sell")
            {
                parameters.Add("OrderEntryArgument", OpenSellOrderCommandArgument);
            }
        }

        return parameters;
    }

    /// <summary>
    /// Adds menu items with IDs 1 to 3. Edit and delete-list set IsContextual to false, while
    /// delete-symbols leaves it at its default.
    /// </summary>
    protected override void ConstructCustomContextMenuItems()
    {
        CommandMenuItems.Add(new DataItem
        {
            ID = 1, Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                ResourceName, "EditWatchList"),
            Command = EditWatchListCommand,
            IsContextual = false
        });
        CommandMenuItems.Add(new DataItem
        {
            ID = 2, Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                ResourceName, "DeleteWatchList"),
            Command = DeleteWatchListCommand,
            IsContextual = false
        });
        CommandMenuItems.Add(new DataItem
        {
            ID = 3, Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                ResourceName, "DeleteSymbols"),
            Command = DeleteSymbolCommand
        });

        // Injects the buy and sell modes of the order-entry code. These are the same mode strings
        // that FillParameters matches.
        ContextMenuService.InjectCommands(this, "FOXX20125",
            new string[]
            {
                "Create_Buy",
                "Create_Sell"
            });
    }

    /// <summary>
    /// IsAssignableFrom is called on commandType, so this matches when commandType is
    /// ISymbolProvider itself or a type that ISymbolProvider converts to, such as object.
    /// </summary>
    public object GetContextParameterValue(Type commandType)
    {
        if (commandType.IsAssignableFrom(typeof(ISymbolProvider))) return GetSymbol();
        return null;
    }

    /// <summary>
    /// With exactly one row selected, it notifies linking, copies the IDs, refreshes the order
    /// arguments and raises change events. With no single selection, it disables the arguments.
    /// Exceptions are handled and logged here so they do not leave the grid event.
    /// </summary>
    internal void Grid_SelectionChanged(object sender, Xceed.Wpf.DataGrid.DataGridSelectionChangedEventArgs e)
    {
        try
        {
            if (CurrentSelectedSymbol != null)
            {
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Instrument);
                // MarketID is taken from Symbol.Market.ID here, while the order arguments look the
                // symbol up by its MarketID property.
                SymbolID = CurrentSelectedSymbol.ID;
                MarketID = CurrentSelectedSymbol.Market.ID;
                UpdateBuySellCommandArguments();
                OnPropertyChanged("SymbolID");
                OnPropertyChanged("MarketID");
                OnPropertyChanged("CommandMenuItems");
            }
            else
            {
                DisableArgs();
            }
        }
        catch (Exception exc)
        {
            InfrastructureFacade.Instance.HandleException(exc);
            _logger.Log("Menu Exception FM/WL: " + exc, Category.Exception, Priority.High);
        }
    }

    /// <summary>
    /// With no single selection, reading the properties builds nothing new, so only arguments that
    /// already exist are marked disabled.
    /// </summary>
    public void DisableArgs()
    {
        if (OpenBuyOrderCommandArgument != null) OpenBuyOrderCommandArgument.Disabled = true;
        if (OpenSellOrderCommandArgument != null) OpenSellOrderCommandArgument.Disabled = true;
        OnPropertyChanged("CommandMenuItems");
    }

    /// <summary>
    /// Re-raises the font properties and re-reads the localized header, then refits grid rows to
    /// the newly localized text.
    /// </summary>
    protected override void LocalizationPropertyChanged(object sender,
        System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.LocalizationPropertyChanged(sender, e);
        OnPropertyChanged("SelectedFont");
        OnPropertyChanged("SelectedFontSize");
        try
        {
            GroupHeader = Header;
            View?.Grid.RowAutoFit();
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
        }
    }

    /// <summary>
    /// On confirmation, removes the selected symbols from the source list by matching ID and
    /// MarketID. If as many symbols are selected as the list holds, the list is replaced with a new
    /// empty one. For example, 2 of 5 selected removes those 2, and 5 of 5 selected gives an empty
    /// list. The save then starts whether or not anything was removed.
    /// </summary>
    private void symbolDialogResult_Created(object sender, EventArgs e)
    {
        if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
        {
            if (View.Grid.SelectedItems != null)
            {
                List<Symbol> symbolsToDelete =
                    View.Grid.SelectedItems.
                    OfType<SymbolPriceFeedModel>()
                    .Select(o => o.SymbolModel).ToList();
                if (WatchListItem.SourceSymbols != null)
                {
                    if (WatchListItem.SourceSymbols.Count == symbolsToDelete.Count)
                    {
                        WatchListItem.SourceSymbols = new BindingList<Symbol>();
                    }
                    else
                    {
                        // Each match is found with FirstOrDefault before Remove runs, and the lazy
                        // query walks symbolsToDelete rather than SourceSymbols, so removing items
                        // does not disturb the enumeration.
                        foreach (var sourceSymbolToDelete in symbolsToDelete.Select(todeleteSymbol =>
                                     WatchListItem.SourceSymbols.FirstOrDefault(s =>
                                         s.ID == todeleteSymbol.ID
                                         && s.MarketID == todeleteSymbol.MarketID)).Where(sourceSymbolToDelete =>
                                     sourceSymbolToDelete != null))
                        {
                            WatchListItem.SourceSymbols.Remove(sourceSymbolToDelete);
                        }
                    }
                }
            }

            // The busy state starts here on the UI thread and ends in
            // SaveWatchListWorkerCompleted.
            ViewWatchList.StartBusyTask();
            _saveWatchListWorker.RunAsync<object, object>(SaveWatchListAsync, null, SaveWatchListWorkerCompleted);
        }
    }

    /// <summary>
    /// Ends the busy state whether the save worked or not. SaveWatchListAsync catches its own
    /// exceptions, so error is not checked here.
    /// </summary>
    private void SaveWatchListWorkerCompleted(object result, Exception error)
    {
        ViewWatchList.EndBusyTask();
    }

    /// <summary>
    /// Worker entry point. The argument is unused and the result is always null.
    /// </summary>
    public object SaveWatchListAsync(object args)
    {
        try
        {
            SaveWatchList();
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
            Dispatcher.BeginInvoke((Action)(() => { ViewWatchList.EndBusyTask(); }));
        }

        return null;
    }

    /// <summary>
    /// IsChanged is set to the opposite of the service result, so a failed save keeps the unsaved
    /// flag that ViewClosing checks. On success, the layout state is saved through the view's
    /// dispatcher because this code runs inside the worker callback.
    /// </summary>
    private void SaveWatchList()
    {
        try
        {
            IsChanged = !_watchListService.SaveWatchList(WatchListItem, "");
            if (IsChanged)
            {
                ShowErrormessage();
            }
            else
            {
                View.Dispatcher.BeginInvoke((Action)(() => { SaveWatchlistChanges(); }));
            }
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
            _logger.Log("Save WL no wizard error: " + ex, Category.Exception, Priority.Medium);
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                CustomMessageBox.ShowMessage(
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                        "watchlist"),
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                        "WatchListSymbolDeletionError"), MessageBoxButton.OK, ViewWatchList);
            }));
        }
    }

    /// <summary>
    /// Shows the service's reply error only when it is non-empty, so a failure without a message
    /// shows nothing. The message is read when the dispatched call runs, not when it is queued.
    /// </summary>
    private void ShowErrormessage()
    {
        if (!string.IsNullOrEmpty(_watchListService.ReplyErrorMessage))
        {
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                CustomMessageBox.ShowMessage(
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                        "watchlist"),
                    _watchListService.ReplyErrorMessage, MessageBoxButton.OK, ViewWatchList);
            }));
        }
    }

    /// <summary>
    /// On confirmation, deletes the list by its name on the delete worker.
    /// </summary>
    private void dialog_DialogResultCreated(object sender, EventArgs e)
    {
        if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
        {
            _deleteWatchListWorker.RunAsync(DeleteWatchlistAsync, WatchListItem.Name, DeleteWatchListWorkerCompleted);
        }
    }

    /// <summary>
    /// Only a true result, meaning a successful delete, closes the view. The null returned after a
    /// failure or exception leaves it open.
    /// </summary>
    private void DeleteWatchListWorkerCompleted(object result, Exception error)
    {
        ViewWatchList.EndBusyTask();
        if (error == null && result is bool deleted && deleted)
        {
            _windowsManagerService.RemoveViewFromWindow(ViewWatchList);
        }
    }

    /// <summary>
    /// Returns true when the service deletes the list. It returns null when the service refuses,
    /// after showing its reply error, or when an exception was handled.
    /// </summary>
    private object DeleteWatchlistAsync(object args)
    {
        try
        {
            if (!_watchListService.DeleteWatchList(args as string))
            {
                ShowErrormessage();
                return null;
            }

            return true;
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
            Dispatcher.BeginInvoke((Action)(() => { ViewWatchList.EndBusyTask(); }));
        }

        return null;
    }

    #endregion
    #region ICommand

    /// <summary>
    /// Resolves a fresh condition view and view model, and passes them this view, this model, edit
    /// mode and the current list. It then shows them in a modal popup titled in Arabic and English
    /// with the list name. On confirmation, the edited list goes back through the WatchListItem
    /// setter, which updates the handler and raises change events.
    /// </summary>
    private void ExecuteEditWatchListCommand(DataItem menuItem)
    {
        var window = _container.Resolve<WatchListcondition>();
        window.ViewModel = _container.Resolve<WatchListconditionViewModel>();
        window.Window = Window;
        string titleAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                             ResourceName, "EditWatchList",
                             new System.Globalization.CultureInfo("ar")) +
                         " - " + WatchListItem.Name;
        string titleen = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                             ResourceName, "EditWatchList",
                             new System.Globalization.CultureInfo("en")) +
                         " - " + WatchListItem.Name;
        var settingsDialog = new FoxXPopup(titleAr, titleen, new Size(window.Width, window.Height),
            PlacementMode.Center)
        {
            FoxXPopupContent = window,
            PlacementTarget = ViewWatchList
        };
        // Subscribed before ShowDialog so that SetLoadedObjects runs once the popup content has
        // loaded for this showing.
        settingsDialog.PopupLoaded += settingsDialog_PopupLoaded;
        (settingsDialog.FoxXPopupContent as WatchListcondition).ViewModel.WatchListView = ViewWatchList;
        (settingsDialog.FoxXPopupContent as WatchListcondition).ViewModel.WatchListViewModel = this;
        (settingsDialog.FoxXPopupContent as WatchListcondition).ViewModel.EditMode = true;
        (settingsDialog.FoxXPopupContent as WatchListcondition).ViewModel.WatchListObject = WatchListItem;
        // ShowDialog returns a nullable bool. Null or false leaves WatchListItem as it was.
        var isConfirmed = settingsDialog.ShowDialog();
        if (isConfirmed != null && (bool)isConfirmed)
        {
            var viewmodel = (settingsDialog.FoxXPopupContent as VeltaLor.FoxX.PricingModule.Views.WatchList.WatchListcondition)
                .ViewModel;
            WatchListItem = viewmodel.WatchListObject;
        }
    }

    private void settingsDialog_PopupLoaded(
        object sender,
        EventArgs e)
    {
        ((sender as FoxXPopup).FoxXPopupContent as WatchListcondition).ViewModel.SetLoadedObjects();
    }

    /// <summary>
    /// Builds the confirmation text in both languages with the list name on its own line, and shows
    /// the one for the current language. The user's answer arrives through DialogResultCreated, not
    /// through the return value of ShowDialog.
    /// </summary>
    private void ExecuteDeleteWatchListCommand(DataItem menuItem)
    {
        var dialog = new ConfirmationDialog
        {
            ConfirmationMessageAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                                        "ConfirmDeletionMessage", new System.Globalization.CultureInfo("ar")) +
                                    "\n" +
                                    WatchListItem.Name,
            ConfirmationMessageEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                                        "ConfirmDeletionMessage", new System.Globalization.CultureInfo("en")) +
                                    "\n" +
                                    WatchListItem.Name
        };
        dialog.ConfirmationMessage = InfrastructureFacade.Instance.Localization.IsEnglish
            ? dialog.ConfirmationMessageEn
            : dialog.ConfirmationMessageAr;
        dialog.DialogResultCreated += dialog_DialogResultCreated;
        var settingsDialog =
            new FoxXPopup(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDeletion",
                    new System.Globalization.CultureInfo("ar")),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDeletion",
                    new System.Globalization.CultureInfo("en")),
                new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = ViewWatchList
            };
        settingsDialog.ShowDialog();
    }

    /// <summary>
    /// Needs a non-empty selection, a list whose source is MyList and at least one row. A non-null
    /// WatchListItem means the handler exists, so SymbolPriceFeedModel can build its view before
    /// Count is read.
    /// </summary>
    private bool CanExecuteDeleteSymbolCommand(DataItem menuItem)
    {
        return View.Grid.SelectedItems != null && View.Grid.SelectedItems.Count > 0 && WatchListItem != null &&
               WatchListItem.ListSource == WatchListSource.MyList &&
               SymbolPriceFeedModel.Count > 0;
    }

    /// <summary>
    /// Follows the same pattern as deleting the whole list, but routes the answer to
    /// symbolDialogResult_Created, and the message does not include the list name.
    /// </summary>
    private void ExecuteDeleteSymbolCommand(DataItem menuItem)
    {
        var dialog = new ConfirmationDialog
        {
            ConfirmationMessageAr = InfrastructureFacade.Instance.Localization
                .GetResourceValue<string>(ResourceName, "ConfirmSymbolDeletion",
                    new System.Globalization.CultureInfo("ar"))
        };
        dialog.ConfirmationMessageEn = InfrastructureFacade.Instance.Localization
            .GetResourceValue<string>(ResourceName,
                "ConfirmSymbolDeletion", new System.Globalization.CultureInfo("en"));
        dialog.ConfirmationMessage = InfrastructureFacade.Instance.Localization.IsEnglish
            ? dialog.ConfirmationMessageEn
            : dialog.ConfirmationMessageAr;
        dialog.DialogResultCreated += symbolDialogResult_Created;
        var settingsDialog = new FoxXPopup(
            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDeletion",
                new System.Globalization.CultureInfo("ar")),
            InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ConfirmDeletion",
                new System.Globalization.CultureInfo("en")), new Size(dialog.Width, dialog.Height),
            PlacementMode.Center)
        {
            FoxXPopupContent = dialog,
            PlacementTarget = ViewWatchList
        };
        settingsDialog.ShowDialog();
    }

    #endregion
    #region ViewModel Properties

    /// <summary>
    /// Becomes true after a failed save. ViewClosing then offers to save again.
    /// </summary>
    public bool IsChanged { get; set; }

    public FontFamily SelectedFont
    {
        get => _selectedFont;
        set
        {
            _selectedFont = value;
            OnPropertyChanged("SelectedFont");
        }
    }

    public double SelectedFontSize
    {
        get => _selectedFontSize;
        set
        {
            _selectedFontSize = value;
            OnPropertyChanged("SelectedFontSize");
        }
    }

    public IMarketStructure MarketStructure
    {
        get { return _marketStructure; }
    }

    public BindingList<Expression> ExpressionList { get; set; }

    public ICommand EditWatchListCommand { get; set; }
    public ICommand DeleteWatchListCommand { get; set; }
    public ICommand DeleteSymbolCommand { get; set; }

    /// <summary>
    /// The getter reads the handler's list. The first non-null value fetches a temporary handler by
    /// that value's name, and every non-null value then goes to UpdateWatchList on that same
    /// handler. Null values are ignored, and so is any value when the handler's own list is null.
    /// </summary>
    public WatchListItem WatchListItem
    {
        get { return _watchListConditionHandler?.WatchList; }
        set
        {
            if (_watchListConditionHandler == null && value != null)
            {
                _watchListConditionHandler = _watchListService.GetTempWatchList(value.Name);
            }

            if (_watchListConditionHandler != null && _watchListConditionHandler.WatchList != null && value != null)
            {
                _watchListConditionHandler.UpdateWatchList(value);
                NotifyChange();
            }
        }
    }

    private string _marketID;

    public string MarketID
    {
        get { return _marketID; }
        set
        {
            _marketID = value;
            OnPropertyChanged("MarketID");
        }
    }

    private string _symbolID;

    public string SymbolID
    {
        get { return _symbolID; }
        set
        {
            _symbolID = value;
            OnPropertyChanged("SymbolID");
        }
    }

    /// <summary>
    /// Multiple selection returns null here, just like no selection. That disables the order
    /// arguments and makes GetSymbol and the linking return null.
    /// </summary>
    public Symbol CurrentSelectedSymbol
    {
        get
        {
            if (View.Grid.SelectedItems != null && View.Grid.SelectedItems.Count == 1)
            {
                return (View.Grid.SelectedItem as SymbolPriceFeedModel)?.SymbolModel;
            }

            return null;
        }
    }
    /// <summary>
    /// Refreshes only arguments that already exist, using the selected symbol's PriceFeedModel. For
    /// each side, a clicked cell gives the value, an unclicked cell gives 0, and a missing value
    /// gives -1. For example, a null offer price gives buy Price -1, and an offer of 12.3 with the
    /// offer cell not clicked gives 0.
    /// </summary>
    public void UpdateBuySellCommandArguments()
    {
        if (_openBuyOrderCommandArgument != null && CurrentSelectedSymbol != null)
        {
            _openBuyOrderCommandArgument.Symbol = _marketStructure.GetSymbol(
                CurrentSelectedSymbol.ID,
                CurrentSelectedSymbol.MarketID);
            _openBuyOrderCommandArgument.Disabled = false;
            if (CurrentSelectedSymbol.PriceFeedModel.OfferPrice.HasValue)
            {
                _openBuyOrderCommandArgument.Price = View.OfferCellClicked
                    ? CurrentSelectedSymbol.PriceFeedModel.OfferPrice.Value
                    : 0;
            }
            else
            {
                _openBuyOrderCommandArgument.Price = -1;
            }

            if (CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.HasValue)
            {
                // Given the outer HasValue check, this gives the offer quantity when the offer
                // cell was clicked and 0 otherwise.
                _openBuyOrderCommandArgument.Quantity = CurrentSelectedSymbol.PriceFeedModel.OfferQuantity
                    .HasValue
                    ? View.OfferCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.OfferQuantity.Value
                        : 0
                    : 0;
            }
            else
            {
                _openBuyOrderCommandArgument.Quantity = -1;
            }
        }
        if (_openSellOrderCommandArgument != null && CurrentSelectedSymbol != null)
        {
            _openSellOrderCommandArgument.Symbol = _marketStructure.GetSymbol(
                CurrentSelectedSymbol.ID,
                     CurrentSelectedSymbol.MarketID);
            _openSellOrderCommandArgument.Disabled = false;
            if (CurrentSelectedSymbol.PriceFeedModel.BidPrice.HasValue)
            {
                _openSellOrderCommandArgument.Price =
                    View.BidCellClicked ? CurrentSelectedSymbol.PriceFeedModel.BidPrice.Value : 0;
            }
            else
            {
                _openSellOrderCommandArgument.Price = -1;
            }

            if (CurrentSelectedSymbol.PriceFeedModel.BidQuantity.HasValue)
            {
                // As on the buy side, this gives the bid quantity when the bid cell was clicked
                // and 0 otherwise.
                _openSellOrderCommandArgument.Quantity = CurrentSelectedSymbol.PriceFeedModel.BidQuantity
                    .HasValue
                    ? View.BidCellClicked
                        ? CurrentSelectedSymbol.PriceFeedModel.BidQuantity.Value
                        : 0
                    : 0;
            }
            else
            {
                _openSellOrderCommandArgument.Quantity = -1;
            }
        }
    }
    /// <summary>
    /// Reads the selected row of ViewWatchList.SymbolWatchListView.Grid rather than View.Grid. It
    /// returns 0 when the selection is not a single row or the value is missing, unlike the -1 used
    /// by UpdateBuySellCommandArguments.
    /// </summary>
    public long CurrentSelectedSymbolBidQuantity
    {
        get
        {
            if (ViewWatchList.SymbolWatchListView.Grid.SelectedItems != null &&
                ViewWatchList.SymbolWatchListView.Grid.SelectedItems.Count == 1)
            {
                if (((SymbolPriceFeedModel)ViewWatchList.SymbolWatchListView.Grid.SelectedItem).BidQuantity.HasValue)
                {
                    return
                        (ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                            SymbolPriceFeedModel).BidQuantity.Value;
                }
            }

            return 0;
        }
    }
    /// <summary>
    /// Same rule as the bid quantity, applied to the offer quantity. These four values feed only
    /// the first, lazy build of the order arguments.
    /// </summary>
    public long CurrentSelectedSymbolOfferQuantity
    {
        get
        {
            if (ViewWatchList.SymbolWatchListView.Grid.SelectedItems != null &&
                ViewWatchList.SymbolWatchListView.Grid.SelectedItems.Count == 1)
            {
                if ((ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                    SymbolPriceFeedModel).OfferQuantity
                    .HasValue)
                {
                    return (ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                        SymbolPriceFeedModel).OfferQuantity.Value;
                }
            }

            return 0;
        }
    }
    /// <summary>
    /// Bid price of the single selected row, or 0 when there is none or it is missing.
    /// </summary>
    public decimal CurrentSelectedSymbolBidPrice
    {
        get
        {
            if (ViewWatchList.SymbolWatchListView.Grid.SelectedItems != null &&
                ViewWatchList.SymbolWatchListView.Grid.SelectedItems.Count == 1)
            {
                if ((ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                    SymbolPriceFeedModel).BidPrice.HasValue)
                {
                    return (ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                        SymbolPriceFeedModel).BidPrice.Value;
                }
            }

            return 0;
        }
    }
    /// <summary>
    /// Offer price of the single selected row, or 0 when there is none or it is missing.
    /// </summary>
    public decimal CurrentSelectedSymbolOfferPrice
    {
        get
        {
            if (ViewWatchList.SymbolWatchListView.Grid.SelectedItems != null &&
                ViewWatchList.SymbolWatchListView.Grid.SelectedItems.Count == 1)
            {
                if ((ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                    SymbolPriceFeedModel).OfferPrice
                    .HasValue)
                {
                    return (ViewWatchList.SymbolWatchListView.Grid.SelectedItem as
                        SymbolPriceFeedModel).OfferPrice.Value;
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// The symbol grid view. Selection, auto scroll, order arguments and state methods use
    /// View.Grid without null checks, so this must be set before any of them run.
    /// </summary>
    public VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView.SymbolView View { get; set; }


    /// <summary>
    /// Looked up again on every read, so it follows the current language.
    /// </summary>
    public string Header
    {
        get
        {
            return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                ResourceName, "gridviewheader");
        }
    }

    public ObservableCollection<Sector> Sectors
    {
        get { return _marketStructure.Sectors; }
    }

    /// <summary>
    /// Markets that carry price feed messages.
    /// </summary>
    public ObservableCollection<MarketModel> Markets
    {
        get { return _marketStructure.GetFeedMarkets(FeedMessageTypes.Price); }
    }

    /// <summary>
    /// Built once, on the first read after a handler exists, over the handler's filtered price feed
    /// models. It is null before the first WatchListItem is set, and the cached view is reused from
    /// then on.
    /// </summary>
    public Xceed.Wpf.DataGrid.DataGridCollectionView SymbolPriceFeedModel
    {
        get
        {
            if (_collectionView == null && _watchListConditionHandler != null)
            {
                _collectionView = new Xceed.Wpf.DataGrid.DataGridCollectionView(_watchListConditionHandler.FilteredPriceFeedModels);
            }

            return _collectionView;
        }
    }

    private Xceed.Wpf.DataGrid.DataGridCollectionView _collectionView;

    private string _groupHeader;

    public string GroupHeader
    {
        get { return _groupHeader; }
        set
        {
            _groupHeader = value;
            OnPropertyChanged("GroupHeader");
        }
    }

    /// <summary>
    /// The hosting watch list view. It serves as popup target, busy indicator and owner of the
    /// settings expander.
    /// </summary>
    public WatchListView ViewWatchList { get; set; }

    /// <summary>
    /// The getter converts the held ColorInfo with an explicit cast, and the setter copies the new
    /// color into the same holder.
    /// </summary>
    public Color BidColor
    {
        get => (Color)_bidColor;
        set
        {
            _bidColor.FromColor(value);
            OnPropertyChanged("BidColor");
        }
    }

    public Color OfferColor
    {
        get => (Color)_offerColor;
        set
        {
            _offerColor.FromColor(value);
            OnPropertyChanged("OfferColor");
        }
    }

    public byte BidColorA { get; set; }
    public byte BidColorR { get; set; }
    public byte BidColorG { get; set; }
    public byte BidColorB { get; set; }

    public byte OfferColorA { get; set; }
    public byte OfferColorR { get; set; }
    public byte OfferColorG { get; set; }
    public byte OfferColorB { get; set; }

    #endregion

    #region ViewModelBase

    /// <summary>
    /// The localized "wl" token, with " - " and the list name added when a list exists.
    /// NotifyChange raises it whenever the list changes.
    /// </summary>
    public override string DisplayName
    {
        get
        {
            string wlToken =
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "wl");
            return WatchListItem == null ? wlToken : wlToken + " - " + WatchListItem.Name;
        }
    }

    /// <summary>
    /// Returns an empty string when the view has no metadata, while ViewID returns null in the same
    /// case.
    /// </summary>
    public override string GetViewId()
    {
        ViewMetaData viewMetaData = (ViewMetaData)ViewWatchList.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
        if (viewMetaData == null)
        {
            return string.Empty;
        }

        return viewMetaData.ID;
    }

    /// <summary>
    /// Saves layout state under the current workspace ID. Any exception is handled and not passed
    /// on.
    /// </summary>
    public void SaveWatchlistChanges()
    {
        try
        {
            SaveState(new WorkSpaceIdentifier
            {
                WorkSpaceId = View.WindowsManagerService.CurrentWorkSpace.Id
            });
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
        }
    }

    /// <summary>
    /// Builds the saved layout map. The font is stored through ToString, or as an empty string when
    /// there is none. When the global channels flag is on, only the list name is stored and the
    /// list is looked up again on restore. A null WatchListItem throws inside the try, so the
    /// result is null.
    /// </summary>
    public override Dictionary<string, object> GetStatObject()
    {
        try
        {
            var retMap = new Dictionary<string, object>
                {
                    {"gridState", XceedGridHelper.SaveXceedGridSettings(View.Grid)},
                    {"SettingVisibility", ViewWatchList.settingexpander.IsExpanded},
                    {"GroupHeaderVisibility", ViewWatchList.SymbolWatchListView.Grid.GroupByHeaderExpanded},
                    {"BidColor", new ColorInfo(BidColor)},
                    {"OfferColor", new ColorInfo(OfferColor)},
                    {"AutoScroll", AutoScroll},
                    {"AutoScrollSpeed", AutoScrollSpeed},
                    {"SelectedFont", SelectedFont?.ToString() ?? ""},
                    { "SelectedFontSize", SelectedFontSize },
                    { "SelectedLinkContext",SelectedLinkContext }
                };
            if (Constants.EnableGlobalChannelsWatchlist)
            {
                retMap.Add("WatchListItemName", WatchListItem.Name);
            }
            else
            {
                retMap.Add("WatchListItem", WatchListItem);
            }

            return retMap;
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
            return null;
        }
    }

    /// <summary>
    /// Only Create mode restores the watch list and link context; every mode restores the layout.
    /// Only SettingVisibility, AutoScroll and AutoScrollSpeed are checked with ContainsKey. A
    /// missing required key throws, skips the rest of the restore, and the exception is handled.
    /// </summary>
    public override void PopulateStateObject(Dictionary<string, object> stateObjetct,
        PopulateStateMode populateStateMode)
    {
        try
        {
            if (stateObjetct != null)
            {
                if (populateStateMode == PopulateStateMode.Create)
                {
                    if (Constants.EnableGlobalChannelsWatchlist)
                    {
                        string watchListItemName = (string)stateObjetct["WatchListItemName"];
                        if (watchListItemName != null)
                        {
                            WatchListItem = _watchListService.GetWatchList(watchListItemName);
                        }
                    }
                    else
                    {
                        var watchListItem = (WatchListItem)stateObjetct["WatchListItem"];
                        if (watchListItem != null)
                        {
                            // For an All-source list, the saved symbols are replaced with every
                            // current price feed symbol from the market structure.
                            if (watchListItem.ListSource == WatchListSource.All)
                            {
                                watchListItem.SourceSymbols =
                                    new BindingList<Symbol>(
                                        _marketStructure.GetFeedSymbols(FeedMessageTypes.Price));
                            }

                            WatchListItem = watchListItem;
                        }
                    }

                    SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                    _linkingManager.NotifyLinkContextChange(this);
                }

                Object gridState = stateObjetct["gridState"];
                XceedGridHelper.LoadXceedGridSettings(View.Grid, gridState);

                ViewWatchList.ChangePriceLossNotificationColumnVisiblity();
                bool groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                // ToggleGroupByHeader flips the state, so it runs only when the current and saved
                // values differ.
                if ((ViewWatchList.SymbolWatchListView.Grid.GroupByHeaderExpanded && !groupHeaderVisibility) ||
                    (!ViewWatchList.SymbolWatchListView.Grid.GroupByHeaderExpanded && groupHeaderVisibility))
                {
                    ViewWatchList.SymbolWatchListView.Grid.ToggleGroupByHeader();
                }

                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    ViewWatchList.settingexpander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                }

                var bidColor = (ColorInfo)stateObjetct["BidColor"];
                var offerColor = (ColorInfo)stateObjetct["OfferColor"];
                // If converting either saved color throws, both colors go back to the theme
                // defaults.
                try
                {
                    BidColor = (Color)bidColor;
                    OfferColor = (Color)offerColor;
                }
                catch
                {
                    InitializeScreenColors();
                }

                // Setting AutoScroll starts the timer at the current speed, and restoring
                // AutoScrollSpeed afterwards restarts it. For example, a saved true with 2.0
                // starts at 0.5 s and is then reset to 2 s.
                if (stateObjetct.ContainsKey("AutoScroll"))
                {
                    AutoScroll = (bool)stateObjetct["AutoScroll"];
                }
                if (stateObjetct.ContainsKey("AutoScrollSpeed"))
                {
                    AutoScrollSpeed = (double)stateObjetct["AutoScrollSpeed"];
                }

                // Matched by Source among the installed system fonts. A font that is not installed
                // gives null.
                if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                {
                    SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f =>
                        f.Source == (string)stateObjetct["SelectedFont"]);
                }

                SelectedFontSize = (double)stateObjetct["SelectedFontSize"];

                OnPropertyChanged("SelectedFont");
                OnPropertyChanged("SelectedFontSize");
            }
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
        }
    }

    /// <summary>
    /// Compares each saved value with the current one and returns false at the first difference.
    /// Optional keys that are missing count as equal, and an exception makes the result true.
    /// </summary>
    public override bool IsSameState(Dictionary<string, object> stateObjetct)
    {
        try
        {
            if (Constants.EnableGlobalChannelsWatchlist)
            {
                string watchListItemName = (string)stateObjetct["WatchListItemName"];
                // When the global channels flag is on, a null current name skips the name check.
                if (WatchListItem.Name != null && !watchListItemName.Equals(WatchListItem.Name))
                {
                    return false;
                }
            }
            else
            {
                var watchListItem = (WatchListItem)stateObjetct["WatchListItem"];
                if (WatchListItem != null && !watchListItem.Equals(WatchListItem))
                {
                    return false;
                }
            }

            // Captures the grid's current settings and compares them with the saved ones using the
            // same helper that saved them.
            Object gridState = stateObjetct["gridState"];
            Object currentGridState = XceedGridHelper.SaveXceedGridSettings(View.Grid);
            if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, gridState))
            {
                return false;
            }

            bool groupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];

            // Group header state is read from View.Grid here, while PopulateStateObject toggles it
            // on ViewWatchList.SymbolWatchListView.Grid.
            bool groupHeaderCurrentValue = View.Grid.GroupByHeaderExpanded;

            if (groupHeaderVisibility != groupHeaderCurrentValue)
            {
                return false;
            }

            if (stateObjetct.ContainsKey("SettingVisibility"))
            {
                bool settingVisibility = (bool)stateObjetct["SettingVisibility"];

                bool settingVisibilityCurrentValue = ViewWatchList.settingexpander.IsExpanded;
                if (settingVisibility != settingVisibilityCurrentValue)
                {
                    return false;
                }
            }

            var bidColor = (ColorInfo)stateObjetct["BidColor"];
            var bidColorCurrentValue = new ColorInfo(BidColor);
            if (!bidColor.Equals(bidColorCurrentValue))
            {
                return false;
            }

            var offerColor = (ColorInfo)stateObjetct["OfferColor"];
            var offerColorCurrentValue = new ColorInfo(OfferColor);
            if (!offerColor.Equals(offerColorCurrentValue))
            {
                return false;
            }

            if (stateObjetct.ContainsKey("AutoScroll") && (bool)stateObjetct["AutoScroll"] != AutoScroll)
            {
                return false;
            }

            // A saved font that is not installed gives null, which skips the comparison and counts
            // as equal.
            var font = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
            if ((font != null) && !font.Equals(SelectedFont))
            {
                return false;
            }

            if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
            {
                return false;
            }

            if (stateObjetct.ContainsKey("AutoScrollSpeed") && (double)stateObjetct["AutoScrollSpeed"] != AutoScrollSpeed)
            {
                return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.HandleException(ex);
            return true;
        }
    }

    /// <summary>
    /// Returns null when the view or its metadata is missing.
    /// </summary>
    public override string ViewID
    {
        get
        {
            if (ViewWatchList != null)
            {
                var viewMetaData = ViewWatchList.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                if (viewMetaData != null)
                {
                    return (viewMetaData as ViewMetaData).ID;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// A theme change resets both colors to the new theme's defaults, replacing any restored custom
    /// colors.
    /// </summary>
    public override void ApplicationThemeChangedEventHandler(object obj)
    {
        base.ApplicationThemeChangedEventHandler(obj);
        InitializeScreenColors();
    }

    /// <summary>
    /// Both colors come from SolidColorBrush theme resources. A missing resource or a different
    /// brush type throws here.
    /// </summary>
    private void InitializeScreenColors()
    {
        BidColor = (Color)new ColorInfo(((SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_BidDefaultColor")).Color);
        OfferColor = (Color)new ColorInfo(((SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_OfferDefaultColor")).Color);
    }

    #endregion

    /// <summary>
    /// Returns the selected symbol whatever the identifier; GetLinkIdentifiers offers only
    /// Instrument.
    /// </summary>
    public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
    {
        return CurrentSelectedSymbol;
    }

    /// <summary>
    /// Linked objects sent to this view are ignored.
    /// </summary>
    public BaseModel LinkingObject
    {
        set { }
    }

    public ViewMetaData ViewMetaData
    {
        get { return viewMetaData; }
        set { viewMetaData = value; }
    }

    public BindingList<LinkIdentifiers> GetLinkIdentifiers()
    {
        return new BindingList<LinkIdentifiers> { LinkIdentifiers.Instrument };
    }

    /// <summary>
    /// Raises both events because DisplayName includes the watch list name.
    /// </summary>
    internal void NotifyChange()
    {
        OnPropertyChanged("WatchListItem");
        OnPropertyChanged("DisplayName");
    }

    /// <summary>
    /// Stops the timer first so no tick changes the selection of a closing grid. A save the user
    /// accepts only starts on the worker. The temporary handler is released right after, whether or
    /// not that save has finished.
    /// </summary>
    public override void ViewClosing()
    {
        _autoScrollTimer.Stop();
        if (IsChanged)
        {
            if (CustomMessageBox.ShowMessage(
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                        "Confirmation"),
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName,
                        "ChangesConfirmation"), MessageBoxButton.YesNo, ViewWatchList) == MessageBoxResult.Yes)
            {
                ViewWatchList.StartBusyTask();
                _saveWatchListWorker.RunAsync<object, object>(SaveWatchListAsync, null, SaveWatchListWorkerCompleted);
            }
        }

        // Pairs with the GetTempWatchList call made in the WatchListItem setter.
        _watchListService.ReleaseTempWatchList(_watchListConditionHandler);
        View.ViewClosing();
        base.ViewClosing();
    }

    #endregion
    #region Shared

    /// <summary>
    /// True when the lookups service returns at least one price loss notification lookup for the
    /// string.Empty argument.
    /// </summary>
    public bool GetLossNotificationValue()
    {
        var lookupsService = _container.Resolve<ILookupsService>();
        return lookupsService.GetLookup<PriceLossNotificationLookup>(string.Empty)
            .Count >= 1;
    }

    /// <summary>
    /// Explicit ILinkable member that forwards to the base property, so linking code and the base
    /// class share one link context.
    /// </summary>
    LinkContext ILinkable.SelectedLinkContext
    {
        get => base.SelectedLinkContext;
        set => base.SelectedLinkContext = value;
    }

    #endregion
}
