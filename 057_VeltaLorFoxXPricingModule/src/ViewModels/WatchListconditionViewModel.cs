/*
 * Backs the dialog that creates or edits a watch list: its name, where its symbols come from, and
 * a chain of field/operator/value expressions. The three sources are all price-feed symbols, a
 * filter built from market, sector, index, trading session and client portfolio, or a hand-picked
 * selection. Choices become Dynamic LINQ query strings run against the market structure's
 * price-feed symbols. Saving validates expressions, copies state onto WatchListObject and saves it
 * on a queued background worker. In edit mode, EditMode and View must be set before
 * WatchListObject, whose setter snapshots the item and hooks the host popup's Closing event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

using VeltaLor.FoxX.ClientSearchModule.ViewModels;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using VeltaLor.FoxX.PricingModule.Properties;
using Expression = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Expression;
using Condition = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Condition;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.PricingModule.Views.WatchList;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ConditionBuilding;
using VeltaLor.Infrastructure.Controls;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;


namespace VeltaLor.FoxX.PricingModule.ViewModels
{
    public class WatchListconditionViewModel : SavableViewModel<Dictionary<string, object>>
    {
        #region Services
        /// <summary>
        /// Looks up existing names for the duplicate check, saves and deletes lists, and supplies
        /// ReplyErrorMessage after a failed save or delete.
        /// </summary>
        private IWatchListService _watchListService;
        /// <summary>
        /// Read only by ClientBoxVisibility to decide whether the client search box is shown for
        /// the logged-in user.
        /// </summary>
        private readonly ILogInStateManagerService _logInStateManagerService;
        /// <summary>
        /// Resolves Client and Portfolio instances (cast templates and the "&lt;None&gt;" portfolio
        /// placeholder) and the WatchListView opened after a successful save.
        /// </summary>
        private IUnityContainer _container;

        /// <summary>
        /// Source of ClientList and of the client-data and portfolio-product refreshes run on
        /// _updateDataWorker.
        /// </summary>
        private ITradingService _tradingService;
        /// <summary>
        /// Supplies markets, sectors and price-feed symbols; every symbol query in this class runs
        /// against GetFeedSymbols(FeedMessageTypes.Price).
        /// </summary>
        private IMarketStructure _marketStructure;
        #endregion

        #region fields

        /// <summary>
        /// Taken by ExecuteSave and by the delete confirmation handler while they set
        /// _isImplicitCloseRequired and queue their worker.
        /// </summary>
        private readonly object _lockObject = new object();

        /// <summary>
        /// The item being created or edited; it starts as an empty item so ValidateExpressions and
        /// ExecuteSave have a target in create mode.
        /// </summary>
        private WatchListItem _watchListObject = new WatchListItem();

        /// <summary>
        /// Name the item had when it was assigned; CheckName lets an edited list keep this name
        /// without reporting it as a duplicate.
        /// </summary>
        private string _originalName;

        /// <summary>
        /// Snapshot of the item taken only in edit mode; CheckChanges compares the dialog's state
        /// against it and the Closing handler restores its expression list when the user declines
        /// to save.
        /// </summary>
        private WatchListItem _editWatchListObject;

        /// <summary>
        /// The _loaded* fields hold the saved filter lookups re-found in the current lookup lists
        /// when a filtered list is assigned; SetLoadedObjects later pushes them into the Selected*
        /// properties.
        /// </summary>
        private MarketModel _loadedMarket;

        /// <summary>
        /// Also compared in UpdateClientDataWorkerComleted so the saved portfolio is reselected
        /// only when the loaded client's data arrives.
        /// </summary>
        private FoxX.TradingModelInfrastructure.Models.Portofolio.Client _loadedClient;

        private Sector _loadedSector;

        /// <summary>
        /// Filled only after the loaded client's data refresh completes, because Portfolios is
        /// empty until then.
        /// </summary>
        private FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio _loadedPortfolio;

        private TradingSession _loadedTradingSession;

        private IClientService _clientService;

        private Index _loadedIndex;

        /// <summary>
        /// Used to open a WatchListView after a save and to remove WatchListView after a delete.
        /// </summary>
        private IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// True while a save or delete is in flight, so the Closing handler skips its
        /// unsaved-changes prompt when a worker's completion closes the popup; both completion
        /// callbacks reset it.
        /// </summary>
        private bool _isImplicitCloseRequired;

        /// <summary>
        /// Three separate workers, so saving, deleting and client/portfolio refreshes queue
        /// independently of each other.
        /// </summary>
        private readonly QueuedBackgroundWorker _saveWatchListWorker;

        private readonly QueuedBackgroundWorker _deleteWatchListWorker;

        private readonly QueuedBackgroundWorker _updateDataWorker;

        private FoxX.TradingModelInfrastructure.Models.Portofolio.Client _selectedClient;

        /// <summary>
        /// Row selected in the expression grid; its setter re-evaluates whether
        /// RemoveExpressionCommand is enabled.
        /// </summary>
        private Expression _currentExpression;

        /// <summary>
        /// The editable expression rows; ValidateExpressions copies them into
        /// WatchListObject.ExpressionList on save.
        /// </summary>
        private BindingList<Expression> _lExperession = new BindingList<Expression>();

        private WatchListcondition _view;

        private string _nameValidationMessage;

        /// <summary>
        /// Bound to the dialog's tab control; ValidateExpressions switches it to 1 when validation
        /// fails.
        /// </summary>
        private int _selectedTabIndex;

        private string _validationText;

        private string _watchListName;

        /// <summary>
        /// Operands and Operators rebuild these backing fields on every read, so a value assigned
        /// through their setters is not returned by the next read.
        /// </summary>
        private BindingList<OperandType> _operands;

        private BindingList<OperatorType> _operators;

        private ObservableCollection<SymbolPriceFeedModelField> _fields;

        private List<Condition> _condition1;

        /// <summary>
        /// Created once with three entries, TypeID 1, 2 and 3, mapped to AllSymbols, Filteration
        /// and Selection.
        /// </summary>
        private BindingList<SourceType> _Sourcetypes;

        private SourceType _currentitem;

        /// <summary>
        /// The four visibility fields are recomputed from CurrentItem on each read of their
        /// properties.
        /// </summary>
        private System.Windows.Visibility _marketgridvisibility;

        private System.Windows.Visibility _sectorgridvisibility;

        private System.Windows.Visibility _portfoliogridvisibility;

        private System.Windows.Visibility _symbolgridvisibility;

        /// <summary>
        /// The lookup backing fields are rebuilt on each read of their properties; callers get a
        /// new list each time.
        /// </summary>
        private BindingList<Index> _indices;

        private BindingList<TradingSession> _tradingSessions;

        private BindingList<MarketModel> _markets;

        private BindingList<Sector> _sectors;

        private BindingList<FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio> _portfolios;

        /// <summary>
        /// Set only through the write-only EditMode property; it enables delete, relaxes the
        /// duplicate-name check and makes the WatchListObject setter take a snapshot.
        /// </summary>
        private bool _editMode;

        /// <summary>
        /// Candidate symbols in Selection mode, kept as the filtered feed symbols minus those
        /// already in the destination list.
        /// </summary>
        private BindingList<Symbol> _sourceFilterationSymbols;

        /// <summary>
        /// Symbols the user picked in Selection mode; ExecuteSave uses them as the saved source
        /// symbols.
        /// </summary>
        private BindingList<Symbol> _destinationFilterationSymbols = new BindingList<Symbol>();

        /// <summary>
        /// SelectedSector and SelectedMarket drive Filteration mode; the Filteration pair below
        /// drives the candidate list in Selection mode.
        /// </summary>
        private Sector _selectedSector;

        private MarketModel _selectedMarket;

        private Sector _selectedFilterationSector;

        private MarketModel _selectedFilterationMarket;

        private Index _selectedIndex;

        private TradingSession _selectedtradingSession;

        private FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio _selectedPortfolio;

        /// <summary>
        /// Case-insensitive prefix typed by the user to narrow the Selection-mode candidates.
        /// </summary>
        private string _filterText;

        /// <summary>
        /// Filled on first read of AllSymbols and reused afterwards.
        /// </summary>
        private BindingList<Symbol> _allSymbols;
        #endregion
                                     
        #region Commands
        /// <summary>
        /// The CanExecute results depend on name, source type, lists and selections, so setters
        /// across the class call RaiseCanExecuteChanged on Save and Clear.
        /// </summary>
        public DelegateCommand<object> SaveCommand { get; set; }

        public DelegateCommand<object> ClearCommand { get; set; }

        public DelegateCommand<object> DeleteCommand { get; set; }

        public DelegateCommand<object> AddExpressionCommand { get; set; }

        public DelegateCommand<object> RemoveExpressionCommand { get; set; }
        #endregion

        #region Visibility
        /// <summary>
        /// Gets the client box visibility.
        /// </summary>
        /// <value>
        /// The client box visibility.
        /// </value>
        public Visibility ClientBoxVisibility
        {
            get
            {
                // Depends on the current user's ShowClientSearch flag and is not raised as
                // changed, so the binding reads it when the view binds.
                if (!_logInStateManagerService.CurrentUser.ShowClientSearch)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the client list.
        /// </summary>
        /// <value>
        /// The client list.
        /// </value>
        public FoxObservableCollection<FoxX.TradingModelInfrastructure.Models.Portofolio.Client> ClientList
        {
            // Returns the trading service's own collection, so clients added there show up without
            // a change notification from this class.
            get { return _tradingService.ClientsList; }
        }

        /// <summary>
        /// Gets or sets the selected client.
        /// </summary>
        /// <value>
        /// The selected client.
        /// </value>
        public FoxX.TradingModelInfrastructure.Models.Portofolio.Client SelectedClient
        {
            get
            {
                return _selectedClient;
            }
            set
            {
                // All assignments, including those from GetClientId and HandleClient, go through
                // SetClient so a client change always refreshes portfolios.
                SetClient(value);
            }
        }

        /// <summary>
        /// With a client and an online connection, the refresh runs on _updateDataWorker and
        /// SelectedClient change notification is raised in its completion; otherwise portfolios are
        /// cleared at once and the notification is raised here.
        /// </summary>
        private void SetClient(FoxX.TradingModelInfrastructure.Models.Portofolio.Client value)
        {
            _selectedClient = value;

            if (value != null && InfrastructureFacade.Instance.ConnectionStateManager.IsOnline)
            {
                // Anonymous argument object; its property names, types and order must match the
                // templates given to Cast in UpdateClientDataAsync and
                // UpdateClientDataWorkerComleted.
                var args = new { Client = value, NeglectCache = false, UpdatePortofolioProduct = true };
                _updateDataWorker.RunAsync(UpdateClientDataAsync, args, UpdateClientDataWorkerComleted);
            }
            else
            {
                // The Portfolios setter skips inserting the "<None>" placeholder when given null,
                // so the portfolio list is simply emptied.
                Portfolios = null;

                // If a client was given while offline, _selectedClient is already set, so this
                // assignment still queues a portfolio-products refresh in the SelectedPortfolio
                // setter.
                SelectedPortfolio = null;

                OnPropertyChanged("SelectedClient");
            }
        }

        /// <summary>
        /// Runs on _updateDataWorker; unpacks the arguments, asks the trading service to refresh
        /// the client's data through the view's long-running call, and returns the same arguments
        /// to the completion callback.
        /// </summary>
        private object UpdateClientDataAsync(object arg)
        {
            // C# gives anonymous objects with the same property names, types and order one shared
            // type, so this template matches the object built in SetClient and lets the result
            // expose Client, NeglectCache and UpdatePortofolioProduct.
            var updateClientDataArgs = Cast(new { Client = _container.Resolve<FoxX.TradingModelInfrastructure.Models.Portofolio.Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, arg);

            View.CallLongRunningMethod(() => { return _tradingService.UpdateClientData(updateClientDataArgs.Client, updateClientDataArgs.NeglectCache, updateClientDataArgs.UpdatePortofolioProduct); });

            // Returning the arguments lets the completion tell which client the finished refresh
            // was for.
            return updateClientDataArgs;
        }

        /// <summary>
        /// Completion of the client refresh: ends the busy indicator, announces the client change
        /// and fills Portfolios.
        /// </summary>
        private void UpdateClientDataWorkerComleted(object result, Exception error)
        {
            View.EndBusyTask();

            OnPropertyChanged("SelectedClient");

            var resultArgs = Cast(new { Client = _container.Resolve<FoxX.TradingModelInfrastructure.Models.Portofolio.Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, result);

            if (resultArgs != null)
            {
                // If the user picked another client while this refresh ran, the result no longer
                // matches _selectedClient and Portfolios is cleared; e.g. pick A, then B: A's
                // completion sets null, B's completion later fills B's portfolios.
                Portfolios = resultArgs.Client != null && resultArgs.Client.Equals(_selectedClient) ? resultArgs.Client.PortfoliosLookup : null;

                // In edit mode, only the client the list was saved with gets its saved portfolio
                // reselected, matched by ID against the freshly loaded portfolios.
                if (_editMode && Portfolios != null && resultArgs.Client.Equals(_loadedClient))
                {
                    SelectedPortfolio = _loadedPortfolio = Portfolios.FirstOrDefault(m => m.ID == _watchListObject.Portfolio.ID);
                }
            }
        }

        /// <summary>
        /// Gets the client id asynchronously.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        public void GetClientIdAsync(string clientId)
        {
            // Queues GetClientId on _updateDataWorker with no completion callback; the work
            // happens through the SelectedClient setter.
            _updateDataWorker.RunAsync<string, object>(GetClientId, clientId, null);
        }

        /// <summary>
        /// Gets the client id.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public object GetClientId(string clientId)
        {
            // Looks the client up by ID and assigns it, which runs SetClient and queues a further
            // data refresh on the same worker.
            SelectedClient = InfrastructureFacade.Instance.Container.Resolve<ITradingService>().GetClientData(clientId, false, null);
            // Nothing consumes the result, since RunAsync was given no completion callback.
            return null;
        }

        /// <summary>
        /// Gets or sets the current expression.
        /// </summary>
        /// <value>
        /// The current expression.
        /// </value>
        public Expression CurrentExpression
        {
            get { return _currentExpression; }
            set
            {
                _currentExpression = value;
                OnPropertyChanged("CurrentExpression");
                // Removing a row is enabled only while a row is selected.
                RemoveExpressionCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the watch list view model.
        /// </summary>
        /// <value>The watch list view model.</value>
        public WatchListViewModel WatchListViewModel { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public WatchListcondition View
        {
            get { return _view; }
            set
            {
                _view = value;
                // Auto-selecting a sole client needs View, because the refresh queued by SetClient
                // calls View.CallLongRunningMethod.
                HandleClient();
            }
        }

        /// <summary>
        /// Gets or sets the name validation message.
        /// </summary>
        /// <value>
        /// The name validation message.
        /// </value>
        public string NameValidationMessage
        {
            get { return _nameValidationMessage; }
            set
            {
                _nameValidationMessage = value;
                OnPropertyChanged("NameValidationMessage");
            }
        }

        /// <summary>
        /// Gets or sets the watch list object.
        /// </summary>
        /// <value>
        /// The watch list object.
        /// </value>
        public WatchListItem WatchListObject
        {
            get { return _watchListObject; }
            set
            {
                // No change notification is raised for WatchListObject; the dependent properties
                // set below raise their own.
                _watchListObject = value;

                if (_watchListObject != null)
                {
                    // Remembered for CheckName so an edited list can keep its own name.
                    _originalName = _watchListObject.Name;

                    // Setting CurrentItem first lets its setter fill SourceCollection or reset the
                    // filter selections to their first entries; the saved values below and in
                    // SetLoadedObjects then override those defaults.
                    CurrentItem = SourceTypes.FirstOrDefault(s => s.WatchListSource == _watchListObject.ListSource);

                    if (_watchListObject.ListSource == WatchListSource.AllSymbols)
                    {
                        // Replaces the full feed list that the CurrentItem setter just loaded with
                        // the symbols saved on the item.
                        SourceCollection = new BindingList<Symbol>(_watchListObject.SourceSymbols);
                    }
                    else if (_watchListObject.ListSource == WatchListSource.Filteration)
                    {
                        if (_watchListObject.Market != null)
                        {
                            // Markets is rebuilt from the service on each read, so matching by ID
                            // yields an instance that exists in the combo's current items.
                            _loadedMarket = Markets.FirstOrDefault(m => m.ID == _watchListObject.Market.ID);
                        }

                        if (_watchListObject.Sector != null)
                        {
                            _loadedSector = Sectors.FirstOrDefault(m => m.ID == _watchListObject.Sector.ID);
                        }

                        if (_watchListObject.Client != null)
                        {
                            _loadedClient = ClientList.FirstOrDefault(m => m.ID == _watchListObject.Client.ID);
                        }

                        // Index and trading session are looked up only inside the loaded market;
                        // without a loaded market with an ID they stay null.
                        if (_watchListObject.Index != null && _loadedMarket != null && _loadedMarket.ID != null)
                        {
                            _loadedIndex = _loadedMarket.Indices.FirstOrDefault(m => m.ID == _watchListObject.Index.ID);
                        }

                        if (_watchListObject.TradingSession != null && _loadedMarket != null && _loadedMarket.ID != null)
                        {
                            _loadedTradingSession = _loadedMarket.TradingSessions.FirstOrDefault(m => m.ID == _watchListObject.TradingSession.ID);
                        }
                    }
                    else if (_watchListObject.ListSource == WatchListSource.Selection && _watchListObject.SourceSymbols != null)
                    {
                        // Symbols without an ID are dropped; ToList builds a new list, so the
                        // destination list does not share storage with the item's SourceSymbols.
                        DestinationFilterationSymbols = new BindingList<Symbol>(_watchListObject.SourceSymbols.Where(s => s.ID != null).ToList());
                    }

                    WatchListName = _watchListObject.Name;

                    if (_watchListObject.ExpressionList != null)
                    {
                        // BindingList(IList) wraps the list it is given rather than copying it, so
                        // editing LExperession edits the item's ExpressionList until
                        // ValidateExpressions replaces that list.
                        LExperession = new BindingList<Expression>(_watchListObject.ExpressionList);
                    }

                    ClearCommand.RaiseCanExecuteChanged();

                    SaveCommand.RaiseCanExecuteChanged();

                    // Edit mode needs View already set and hosted in a FoxXPopup, because the
                    // popup's Closing event is hooked here to ask about unsaved changes.
                    if (_editMode)
                    {
                        GetWindowFromUserControl().Closing += currentControlWindow_Closing;

                        // The snapshot is built after the name and source were applied above, and
                        // holds what CheckChanges treats as the unchanged state.
                        _editWatchListObject = new WatchListItem()
                        {
                            Name = _watchListObject.Name,
                            ListSource = _watchListObject.ListSource,
                            ExpressionList = new BindingList<Expression>()
                        };

                        if (_watchListObject.ExpressionList != null)
                        {
                            foreach (Expression exp in _watchListObject.ExpressionList)
                            {
                                // Each expression is copied member by member because LExperession
                                // wraps the item's own list; sharing the Expression objects would
                                // let later edits change the snapshot as well.
                                Expression expression = new Expression
                                {
                                    Field = exp.Field,

                                    Index = exp.Index,

                                    OperandType = exp.OperandType,

                                    OperatorType = exp.OperatorType,

                                    WatchedValue = exp.WatchedValue
                                };

                                _editWatchListObject.ExpressionList.Add(expression);
                            }
                        }

                        // Lookups and SourceSymbols are shared by reference, which suffices
                        // because CheckChanges compares lookups by ID and symbols by ID and
                        // MarketID.
                        _editWatchListObject.Index = _watchListObject.Index;

                        _editWatchListObject.Market = _watchListObject.Market;

                        _editWatchListObject.Portfolio = _watchListObject.Portfolio;

                        _editWatchListObject.Sector = _watchListObject.Sector;

                        _editWatchListObject.TradingSession = _watchListObject.TradingSession;

                        _editWatchListObject.SourceSymbols = _watchListObject.SourceSymbols;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the popup closing without going through save or delete: when there are changes
        /// that could be saved it asks to save; Yes validates and saves or cancels the close, No
        /// puts the snapshot's expressions back on the item.
        /// </summary>
        private void currentControlWindow_Closing(object sender, CancelEventArgs e)
        {
            // A close started by the save or delete completion sets this flag so the prompt is not
            // shown again.
            if (!_isImplicitCloseRequired)
            {
                // CanExecuteSave also updates NameValidationMessage, so an invalid name suppresses
                // the prompt and the changes are discarded without asking.
                if (CheckChanges() && CanExecuteSave(null))
                {
                    if (CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Confirmation"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "SettingsChangesConfirmation"), MessageBoxButton.YesNo, View) == MessageBoxResult.Yes)
                    {
                        // Cancelling keeps the dialog open with ValidationText filled and the
                        // expressions tab selected by ValidateExpressions.
                        if (!ValidateExpressions())
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            this.ExecuteSave(null);
                        }
                    }
                    else
                    {
                        // Because LExperession wrapped the item's list, unsaved edits had already
                        // reached the item; restoring the snapshot's list undoes them on the item.
                        WatchListObject.ExpressionList = _editWatchListObject.ExpressionList;
                    }
                }

                // The handler stays attached when the close was cancelled so the next close
                // attempt is checked again.
                if (!e.Cancel)
                {
                    this.GetWindowFromUserControl().Closing -= currentControlWindow_Closing;
                }
            }
        }



        /// <summary>
        /// Gets or sets the index of the selected tab.
        /// </summary>
        /// <value>
        /// The index of the selected tab.
        /// </value>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }



        /// <summary>
        /// Gets or sets the validation text.
        /// </summary>
        /// <value>
        /// The validation text.
        /// </value>
        public string ValidationText
        {
            get { return _validationText; }
            set
            {
                _validationText = value;
                OnPropertyChanged("ValidationText");
            }
        }


        /// <summary>
        /// Gets or sets the name of the watch list.
        /// </summary>
        /// <value>
        /// The name of the watch list.
        /// </value>
        public string WatchListName
        {
            get { return _watchListName; }
            set
            {
                _watchListName = value;
                OnPropertyChanged("WatchListName");
                OnPropertyChanged("DisplayName");
                // Save depends on the name being non-empty and unused, Clear on the name being
                // non-empty.
                SaveCommand.RaiseCanExecuteChanged();
                ClearCommand.RaiseCanExecuteChanged();
            }
        }



        /// <summary>
        /// Gets or sets the operands.
        /// </summary>
        /// <value>
        /// The operands.
        /// </value>
        public BindingList<OperandType> Operands
        {
            get
            {
                // A new list of new OperandType objects is built on each read: Off, And, Or in
                // that order.
                _operands = new BindingList<OperandType>
                                {
                                    new OperandType { Operand = Operand.Off  },
                                    new OperandType { Operand = Operand.And },
                                    new OperandType { Operand = Operand.Or },
                                };
                return _operands;
            }
            set
            {
                _operands = value;
            }
        }



        /// <summary>
        /// Gets or sets the operators.
        /// </summary>
        /// <value>
        /// The operators.
        /// </value>
        public BindingList<OperatorType> Operators
        {
            get
            {
                // A new list of five comparison operators is built on each read: Equal,
                // GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual.
                _operators = new BindingList<OperatorType>
                                 {
                                     new OperatorType { Operator = Operator.Equal } ,
                                     new OperatorType { Operator = Operator.GreaterThan } ,
                                     new OperatorType { Operator = Operator.GreaterThanOrEqual } ,
                                     new OperatorType { Operator = Operator.LessThan } ,
                                     new OperatorType { Operator = Operator.LessThanOrEqual },
                                 };
                return _operators;
            }
            set
            {
                _operators = value;
            }
        }



        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>
        /// The fields.
        /// </value>
        public ObservableCollection<SymbolPriceFeedModelField> Fields
        {
            get
            {
                // Built on first read from the numeric columns of the price feed model, so
                // expressions can only compare numeric fields.
                return _fields ?? (_fields = new ObservableCollection<SymbolPriceFeedModelField>(SymbolPriceFeedModelField.NumericColumns));
            }
            set
            {
                _fields = value;
            }
        }



        /// <summary>
        /// Gets or sets the condition1.
        /// </summary>
        /// <value>
        /// The condition1.
        /// </value>
        public List<Condition> Condition1
        {
            get
            {
                if (_condition1 == null)
                {
                    // Created on first read with a single empty Condition.
                    _condition1 = new List<Condition>();

                    _condition1.Add(new Condition());
                }
                return _condition1;
            }
            set
            {
                _condition1 = value;
            }
        }



        /// <summary>
        /// Gets or sets the source types.
        /// </summary>
        /// <value>
        /// The source types.
        /// </value>
        public BindingList<SourceType> SourceTypes
        {
            get
            {
                if (_Sourcetypes == null)
                {
                    // TypeID 1, 2 and 3 are what CurrentItem and the visibility properties test;
                    // LocalizationPropertyChanged refreshes TypeName on language change.
                    _Sourcetypes = new BindingList<SourceType>();
                    SourceType type = new SourceType { TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "AllSymbols"), TypeID = 1, WatchListSource = WatchListSource.AllSymbols };
                    _Sourcetypes.Add(type);
                    type = new SourceType { TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Filter"), TypeID = 2, WatchListSource = WatchListSource.Filteration };
                    _Sourcetypes.Add(type);
                    type = new SourceType { TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "SelectionSymbols"), TypeID = 3, WatchListSource = WatchListSource.Selection };
                    _Sourcetypes.Add(type);
                }
                return _Sourcetypes;
            }
            set
            {
                _Sourcetypes = value;
            }
        }



        /// <summary>
        /// Gets or sets the l experession.
        /// </summary>
        /// <value>
        /// The l experession.
        /// </value>
        public BindingList<Expression> LExperession
        {
            get { return _lExperession; }
            set
            {
                _lExperession = value;
                OnPropertyChanged("LExperession");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }



        /// <summary>
        /// Gets or sets the current item.
        /// </summary>
        /// <value>
        /// The current item.
        /// </value>
        public SourceType CurrentItem
        {
            get
            {
                return _currentitem;
            }
            set
            {
                // Branches on TypeID: 1 loads all feed symbols into SourceCollection, 2 resets the
                // filter selections to the first entry of each list, 3 resets the Selection-mode
                // market and sector.
                _currentitem = value;
                if (_currentitem != null && _currentitem.TypeID == 1)
                {
                    // TypeID 1 takes every price-feed symbol as the list's source.
                    SourceCollection = new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.Price));
                }

                else if (_currentitem != null && _currentitem.TypeID == 2)
                {
                    // The market is set first because Indices and TradingSessions are derived from
                    // SelectedMarket.
                    if (Markets != null && Markets.Count > 0)
                    {
                        SelectedMarket = Markets[0];
                    }

                    if (Sectors != null && Sectors.Count > 0)
                    {
                        SelectedSector = Sectors[0];
                    }

                    if (Indices != null && Indices.Count > 0)
                    {
                        SelectedIndex = Indices[0];
                    }

                    if (TradingSessions != null && TradingSessions.Count > 0)
                    {
                        SelectedTradingSession = TradingSessions[0];
                    }

                    // Portfolios stays null until a client's data has been loaded, so no portfolio
                    // is selected before that.
                    if (Portfolios != null && Portfolios.Count > 0)
                    {
                        SelectedPortfolio = Portfolios[0];
                    }
                }

                else if (_currentitem != null && _currentitem.TypeID == 3)
                {
                    // Assigning the sector runs SetSourceFilterationSymbols, so the candidate list
                    // reflects both the market set first and the sector.
                    if (Markets != null && Markets.Count > 0)
                    {
                        SelectedFilterationMarket = Markets[0];
                    }

                    if (Sectors != null && Sectors.Count > 0)
                    {
                        SelectedFilterationSector = Sectors[0];
                    }
                }
                // The visibility properties have no setters, so their change is announced here
                // whenever the source type changes.
                OnPropertyChanged("MarketGridVisability");
                OnPropertyChanged("SectorGridVisibility");
                OnPropertyChanged("PortfolioGridVisibility");
                OnPropertyChanged("SymbolGridVisibility");
                OnPropertyChanged("CurrentItem");
                SaveCommand.RaiseCanExecuteChanged();
                ClearCommand.RaiseCanExecuteChanged();
            }
        }



        /// <summary>
        /// Gets the market grid visability.
        /// </summary>
        /// <value>
        /// The market grid visability.
        /// </value>
        public Visibility MarketGridVisability
        {
            get
            {
                // The market filter grid is shown when CurrentItem's TypeID is 2.
                if (CurrentItem != null && CurrentItem.TypeID == 2)
                {
                    _marketgridvisibility = Visibility.Visible;
                }
                else
                {
                    _marketgridvisibility = Visibility.Collapsed;
                }
                return _marketgridvisibility;
            }
        }



        /// <summary>
        /// Gets the sector grid visibility.
        /// </summary>
        /// <value>
        /// The sector grid visibility.
        /// </value>
        public Visibility SectorGridVisibility
        {
            get
            {
                if (CurrentItem != null && CurrentItem.TypeID == 5)
                {
                    _sectorgridvisibility = Visibility.Visible;
                }
                else
                {
                    _sectorgridvisibility = Visibility.Collapsed;
                }
                return _sectorgridvisibility;
            }
        }



        /// <summary>
        /// Gets the portfolio grid visibility.
        /// </summary>
        /// <value>
        /// The portfolio grid visibility.
        /// </value>
        public Visibility PortfolioGridVisibility
        {
            get
            {
                if (CurrentItem != null && CurrentItem.TypeID == 4)
                {
                    _portfoliogridvisibility = Visibility.Visible;
                }
                else
                {
                    _portfoliogridvisibility = Visibility.Collapsed;
                }
                return _portfoliogridvisibility;
            }
        }



        /// <summary>
        /// Gets the symbol grid visibility.
        /// </summary>
        /// <value>
        /// The symbol grid visibility.
        /// </value>
        public Visibility SymbolGridVisibility
        {
            get
            {
                // The symbol selection grid is shown when CurrentItem's TypeID is 3.
                if (CurrentItem != null && CurrentItem.TypeID == 3)
                {
                    _symbolgridvisibility = Visibility.Visible;
                }
                else
                {
                    _symbolgridvisibility = Visibility.Collapsed;
                }
                return _symbolgridvisibility;
            }
        }



        /// <summary>
        /// Gets or sets the indices.
        /// </summary>
        /// <value>
        /// The indices.
        /// </value>
        public BindingList<Index> Indices
        {
            get
            {
                // Reading Indices rebuilds the list from the selected market and sets
                // SelectedIndex to its first entry whenever the list is non-empty, so any read
                // resets the index selection.
                if (SelectedMarket != null && SelectedMarket.ID != null)
                {
                    _indices = new BindingList<Index>(SelectedMarket.IndicesLookup);

                    if (_indices != null && _indices.Count > 0)
                    {
                        SelectedIndex = _indices[0];
                    }
                }
                else
                {
                    // Without a market with an ID, a single "<All>" entry with ID "-1" is offered;
                    // "-1" means no index filter in SetSourceFromFilters and CanExecuteClear.
                    _indices = new BindingList<Index> { new Index { ID = "-1", ArabicFullName = "<الكل>", EnglishFullName = "<All>" } };

                    if (_indices != null && _indices.Count > 0)
                    {
                        SelectedIndex = _indices[0];
                    }
                }

                // Covers a null first entry left by the assignments above.
                if (SelectedIndex == null && _indices != null && _indices.Count > 0)
                {
                    SelectedIndex = _indices[0];
                }

                return _indices;
            }
        }



        /// <summary>
        /// Gets or sets the trading sessions.
        /// </summary>
        /// <value>
        /// The trading sessions.
        /// </value>
        public BindingList<TradingSession> TradingSessions
        {
            get
            {
                if (SelectedMarket != null && SelectedMarket.ID != null)
                {
                    // Same pattern as Indices: each read rebuilds the list and selects the first
                    // session, with an "<All>" entry of ID "-1" when no market is chosen.
                    _tradingSessions = new BindingList<TradingSession>(SelectedMarket.TradingSessionsLookup);

                    if (_tradingSessions != null && _tradingSessions.Count > 0)
                    {
                        SelectedTradingSession = _tradingSessions[0];
                    }
                }
                else
                {
                    _tradingSessions = new BindingList<TradingSession>() { new TradingSession() { ID = "-1", ArabicFullName = "<الكل>", EnglishFullName = "<All>" } };
                    if (_tradingSessions != null && _tradingSessions.Count > 0)
                    {
                        SelectedTradingSession = _tradingSessions[0];
                    }
                }

                if (SelectedTradingSession == null && _tradingSessions != null && _tradingSessions.Count > 0)
                {
                    SelectedTradingSession = _tradingSessions[0];
                }

                return _tradingSessions;
            }
        }



        /// <summary>
        /// Gets or sets the markets.
        /// </summary>
        /// <value>
        /// The markets.
        /// </value>
        public BindingList<MarketModel> Markets
        {
            get
            {
                // A new list of the market structure's price-feed markets on each read, so item
                // instances are only comparable by ID.
                _markets = new BindingList<MarketModel>(_marketStructure.GetFeedMarketsLookup(FeedMessageTypes.Price));
                return _markets;
            }
        }



        /// <summary>
        /// Gets the sectors.
        /// </summary>
        /// <value>
        /// The sectors.
        /// </value>
        public BindingList<Sector> Sectors
        {
            get
            {
                // Rebuilt on each read from the market structure's sectors, with an "<All>" entry
                // of ID "-1" at index 0, so Sectors[0] means no sector filter.
                _sectors = new BindingList<Sector>(_marketStructure.Sectors);

                Sector sect = new Sector();

                sect.ID = "-1";

                sect.ArabicFullName = "<الكل>";

                sect.EnglishFullName = "<All>";

                _sectors.Insert(0, sect);

                return _sectors;
            }
        }



        /// <summary>
        /// Gets or sets the portfolios.
        /// </summary>
        /// <value>
        /// The portfolios.
        /// </value>
        public BindingList<FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio> Portfolios
        {
            get
            {
                return _portfolios;
            }
            set
            {
                // _portfolios is the list object passed in, so the "<None>" placeholder is
                // inserted into that same list.
                _portfolios = value;
                if (value != null)
                {
                    FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio pf = _container.Resolve<FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio>();

                    // ID "-2" marks no portfolio filter in SetSourceFromFilters; any other ID
                    // except "-1" filters by that portfolio's symbols.
                    pf.ID = "-2";

                    pf.EnglishFullName = "<None>";

                    pf.ArabicFullName = "<لا شئ>";

                    _portfolios.Insert(0, pf);

                    // An existing selection is kept; otherwise the "<None>" placeholder at index 0
                    // becomes selected.
                    if (SelectedPortfolio == null)
                    {
                        SelectedPortfolio = _portfolios.FirstOrDefault();
                    }
                }

                OnPropertyChanged("Portfolios");
            }
        }
        private List<string> GetFilteredPortfolios(BindingList<FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio> portfolioDetails)
        {
            List<string> tmpList = new List<string>();

            foreach (FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio pd in portfolioDetails)
            {
                if (pd != null)
                {
                    tmpList.AddRange(pd.MarketAccounts.Where(ma => this.SelectedMarket != null && ma.Market != null && ma.Market.ID == this.SelectedMarket.ID).Select(ma => pd.ID));
                }
            }

            return tmpList;
        }

        /// <summary>
        /// Sets a value indicating whether [edit mode].
        /// </summary>
        /// <value>
        /// <c>true</c> if [edit mode]; otherwise, <c>false</c>.
        /// </value>
        public bool EditMode
        {
            // Write-only; must be set before WatchListObject, whose setter reads it to decide
            // whether to take the edit snapshot.
            set { _editMode = value; }
        }



        /// <summary>
        /// Gets or sets the source collection.
        /// </summary>
        /// <value>
        /// The source collection.
        /// </value>
        public BindingList<Symbol> SourceCollection { get; set; }


        /// <summary>
        /// Gets or sets the selected source symbol.
        /// </summary>
        /// <value>
        /// The selected source symbol.
        /// </value>
        public Symbol SelectedSourceSymbol { get; set; }



        /// <summary>
        /// Gets or sets the selected destination symbol.
        /// </summary>
        /// <value>
        /// The selected destination symbol.
        /// </value>
        public Symbol SelectedDestinationSymbol { get; set; }

        /// <summary>
        /// Gets or sets the source filteration symbols.
        /// </summary>
        /// <value>
        /// The source filteration symbols.
        /// </value>
        public BindingList<Symbol> SourceFilterationSymbols
        {
            // Setters of both symbol lists notify the view and refresh whether Clear is enabled.
            get { return _sourceFilterationSymbols; }
            set
            {
                _sourceFilterationSymbols = value;
                OnPropertyChanged("SourceFilterationSymbols");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the destination filteration symbols.
        /// </summary>
        /// <value>
        /// The destination filteration symbols.
        /// </value>
        public BindingList<Symbol> DestinationFilterationSymbols
        {
            get { return _destinationFilterationSymbols; }
            set
            {
                _destinationFilterationSymbols = value;
                OnPropertyChanged("DestinationFilterationSymbols");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected sector.
        /// </summary>
        /// <value>
        /// The selected sector.
        /// </value>
        public Sector SelectedSector
        {
            get
            {
                return _selectedSector;
            }
            set
            {
                _selectedSector = value;

                OnPropertyChanged("SelectedSector");

                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected market.
        /// </summary>
        /// <value>
        /// The selected market.
        /// </value>
        public MarketModel SelectedMarket
        {
            get
            {
                return _selectedMarket;
            }
            set
            {
                // Raising Portfolios, TradingSessions and Indices makes bound combos re-read them,
                // and those getters reselect their first entries for the new market.
                _selectedMarket = value;

                OnPropertyChanged("SelectedMarket");

                OnPropertyChanged("Portfolios");

                OnPropertyChanged("TradingSessions");

                OnPropertyChanged("Indices");

                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected filteration sector.
        /// </summary>
        /// <value>
        /// The selected filteration sector.
        /// </value>
        public Sector SelectedFilterationSector
        {
            get
            {
                return _selectedFilterationSector;
            }
            set
            {
                // Setting FilterText to empty already rebuilds the candidate list; the explicit
                // call then rebuilds it again with the new sector.
                _selectedFilterationSector = value;

                if (_selectedFilterationSector != null)
                {
                    FilterText = string.Empty;

                    SetSourceFilterationSymbols();
                }

                OnPropertyChanged("SelectedFilterationSector");

                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected filteration market.
        /// </summary>
        /// <value>
        /// The selected filteration market.
        /// </value>
        public MarketModel SelectedFilterationMarket
        {
            get
            {
                return _selectedFilterationMarket;
            }
            set
            {
                // Clearing FilterText rebuilds the candidate list with the new market through the
                // FilterText setter.
                _selectedFilterationMarket = value;

                if (_selectedFilterationMarket != null)
                {
                    FilterText = string.Empty;
                }

                OnPropertyChanged("SelectedFilterationMarket");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        /// <value>
        /// The selected index.
        /// </value>
        public Index SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selectedtrading session.
        /// </summary>
        /// <value>
        /// The selectedtrading session.
        /// </value>
        public TradingSession SelectedTradingSession
        {
            get
            {
                return _selectedtradingSession;
            }
            set
            {
                _selectedtradingSession = value;

                OnPropertyChanged("SelectedTradingSession");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected portfolio.
        /// </summary>
        /// <value>
        /// The selected portfolio.
        /// </value>
        public FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            set
            {
                // No change notification here; it is raised from
                // UpdatePortfoliosProductsWorkerComleted after the refresh finishes.
                _selectedPortfolio = value;

                // The refresh is queued for any selected client, including when the portfolio is
                // set to null.
                if (_selectedClient != null)
                {
                    var args = new { Client = _selectedClient, NeglectCache = false, UpdatePortofolioProduct = true };

                    _updateDataWorker.RunAsync(UpdatePortfoliosProductsAsync, args, UpdatePortfoliosProductsWorkerComleted);
                }
            }
        }

        private object UpdatePortfoliosProductsAsync(object arg)
        {
            var updateportfolioProductArgs = Cast(new { Client = _container.Resolve<FoxX.TradingModelInfrastructure.Models.Portofolio.Client>(), NeglectCache = false, UpdatePortofolioProduct = true }, arg);

            View.CallLongRunningMethod(() => { _tradingService.UpdatePortfoliosProducts(updateportfolioProductArgs.Client, updateportfolioProductArgs.NeglectCache, updateportfolioProductArgs.UpdatePortofolioProduct); });

            // The completion does not read the result.
            return null;
        }

        private void UpdatePortfoliosProductsWorkerComleted(object result, Exception error)
        {
            View.EndBusyTask();

            // Announces the portfolio only after its products have been refreshed.
            OnPropertyChanged("SelectedPortfolio");

            ClearCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets the selected symbol.
        /// </summary>
        /// <value>
        /// The selected symbol.
        /// </value>
        public Symbol SelectedSymbol { get; set; }

        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        /// <value>
        /// The filter text.
        /// </value>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // Filters the Selection-mode candidates by case-insensitive prefix of ID or
                // ShortName; an empty value restores the full filtered candidate list.
                _filterText = value;

                if (!string.IsNullOrEmpty(_filterText))
                {
                    // The candidates are rebuilt first so each filter starts from the full set;
                    // typing "a", then "ab", then back to "a" gives the same list for both "a"
                    // values.
                    SetSourceFilterationSymbols();

                    // Symbol ID and ShortName are trimmed and lowered, the typed text only
                    // lowered; e.g. "ab" matches an ID of "ABC " but " ab" does not.
                    var allPrices = SourceFilterationSymbols.Where(s => s.ID.ToLower().Trim().StartsWith(_filterText.ToLower()) || s.ShortName.Trim().ToLower().StartsWith(_filterText.ToLower()));

                    if (allPrices != null)
                    {
                        SourceFilterationSymbols = new BindingList<Symbol>(allPrices.ToList());
                    }
                    else
                    {
                        SourceFilterationSymbols = new BindingList<Symbol>();
                    }
                }
                else
                {
                    SetSourceFilterationSymbols();
                }

                // Notifications come last, after the candidate list has been rebuilt.
                OnPropertyChanged("FilterText");
                ClearCommand.RaiseCanExecuteChanged();
            }
        }


        /// <summary>
        /// Gets or sets all symbols.
        /// </summary>
        /// <value>
        /// All symbols.
        /// </value>
        public BindingList<Symbol> AllSymbols
        {
            // Read once from the price feed and cached for the life of the view model.
            get { return _allSymbols ?? (_allSymbols = new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.Price))); }
        }

        #endregion

        #region .Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="WatchListconditionViewModel"/> class.
        /// </summary>
        /// <param name="clientService">The client service.</param>
        /// <param name="container">The container.</param>
        /// <param name="tradingService">The trading service.</param>
        /// <param name="marketStructure">The market structure.</param>
        /// <param name="windowsManagerService">The windows manager service.</param>
        /// <param name="watchListService">The watch list service.</param>
        /// <param name="logInStateManagerService">The log in state manager service.</param>
        public WatchListconditionViewModel(IClientService clientService, IUnityContainer container, ITradingService tradingService, IMarketStructure marketStructure, IWindowsManagerService windowsManagerService, IWatchListService watchListService, ILogInStateManagerService logInStateManagerService)
        {
            // Stores the injected services, creates the three workers and wires the commands; no
            // data is loaded here, since the lookup properties read lazily from the services.
            _marketStructure = marketStructure;
            _windowsManagerService = windowsManagerService;

            _tradingService = tradingService;
            _clientService = clientService;
            _container = container;
            _watchListService = watchListService;
            _logInStateManagerService = logInStateManagerService;

            _saveWatchListWorker = new QueuedBackgroundWorker();
            _deleteWatchListWorker = new QueuedBackgroundWorker();
            _updateDataWorker = new QueuedBackgroundWorker();


            // Save, Clear, Delete and RemoveExpression have CanExecute checks; AddExpression has
            // none and is always enabled.
            SaveCommand = new DelegateCommand<object>(ExecuteSave, CanExecuteSave);

            ClearCommand = new DelegateCommand<object>(ExecuteClear, CanExecuteClear);

            DeleteCommand = new DelegateCommand<object>(ExecuteDelete, CanExecuteDelete);

            AddExpressionCommand = new DelegateCommand<object>(ExecuteAddNewExpression);

            RemoveExpressionCommand = new DelegateCommand<object>(ExecuteRemoveExpression, CanExecuteRemoveExpression);
        }

        #endregion


        #region Methods

        /// <summary>
        /// On a language change, relabels the source types, rebinds each lookup combo to a freshly
        /// built list and reselects the previous item by ID, then rebuilds the destination symbols
        /// from the feed.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // SourceTypes is created on first read, so this loop runs over the three entries.
            if (SourceTypes != null)
            {
                foreach (var st in SourceTypes)
                {
                    if (st.WatchListSource == WatchListSource.AllSymbols)
                    {
                        st.TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "AllSymbols");
                    }
                    else if (st.WatchListSource == WatchListSource.Filteration)
                    {
                        st.TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "Filter");
                    }
                    else if (st.WatchListSource == WatchListSource.Selection)
                    {
                        st.TypeName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "SelectionSymbols");
                    }
                }
            }

            var windowControlsDataContext = GetWindowFromUserControl();

            if (SelectedTradingSession != null)
            {
                // The ID is taken before reading TradingSessions, because that getter resets
                // SelectedTradingSession to the first entry.
                string sessionID = SelectedTradingSession.ID;

                View.comboTradingSessions.ItemsSource = null; //we should remove the items source if not the localization will not work

                View.comboTradingSessions.ItemsSource = TradingSessions;

                // Reselects by ID in the new list; if the session is no longer present the
                // selection becomes null.
                SelectedTradingSession = TradingSessions.FirstOrDefault(t => t != null && t.ID == sessionID);
            }

            if (this.SelectedIndex != null)
            {
                string indexID = SelectedIndex.ID;

                View.comboIndices.ItemsSource = null; //we should remove the items source if not the localization will not work

                View.comboIndices.ItemsSource = Indices;

                SelectedIndex = Indices.FirstOrDefault(i => i != null && i.ID == indexID);
            }

            if (this.SelectedPortfolio != null)
            {
                string portID = SelectedPortfolio.ID;

                View.comboportfolio.ItemsSource = null; //we should remove the items source if not the localization will not work
                View.comboportfolio.ItemsSource = Portfolios;

                SelectedPortfolio = Portfolios.FirstOrDefault(p => p != null && p.ID == portID);
            }

            if (this.SelectedMarket != null)
            {
                string marketID = SelectedMarket.ID;

                // we should remove the items source if not the localization will not work
                View.comboMarket.ItemsSource = null;

                View.comboMarket.ItemsSource = Markets;

                SelectedMarket = Markets.FirstOrDefault(m => m != null && m.ID == marketID);
            }

            if (this.SelectedSector != null)
            {
                string sectID = SelectedSector.ID;

                View.comboSector.ItemsSource = null;  //we should remove the items source if not the localization will not work

                View.comboSector.ItemsSource = Sectors;


                SelectedSector = Sectors.FirstOrDefault(s => s != null && s.ID == sectID);
            }

            if (this.SelectedFilterationMarket != null)
            {
                string marketID = this.SelectedFilterationMarket.ID;

                // we should remove the items source if not the localization will not work
                View.comboBoxmarkets.ItemsSource = null;
                View.comboBoxmarkets.ItemsSource = Markets;
                SelectedFilterationMarket = Markets.FirstOrDefault(m => m != null && m.ID == marketID);
            }

            if (this.SelectedFilterationSector != null)
            {
                string sectID = this.SelectedFilterationSector.ID;

                View.comboBoxsectors.ItemsSource = null;  //we should remove the items source if not the localization will not work

                View.comboBoxsectors.ItemsSource = Sectors;
                SelectedFilterationSector = Sectors.FirstOrDefault(s => s != null && s.ID == sectID);
            }

            // Rebuilds the destination list from current feed symbols by ID and MarketID so the
            // shown symbols carry current data.
            StringBuilder query = new StringBuilder();

            int count = 0;

            foreach (var symDest in _destinationFilterationSymbols)
            {
                query.Append("(ID == \"" + symDest.ID + "\" AND MarketID == \"" + symDest.MarketID + "\")");
                // Separator omitted after the last pair; two symbols X in M1 and Y in M2 give (ID
                // == "X" AND MarketID == "M1") OR (ID == "Y" AND MarketID == "M2").
                if (count != _destinationFilterationSymbols.Count - 1)
                {
                    query.Append(" OR ");
                }

                count++;
            }

            IQueryable<Symbol> allSymbols = _marketStructure.GetFeedSymbols(FeedMessageTypes.Price).AsQueryable();

            // With no destination symbols, no query is run and the list is left as it is.
            if (query.Length > 0)
            {
                DestinationFilterationSymbols = new BindingList<Symbol>(allSymbols.Where(query.ToString()).ToList());
            }
        }

        /// <summary>
        /// Executes the remove expression.
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void ExecuteRemoveExpression(object arg)
        {
            // Removing from the bound list updates the grid through BindingList's own change
            // events.
            if (CurrentExpression != null)
            {
                LExperession.Remove(CurrentExpression);
            }
        }
        /// <summary>
        /// Executes the add new expression.
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void ExecuteAddNewExpression(object arg)
        {
            // Validates the existing rows before appending one, so a new row is only added after
            // the current chain is valid; otherwise the validation error is shown and nothing is
            // added.
            if (LExperession != null)
            {
                // The condition manager is built over the current source symbols and the rows, and
                // is used here only for its validation result.
                ConditionManager<Symbol> conditionManager = new ConditionManager<Symbol>(SourceCollection, new Condition { ExpressionList = LExperession });

                string errorMessage = string.Empty;

                if (conditionManager.ValidateConditions(out errorMessage))
                {
                    // Adds a new expression whose operand type is off
                    var exp = LExperession.AddNew();

                    // New rows start with the Off operand, the only operand that links to nothing.
                    if (exp != null)
                    {
                        exp.OperandType = Operands.FirstOrDefault(o => o.Operand == Operand.Off);
                    }

                    ValidationText = "";
                }
                else
                {
                    // The error stays visible until a later add succeeds and clears it.
                    ValidationText = errorMessage;
                }

                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Drops a blank trailing row, validates the rows, copies them into
        /// WatchListObject.ExpressionList and returns false when validation fails.
        /// </summary>
        private bool ValidateExpressions()
        {
            // Removes the last empty expression from the expression list
            Expression currentExp = null;
            // Every row is checked, so the last fully blank row is the one removed; other blank
            // rows remain.
            foreach (Expression exp in LExperession)
            {
                if (exp.Field == null && exp.OperandType == null && exp.OperatorType == null && exp.WatchedValue == null)
                {
                    currentExp = exp;
                }
            }
            // When no blank row exists currentExp is null and Remove finds nothing to remove.
            LExperession.Remove(currentExp);

            // Validation runs over the same list the user edited, after the blank row is gone.
            var conMan = new ConditionManager<Symbol>(SourceCollection, new Condition { ExpressionList = LExperession });

            string err = string.Empty;
            // On failure the error is shown and the expressions tab (index 1) is selected so the
            // user sees it.
            if (!conMan.ValidateConditions(out err))
            {
                this.ValidationText = err;
                SelectedTabIndex = 1;
                return false;
            }

            if (LExperession != null && LExperession.Count > 0)
            {
                // A fresh list is assigned, ending the sharing between LExperession and the item's
                // list from the WatchListObject setter.
                WatchListObject.ExpressionList = new BindingList<Expression>();
            }

            // Copies are stored so further edits in the dialog do not reach the saved item.
            foreach (Expression exp in LExperession)
            {
                Expression expression = new Expression
                {
                    Field = exp.Field,
                    Index = exp.Index,
                    OperandType = exp.OperandType,
                    OperatorType = exp.OperatorType,
                    WatchedValue = exp.WatchedValue
                };

                WatchListObject.ExpressionList.Add(expression);
            }

            if (WatchListObject.ExpressionList != null && WatchListObject.ExpressionList.Count > 0)
            {
                if (WatchListObject.ExpressionList.FirstOrDefault(x => x.OperandType == null) != null)
                {
                    // If any row lacks an operand, only the first row's operand is set to Off,
                    // whichever row was missing it.
                    WatchListObject.ExpressionList.First().OperandType = Operands.FirstOrDefault(o => o.Operand == Operand.Off);
                }
            }

            return true;
        }

        /// <summary>
        /// Executes the save.
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void ExecuteSave(object arg)
        {
            // Builds the source symbols, validates, copies the dialog's state onto WatchListObject
            // and queues the save; the lock serializes this with the delete confirmation handler.
            lock (_lockObject)
            {
                // Must run before the source is taken below, so SourceCollection reflects the
                // current filter selections in Filteration mode.
                SetSourceFromFilters();
                // Set before validation so a close triggered during the save does not prompt;
                // reset below if validation fails.
                this._isImplicitCloseRequired = true;
                if (!ValidateExpressions())
                {
                    this._isImplicitCloseRequired = false;
                    return;
                }

                // In Selection mode the picked symbols are the list's source.
                if (_currentitem.WatchListSource == WatchListSource.Selection)
                {
                    SourceCollection = DestinationFilterationSymbols;
                }

                // Saves the name of the watchlist for comparison purpose in the saveWatch list.
                var originalName = WatchListObject.Name;

                // The name before this assignment is passed with the save as OriginalName, so the
                // service receives both old and new names.
                WatchListObject.Name = WatchListName;

                WatchListObject.SourceSymbols = SourceCollection;

                // Filter lookups are stored only for a filtered list; other source types keep
                // whatever lookups the item already had.
                if (_currentitem.WatchListSource == WatchListSource.Filteration)
                {
                    WatchListObject.Market = this.SelectedMarket;
                    WatchListObject.Sector = this.SelectedSector;
                    WatchListObject.TradingSession = this.SelectedTradingSession;
                    WatchListObject.Index = this.SelectedIndex;
                    WatchListObject.Client = this.SelectedClient;
                    WatchListObject.Portfolio = this.SelectedPortfolio;
                }

                if (CurrentItem != null)
                {
                    WatchListObject.ListSource = CurrentItem.WatchListSource;
                }

                // The logged-in user's name is stamped on the item on each save.
                WatchListObject.UserName = Constants.LogedInUserName;

                // The busy indicator is ended in the completion callback or, on an exception, by
                // SaveWatchListAsync.
                View.StartBusyTask();
                var args = new { WatchListObject, OriginalName = originalName };
                // The args shape matches the template used by Cast in SaveWatchListAsync.
                _saveWatchListWorker.RunAsync(SaveWatchListAsync, args, SaveWatchListWorkerCompleted);
            }
        }

        /// <summary>
        /// Completion of the save: on success it closes the popup with DialogResult true and opens
        /// a WatchListView for the item; on failure it only sets DialogResult false.
        /// </summary>
        private void SaveWatchListWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            var windowControlsDataContext = GetWindowFromUserControl();
            if (windowControlsDataContext != null)
            {
                // SaveWatchListAsync returns a bool on every path, so the unboxing is on a bool.
                if ((bool)result)
                {
                    // The close happens with _isImplicitCloseRequired still true, so the Closing
                    // handler does not prompt.
                    windowControlsDataContext.DialogResult = true;
                    windowControlsDataContext.Close();
                    if (WatchListObject != null)
                    {
                        try
                        {
                            // The view is resolved with the saved item injected as its
                            // watchListObject constructor parameter and added to the first window
                            // of the current workspace; any failure here is passed to the global
                            // exception handler.
                            WatchListView watchListView = _container.Resolve<WatchListView>(new ParameterOverride("watchListObject", WatchListObject));
                            _windowsManagerService.AddViewToWindow(_windowsManagerService.CurrentWorkSpace.Windows.First().Window, watchListView);
                        }
                        catch (Exception e)
                        {
                            InfrastructureFacade.Instance.HandleException(e);
                        }
                    }
                }
                else
                {
                    windowControlsDataContext.DialogResult = false;
                }
            }
            // Reset last so the close above ran while the flag was still set.
            _isImplicitCloseRequired = false;
        }

        /// <summary>
        /// Saves the watch list async.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public object SaveWatchListAsync(object args)
        {
            // Worker-thread entry for the save; any exception is reported, the busy indicator is
            // ended on the UI dispatcher and false is returned.
            try
            {
                // The template matches the args built in ExecuteSave property for property.
                var arg = Cast(new { WatchListObject = new WatchListItem(), OriginalName = "" }, args);
                return SaveWatchList(arg.WatchListObject, arg.OriginalName);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(View.EndBusyTask));
                return false;
            }
        }

        /// <summary>
        /// Saves the watch list.
        /// </summary>
        /// <param name="watchListObject">The watch list object.</param>
        /// <param name="originalName">The original name.</param>
        /// <returns></returns>
        private bool SaveWatchList(WatchListItem watchListObject, string originalName)
        {
            // Calls the watch list service and returns its result; on a false reply it shows the
            // service's error text, and on an exception it shows a localized creation error and
            // returns false.
            bool result = false;

            try
            {
                if (watchListObject != null)
                {

                    // originalName lets the service match the stored list when the name was
                    // changed in edit mode.
                    result = _watchListService.SaveWatchList(watchListObject, originalName);

                    if (!result)
                    {
                        ShowErrormessage();
                    }

                    if (this.WatchListViewModel != null)
                    {
                        // Marks the parent list view model as changed only when the save failed,
                        // then asks it to save its changes on the view's dispatcher.
                        this.WatchListViewModel.IsChanged = !result;

                        View.Dispatcher.BeginInvoke(new Action(() => { this.WatchListViewModel.SaveWatchlistChanges(); }));
                    }
                }
            }
            catch (Exception ex)
            {
                // Messages are shown through the dispatcher because this code runs on the save
                // worker.
                InfrastructureFacade.Instance.HandleException(ex);
                this.Dispatcher.BeginInvoke(new Action(() =>
                CustomMessageBox.ShowMessage(
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "watchlist"),
                InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "WatchListCreationError"),
                    MessageBoxButton.OK,
                    View)
                    ));
            }

            return result;
        }

        /// <summary>
        /// Executes the clear.
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void ExecuteClear(object arg)
        {
            // Clears the name in every mode, then resets the fields of the current source type,
            // and finally empties the expressions.
            WatchListName = string.Empty;

            // In Selection mode the typed filter, both symbol lists and the market and sector
            // choices are reset.
            if (CurrentItem != null && CurrentItem.WatchListSource == WatchListSource.Selection)
            {
                // When clicking on clear button we have to remove added filters and empty the symbols destination collection, and notify the other collections
                FilterText = string.Empty;

                // Clear empties the existing lists without going through their setters, so their
                // change notifications are raised by hand below.
                SourceFilterationSymbols.Clear();
                DestinationFilterationSymbols.Clear();

                OnPropertyChanged("SourceFilterationSymbols");
                OnPropertyChanged("DestinationFilterationSymbols");

                // The market goes first so the sector assignment, which rebuilds the candidates,
                // already uses the reset market.
                if (Markets != null && Markets.Count > 0)
                {
                    SelectedFilterationMarket = Markets[0];
                }

                if (Sectors != null && Sectors.Count > 0)
                {
                    SelectedFilterationSector = Sectors[0];
                }
                
                // Rebuilds the candidates once more with both reset choices and the now-empty
                // destination.
                SetSourceFilterationSymbols();
            }

            else if (CurrentItem != null && CurrentItem.WatchListSource == WatchListSource.Filteration)
            {
                // In Filteration mode each lookup returns to its first entry: the "<All>" entries
                // for sector, index and session, and "<None>" for portfolio once portfolios are
                // loaded.
                if (Markets != null && Markets.Count > 0)
                {
                    SelectedMarket = Markets[0];
                }

                if (Sectors != null && Sectors.Count > 0)
                {
                    SelectedSector = Sectors[0];
                }

                if (Indices != null && Indices.Count > 0)
                {
                    SelectedIndex = Indices[0];
                }

                if (TradingSessions != null && TradingSessions.Count > 0)
                {
                    SelectedTradingSession = TradingSessions[0];
                }

                if (Portfolios != null && Portfolios.Count > 0)
                {
                    SelectedPortfolio = Portfolios[0];
                }
            }

            // Expressions are cleared for every source type.
            if (LExperession != null)
            {
                LExperession.Clear();
            }

            SaveCommand.RaiseCanExecuteChanged();

            ClearCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Executes the delete.
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void ExecuteDelete(object arg)
        {
            // The confirmation text is the localized message followed by the list name, in the
            // current, Arabic and English cultures.
            ConfirmationDialog dialog = new ConfirmationDialog()
            {
                ConfirmationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ConfirmDeletionMessage") + WatchListObject.Name,

                ConfirmationMessageAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ConfirmDeletionMessage", new System.Globalization.CultureInfo("ar")) + WatchListObject.Name,

                ConfirmationMessageEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ConfirmDeletionMessage", new System.Globalization.CultureInfo("en")) + WatchListObject.Name,
            };

            // Deletion continues in dialog_DialogResultCreated once the dialog reports its result.
            dialog.DialogResultCreated += dialog_DialogResultCreated;

            // The popup is titled in Arabic and English, sized to the dialog and centered on View.
            FoxXPopup controlWindowsNotfication = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ConfirmDeletion", new System.Globalization.CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "ConfirmDeletion", new System.Globalization.CultureInfo("en")), new Size(dialog.Width, dialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = dialog,
                PlacementTarget = this.View
            };

            controlWindowsNotfication.ShowDialog();
        }



        #endregion

        #region CanExecute Methods

        /// <summary>
        /// Determines whether this instance [can execute remove expression] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute remove expression] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanExecuteRemoveExpression(object arg)
        {
            return (CurrentExpression != null);
        }

        /// <summary>
        /// Determines whether this instance [can execute save] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute save] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanExecuteSave(object arg)
        {
            // Save needs a non-empty name, at most 15 characters under XBAP, a name not used by
            // another list, and in Selection mode at least one picked symbol; the validation
            // message is cleared only when every check passes.
            bool canSave = true;

            // An empty name blocks saving without setting a message.
            if (String.IsNullOrEmpty(this.WatchListName))
            {
                canSave = false;
            }

            // E.g. under XBAP a 16-character name blocks saving and shows the second validation
            // message.
            if (!String.IsNullOrEmpty(this.WatchListName) && InfrastructureFacade.IsXbap && this.WatchListName.Length > 15)
            {
                canSave = false;
                this.NameValidationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "WatchListValidationMessage2");
            }

            // Runs on every RaiseCanExecuteChanged for Save, so the service lookup happens each
            // time the name or source changes.
            canSave = CheckName(canSave);

            // A Selection list with no picked symbols cannot be saved.
            if (CurrentItem != null && CurrentItem.WatchListSource == WatchListSource.Selection)
            {
                if (DestinationFilterationSymbols != null && DestinationFilterationSymbols.Count == 0)
                {
                    canSave = false;
                }
            }

            // NameValidationMessage is only written here and in CheckName, so an earlier message
            // stays until all checks pass.
            if (canSave)
            {
                NameValidationMessage = string.Empty;
            }

            return canSave;
        }

        private bool CheckName(bool canSave)
        {
            // Asks the service whether a list with this name already exists.
            var foundObject = _watchListService.GetWatchList(WatchListName);

            // In create mode any existing list with the name blocks saving; in edit mode the
            // list's own original name is allowed: editing "Banks" and keeping "Banks" passes,
            // renaming it to an existing "Energy" fails.
            if ((_editMode && foundObject != null && WatchListName != _originalName) || (!_editMode && foundObject != null))
            {
                canSave = false;
                this.NameValidationMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "WatchListValidationMessage");
            }

            return canSave;
        }

        /// <summary>
        /// Determines whether this instance [can execute clear] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute clear] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanExecuteClear(object arg)
        {
            // Clear is enabled when anything differs from an empty form: a name, expressions,
            // picked symbols in Selection mode, or a non-"<All>" lookup in Filteration mode.
            bool canExecute = false;

            if (CurrentItem != null && CurrentItem.WatchListSource == WatchListSource.Selection)
            {
                if ((DestinationFilterationSymbols != null && DestinationFilterationSymbols.Count > 0) || (!String.IsNullOrEmpty(WatchListName)))
                {
                    canExecute = true;
                }
            }
            else if (CurrentItem != null && CurrentItem.WatchListSource == WatchListSource.Filteration)
            {
                // Any market with an ID counts as a choice, while sector, session, index and
                // portfolio count only when their ID is not "-1".
                if ((SelectedMarket != null && SelectedMarket.ID != null) || (SelectedSector != null && SelectedSector.ID != "-1") || (SelectedTradingSession != null && SelectedTradingSession.ID != "-1") || (SelectedIndex != null && SelectedIndex.ID != "-1") || (SelectedPortfolio != null && SelectedPortfolio.ID != "-1"))
                {
                    canExecute = true;
                }
            }

            // Name and expressions enable Clear regardless of source type.
            if (LExperession != null && LExperession.Count > 0)
            {
                canExecute = true;
            }

            if (!String.IsNullOrEmpty(WatchListName))
            {
                canExecute = true;
            }

            return canExecute;
        }

        /// <summary>
        /// Determines whether this instance [can execute delete] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute delete] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanExecuteDelete(object arg)
        {
            bool canExecute = false;

            // Deletion is offered only when editing an existing list.
            if (_editMode)
            {
                canExecute = true;
            }

            return canExecute;
        }

        /// <summary>
        /// Handles the client.
        /// </summary>
        private void HandleClient()
        {
            // With exactly one client, it is selected automatically, which queues its data refresh
            // through SetClient.
            if (ClientList != null && ClientList.Count == 1)
            {
                SelectedClient = ClientList.FirstOrDefault();
            }
        }



        #endregion

        #region Comparison
        private bool CheckChanges()
        {
            // Returns true at the first difference from the edit snapshot, and false when there is
            // no snapshot, e.g. in create mode.
            if (_editWatchListObject != null && _watchListObject != null)
            {
                // Name is compared first, then the source type.
                if (!_editWatchListObject.Name.Equals(_watchListName))
                {
                    return true;
                }

                if (_editWatchListObject.ListSource != _currentitem.WatchListSource)
                {
                    return true;
                }

                // One side null and the other not counts as a change.
                if (((_editWatchListObject.ExpressionList != null) && (LExperession == null)) || ((_editWatchListObject.ExpressionList == null) && (LExperession != null)))
                {
                    return true;
                }
                else if ((_editWatchListObject.ExpressionList != null) && (LExperession != null))
                {
                    // A different row count is a change; with equal counts each saved row must
                    // have a matching current row.
                    if (_editWatchListObject.ExpressionList.Count != LExperession.Count)
                    {
                        return true;
                    }
                    else
                    {
                        foreach (var exp in _editWatchListObject.ExpressionList)
                        {
                            // Matching ignores order and compares each member with ==; e.g. one
                            // row whose watched value changed has no match, so the method returns
                            // true.
                            if (LExperession.FirstOrDefault(e => e.Field == exp.Field && e.Index == exp.Index && e.OperandType == exp.OperandType && e.OperatorType == exp.OperatorType && e.WatchedValue == exp.WatchedValue) == null)
                            {
                                return true;
                            }
                        }
                    }
                }



                // Lookups are compared only for the source type the list was saved with.
                if (_editWatchListObject.ListSource == WatchListSource.Filteration)
                {
                    // Each lookup is compared by ID and only when both sides are non-null, so a
                    // null on either side counts as unchanged.
                    if (_editWatchListObject.Index != null && this.SelectedIndex != null && _editWatchListObject.Index.ID != SelectedIndex.ID)
                    {
                        return true;
                    }

                    if (_editWatchListObject.Market != null && this.SelectedMarket != null && _editWatchListObject.Market.ID != SelectedMarket.ID)
                    {
                        return true;
                    }

                    if (_editWatchListObject.Portfolio != null && SelectedPortfolio != null && _editWatchListObject.Portfolio.ID != SelectedPortfolio.ID)
                    {
                        return true;
                    }

                    if (_editWatchListObject.Sector != null && this.SelectedSector != null && _editWatchListObject.Sector.ID != SelectedSector.ID)
                    {
                        return true;
                    }

                    if (_editWatchListObject.TradingSession != null && SelectedTradingSession != null && _editWatchListObject.TradingSession.ID != this.SelectedTradingSession.ID)
                    {
                        return true;
                    }
                }
                else if (_editWatchListObject.ListSource == WatchListSource.Selection)
                {
                    // && binds tighter than ||, so this is true when exactly one of the two symbol
                    // lists is null.
                    if ((_editWatchListObject.SourceSymbols == null) && (DestinationFilterationSymbols != null) || (_editWatchListObject.SourceSymbols != null) && (DestinationFilterationSymbols == null))
                    {
                        return true;
                    }

                    if (_editWatchListObject.SourceSymbols != null && DestinationFilterationSymbols != null && _editWatchListObject.SourceSymbols.Count != DestinationFilterationSymbols.Count)
                    {
                        return true;
                    }

                    // With equal counts, a saved symbol missing from the picked list by ID and
                    // MarketID means a change; e.g. saved X/M1, Y/M1 against picked X/M1, Z/M1
                    // finds no Y and returns true.
                    return _editWatchListObject.SourceSymbols.Select(s => DestinationFilterationSymbols.FirstOrDefault(sm => sm.ID == s.ID && sm.MarketID == s.MarketID)).Any(match => match == null);
                }
            }

            // Reached for AllSymbols lists and whenever no earlier check found a difference.
            return false;
        }
        #endregion

        /// <summary>
        /// Notifies the collections change.
        /// </summary>
        public void NotifyCollectionsChange()
        {
            // Raises change notifications for both symbol lists without replacing them, for use
            // after they are modified in place.
            OnPropertyChanged("SourceFilterationSymbols");
            OnPropertyChanged("DestinationFilterationSymbols");
        }

        /// <summary>
        /// Adds to source filteration symbols.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        internal void AddToSourceFilterationSymbols(Symbol symbol)
        {
            // Adds the symbol to the candidates only if it passes the Selection-mode sector and
            // market filters; the query is built the same way as in SetSourceFilterationSymbols.
            StringBuilder query = new StringBuilder();

            bool firstDone = false;

            // ID "-1" is the "<All>" sector, which adds no clause.
            if (SelectedFilterationSector != null && SelectedFilterationSector.ID != "-1")
            {
                query.Append(" Sector.ID = \"" + this.SelectedFilterationSector.ID + "\"");
                firstDone = true;
            }

            // E.g. sector S1 and market M1 give  Sector.ID = "S1" AND  MarketID = "M1".
            if (SelectedFilterationMarket != null && SelectedFilterationMarket.ID != null)
            {
                if (firstDone)
                {
                    query.Append(" AND ");
                }

                query.Append(" MarketID = \"" + SelectedFilterationMarket.ID + "\"");
            }
            IQueryable<Symbol> all = _marketStructure.GetFeedSymbols(FeedMessageTypes.Price).AsQueryable();

            // Without any clause the symbol is checked against all price-feed symbols; the test
            // uses List Contains on the symbol object.
            if (query.Length > 0 ? new BindingList<Symbol>(all.Where(query.ToString()).ToList()).Contains(symbol) : new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.Price)).Contains(symbol))
            {
                SourceFilterationSymbols.Add(symbol);
            }
        }

        internal void SetLoadedObjects()
        {
            // Pushes the values found when the item was assigned into the bound selections; the
            // market comes first because its change makes bound combos re-read Indices and
            // TradingSessions, which reset index and session.
            if (_loadedMarket != null)
            {
                SelectedMarket = _loadedMarket;
            }

            if (_loadedSector != null)
            {
                SelectedSector = _loadedSector;
            }

            // Assigning the client queues its refresh, whose completion reselects the saved
            // portfolio as _loadedPortfolio.
            if (_loadedClient != null)
            {
                SelectedClient = _loadedClient;
            }

            // Session and index are assigned after the market so the reset caused by the market
            // change does not overwrite them.
            if (_loadedTradingSession != null)
            {
                SelectedTradingSession = _loadedTradingSession;
            }

            if (_loadedIndex != null)
            {
                SelectedIndex = _loadedIndex;
            }
        }

        /// <summary>
        /// Gets or sets the watch list view.
        /// </summary>
        /// <value>
        /// The watch list view.
        /// </value>
        public IViewbase WatchListView { get; set; }


        private void dialog_DialogResultCreated(object sender, EventArgs e)
        {
            // Only a confirmed dialog starts the delete; any other result does nothing.
            if (sender is ConfirmationDialog && ((ConfirmationDialog)sender).Confirmed)
            {
                lock (_lockObject)
                {
                    // Set under the lock so the popup close done by the completion skips the
                    // unsaved-changes prompt.
                    this._isImplicitCloseRequired = true;
                    View.StartBusyTask();
                    // The list is deleted by name; the completion callback ends the busy
                    // indicator.
                    _deleteWatchListWorker.RunAsync(DeleteWatchlistAsync, WatchListObject.Name, DeleteWatchListWorkerCompleted);
                }
            }
        }

        private void DeleteWatchListWorkerCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            // A false or non-bool result leaves the dialog open; the service's error has already
            // been shown by DeleteWatchlistAsync.
            if (result is bool && (bool)result)
            {
                // Closes the popup and removes the list's own view from its window.
                this.GetWindowFromUserControl().Close();
                _windowsManagerService.RemoveViewFromWindow(WatchListView);
            }
            // Reset after the close so later user-initiated closes prompt again.
            this._isImplicitCloseRequired = false;
        }

        private object DeleteWatchlistAsync(object args)
        {
            // Stays false when the service throws, so the completion treats an exception as a
            // failed delete.
            bool deleted = false;
            try
            {
                // The worker argument is the list name passed from dialog_DialogResultCreated.
                deleted = _watchListService.DeleteWatchList(args as string);
                if (!deleted)
                {
                    ShowErrormessage();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // The busy indicator is also ended by the completion callback.
                this.Dispatcher.BeginInvoke(new Action(() => View.EndBusyTask()));
            }
            return deleted;
        }

        private void ShowErrormessage()
        {
            // Shows the service's last reply error, only when there is one; it is dispatched to
            // the UI because callers run on worker threads.
            if (!string.IsNullOrEmpty(_watchListService.ReplyErrorMessage))
            {
                this.Dispatcher.BeginInvoke(new Action(() => CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "watchlist"), _watchListService.ReplyErrorMessage, MessageBoxButton.OK, View)));
            }
        }

        /// <summary>
        /// Gets the window from user control.
        /// </summary>
        /// <returns></returns>
        private FoxXPopup GetWindowFromUserControl()
        {
            // Walks the logical Parent chain from View upwards and returns the first FoxXPopup, or
            // null when the chain ends without one.
            DependencyObject parent = View.Parent;
            while (parent != null)
            {
                if (parent is FoxXPopup)
                {
                    return (FoxXPopup)parent;
                }

                // Parent is read from FrameworkElement, since DependencyObject has no Parent
                // property.
                if (parent is FrameworkElement)
                {
                    parent = ((FrameworkElement)parent).Parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the source from filters.
        /// </summary>
        private void SetSourceFromFilters()
        {
            // Only for Filteration lists: builds a Dynamic LINQ query from the chosen sector,
            // market, index, session and portfolio, joins clauses with AND, and stores the
            // matching feed symbols in SourceCollection.
            if (_currentitem != null && _currentitem.WatchListSource == WatchListSource.Filteration)
            {
                List<string> filteredportfolios = null;

                // Portfolio "-2" (the "<None>" entry) adds no portfolio filter; "-1" means the
                // symbols of all the client's portfolios; any other ID means that portfolio's
                // symbols.
                if (SelectedPortfolio != null && SelectedPortfolio.ID != "-2")
                {
                    filteredportfolios = new List<string>();

                    // Symbols are keyed as "ID_MarketID", e.g. symbol A in market M1 becomes
                    // "A_M1"; symbols without an ID or market are skipped.
                    if (SelectedPortfolio.ID != "-1")
                    {
                        filteredportfolios.AddRange(SelectedPortfolio.PortfolioSymbols.Where(portfolioSymbol => portfolioSymbol.ID != null && portfolioSymbol.Market != null).Select(portfolioSymbol => portfolioSymbol.ID + "_" + portfolioSymbol.Market.ID));
                    }
                    else if (SelectedClient != null)
                    {
                        // Collects the symbols of every portfolio of the client without duplicate
                        // keys.
                        foreach (BindingList<Symbol> portfllioSymbols in SelectedClient.Portfolios.Select(c => c.PortfolioSymbols))
                        {
                            foreach (Symbol s in portfllioSymbols)
                            {
                                if (s != null && s.MarketID != null)
                                {
                                    string idWithMarketID = s.ID + "_" + s.MarketID;
                                    if (!filteredportfolios.Contains(idWithMarketID))
                                    {
                                        filteredportfolios.Add(idWithMarketID);
                                    }
                                }
                            }
                        }
                    }
                }

                // firstDone records whether a clause has been written, so " AND " is only put
                // between clauses.
                StringBuilder query = new StringBuilder();

                bool firstDone = false;

                // Sector "-1" is the "<All>" entry and adds no clause.
                if (SelectedSector != null && SelectedSector.ID != "-1")
                {
                    query.Append(" Sector.ID = \"" + SelectedSector.ID + "\"");

                    firstDone = true;
                }

                // A market clause is added whenever the selected market has an ID.
                if (SelectedMarket != null && SelectedMarket.ID != null)
                {
                    if (firstDone)
                    {
                        query.Append(" AND ");
                    }

                    query.Append(" MarketID = \"" + SelectedMarket.ID + "\"");

                    firstDone = true;
                }

                // An index adds a parenthesized OR of its symbol IDs; e.g. sector S1, market M1
                // and an index of A and B give  Sector.ID = "S1" AND  MarketID = "M1" AND (ID =
                // "A" OR ID = "B").
                if (SelectedIndex != null && SelectedIndex.ID != "-1")
                {
                    if (firstDone)
                    {
                        query.Append(" AND ");
                    }

                    if (SelectedIndex.Symbols != null && SelectedIndex.Symbols.Any())
                    {
                        var indexSymbols = SelectedIndex.Symbols.Select(s => s.ID).ToList();

                        StringBuilder indexBuilder = new StringBuilder();

                        int count = 0;

                        indexBuilder.Append("(");

                        foreach (string x in indexSymbols)
                        {
                            indexBuilder.Append("ID = \"" + x + "\"");
                            // The separator is left out after the last ID.
                            if (count != indexSymbols.Count - 1)
                            {
                                indexBuilder.Append(" OR ");
                            }
                            count++;
                        }

                        indexBuilder.Append(")");

                        query.Append(indexBuilder.ToString());
                    }
                    else
                    {
                        // An index with no symbols still adds a clause, on the literal ID
                        // "NOSYMBOL", so the index is not dropped from the query.
                        query.Append("ID = \"NOSYMBOL\"");
                    }

                    firstDone = true;
                }

                if (SelectedTradingSession != null && SelectedTradingSession.ID != "-1")
                {
                    if (firstDone)
                    {
                        query.Append(" AND ");
                    }

                    // The null test comes before reading TradingSession.ID so symbols without a
                    // session are filtered out instead of being dereferenced.
                    query.Append(" TradingSession != null AND TradingSession.ID = \"" + SelectedTradingSession.ID + "\"");

                    firstDone = true;
                }

                // The portfolio clause is the last one, so firstDone is not updated after it.
                if (SelectedPortfolio != null && SelectedPortfolio.ID != "-2")
                {
                    if (firstDone)
                    {
                        query.Append(" AND ");
                    }

                    // With no collected keys the clause becomes the "NOSYMBOL" ID instead.
                    if (filteredportfolios != null && filteredportfolios.Count > 0)
                    {
                        // Becomes true after the first pair is written and then means an " OR " is
                        // needed before the next one.
                        bool isFirst = false;

                        query.Append("(");

                        // Keys are split on '_' and only those with exactly two parts are used; a
                        // key like "A_B_M1" gives three parts and is skipped.
                        foreach (string[] IDs in filteredportfolios.Where(symbolID => !symbolID.IndexOf("_").Equals(-1)).Select(symbolID => symbolID.Split('_')).Where(IDs => IDs.Length == 2))
                        {
                            if (isFirst)
                            {
                                query.Append(" OR ");
                            }

                            // Each key becomes ( ID = "A" AND MarketID = "M1"), and the pairs are
                            // joined with OR inside one outer parenthesis.
                            query.Append("( ID = \"" + IDs[0] + "\"");

                            query.Append(" AND MarketID = \"" + IDs[1] + "\")");

                            isFirst = true;
                        }

                        query.Append(")");
                    }
                    else
                    {
                        query.Append("ID = \"NOSYMBOL\"");
                    }
                }


                var all = _marketStructure.GetFeedSymbols(FeedMessageTypes.Price).AsQueryable();

                // With no clauses at all, every price-feed symbol becomes the source.
                SourceCollection = query.Length > 0 ? new BindingList<Symbol>(all.Where(query.ToString()).ToList()) : new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.Price));
            }
        }

        /// <summary>
        /// Gets the view id.
        /// </summary>
        /// <returns></returns>
        public override string GetViewId()
        {
            // This view keeps no layout state: no view ID, no state object, and IsSameState below
            // reports any state as the same.
            return string.Empty;
        }

        /// <summary>
        /// Gets the state object.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetStatObject()
        {
            return null;
        }

        /// <summary>
        /// Sets the source filteration symbols.
        /// </summary>
        public void SetSourceFilterationSymbols()
        {
            // Rebuilds the Selection-mode candidates: feed symbols matching the chosen sector and
            // market, minus those already picked.
            StringBuilder query = new StringBuilder();

            bool firstDone = false;

            // The "<All>" sector, ID "-1", adds no clause.
            if (SelectedFilterationSector != null && SelectedFilterationSector.ID != "-1")
            {
                query.Append(" Sector.ID = \"" + this.SelectedFilterationSector.ID + "\"");
                firstDone = true;
            }

            // A market clause is added whenever the chosen market has an ID; with neither clause
            // all feed symbols are candidates.
            if (SelectedFilterationMarket != null && SelectedFilterationMarket.ID != null)
            {
                if (firstDone)
                {
                    query.Append(" AND ");
                }

                query.Append(" MarketID = \"" + SelectedFilterationMarket.ID + "\"");
            }

            var all = _marketStructure.GetFeedSymbols(FeedMessageTypes.Price).AsQueryable();

            // The full filtered set goes into the backing field first, without notifying the view.
            _sourceFilterationSymbols = query.Length > 0 ? new BindingList<Symbol>(all.Where(query.ToString()).ToList()) : new BindingList<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.Price));

            // The setter then publishes the set minus the picked symbols, using Except's default
            // equality on Symbol, and refreshes whether Clear is enabled.
            SourceFilterationSymbols = new BindingList<Symbol>(_sourceFilterationSymbols.Except(DestinationFilterationSymbols).ToList());
        }



        #region Restore/Freeze View
        /// <summary>
        /// Populates the state object.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <param name="populateStateMode">The populate state mode.</param>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
        }

        /// <summary>
        /// Determines whether the specified state object is same state.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            // Always reports the same state, so no restore work is triggered for this view.
            return true;
        }

        #endregion
    }
}
