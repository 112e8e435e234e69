/*
 * Drives a cross-order entry screen: the user picks one symbol, a price, a quantity, a selling
 * client and a buying client, and the order goes to the trading service on a background worker.
 * Placing an order runs through an optional margin warning, an order confirmation that may ask for
 * a password, and, when the service answers with a status code, a warning dialog that resubmits
 * the order with a confirmation code. Whether the screen works on online or offline symbols
 * depends only on the type of the hosting view. The selected symbol is shared with linked views
 * through the linking manager. Fonts, settings flags and a cached symbol and price are saved and
 * restored as view state, and the commands only exist once OwnerView has been assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.CrossOrderEntryModule.Models;
using VeltaLor.FoxX.CrossOrderEntryModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Utils;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;

namespace VeltaLor.FoxX.CrossOrderEntryModule.ViewModels
{
    /// <summary>
    /// View model for one cross-order window, holding a seller side (FromClient) and a buyer side
    /// (ToClient) for a single symbol.
    /// </summary>
    public class CrossOrderEntryViewModel : SavableViewModel<Dictionary<string, object>>, ILinkable
    {
        public const string ModuleResources = "VeltaLor.FoxX.CrossOrderEntryModule.Properties.Resources";

        #region Fields
        /// <summary>
        /// Supplies the online and offline symbol lists that Symbols and LoadCachedOrderDetails
        /// search.
        /// </summary>
        private readonly IMarketStructure _marketStructure;
        private readonly ITradingService _tradingService;        
        private readonly ILookupsService _lookupsService;
        private readonly ILinkingManager _linkingManager;

        /// <summary>
        /// Password taken from the order confirmation dialog and passed to each placement attempt,
        /// including resubmissions after a status warning.
        /// </summary>
        private SecureString _password;
        /// <summary>
        /// Code passed to the service on each placement attempt: null on a first attempt, "1" or
        /// "2" after a WP or INSIDER status, and "0" when the user declines the warning.
        /// </summary>
        private string _statusWarnningConfirmation;
        /// <summary>
        /// Live cache of symbol ID and price that the SelectedSymbol and Price setters keep writing
        /// into; saved state copies it instead of storing this instance.
        /// </summary>
        private CrossOrderDetails _cachedCrossOrderDetails;

        /// <summary>
        /// Runs PlaceOrderAsync off the UI thread; cancellation is only requested in ViewClosing
        /// and checked once the service call returns.
        /// </summary>
        private readonly BackgroundWorker _placeOrderBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private string _responseText;
        
        /// <summary>
        /// Built on first read of Symbols in offline mode and kept afterwards.
        /// </summary>
        private ObservableCollection<Symbol> _offlineSymbols;
        /// <summary>
        /// Built on first read of Symbols in online mode and kept afterwards.
        /// </summary>
        private ObservableCollection<Symbol> _onlineSymbols;
        private Symbol _selectedSymbol;
        private decimal? _price;
        private long? _quantity;      
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12;

        private bool _isSettingsOpened;
        private bool _isCachingProducts;
        private bool _isCachingPrices;
        #endregion

        /// <summary>
        /// The CrossOrderDetails cache comes from the container, while the two client detail
        /// objects are handed in and wired up here as seller and buyer.
        /// </summary>
        public CrossOrderEntryViewModel(IMarketStructure marketStructure, ITradingService tradingService, OrderClientInfoDetails fromClientInfo, OrderClientInfoDetails toClientInfo, ILookupsService lookupsService, ILinkingManager linkingManager)
            : base()
        {
            PreferdHeight = 675;
            PreferdWidth = 620;

            LogicalRegion = LogicalRegion.PaneCenter;

            // Unsubscribed again in ViewClosing.
            InfrastructureFacade.Instance.Localization.PropertyChanged += LocalizationPropertyChanged;

            _cachedCrossOrderDetails = InfrastructureFacade.Instance.Container.Resolve<CrossOrderDetails>();
            _marketStructure = marketStructure;
            _tradingService = tradingService;
            _lookupsService = lookupsService;
            _linkingManager = linkingManager;

            // Hooks the worker events once, so each later RunWorkerAsync reuses the same handlers.
            InitlizeBackgroundWorkers();

            InitilizeClientInfo(fromClientInfo, toClientInfo);
        }

        #region Properties and Comamnds accessors

        /// <summary>
        /// Only a change of the selected client alters DisplayName, so other client property
        /// changes are ignored here.
        /// </summary>
        private void ClientDetailsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedClient")
                OnPropertyChanged("DisplayName");
        }

        /// <summary>
        /// Refreshes everything that shows localized text after a language change. The empty
        /// property name raises a change for all bindings at once, and the image flow direction
        /// follows the new language. The View has to be set when this runs.
        /// </summary>
        private void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            OnPropertyChanged("DisplayName");
            if (SelectedSymbol != null)
                SelectedSymbol.RaisePropertyChange("FullName");
            OnPropertyChanged(String.Empty);
            View.ImgFromClient.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            View.ImgeToClient.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
        }

        public string ResponseText
        {
            get { return _responseText; }
            set
            {
                _responseText = value;
                OnPropertyChanged("ResponseText");
            }
        }

        /// <summary>
        /// Returns the list that matches the current mode, created lazily from the market
        /// structure. Each list is a copy made on first access, so symbols added to the market
        /// structure later do not show up here.
        /// </summary>
        public ObservableCollection<Symbol> Symbols
        {
            get { return IsOfflineMode ?
                (_offlineSymbols ?? (_offlineSymbols = new ObservableCollection<Symbol>(_marketStructure.TradingOfflineSymbols))) :
                _onlineSymbols ?? (_onlineSymbols = new ObservableCollection<Symbol>(_marketStructure.TradingOnlineSymbols));            
        }
        }

        public FoxObservableCollection<Client> Clients
        {
            get { return _tradingService.ClientsList; }
        }

        /// <summary>
        /// Builds a title from whatever is selected. For a symbol "ABC", a seller "C1" and no
        /// buyer, the result is "ABC - &lt;Seller&gt;:C1". Only when there is no buyer and nothing
        /// else was added does it fall back to the localized screen title, which differs between
        /// offline and online mode.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                string resultDisplayName = String.Empty;
                if (SelectedSymbol != null)
                    resultDisplayName += SelectedSymbol.FullName;
                if (FromClient.SelectedClient != null)
                {
                    string SellerDisplayName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ModuleResources, "Seller");
                    resultDisplayName += String.Format(" - {0}:{1}", SellerDisplayName, FromClient.SelectedClient.FullName);
                }
                if (ToClient.SelectedClient != null)
                {
                    string BuyerDisplayName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ModuleResources, "Buyer");
                    resultDisplayName += String.Format(" - {0}:{1}", BuyerDisplayName, ToClient.SelectedClient.FullName);
                }
                else if (String.IsNullOrEmpty(resultDisplayName))
                {
                    resultDisplayName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(ModuleResources, IsOfflineMode ? "OfflineCrossOrderEntry" : "CrossOrderEntry");
                }
                return resultDisplayName;
            }
        }

        /// <summary>
        /// The mode comes from the type of the hosting view, so it is false while View is null.
        /// </summary>
        public bool IsOfflineMode
        {
            get { return View is OfflineCrossOrderEntryView; }
        }

        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value;
                OnPropertyChanged("SelectedFont");
            }
        }
        public double SelectedFontSize
        {
            get { return _selectedFontSize; }
            set
            {
                _selectedFontSize = value;
                OnPropertyChanged("SelectedFontSize");
            }
        }

        public Symbol SelectedSymbol
        {
            get { return _selectedSymbol; }
            set { SetSymbol(value, false); }
        }

        /// <summary>
        /// Sets the symbol from the UI or from linking. A symbol whose market offline flag differs
        /// from this screen's mode is ignored without any notification. A null symbol resets Price
        /// to 0.0 (decimal zero with one decimal place) and Quantity to 0. The symbol ID is cached
        /// only while IsCachingProducts is on, and only UI changes are broadcast to the link group,
        /// so a symbol that arrived through LinkingObject is not sent back.
        /// </summary>
        private void SetSymbol(Symbol value, bool fromLinking)
        {
            if (value != null && value.Market.IsOfflineMarket != IsOfflineMode)
            {
                return;
            }

            _selectedSymbol = value;

            OnPropertyChanged("SelectedSymbol");

            if (value == null)
            {
                Price = new decimal(0, 0, 0, false, 1);
                Quantity = 0;
            }

            OnPropertyChanged("DisplayName");

            _cachedCrossOrderDetails.SymbolId = value != null && IsCachingProducts ? value.ID : String.Empty;
            // PlaceOrderCommand is created in SetupCommands when OwnerView is assigned, so this
            // setter relies on the view being attached first.
            PlaceOrderCommand.RaiseCanExecuteChanged();

            if (!fromLinking)
            {
                // Notifies the linking manager with LinkIdentifiers.Default so linked views can
                // pick up the new symbol.
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Default);
            }
        }

        public decimal? Price
        {
            get { return _price; }
            // The price goes into the cache only while IsCachingProducts is on; otherwise, and for
            // null, the cache holds 0.0. Both Price and TradeAmount are raised, and the
            // place-order command is re-evaluated.
            set
            {
                _price = value;
                _cachedCrossOrderDetails.Price = value.HasValue && IsCachingProducts ? value.Value : new decimal(0, 0, 0, false, 1);

                OnPropertyChanged("Price");
                OnPropertyChanged("TradeAmount");
                PlaceOrderCommand.RaiseCanExecuteChanged();
            }
        }

        public long? Quantity
        {
            get { return _quantity; }
            // Raises TradeAmount too and re-evaluates the place-order command, because
            // ValidateOrder requires a positive quantity.
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
                OnPropertyChanged("TradeAmount");
                PlaceOrderCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsSettingsOpened
        {
            get { return _isSettingsOpened; }
            set
            {
                _isSettingsOpened = value;
                OnPropertyChanged("IsSettingsOpened");
            }
        }

        public bool IsCachingProducts
        {
            get { return _isCachingProducts; }
            // Turning product caching off also turns price caching off, so price caching can only
            // stay on while product caching is on; both properties are raised either way.
            set
            {
                _isCachingProducts = value;
                if (!_isCachingProducts)
                    IsCachingPrices = false;
                OnPropertyChanged("IsCachingProducts");
                OnPropertyChanged("IsCachingPrices");
            }
        }

        public bool IsCachingPrices
        {
            get { return _isCachingPrices; }
            set
            {
                _isCachingPrices = value;
                OnPropertyChanged("IsCachingPrices");
            }
        }

        public OrderClientInfoDetails FromClient { get; set; }

        public OrderClientInfoDetails ToClient { get; set; }

        public CrossOrderEntryView View
        {
            get { return OwnerView as CrossOrderEntryView; }
        }

        #endregion
        #region Commands

        public ICommand ClearCommand { get; set; }
        public DelegateCommand PlaceOrderCommand { get; set; }

        #endregion
        /// <summary>
        /// A null price or quantity counts as zero: price 10.5 and quantity 200 give 2100.0, and a
        /// missing quantity gives 0.
        /// </summary>
        public decimal TradeAmount
        {
            get { return (Price ?? 0) * ((Quantity) ?? 0); }
        }

        /// <summary>
        /// Moves the price one tick up or down through OrderEntryUtils, starting from 0 when no
        /// price is set, and passes FromClient's IsBuy flag. Nothing happens without a selected
        /// symbol.
        /// </summary>
        public void SetNextPriceAccordingToTickValue(bool increment)
        {
            if (SelectedSymbol != null)
                Price = OrderEntryUtils.GetNextPrice(SelectedSymbol, Price ?? 0, SelectedSymbol.TickValue, increment, FromClient.IsBuy);
        }

        #region SaveUIStateSupport

        /// <summary>
        /// The name follows the same view-type test as IsOfflineMode.
        /// </summary>
        public override string GetViewName()
        {
            return IsOfflineMode ? "OfflineCrossOrderEntryView" : "CrossOrderEntryView";
        }

        /// <summary>
        /// Snapshots fonts, flags and cached details. The cached details are copied into a new
        /// object so later edits to the live cache do not change the saved state. Any exception is
        /// handed to the infrastructure handler and null is returned.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                var stateObject = new Dictionary<string, object>
                {
                    { "FontSize", SelectedFontSize },
                    { "FontFamily", SelectedFont != null ? SelectedFont.ToString() : string.Empty },
                    { "IsSettingsOpened", IsSettingsOpened },
                    { "IsCachingProducts", IsCachingProducts },
                    { "IsCachingPrices", IsCachingPrices },
                };
                stateObject.Add("CachedCrossOrderDetails", _cachedCrossOrderDetails != null
                    ? new CrossOrderDetails { SymbolId = _cachedCrossOrderDetails.SymbolId, Price = _cachedCrossOrderDetails.Price }
                    : null);

                return stateObject;
            }
            catch(Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Restores only the keys that are present. IsCachingProducts is applied before
        /// IsCachingPrices because switching products off clears prices. The cached details come
        /// last, so LoadCachedOrderDetails reads the restored flags. A stored null replaces the
        /// live cache with null.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    if (stateObjetct.ContainsKey("FontFamily"))
                    {
                        SelectedFont = new FontFamily((string)stateObjetct["FontFamily"]);
                    }
                    if (stateObjetct.ContainsKey("FontSize"))
                    {
                        SelectedFontSize = (double)stateObjetct["FontSize"];
                    }
                    if (stateObjetct.ContainsKey("IsSettingsOpened"))
                    {
                        IsSettingsOpened = (bool)stateObjetct["IsSettingsOpened"];
                    }
                    if (stateObjetct.ContainsKey("IsCachingProducts"))
                    {
                        IsCachingProducts = (bool)stateObjetct["IsCachingProducts"];
                    }
                    if (stateObjetct.ContainsKey("IsCachingPrices"))
                    {
                        IsCachingPrices = (bool)stateObjetct["IsCachingPrices"];
                    }
                    if (stateObjetct.ContainsKey("CachedCrossOrderDetails"))
                    {
                        var cachedOrder = (CrossOrderDetails) stateObjetct["CachedCrossOrderDetails"];
                        _cachedCrossOrderDetails = cachedOrder != null
                            ? new CrossOrderDetails { SymbolId = cachedOrder.SymbolId, Price = cachedOrder.Price }
                            : null;
                        LoadCachedOrderDetails();
                    }
                }
            }
            catch(Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Compares only the keys present in the stored state; any key that is missing counts as
        /// matching. If an exception occurs it is handed to the infrastructure handler and the
        /// state is reported as the same.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                if (stateObjetct.ContainsKey("FontFamily"))
                {
                    if ((SelectedFont != null ? SelectedFont.ToString() : string.Empty) != (string)stateObjetct["FontFamily"])
                    {
                        return false;
                    }
                }
                if (stateObjetct.ContainsKey("FontSize"))
                {
                    if (!SelectedFontSize.Equals((double)stateObjetct["FontSize"]))
                    {
                        return false;
                    }
                }
                if (stateObjetct.ContainsKey("IsSettingsOpened"))
                {
                    if (IsSettingsOpened != (bool)stateObjetct["IsSettingsOpened"])
                    {
                        return false;
                    }
                }
                if (stateObjetct.ContainsKey("IsCachingProducts"))
                {
                    if (IsCachingProducts != (bool)stateObjetct["IsCachingProducts"])
                    {
                        return false;
                    }
                }
                if (stateObjetct.ContainsKey("IsCachingPrices"))
                {
                    if (IsCachingPrices != (bool)stateObjetct["IsCachingPrices"])
                    {
                        return false;
                    }
                }
                if (stateObjetct.ContainsKey("CachedCrossOrderDetails"))
                {
                    var cachedOrder = (CrossOrderDetails)stateObjetct["CachedCrossOrderDetails"];
                    // When either side is null, the two match only if both are null; otherwise the
                    // symbol ID and price are compared.
                    if (_cachedCrossOrderDetails == null || cachedOrder == null
                        ? _cachedCrossOrderDetails != cachedOrder
                        : _cachedCrossOrderDetails.SymbolId != cachedOrder.SymbolId || _cachedCrossOrderDetails.Price != cachedOrder.Price)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        #endregion
        /// <summary>
        /// Reads the ID from the view metadata attached to the owner view; returns null when there
        /// is no view or no metadata.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (OwnerView != null)
                {
                    var viewMetaData = OwnerView.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetaData != null)
                        return ((VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData)viewMetaData).ID;
                }
                return null;
            }
        }

        public override FoxViewBase OwnerView
        {
            get
            {
                return base.OwnerView;
            }
            // Assigning the view creates fresh Clear and PlaceOrder commands each time, and the
            // property setters depend on them existing.
            set
            {
                base.OwnerView = value;
                SetupCommands();
            }
        }

        #region Private Methods

        /// <summary>
        /// Saves unique state only while product caching is on, asks the worker to stop, and
        /// detaches every handler this view model attached to the clients and to localization
        /// before the base cleanup runs.
        /// </summary>
        public override void ViewClosing()
        {
            if (IsCachingProducts)
                SaveuniqueState();

            _placeOrderBackgroundWorker.CancelAsync();

            FromClient.PropertyChanged -= ClientDetailsPropertyChanged;
            FromClient.HostingClosing();

            ToClient.PropertyChanged -= ClientDetailsPropertyChanged;
            ToClient.HostingClosing();

            InfrastructureFacade.Instance.Localization.PropertyChanged -= LocalizationPropertyChanged;
            base.ViewClosing();
        }

        /// <summary>
        /// Marks FromClient as the selling side and ToClient as the buying side, links both back to
        /// this view model, and subscribes to their changes for DisplayName.
        /// </summary>
        private void InitilizeClientInfo(OrderClientInfoDetails fromClientInfo, OrderClientInfoDetails toClientInfo)
        {
            FromClient = fromClientInfo;
            FromClient.HostingViewModel = this;
            FromClient.IsSell = true;
            FromClient.PropertyChanged += ClientDetailsPropertyChanged;

            ToClient = toClientInfo;
            ToClient.HostingViewModel = this;
            ToClient.IsBuy = true;
            ToClient.PropertyChanged += ClientDetailsPropertyChanged;
        }

        /// <summary>
        /// Runs on the worker thread. It sends the order with the given confirmation code and
        /// returns the status code the service reports. WP and INSIDER leave ResponseText alone so
        /// PlaceOrderAsync can ask the user. A cancelled worker returns an empty status, so no
        /// warning follows. Any exception becomes the response text and the status returned is the
        /// last one set, which starts as empty.
        /// </summary>
        private string PlaceOrder(string warningConfirmation, out string message)
        {
            string statusWarnningConfirmation = String.Empty;
            message = String.Empty;
            try
            {
                CrossOrderDetails crossOrder = GetCrossDetails();
                _tradingService.PlaceCrossOrder(crossOrder, _password, warningConfirmation, out message, out statusWarnningConfirmation);

                if (_placeOrderBackgroundWorker.CancellationPending)
                {
                    return String.Empty;
                }

                if (!("WP".Equals(statusWarnningConfirmation) || "INSIDER".Equals(statusWarnningConfirmation)))
                {
                    if (crossOrder.OperationResult == OperationResult.Success)
                    {
                        ResponseText = ConstructMessage(crossOrder, message);

                        // With status "E" the success text is still shown, but the command refresh
                        // and the focus move on the clear button are skipped.
                        if (!"E".Equals(statusWarnningConfirmation))
                        {
                            PlaceOrderCommand.RaiseCanExecuteChanged();
                            // Focus has to change on the UI thread, so it is queued through the
                            // view's dispatcher from this worker thread.
                            View.Dispatcher.BeginInvoke(new Action(() => { View.clearButton.Focus(); }), null);
                        }
                    }
                    else
                        ResponseText = message != "timeout"
                            ? message
                            : InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", message);
                }

            }
            catch (Exception ex)
            {
                ResponseText = ex.Message;
            }
            return statusWarnningConfirmation;
        }

        /// <summary>
        /// Formats the localized placement template with order number, order amount, trade amount
        /// and fees. Online mode gives one line. Offline mode prefixes it with the seller label and
        /// adds a buyer line built from the second set of fields (OrderNumber2 and the others). A
        /// null order gives an empty string.
        /// </summary>
        private String ConstructMessage(CrossOrderDetails crossOrder, string message)
        {
            if (crossOrder != null)
            {
                string orderMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "OrderPlacementMessage");
                string placementMessage = IsOfflineMode ? InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Seller") + " " : "";

                placementMessage += message + string.Format(orderMessage, crossOrder.OrderNumber, crossOrder.OrderAmount,
                    crossOrder.TradeAmount, crossOrder.OrderFees);

                if (IsOfflineMode)
                    placementMessage += "\n" + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Buyer") + " " + message +
                               string.Format(orderMessage, crossOrder.OrderNumber2, crossOrder.OrderAmount2, crossOrder.TradeAmount2, crossOrder.OrderFees2);

                return placementMessage;
            }

            return String.Empty;
        }

        /// <summary>
        /// Reads SelectedSymbol without a null check; ValidateOrder gates the command that leads
        /// here. A null quantity or price is sent as 0, and the order period code "5" matches the
        /// one GetExpireDate looks up.
        /// </summary>
        private CrossOrderDetails GetCrossDetails()
        {
            return new CrossOrderDetails
            {
                FromClient = FromClient.ToClientInfo(),
                ToClient = ToClient.ToClientInfo(),
                SymbolId = SelectedSymbol.ID,
                MarketId = SelectedSymbol.Market.ID,
                Quantity = Quantity ?? 0,
                Price = Price ?? 0,
                OrderPeriod = "5",
                ExpiryDate = GetExpireDate()
            };
        }

        /// <summary>
        /// Reapplies the cached symbol and price. With product caching on it searches the list for
        /// the current mode by the cached ID. If nothing matches, SetSymbol(null) sets Price to
        /// 0.0, which also overwrites the cached price before it is read below. With product
        /// caching off the symbol is cleared. The price is restored only while price caching is on.
        /// </summary>
        private void LoadCachedOrderDetails()
        {
            if (_cachedCrossOrderDetails != null)
            {
                if (IsCachingProducts)
                {
                    SelectedSymbol = IsOfflineMode
                                         ? _marketStructure.TradingOfflineSymbols.FirstOrDefault(
                                             x => x.ID == _cachedCrossOrderDetails.SymbolId)
                                         : _marketStructure.TradingOnlineSymbols.FirstOrDefault(
                                             x => x.ID == _cachedCrossOrderDetails.SymbolId);
                }
                else
                {
                    SelectedSymbol = null;
                }

                Price = IsCachingPrices ? (_cachedCrossOrderDetails.Price) : new decimal(0, 0, 0, false, 1);
            }
        }

        /// <summary>
        /// Looks up the order period "5" for the symbol's market. A missing lookup item gives
        /// DateTime.MinValue, and a missing date gives default(DateTime), which has the same value.
        /// </summary>
        private DateTime GetExpireDate()
        {
            var orderPeriod = _lookupsService.GetLookupItem<OrderPeriod>("5", SelectedSymbol.MarketID) as OrderPeriod;

            return orderPeriod != null ? orderPeriod.Date.GetValueOrDefault() : DateTime.MinValue;
        }

        #endregion

        #region Setup Background Workers
        private void InitlizeBackgroundWorkers()
        {
            _placeOrderBackgroundWorker.DoWork += PlaceOrderAsync;
            // The completion event is raised where the worker was started, so ending the busy
            // indicator here happens on the UI side for every run, whether it succeeded, failed or
            // was cancelled.
            _placeOrderBackgroundWorker.RunWorkerCompleted += (o, args) => { View.EndBusyTask(); };
        }
        #endregion
        #region Background Delegates

        /// <summary>
        /// Runs one placement attempt with the stored code. On WP it stores "1" and on INSIDER it
        /// stores "2" for the next attempt. It then queues the warning dialog on the UI thread, and
        /// that dialog starts the worker again.
        /// </summary>
        private void PlaceOrderAsync(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            string message;
            string orderStatus = PlaceOrder(_statusWarnningConfirmation, out message);

            if ("WP".Equals(orderStatus) || "INSIDER".Equals(orderStatus))
            {
                _statusWarnningConfirmation = "WP".Equals(orderStatus) ? "1" : "2";
                View.Dispatcher.BeginInvoke(new Action(() => ShowStatusWarnningConfirmation(message)), null);
            }
        }

        #endregion
        #region Commands Delegate Methods

        private void SetupCommands()
        {
            ClearCommand = new DelegateCommand(ExecuteClearCommand, CanExecuteClearCommand);
            PlaceOrderCommand = new DelegateCommand(ExecutePlaceOrderCommand, CanExecutePlaceOrder);
        }

        /// <summary>
        /// Clears both client panels and then this screen's own fields.
        /// </summary>
        private void ExecuteClearCommand()
        {
            FromClient.Clear();
            ToClient.Clear();

            Clear();
        }

        private bool CanExecuteClearCommand()
        {
            return true;
        }

        /// <summary>
        /// Reads SelectedPortfolio on both sides without a null check. If either portfolio has
        /// custodian type "M", a margin warning is shown first, and only after it is confirmed does
        /// the order confirmation appear.
        /// </summary>
        private void ExecutePlaceOrderCommand()
        {
            bool PortfolioIsMarginFacility = (FromClient.SelectedPortfolio.CustodianType != null &&
                    "M".Equals(FromClient.SelectedPortfolio.CustodianType.ID));

            bool BuyerPortfolioIsMarginFacility = (ToClient.SelectedPortfolio.CustodianType != null &&
                "M".Equals(ToClient.SelectedPortfolio.CustodianType.ID));

            if (PortfolioIsMarginFacility || BuyerPortfolioIsMarginFacility)
            {
                ShowMarginPortfolioConfirmationDialog(PortfolioIsMarginFacility, BuyerPortfolioIsMarginFacility);
            }
            else
            {
                ShowOrderConfirmationDialog();
            }
        }

        private bool CanExecutePlaceOrder()
        {
            return ValidateOrder();
        }
        /// <summary>
        /// Clears the quantity and the response text. Symbol and price are not reset directly but
        /// reloaded from the cache, so without a cache they keep their current values.
        /// </summary>
        private void Clear()
        {          
            Quantity = null;
            ResponseText = null;

            if (_cachedCrossOrderDetails != null)
            {
                LoadCachedOrderDetails();
            }
        }
        /// <summary>
        /// Both client panels must validate, a symbol must be selected, and quantity and price must
        /// both be above zero; a null counts as invalid.
        /// </summary>
        private bool ValidateOrder()
        {
            return FromClient.ValidateClientInfo() &&
                   ToClient.ValidateClientInfo() &&
                   SelectedSymbol != null &&
                   Quantity != null && Quantity > 0 &&
                   Price != null && Price > 0;
        }

        /// <summary>
        /// Builds one line per side that has a margin portfolio from the same localized format,
        /// then adds the confirmation question. The popup takes its title in both Arabic and
        /// English cultures.
        /// </summary>
        private void ShowMarginPortfolioConfirmationDialog(bool sellerHasMarginTradingPortfolio, bool buyerHasMarginTradingPortfolio)
        {
            string marginPortfolioMessage = string.Empty;

            string messageFormat = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "HasMarginTrading");

            if (sellerHasMarginTradingPortfolio)
            {                   
                string sellerLocalizedName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Seller");
                marginPortfolioMessage += string.Format(messageFormat, sellerLocalizedName) + "\n";
            }

            if (buyerHasMarginTradingPortfolio)
            {
                string buyerLocalizedName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Buyer");
                marginPortfolioMessage += string.Format(messageFormat, buyerLocalizedName) + "\n";
            }

            marginPortfolioMessage += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "MarginConfirmation");
            var marginWarningDialog = new ConfirmationDialog()
            {
                ConfirmationMessage = marginPortfolioMessage
            };

            string arabicTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Warning", new System.Globalization.CultureInfo("ar"));
            string englishTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Warning", new System.Globalization.CultureInfo("en"));

            marginWarningDialog.DialogResultCreated += HandelMarginPortfolioConfirmation;
            new FoxXPopup(arabicTitle, englishTitle, new Size(marginWarningDialog.Width, marginWarningDialog.Height), PlacementMode.Center)
            {
                FoxXPopupContent = marginWarningDialog,
                PlacementTarget = View
            }.ShowDialog();
        }

        /// <summary>
        /// Only a confirmed margin warning leads on to the order confirmation; declining ends the
        /// flow.
        /// </summary>
        private void HandelMarginPortfolioConfirmation(object sender, EventArgs e)
        {
            var orderConfirmation = sender as ConfirmationDialog;

            if (orderConfirmation != null && orderConfirmation.Confirmed)
            {
                ShowOrderConfirmationDialog();
            }
        }

        /// <summary>
        /// Asks for a password only when RequirePassword says so, and shows a summary of the order.
        /// </summary>
        private void ShowOrderConfirmationDialog()
        {
            var orderConfirmation = new ConfirmationDialog(RequirePassword()) { ConfirmationMessage = BuildOrderConfirmationMessage() };

            orderConfirmation.DialogResultCreated += HandleOrderConfirmation;

            string arabicTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "placementmsg", new System.Globalization.CultureInfo("ar"));
            string englishTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "placementmsg", new System.Globalization.CultureInfo("en"));
            new FoxXPopup(arabicTitle, englishTitle, new Size(orderConfirmation.Width, orderConfirmation.Height), PlacementMode.Center)
            {
                FoxXPopupContent = orderConfirmation,
                PlacementTarget = View
            }.ShowDialog();
        }

        /// <summary>
        /// Uses the first channel setup for the Fix channel; when there is none, no password is
        /// required.
        /// </summary>
        private bool RequirePassword()
        {
            //Check if password is required
            var channelSetup = _lookupsService.GetLookup<ChannelSetup>(ChannelID.Fix).FirstOrDefault() as ChannelSetup;
            return channelSetup != null && channelSetup.RequirePassword;
        }

        /// <summary>
        /// Keeps the dialog's password even when the user declines. A confirmation clears the
        /// stored code to null, so the attempt counts as new, then starts the worker and shows the
        /// busy indicator.
        /// </summary>
        private void HandleOrderConfirmation(object sender, EventArgs e)
        {
            var orderConfirmation = sender as ConfirmationDialog;
            if (orderConfirmation != null)
            {
                _password = orderConfirmation.Password;
                if (orderConfirmation.Confirmed)
                {
                    _statusWarnningConfirmation = null;
                    _placeOrderBackgroundWorker.RunWorkerAsync();
                    View.StartBusyTask();
                }
            }
        }

        /// <summary>
        /// Formats the header with symbol name, quantity, price and trade amount, then appends the
        /// seller and buyer labels, each followed by the string form of its client details object.
        /// SelectedSymbol must not be null here.
        /// </summary>
        private string BuildOrderConfirmationMessage()
        {
            var localizedMessage = String.Format(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "CrossOrderHeader"),
                SelectedSymbol.FullName, Quantity, Price, TradeAmount);

            string localizedSeller = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Seller");
            string localizedFromClient = String.Concat(localizedMessage + "\n" + localizedSeller + "\n", FromClient);

            string localizedBuyer = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "Buyer");
            return String.Concat(localizedFromClient + "\n" + localizedBuyer + "\n", ToClient);
        }

        /// <summary>
        /// Shows the service's warning text above the same order summary used in the first
        /// confirmation.
        /// </summary>
        private void ShowStatusWarnningConfirmation(string message)
        {
            var statusWarnningConfirmation = new ConfirmationDialog
            {
                ConfirmationMessage = message + "\n" + BuildOrderConfirmationMessage()
            };

            statusWarnningConfirmation.DialogResultCreated += HandelOrderStatusWarningConfirmation;

            string arabicTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "placementmsg", new System.Globalization.CultureInfo("ar"));
            string englishTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResources, "placementmsg", new System.Globalization.CultureInfo("en"));
            new FoxXPopup(arabicTitle, englishTitle, new Size(statusWarnningConfirmation.Width, statusWarnningConfirmation.Height), PlacementMode.Center)
            {
                FoxXPopupContent = statusWarnningConfirmation,
                PlacementTarget = View
            }.ShowDialog();
        }

        /// <summary>
        /// Always resubmits the order. Confirming keeps the "1" or "2" code stored by
        /// PlaceOrderAsync, and declining replaces it with "0".
        /// </summary>
        private void HandelOrderStatusWarningConfirmation(object sender, EventArgs e)
        {
            var dialog = sender as ConfirmationDialog;
            if (dialog == null)
            {
                return;
            }
            
            if (!dialog.Confirmed)
            {
                _statusWarnningConfirmation = "0";
            }

            _placeOrderBackgroundWorker.RunWorkerAsync();
            View.StartBusyTask();
        }


        #endregion

        #region ILinkable Members

        /// <summary>
        /// This view model takes part only in the default link channel.
        /// </summary>
        public System.ComponentModel.BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>
            {
                LinkIdentifiers.Default
            };
        }

        public BaseModel LinkingObject
        {
            // A linked object that is not a Symbol arrives as null and clears the selection;
            // fromLinking stops the change being broadcast back.
            set { SetSymbol(value as Symbol, true); }
        }

        /// <summary>
        /// Returns the selected symbol whatever identifier is asked for.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return SelectedSymbol;
        }

        LinkContext ILinkable.SelectedLinkContext
        {
            get
            {
                return base.SelectedLinkContext;
            }
            set
            {
                base.SelectedLinkContext = value;
            }
        }

        #endregion
    }
}
