/*
 * Drives a market-depth window for one selected symbol. Choosing a symbol, whether through
 * SelectedSymbol, a link from another window or restored state, keeps one quote-feed subscription
 * for it, keyed by this instance's hash code. The model also builds the watch-list and buy/sell
 * order-entry arguments that the context menu and the buy/sell actions pass on. Window state is
 * saved into a dictionary with fixed keys, and the same keys are used to restore it and to compare
 * it with the live window. View must be assigned before any of the state or order-entry members
 * that touch it are used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketDepthModule.Views;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.FoxX.MarketDepthModule.ViewModels
{
    [Serializable]
    public class MarketDepthViewModel : SavableViewModel<Dictionary<string, object>>, ILinkable, ISymbolProvider, IContextMenuViewer
    {
        /// <summary>
        /// Supplies the symbol lookups and the quote-feed symbol list that AllSymbols caches.
        /// </summary>
        private readonly IMarketStructure _marketstructure;
        /// <summary>
        /// Told about symbol changes made through SelectedSymbol and about a link context restored
        /// from state.
        /// </summary>
        private readonly ILinkingManager _linkingManager;
        /// <summary>
        /// Readonly, so BidColor's setter copies each new value into this same instance with
        /// FromColor instead of replacing it.
        /// </summary>
        private readonly ColorInfo _bidColor = new ColorInfo();
        private readonly ColorInfo _offerColor = new ColorInfo();
        private MarketDepthView _view;
        private object _bidSelectedRecord;
        private object _offerSelectedRecord;
        private ObservableCollection<Symbol> _allSymbols;
        private Symbol _selectedSymbol;
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12;

        /// <summary>
        /// Colors are filled from theme resources before the services are stored, which is possible
        /// because InitializeScreenColors uses neither service.
        /// </summary>
        public MarketDepthViewModel(IMarketStructure marketstructure, ILinkingManager linkingManager)
        {
            LogicalRegion = LogicalRegion.MarketData;
            PreferdWidth = 700;
            PreferdHeight = 400;

            InitializeScreenColors();
            _marketstructure = marketstructure;
            _linkingManager = linkingManager;
        }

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

        public Color BidColor
        {
            // The ColorInfo field is returned where a Color is expected, so ColorInfo must convert
            // implicitly to Color.
            get => _bidColor;
            set
            {
                _bidColor.FromColor(value);
                OnPropertyChanged("BidColor");
            }
        }

        public Color OfferColor
        {
            get => _offerColor;
            set
            {
                _offerColor.FromColor(value);
                OnPropertyChanged("OfferColor");
            }
        }

        /// <summary>
        /// Only ever set from outside this class.
        /// </summary>
        public OrderSide CurrentSelectedSide { get; set; }

        public object GetSymbol()
        {
            return SelectedSymbol;
        }

        /// <summary>
        /// A new item is built on every read, so changes made to one returned instance are not seen
        /// by the next read. The name is a localized prefix, then an underscore, then the current
        /// local time, with spaces turned into underscores and slashes removed from the date. The
        /// symbol list is filled only when a symbol is selected.
        /// </summary>
        public WatchListItem WatchListObject
        {
            get
            {
                var watchListItem = new WatchListItem();
                if (SelectedSymbol != null)
                {
                    watchListItem.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketDepthModule.Properties.Resources", "watchlistnaming").Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_");
                    watchListItem.ListSource = WatchListSource.General;
                    watchListItem.UserName = Constants.LogedInUserName;
                    watchListItem.SourceSymbols = new BindingList<Symbol> { SelectedSymbol };
                }
                else
                {
                    watchListItem.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketDepthModule.Properties.Resources", "watchlistnaming").Replace(" ", "_") + "_" + DateTime.Now.ToString().Replace(" ", "_").Replace("/", "_");
                    watchListItem.ListSource = WatchListSource.General;
                    watchListItem.UserName = Constants.LogedInUserName;
                }

                return watchListItem;
            }
        }

        /// <summary>
        /// The clicked offer row is passed on only when the offer grid was the one clicked.
        /// Otherwise SelectedRecord is null and the order entry opens with just the symbol.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                return new OpenOrderEntryCommandArgs
                {
                    Disabled = false,
                    SelectedRecord = IsOfferColumnClicked ? OfferSelectedRecord : null,
                    Symbol = SelectedSymbol
                };
            }
        }

        /// <summary>
        /// Mirrors the buy argument: the bid row is passed on only when the bid grid was clicked.
        /// </summary>
        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                return new OpenOrderEntryCommandArgs
                {
                    Disabled = false,
                    SelectedRecord = IsBidColumnClicked ? BidSelectedRecord : null,
                    Symbol = SelectedSymbol
                };
            }
        }

        /// <summary>
        /// Returns an empty dictionary for any code or mode not matched here. For FOXX20125 the buy
        /// or sell argument is chosen by the command mode, so the modes injected below must match
        /// these strings exactly.
        /// </summary>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            var parameters = new Dictionary<string, object>();
            if (functionCode == "FOXX10705")
                parameters.Add("WatchList", WatchListObject);
            if (functionCode == "FOXX20125")
            {
                if (commandMode == "Create_Buy")
                    parameters.Add("OrderEntryArgument", OpenBuyOrderCommandArgument);
                if (commandMode == "Create_Sell")
                    parameters.Add("OrderEntryArgument", OpenSellOrderCommandArgument);
            }

            return parameters;
        }

        /// <summary>
        /// Registers the same function codes and modes that FillParameters answers for.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX10705");
            ContextMenuService.InjectCommands(this, "FOXX20125", "Create_Buy", "Create_Sell");
        }

        /// <summary>
        /// IsAssignableFrom is called on the requested type, so this matches ISymbolProvider and
        /// any interface or base type it derives from, object included. Any other type gets null.
        /// </summary>
        public object GetContextParameterValue(Type commandType)
        {
            if (commandType.IsAssignableFrom(typeof(ISymbolProvider)))
                return GetSymbol();

            return null;
        }

        public string GetContextViewerFunctionCode()
        {
            return "FOXX10210";
        }

        /// <summary>
        /// Reads View.Window, so View must be set. The argument is built the same way
        /// FillParameters builds it for Create_Buy.
        /// </summary>
        public void ExecuteBuyOrderEntry()
        {
            var args = new GlobalCommandEventArgs
            {
                Window = View.Window,
                Data = new Dictionary<string, object>
                {
                    { "OrderEntryArgument", OpenBuyOrderCommandArgument }
                }
            };

            ContextMenuService.Execute(args, "FOXX20125", "Create_Buy");
        }

        public void ExecuteSellOrderEntry()
        {
            var args = new GlobalCommandEventArgs
            {
                Window = View.Window,
                Data = new Dictionary<string, object>
                {
                    { "OrderEntryArgument", OpenSellOrderCommandArgument }
                }
            };

            ContextMenuService.Execute(args, "FOXX20125", "Create_Sell");
        }

        /// <summary>
        /// The CommandMenuItems notification is the same one the selected-record setters raise.
        /// </summary>
        public void RefreshArgs()
        {
            if (WatchListObject != null && WatchListObject.SourceSymbols != null && WatchListObject.SourceSymbols.Count > 0 && SelectedSymbol != null && WatchListObject.SourceSymbols[0] != null)
            {
                WatchListObject.SourceSymbols[0].MarketID = SelectedSymbol.MarketID;
                WatchListObject.SourceSymbols[0].ID = SelectedSymbol.ID;
            }

            OnPropertyChanged("CommandMenuItems");
        }

        public MarketDepthView View
        {
            get => _view;
            set => _view = value;
        }

        /// <summary>
        /// Setting a record raises CommandMenuItems rather than this property's own name.
        /// </summary>
        public object BidSelectedRecord
        {
            get => _bidSelectedRecord;
            set
            {
                _bidSelectedRecord = value;
                OnPropertyChanged("CommandMenuItems");
            }
        }

        public object OfferSelectedRecord
        {
            get => _offerSelectedRecord;
            set
            {
                _offerSelectedRecord = value;
                OnPropertyChanged("CommandMenuItems");
            }
        }

        /// <summary>
        /// Raises the font properties again and refits the rows of both grids, since localized text
        /// can change row heights.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            if (View != null)
            {
                View.dataGridOffer.RowAutoFit();
                View.dataGridBid.RowAutoFit();
            }
        }

        public bool IsOfferColumnClicked { get; set; }

        public bool IsBidColumnClicked { get; set; }

        /// <summary>
        /// Passes straight through to the market structure and does not change the selection.
        /// </summary>
        public Symbol GetSymbol(string symbolId, string marketId)
        {
            return _marketstructure.GetSymbol(symbolId, marketId);
        }

        /// <summary>
        /// Built once, on first read, from the quote-feed symbols and reused afterwards, so symbols
        /// added to the market structure later are not listed.
        /// </summary>
        public ObservableCollection<Symbol> AllSymbols => _allSymbols ?? (_allSymbols = new ObservableCollection<Symbol>(_marketstructure.GetFeedSymbols(FeedMessageTypes.Quote)));

        /// <summary>
        /// The linking manager is notified on every set, even when the same symbol is set again,
        /// though the feed subscription changes only when the symbol differs.
        /// </summary>
        public Symbol SelectedSymbol
        {
            get => _selectedSymbol;
            set
            {
                SetSymbolBackingField(value);
                _linkingManager.NotifyLinkObjectChange(this, LinkIdentifiers.Symbol);
            }
        }

        /// <summary>
        /// Drops the feed subscription with the same hash-code key used to register it, and clears
        /// the grid bindings before the base class closes the view.
        /// </summary>
        public override void ViewClosing()
        {
            if (_selectedSymbol != null)
                InfrastructureFacade.Instance.Container.Resolve<IFeedRegisterationService>().UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.Quote, GetHashCode());

            if (View != null)
            {
                BindingOperations.ClearAllBindings(View.dataGridBid);
                BindingOperations.ClearAllBindings(View.dataGridOffer);
            }

            base.ViewClosing();
        }

        /// <summary>
        /// Used after a restore, because SetSymbolValue sets the symbol without registering it in
        /// the feed.
        /// </summary>
        public void RegisterInFeed()
        {
            if (_selectedSymbol != null)
                InfrastructureFacade.Instance.Container.Resolve<IFeedRegisterationService>().RegisterInFeed(_selectedSymbol, FeedMessageTypes.Quote, GetHashCode());
        }

        /// <summary>
        /// Also raises DisplayName, because the window title is built from the symbol. It neither
        /// touches the feed nor notifies the linking manager.
        /// </summary>
        private void SetSymbolValue(Symbol value)
        {
            _selectedSymbol = value;

            OnPropertyChanged("DisplayName");
            OnPropertyChanged("SelectedSymbol");
        }

        /// <summary>
        /// When the symbol changes from A to B, A is unregistered and B registered. Setting A again
        /// makes no feed call. Setting null only unregisters. The field is assigned after these
        /// checks, so the comparison is against the old value.
        /// </summary>
        private void SetSymbolBackingField(Symbol value)
        {
            if (_selectedSymbol != null && _selectedSymbol != value)
                InfrastructureFacade.Instance.Container.Resolve<IFeedRegisterationService>().UnRegisterFromFeed(_selectedSymbol, FeedMessageTypes.Quote, GetHashCode());

            if (value != null && _selectedSymbol != value)
                InfrastructureFacade.Instance.Container.Resolve<IFeedRegisterationService>().RegisterInFeed(value, FeedMessageTypes.Quote, GetHashCode());

            SetSymbolValue(value);
        }

        public override string DisplayName
        {
            get
            {
                if (SelectedSymbol == null)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.MarketDepthModule.Properties.Resources", "marketdepthbyprice");

                // English titles use an ASCII comma. Any other language uses the other separator
                // character seen in the second branch.
                return InfrastructureFacade.Instance.Localization.IsEnglish
                    ? "MBP - " + SelectedSymbol.Market.ShortName + ", " + SelectedSymbol.ShortName + ", " + SelectedSymbol.Currency.ShortName
                    : "MBP - " + SelectedSymbol.Market.ShortName + "، " + SelectedSymbol.ShortName + "، " + SelectedSymbol.Currency.ShortName;
            }
        }

        /// <summary>
        /// Throws when View is null. Returns an empty string when the view has no metadata, whereas
        /// ViewID returns null in both of those cases.
        /// </summary>
        public override string GetViewId()
        {
            var metaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            return metaData == null ? string.Empty : metaData.ID;
        }

        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                // The colors are copied into new ColorInfo objects, so later changes to the live,
                // mutable color fields don't alter a state that has already been saved.
                var bidColor = new ColorInfo(BidColor);
                var offerColor = new ColorInfo(OfferColor);

                // The expander entries are keyed by the elements' Name values, so renaming them in
                // the view orphans state saved earlier.
                var returnValue = new Dictionary<string, object>
                {
                    { "bidGridState", XceedGridHelper.SaveXceedGridSettings(View.dataGridBid) },
                    { "offerGridState", XceedGridHelper.SaveXceedGridSettings(View.dataGridOffer) },
                    { View.expander1.Name, View.expander1.IsExpanded },
                    { View.settingexpander.Name, View.settingexpander.IsExpanded }
                };

                // Only the symbol and market IDs are stored. On restore they are matched against
                // AllSymbols.
                if (SelectedSymbol == null)
                    returnValue.Add("Symbol", null);
                else
                    returnValue.Add("Symbol", new SymbolInfo
                    {
                        SymbolID = SelectedSymbol.ID,
                        MarketID = SelectedSymbol.Market.ID
                    });

                returnValue.Add("BidColor", bidColor);
                returnValue.Add("OfferColor", offerColor);

                returnValue.Add("SelectedLinkContext", SelectedLinkContext);

                // A null font is stored as an empty string, and restoring an empty string leaves
                // the current font in place.
                returnValue.Add("SelectedFont", SelectedFont?.ToString() ?? "");
                returnValue.Add("SelectedFontSize", SelectedFontSize);

                return returnValue;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                // A failed save is reported and yields null instead of a partial dictionary.
                return null;
            }
        }

        /// <summary>
        /// The steps run in order inside one try block. A missing key or a bad cast stops every
        /// step after it, while the steps already applied stay applied. A null state only expands
        /// expander1.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    View.expander1.IsExpanded = (bool)stateObjetct[View.expander1.Name];
                    View.settingexpander.IsExpanded = (bool)stateObjetct[View.settingexpander.Name];

                    var bidGridState = stateObjetct["bidGridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.dataGridBid, bidGridState);

                    var offerGridState = stateObjetct["offerGridState"];
                    XceedGridHelper.LoadXceedGridSettings(View.dataGridOffer, offerGridState);

                    // Symbol and link context are restored only in Normal mode. Layout, font and
                    // colors are restored in every mode.
                    if (populateStateMode == PopulateStateMode.Normal)
                    {
                        var si = (SymbolInfo)stateObjetct["Symbol"];
                        if (si != null)
                        {
                            // Matched by symbol ID and market ID. If nothing matches, the current
                            // symbol is kept.
                            var symbol = AllSymbols.FirstOrDefault(s => s.ID == si.SymbolID && s.Market.ID == si.MarketID);
                            if (symbol != null)
                            {
                                // SetSymbolValue skips the feed and link notifications that
                                // SelectedSymbol's setter would send, so the feed registration is
                                // done on the next line.
                                SetSymbolValue(symbol);
                                RegisterInFeed();
                            }
                        }

                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        // Tells other linked windows about the restored context.
                        _linkingManager.NotifyLinkContextChange(this);
                    }

                    if (!String.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        // SelectedFont becomes null if no installed font has the saved name.
                        // SingleOrDefault throws if more than one does, which ends the restore at
                        // this point.
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                    }
                    SelectedFontSize = (double)stateObjetct["SelectedFontSize"];

                    OnPropertyChanged("SelectedFont");
                    OnPropertyChanged("SelectedFontSize");

                    var bidColor = (ColorInfo)stateObjetct["BidColor"];
                    var offerColor = (ColorInfo)stateObjetct["OfferColor"];

                    // If applying either saved color throws, both colors go back to the theme
                    // defaults.
                    try
                    {
                        BidColor = bidColor;
                        OfferColor = offerColor;
                    }
                    catch
                    {
                        InitializeScreenColors();
                    }
                }
                else
                    View.expander1.IsExpanded = true;
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
        }

        /// <summary>
        /// Checks are made one by one and return false at the first difference. Any exception,
        /// including one from a null state or a missing key, is handled and counted as the same
        /// state.
        /// </summary>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            try
            {
                var si = (SymbolInfo)stateObjetct["Symbol"];

                // A difference means one side has no symbol, or both have one with a different
                // market or symbol ID.
                if ((SelectedSymbol == null && si != null) ||
                    (SelectedSymbol != null && si == null) ||
                    (SelectedSymbol != null && si != null && (si.MarketID != SelectedSymbol.MarketID || si.SymbolID != SelectedSymbol.ID)))
                    return false;

                var currentGridState = XceedGridHelper.SaveXceedGridSettings(View.dataGridBid);
                var savedGridState = stateObjetct["bidGridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, savedGridState))
                    return false;

                currentGridState = XceedGridHelper.SaveXceedGridSettings(View.dataGridOffer);
                savedGridState = stateObjetct["offerGridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, savedGridState))
                    return false;

                var bidColor = (ColorInfo)stateObjetct["BidColor"];
                var currentBidColor = new ColorInfo(BidColor);
                if (!bidColor.Equals(currentBidColor))
                    return false;

                var offerColor = (ColorInfo)stateObjetct["OfferColor"];
                var currentOfferColor = new ColorInfo(OfferColor);
                if (!offerColor.Equals(currentOfferColor))
                    return false;

                // The link context is compared with the != operator.
                if ((stateObjetct["SelectedLinkContext"] as LinkContext) != SelectedLinkContext)
                    return false;

                var oldState = (bool)stateObjetct[View.expander1.Name];
                var newState = View.expander1.IsExpanded;
                if (oldState != newState)
                    return false;

                oldState = (bool)stateObjetct[View.settingexpander.Name];
                newState = View.settingexpander.IsExpanded;
                if (oldState != newState)
                    return false;

                // A saved font name that matches no installed family is not counted as a
                // difference.
                var savedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
                if (savedFont != null && !savedFont.Equals(SelectedFont))
                    return false;
                // Exact double comparison. The size is saved and restored unchanged, so no
                // tolerance is applied.
                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return true;
            }
        }

        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var metadata = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (metadata != null)
                        return (metadata as ViewMetaData).ID;
                }

                return null;
            }
        }

        /// <summary>
        /// A theme change resets both colors to the new theme's defaults and discards any colors
        /// the user chose.
        /// </summary>
        public override void ApplicationThemeChangedEventHandler(object obj)
        {
            base.ApplicationThemeChangedEventHandler(obj);
            InitializeScreenColors();
        }

        /// <summary>
        /// Returns the symbol whatever identifier is asked for. Symbol is the only identifier that
        /// GetLinkIdentifiers advertises.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return SelectedSymbol;
        }

        #region ILinkable Members

        /// <summary>
        /// Non-Symbol values are ignored. Clearing to null first forces an unregister and a fresh
        /// registration even when the same symbol arrives again. Unlike SelectedSymbol's setter,
        /// this does not call NotifyLinkObjectChange.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
                if (value is Symbol)
                {
                    SetSymbolBackingField(null);
                    SetSymbolBackingField(value as Symbol);
                }
            }
        }

        LinkContext ILinkable.SelectedLinkContext
        {
            get => SelectedLinkContext;
            set => SelectedLinkContext = value;
        }

        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers>
            {
                LinkIdentifiers.Symbol
            };
        }

        #endregion

        /// <summary>
        /// Reads the theme brushes, which must be SolidColorBrush, and goes through the color
        /// setters, so property-changed notifications are raised.
        /// </summary>
        private void InitializeScreenColors()
        {
            BidColor = new ColorInfo(((SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_BidDefaultColor")).Color);
            OfferColor = new ColorInfo(((SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_OfferDefaultColor")).Color);
        }

        /// <summary>
        /// Clears both click flags, so the next buy or sell argument carries no record until a grid
        /// column is clicked again.
        /// </summary>
        internal void EnableCommands()
        {
            IsBidColumnClicked = false;
            IsOfferColumnClicked = false;
        }
    }
}
