/*
 * Backs the settings panel of the detailed order entry screen. It loads the owner view model's
 * saved settings model into bindable properties, or builds defaults when there is none. The user
 * edits and reorders these values, and a new settings model is written back to the owner. The
 * constructor runs LoadValues, which fills the lookup lists from the lookups service before
 * choosing any selected item, because the default branch indexes into those lists. View must be
 * assigned before the routed move commands or the localization refresh are used, since both reach
 * into its command bindings and combo boxes. SaveDefaultSettings copies every edited value into a
 * new model and asks the owner to persist it.
 */
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using FontFamily = System.Windows.Media.FontFamily;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public class DetailedOrderEntrySettingsViewModel : ViewModelBase
    {
        private readonly LocalizationService _localizationService;
        private readonly ILookupsService _tradingLookupsService;
        /// <summary>
        /// Owner screen. It supplies the saved settings model, the background colour used as the
        /// fallback order colour, and the SaveSettings call that persists edits.
        /// </summary>
        private readonly DetailedOrderEntryViewModel _detailedOrderEntryViewModel;
        /// <summary>
        /// Resource set name passed to the localization service when the default panel captions are
        /// built.
        /// </summary>
        private const string OrderEntryModuleResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";
        /// <summary>
        /// Owner view's background colour, captured once in the constructor. It is the fallback
        /// when a saved buy or sell colour is null, and on save a colour equal to it is not
        /// written. It stays default(Color) when the owner view has no background.
        /// </summary>
        private Color BuySellDefaultColor;

        public DetailedOrderEntrySettingsViewModel(DetailedOrderEntryViewModel orderEntryViewModel, LocalizationService localizationService, ILookupsService lookupsService)
        {
            LogicalRegion = LogicalRegion.LeftPane;
            PreferdWidth = 500;
            PreferdHeight = 300;

            // Resource colours are applied first. LoadValues overwrites them with saved or
            // background colours in every case except one: no settings and a null owner
            // background, where these resource colours remain the selection.
            SelectedBuyColor = new ColorInfo(
                (Color)InfrastructureFacade.Instance.GetResource("ZenroLix_BuyDefaultColor"));
            SelectedSellColor = new ColorInfo(
                (Color)InfrastructureFacade.Instance.GetResource("ZenroLix_SellDefaultColor"));

            _localizationService = localizationService;
            _detailedOrderEntryViewModel = orderEntryViewModel;

            // Captured before LoadValues runs, because that method reads BuySellDefaultColor. The
            // cast requires the background to be a SolidColorBrush; any other brush type throws
            // InvalidCastException here.
            if (_detailedOrderEntryViewModel.OwnerView.Background != null)
                BuySellDefaultColor = ((SolidColorBrush)_detailedOrderEntryViewModel.OwnerView.Background).Color;

            _tradingLookupsService = lookupsService;

            // These DelegateCommands perform the actual swap. The routed MoveUpUICommand and
            // MoveDownUICommand wrappers decide when a move is allowed and forward to them.
            MoveUpCommand = new DelegateCommand(MoveItemUp);
            MoveDownCommand = new DelegateCommand(MoveItemDown);

            // Must run after the services and BuySellDefaultColor are set, because LoadValues
            // reads both.
            LoadValues(_detailedOrderEntryViewModel.SettingsModel);
        }

        /// <summary>
        /// Swaps the selected panel with the one after it and keeps the selection on the moved
        /// panel. For Panels [Position, Quote, Details] at index 0, the list becomes [Quote,
        /// Position, Details], the index becomes 1 and SelectedPanel is Position. Index + 1 must
        /// exist; MoveDownCmdBindingCanExecute provides that by enabling the command only for
        /// indices below 2.
        /// </summary>
        private void MoveItemDown()
        {
            var selected = Panels[SelectedPanelIndex];
            var item = Panels[SelectedPanelIndex + 1];
            Panels[SelectedPanelIndex + 1] = selected;
            Panels[SelectedPanelIndex] = item;
            // The index is advanced before the list is republished, so afterwards it still points
            // at the moved panel.
            var index = ++SelectedPanelIndex;
            // Panels is a plain List changed in place, so reassigning the same reference would not
            // look like a change to bound controls. Setting null and then the list again raises
            // Panels twice, which forces bindings to re-read the items.
            var temp = Panels;
            Panels = null;
            Panels = temp;//notify the UI
            // Republishing the list can drop the bound selection, so the moved panel is selected
            // again through the saved index.
            SelectedPanel = Panels[index];
        }

        /// <summary>
        /// Mirror of MoveItemDown: swaps with the previous panel and decrements the index. From
        /// [Position, Quote, Details] at index 2 it gives [Position, Details, Quote] with index 1.
        /// At index 0 it would read Panels[-1] and throw; MoveUpCmdBindingCanExecute keeps it from
        /// running there.
        /// </summary>
        private void MoveItemUp()
        {
            var selected = Panels[SelectedPanelIndex];
            var item = Panels[SelectedPanelIndex - 1];
            Panels[SelectedPanelIndex - 1] = selected;
            Panels[SelectedPanelIndex] = item;
            var index = --SelectedPanelIndex;
            var temp = Panels;
            Panels = null;
            Panels = temp;//notify the UI
            SelectedPanel = Panels[index];
        }

        /// <summary>
        /// Fills every option list from the lookups service, then selects either the saved values
        /// or the defaults, and finally applies grid placements. Lookup items come back as a base
        /// type and are cast to their concrete type, so an item of another type throws
        /// InvalidCastException.
        /// </summary>
        private void LoadValues(DetailedOrderEntrySettingsModel settings)
        {
            // ToArray materializes the lookup before casting, so each list is a snapshot of what
            // the service returned at load time.
            _defaultFillTerms = _tradingLookupsService.GetLookup<OrderFillTerm>().ToArray().Select(item => (OrderFillTerm)item).ToList();
            // Periods are sorted by ID, so the default picked later from index 0 is the period
            // with the lowest ID.
            _defaultOrderPeriods = _tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod>().ToArray().Select(item => (VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod)item).OrderBy(period => period.ID).ToList();
            // Both lists filter the same order type lookup, so a type flagged both IsBuy and
            // IsSell appears in both.
            DefaultBuyOrderTypes = _tradingLookupsService.GetLookup<OrderType>().ToArray().Select(item => (OrderType)item).Where(item => item.IsBuy).ToList();
            DefaultSellOrderTypes = _tradingLookupsService.GetLookup<OrderType>().ToArray().Select(item => (OrderType)item).Where(item => item.IsSell).ToList();
            // All installed font families. Saved font names are matched against this same
            // collection further down.
            Fonts = System.Windows.Media.Fonts.SystemFontFamilies.ToList();
            _defaultOrderOriginator = _tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>().ToArray().Select(item => (OrderOriginatorDomainLookup)item).ToList();
            // Must run after the originator list is loaded and before the default branch reads
            // DefaultOrderOriginator[0], since it may insert a blank first entry.
            OrderOriginatorIsMandatory();

            // Fixed choices for the size combos. The selected sizes are nullable doubles and may
            // hold a value outside this list, such as the main window's font size in the default
            // branch.
            FontSizes = new List<double>() { 8.0, 9.0, 10.0, 11.0, 12.0, 14.0 };


            if (settings != null)
            {
                // Saved lookup objects are assigned as they are. Whether a combo shows them as
                // selected depends on how they compare with items in the freshly loaded lists.
                SelectedDefaultOrderOriginator = settings.DefaultOrderOriginator;
                SelectedDefaultFillTerm = settings.DefaultFillTerm;
                SelectedDefaultOrderPeriod = settings.DefaultOrderPeriod;
                SelectedDefaultBuyOrderType = settings.DefaultBuyOrderType;
                SelectedDefaultSellOrderType = settings.DefaultSellOrderType;
                // Saved fonts are matched by their Source text. No match leaves the selection
                // null; more than one match makes SingleOrDefault throw InvalidOperationException.
                SelectedArabicFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == settings.ArabicFontFamily);
                SelectedEnglishFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == settings.EnglishFontFamily);
                SelectedArabicFontSize = settings.ArabicFontSize;
                SelectedEnglishFontSize = settings.EnglishFontSize;
                // A null saved colour means the colour equalled the background when saved, because
                // SaveDefaultSettings leaves such colours unset.
                if (settings.ColorBuyOrder != null)
                {
                    SelectedBuyColor = settings.ColorBuyOrder;
                }
                else
                {
                    // The fallback is the owner background colour captured in the constructor.
                    SelectedBuyColor = BuySellDefaultColor;
                }

                if (settings.ColorSellOrder != null)
                {
                    SelectedSellColor = settings.ColorSellOrder;
                }
                else
                {
                    SelectedSellColor = BuySellDefaultColor;
                }
                // Order matters here. The clients setter runs first, and the portfolios setter can
                // then turn clients back on, so saved clients=false with portfolios=true loads as
                // both true.
                IsCachingClients = settings.IsCachingClients;
                IsCachingPortfolios = settings.IsCachingPortfolios;
                IsCachingProducts = settings.IsCachingProducts;
                ClearOderAfterPlacement = settings.ClearOderAfterPlacement;
                ShowBidsOffersWarning = settings.ShowBidsOffersWarning;
                ShowOrderEntryErrorInPopup = settings.ShowOrderEntryErrorInPopup;
                // Goes through the DefaultOrderSide setter, which also sets the matching radio
                // flag.
                DefaultOrderSide = settings.DefaultOrderSide;

                // The list reference is shared with the settings model, so MoveItemUp and
                // MoveItemDown reorder the owner's list in place even before any save.
                Panels = settings.Panels;
            }
            else
            {
                // Index 0 is the blank entry inserted by OrderOriginatorIsMandatory when the
                // originator is optional; otherwise it is the first looked-up originator. An empty
                // lookup list makes any of these [0] reads throw ArgumentOutOfRangeException.
                SelectedDefaultOrderOriginator =DefaultOrderOriginator[0];   
                SelectedDefaultFillTerm = DefaultFillTerms[0];
                SelectedDefaultOrderPeriod = DefaultOrderPeriods[0];
                SelectedDefaultBuyOrderType = DefaultBuyOrderTypes[0];
                SelectedDefaultSellOrderType = DefaultSellOrderTypes[0];
                // Without saved settings, both languages start from the main window's font family
                // and font size.
                SelectedArabicFont = InfrastructureFacade.Instance.MainWindow.FontFamily;
                SelectedEnglishFont = InfrastructureFacade.Instance.MainWindow.FontFamily;
                SelectedArabicFontSize = InfrastructureFacade.Instance.MainWindow.FontSize;
                SelectedEnglishFontSize = InfrastructureFacade.Instance.MainWindow.FontSize;
                // With no owner background, the resource colours set in the constructor are kept
                // for both sides.
                if (_detailedOrderEntryViewModel.OwnerView.Background != null)
                {
                    SelectedBuyColor = ((SolidColorBrush)_detailedOrderEntryViewModel.OwnerView.Background).Color;
                }
                if (_detailedOrderEntryViewModel.OwnerView.Background != null)
                {
                    SelectedSellColor = ((SolidColorBrush)_detailedOrderEntryViewModel.OwnerView.Background).Color;
                }

                IsCachingClients = false;
                IsCachingPortfolios = false;
                IsCachingProducts = false;
                ClearOderAfterPlacement = false;
                ShowBidsOffersWarning = false;
                ShowOrderEntryErrorInPopup = false;
                // BUY is one of the three values the DefaultOrderSide setter recognises; it checks
                // the buy radio flag.
                DefaultOrderSide = "BUY";

                // Three panels, which matches the upper bound of 2 used by
                // MoveDownCmdBindingCanExecute.
                Panels = CreatePanelsDefaultValues();
            }

            // Called in both branches; SetFieldsPlacementValues handles a null model itself.
            SetFieldsPlacementValues(settings);
        }

        /// <summary>
        /// Queries the lookup on every read. It is true when at least one ControlOrderOriginator
        /// entry is flagged IsMandatory, and false for an empty lookup.
        /// </summary>
        public bool IsOrderOriginatorMandatory
        {
            get
            {
                return _tradingLookupsService.GetLookup<ControlOrderOriginator>().FirstOrDefault(x => ((ControlOrderOriginator)x).IsMandatory) != null;
            }
        }

        /// <summary>
        /// When no originator is mandatory, prepends an entry with a null ID and empty names so the
        /// user can choose none. When one is mandatory, the list holds only real originators and
        /// the first of them becomes the default.
        /// </summary>
        private void OrderOriginatorIsMandatory()
        {
            if (!IsOrderOriginatorMandatory)
            {
                // Inserted at index 0, so it is the first option and the default pick when no
                // settings exist.
                _defaultOrderOriginator.Insert(0, new OrderOriginatorDomainLookup
                {
                    ID = null,
                    ArabicFullName = string.Empty,
                    EnglishFullName = string.Empty
                });
            }
        }

        /// <summary>
        /// Builds the default tab order Position, Quote, Details. Each ID is fixed text, while
        /// captions come from the module resources: Arabic with the ar culture, English through the
        /// overload without a culture argument.
        /// </summary>
        private List<BaseModel> CreatePanelsDefaultValues()
        {
            var panels = new List<BaseModel>()
            {
                new BaseModel
                {
                    ID = "Position",
                    ArabicFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Position", "ar"),
                    EnglishFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Position")
                },
                new BaseModel
                    {
                        ID = "Quote",
                        ArabicFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Quote", "ar"),
                        EnglishFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Quote")
                }, 
                new BaseModel
                    {
                        ID = "Details",
                        ArabicFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Details", "ar"),
                        EnglishFullName = _localizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "Details")
                }
            };
            return panels;
        }

        /// <summary>
        /// Copies the row and column of each movable field, plus the hidden fields and the index
        /// map, into the bound properties. A null model is replaced by a new one, so every
        /// placement resets to that model's own defaults rather than keeping earlier values.
        /// </summary>
        private void SetFieldsPlacementValues(DetailedOrderEntrySettingsModel settings)
        {
            if (settings == null)
                settings = new DetailedOrderEntrySettingsModel();

            DateRow = settings.DateRow;
            DateColumn = settings.DateColumn;

            MinQuantityRow = settings.MinQuantityRow;
            MinQuantityColumn = settings.MinQuantityColumn;

            SameDayRow = settings.SameDayRow;
            SameDayColumn = settings.SameDayColumn;

            SuspendedRow = settings.SuspendedRow;
            SuspendedColumn = settings.SuspendedColumn;

            DiscVolumeRow = settings.DiscVolumeRow;
            DiscVolumeColumn = settings.DiscVolumeColumn;

            TriggerPriceRow = settings.TriggerPriceRow;
            TriggerPriceColumn = settings.TriggerPriceColumn;

            TriggerPriceTypeRow = settings.TriggerPriceTypeRow;
            TriggerPriceTypeColumn = settings.TriggerPriceTypeColumn;

            StopLossDirectionRow = settings.StopLossDirectionRow;
            StopLossDirectionColumn = settings.StopLossDirectionColumn;

            ContractRow = settings.ContractRow;
            ContractColumn = settings.ContractColumn;

            CommentsRow = settings.CommentsRow;
            CommentsColumn = settings.CommentsColumn;

            CashAccountRow = settings.CashAccountRow;
            CashAccountColumn = settings.CashAccountColumn;

            CustodianRow = settings.CustodianRow;
            CustodianColumn = settings.CustodianColumn;

            FillTermRow = settings.FillTermRow;
            FillTermColumn = settings.FillTermColumn;


            // Both collections are taken by reference, so HideField and ShowField edit the
            // settings model's list directly when one exists.
            HiddenFields = settings.HiddenFields;
            FieldsIndices = settings.FieldsIndices;
            OrderOriginatorRow = settings.OrderOriginatorRow;
            OrderOriginatorColumn = settings.OrderOriginatorColumn;
        }
        
        #region moving tabs

        #region Commands
        /// <summary>
        /// Bound commands holding the swap logic. They have no CanExecute check of their own; the
        /// routed wrappers supply it.
        /// </summary>
        public ICommand MoveUpCommand { get; set; }
        public ICommand MoveDownCommand { get; set; }
        #endregion

        #region Property - SelectedPanel

        private int _selectedPanelIndex;

        /// <summary>
        /// Position of the selected tab in Panels. Both move methods use it as the swap index, and
        /// the routed CanExecute handlers read it to enable the buttons.
        /// </summary>
        public int SelectedPanelIndex
        {
            get { return _selectedPanelIndex; }
            set
            {
                _selectedPanelIndex = value;
                OnPropertyChanged("SelectedPanelIndex");
            }
        }

        /// <summary>
        /// Tab currently selected in the view. The move methods reassign it after republishing
        /// Panels.
        /// </summary>
        private BaseModel _selectedPanel;
        public BaseModel SelectedPanel
        {
            get { return _selectedPanel; }
            set
            {
                _selectedPanel = value;
                OnPropertyChanged("SelectedPanel");
            }
        }
        
        #endregion

        #region UI Commands
        private ICommand _moveUpUICmd;
        /// <summary>
        /// Created lazily on first read: a RoutedCommand whose binding is added to
        /// View.CommandBindings. View must therefore be set before this getter runs, or it throws
        /// NullReferenceException. The null check keeps the binding from being added twice.
        /// </summary>
        public ICommand MoveUpUICommand
        {
            get
            {
                if (_moveUpUICmd == null)
                {
                    _moveUpUICmd = new RoutedCommand();
                    var moveUpCmdBinding = new CommandBinding(_moveUpUICmd);

                    moveUpCmdBinding.CanExecute += MoveUpCmdBindingCanExecute;
                    moveUpCmdBinding.Executed += MoveUpCmdBindingExecuted;

                    View.CommandBindings.Add(moveUpCmdBinding);
                }
                return _moveUpUICmd;
            }
        }
        private void MoveUpCmdBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Forwards to the DelegateCommand, which performs the swap.
            MoveUpCommand.Execute(null);
        }
        private void MoveUpCmdBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The top tab cannot move up, so index 0 disables the command.
            e.CanExecute = SelectedPanelIndex > 0;
        }


        private ICommand _moveDownUICmd;
        /// <summary>
        /// Same lazy creation as MoveUpUICommand, with its own binding added to View.
        /// </summary>
        public ICommand MoveDownUICommand
        {
            get
            {
                if (_moveDownUICmd == null)
                {
                    _moveDownUICmd = new RoutedCommand();
                    var moveDownCmdBinding = new CommandBinding(_moveDownUICmd);

                    moveDownCmdBinding.CanExecute += MoveDownCmdBindingCanExecute;
                    moveDownCmdBinding.Executed += MoveDownCmdBindingExecuted;

                    View.CommandBindings.Add(moveDownCmdBinding);
                }
                return _moveDownUICmd;
            }
        }
        private void MoveDownCmdBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            MoveDownCommand.Execute(null);
        }
        private void MoveDownCmdBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only for indices 0 and 1. With three panels, the last one cannot move down,
            // so MoveItemDown never reads past the end.
            e.CanExecute = SelectedPanelIndex < 2;
        }
        #endregion
        #endregion

        #region Property - DefaultFillTerms

        private List<OrderFillTerm> _defaultFillTerms = new List<OrderFillTerm>();
        /// <summary>
        /// Raises a change notice when the list is replaced through this setter. LoadValues assigns
        /// the backing field directly, so its assignment raises none.
        /// </summary>
        public List<OrderFillTerm> DefaultFillTerms
        {
            get { return _defaultFillTerms; }
            set
            {
                _defaultFillTerms = value;
                OnPropertyChanged("DefaultFillTerms");
            }
        }

        #endregion

        #region Property - SelectedDefaultfillTern

        private OrderFillTerm _selectedDefaultfillTerm;
        public OrderFillTerm SelectedDefaultFillTerm
        {
            get { return _selectedDefaultfillTerm; }
            set
            {
                _selectedDefaultfillTerm = value;
                OnPropertyChanged("SelectedDefaultFillTerm");
            }
        }

        #endregion

        #region Property - DefaultOrderPeriods

        private List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod> _defaultOrderPeriods = new List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod>();
        public List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod> DefaultOrderPeriods
        {
            get { return _defaultOrderPeriods; }
            set
            {
                _defaultOrderPeriods = value;
                OnPropertyChanged("DefaultOrderPeriods");
            }
        }

        #endregion

        #region Property - SelectedDefaultOrderPeriod

        private VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod _selectedDefaultOrderPeriod;
        public VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod SelectedDefaultOrderPeriod
        {
            get { return _selectedDefaultOrderPeriod; }
            set
            {
                _selectedDefaultOrderPeriod = value;
                OnPropertyChanged("SelectedDefaultOrderPeriod");
            }
        }

        #endregion

        #region Property - DefaultBuyOrderTypes

        private List<OrderType> _defaultBuyOrderTypes = new List<OrderType>();
        public List<OrderType> DefaultBuyOrderTypes
        {
            get { return _defaultBuyOrderTypes; }
            set
            {
                _defaultBuyOrderTypes = value;
            }
        }

        #endregion

        #region Property - SelectedDefaultBuyOrderType

        private OrderType _selectedDefaultBuyOrderType;
        public OrderType SelectedDefaultBuyOrderType
        {
            get { return _selectedDefaultBuyOrderType; }
            set
            {
                _selectedDefaultBuyOrderType = value;
                OnPropertyChanged("SelectedDefaultBuyOrderType");
            }
        }

        #endregion

        #region Property - DefaultSellOrderTypes

        private List<OrderType> _defaultSellOrderTypes = new List<OrderType>();
        public List<OrderType> DefaultSellOrderTypes
        {
            get { return _defaultSellOrderTypes; }
            set
            {
                _defaultSellOrderTypes = value;
            }
        }

        #endregion

        #region Property - SelectedDefaultSellOrderType

        private OrderType _selectedDefaultSellOrderType;
        public OrderType SelectedDefaultSellOrderType
        {
            get { return _selectedDefaultSellOrderType; }
            set
            {
                _selectedDefaultSellOrderType = value;
                OnPropertyChanged("SelectedDefaultSellOrderType");
            }
        }

        #endregion


        #region Property - DefaultOrderOriginator

        private OrderOriginatorDomainLookup _selectedDefaultOrderOriginator;
        public OrderOriginatorDomainLookup SelectedDefaultOrderOriginator
        {
            get { return _selectedDefaultOrderOriginator; }
            set
            {
                _selectedDefaultOrderOriginator = value;
                OnPropertyChanged("SelectedDefaultOrderOriginator");
            }
        }

        /// <summary>
        /// Originator choices, possibly led by the blank entry from OrderOriginatorIsMandatory.
        /// LoadValues fills the field directly, not through this setter.
        /// </summary>
        private List<OrderOriginatorDomainLookup> _defaultOrderOriginator;
        public List<OrderOriginatorDomainLookup> DefaultOrderOriginator
        {
            get { return _defaultOrderOriginator; }
            set { _defaultOrderOriginator = value; OnPropertyChanged("DefaultOrderOriginator"); }
        }

        #endregion
        
        #region Property - Panels

        /// <summary>
        /// Tab order shown in the settings view. Its items are swapped in place by the move
        /// methods, so bindings only see those changes through the null-and-back reassignment
        /// there.
        /// </summary>
        private List<BaseModel> _panels;
        public List<BaseModel> Panels
        {
            get { return _panels; }
            set
            {
                _panels = value;
                OnPropertyChanged("Panels");
            }
        }

        #endregion
        
        #region Property - SelectedFont

        private FontFamily _selectedArabicFont;

        private List<FontFamily> _fonts = new List<FontFamily>();

        public List<FontFamily> Fonts
        {
            get { return _fonts; }
            set { _fonts = value; }
        }

        public FontFamily SelectedArabicFont
        {
            get { return _selectedArabicFont; }
            set
            {
                _selectedArabicFont = value;
                OnPropertyChanged("SelectedArabicFont");
            }
        }

        private FontFamily _selectedEnglishFont;
        public FontFamily SelectedEnglishFont
        {
            get { return _selectedEnglishFont; }
            set
            {
                _selectedEnglishFont = value;
                OnPropertyChanged("SelectedEnglishFont");
            }
        }

        #endregion


        #region Property - FontSizes

        private List<double> _fontSizes = new List<double>();
        public List<double> FontSizes
        {
            get { return _fontSizes; }
            set { _fontSizes = value; }
        }

        #endregion

        #region Property - SelectedFontSize

        private double? _selectedArabicFontSize;

        public double? SelectedArabicFontSize
        {
            get { return _selectedArabicFontSize; }
            set
            {
                _selectedArabicFontSize = value;
                OnPropertyChanged("SelectedArabicFontSize");
            }
        }


        private double? _selectedEnglishFontSize;

        public double? SelectedEnglishFontSize
        {
            get { return _selectedEnglishFontSize; }
            set
            {
                _selectedEnglishFontSize = value;
                OnPropertyChanged("SelectedEnglishFontSize");
            }
        }

        
        #endregion

        #region Buy/Sell color
        /// <summary>
        /// Kept as one readonly ColorInfo instance that the setter updates with FromColor, so
        /// anything holding this object sees later edits. The getter hands it out as a Color.
        /// </summary>
        private readonly ColorInfo _selectedBuyColor = new ColorInfo();

        public Color SelectedBuyColor
        {
            get { return _selectedBuyColor; }
            set
            {
                _selectedBuyColor.FromColor(value);
                OnPropertyChanged("SelectedBuyColor");
            }
        }

        private readonly ColorInfo _selectedSellColor = new ColorInfo();
        public Color SelectedSellColor
        {
            get { return _selectedSellColor; }
            set
            {
                _selectedSellColor.FromColor(value);
                OnPropertyChanged("SelectedSellColor");
            }
        }
        #endregion

        #region Property - IsCachingClients

        private bool _isCachingClients;

        /// <summary>
        /// Turning clients caching off also turns portfolios caching off, keeping the rule that
        /// portfolios are cached only together with clients. That nested set passes false to the
        /// portfolios setter, which acts only on true, so the calls stop there.
        /// </summary>
        public bool IsCachingClients
        {
            get { return _isCachingClients; }
            set
            {
                _isCachingClients = value;
                OnPropertyChanged("IsCachingClients");

                if (!value && IsCachingPortfolios)
                {
                    IsCachingPortfolios = false;
                }
            }
        }

        #endregion

        #region Property - IsCachingPortfolios

        private bool _isCachingPortfolios;

        public bool IsCachingPortfolios
        {
            get { return _isCachingPortfolios; }
            set
            {
                _isCachingPortfolios = value;
                OnPropertyChanged("IsCachingPortfolios");

                // Turning portfolios on forces clients on. The clients setter then receives true
                // and changes nothing further, so the two setters cannot loop.
                if (value && !IsCachingClients)
                {
                    IsCachingClients = true;
                }
            }
        }

        #endregion

        #region Property - IsCachingProducts

        private bool _isCachingProducts;

        public bool IsCachingProducts
        {
            get { return _isCachingProducts; }
            set
            {
                _isCachingProducts = value;
                OnPropertyChanged("IsCachingProducts");
            }
        }

        #endregion

        #region Property - ClearOderAfterPlacement

        private bool _clearOderAfterPlacement;

        public bool ClearOderAfterPlacement
        {
            get { return _clearOderAfterPlacement; }
            set
            {
                _clearOderAfterPlacement = value;
                OnPropertyChanged("ClearOderAfterPlacement");
            }
        }

        #endregion

        #region Property - ShowBidsOffersWarning

        private bool _showBidsOffersWarning;

        public bool ShowBidsOffersWarning
        {
            get { return _showBidsOffersWarning; }
            set
            {
                _showBidsOffersWarning = value;
                OnPropertyChanged("ShowBidsOffersWarning");
            }
        }

        #endregion

        #region Property - ShowOrderEntryErrorInPopup

        private bool _showOrderEntryErrorInPopup;

        public bool ShowOrderEntryErrorInPopup
        {
            get { return _showOrderEntryErrorInPopup; }
            set
            {
                _showOrderEntryErrorInPopup = value;
                OnPropertyChanged("ShowOrderEntryErrorInPopup");
            }
        }

        #endregion

        #region Property - DefaultOrderSide

        private string _defaultOrderSide;

        /// <summary>
        /// Stores the raw text and sets the radio flag for BUY, SELL or CACHED. Any other value,
        /// including null, checks the buy flag while the stored text stays as given; for example,
        /// SELL sets DefaultSideSellChecked to true. The setter only sets a flag to true and does
        /// not change the other two.
        /// </summary>
        public string DefaultOrderSide
        {
            get { return _defaultOrderSide; }
            set
            {
                _defaultOrderSide = value;

                switch (_defaultOrderSide)
                {
                    case "BUY":
                        DefaultSideBuyChecked = true;
                        break;
                    case "SELL":
                        DefaultSideSellChecked = true;
                        break;
                    case "CACHED":
                        DefaultSideCachedChecked = true;
                        break;
                    default:
                        DefaultSideBuyChecked = true;
                        break;
                }

                OnPropertyChanged("DefaultOrderSide");
            }
        }

        private bool _defaultSideBuyChecked;

        public bool DefaultSideBuyChecked
        {
            get { return _defaultSideBuyChecked; }
            set
            {
                _defaultSideBuyChecked = value;
                OnPropertyChanged("DefaultSideBuyChecked");
            }
        }

        private bool _defaultSideSellChecked;

        public bool DefaultSideSellChecked
        {
            get { return _defaultSideSellChecked; }
            set
            {
                _defaultSideSellChecked = value;
                OnPropertyChanged("DefaultSideSellChecked");
            }
        }

        private bool _defaultSideCachedChecked;

        public bool DefaultSideCachedChecked
        {
            get { return _defaultSideCachedChecked; }
            set
            {
                _defaultSideCachedChecked = value;
                OnPropertyChanged("DefaultSideCachedChecked");
            }
        }


        #endregion
        
        #region Property - SettingsModel

        /// <summary>
        /// Passes through to the owner's model; it is null when there is no owner view model.
        /// </summary>
        public DetailedOrderEntrySettingsModel SettingsModel
        {
            get
            {
                if (_detailedOrderEntryViewModel == null) 
                    return null;
                return _detailedOrderEntryViewModel.SettingsModel;
            }
        }

        #endregion
        
        #region Placement Properties

        #region Property - GoodTillColumn

        private int _goodTillColumn;

        public int GoodTillColumn
        {
            get { return _goodTillColumn; }
            set
            {
                _goodTillColumn = value;
                OnPropertyChanged("GoodTillColumn");
            }
        }
        #endregion
        #region Property - GoodTillRow

        private int _goodTillRow;

        public int GoodTillRow
        {
            get { return _goodTillRow; }
            set
            {
                _goodTillRow = value;
                OnPropertyChanged("GoodTillRow");
            }
        }
        #endregion

        #region Property - DateColumn

        private int _dateColumn;

        /// <summary>
        /// Grid column of the date field. Like the other placement pairs, it is loaded by
        /// SetFieldsPlacementValues and copied back in SaveDefaultSettings.
        /// </summary>
        public int DateColumn
        {
            get { return _dateColumn; }
            set
            {
                _dateColumn = value;
                OnPropertyChanged("DateColumn");
            }
        }
        #endregion
        #region Property - DateRow

        private int _dateRow;

        public int DateRow
        {
            get { return _dateRow; }
            set
            {
                _dateRow = value;
                OnPropertyChanged("DateRow");
            }
        }
        #endregion

        #region Property - MinQuantityColumn

        private int _minQuantityColumn;

        public int MinQuantityColumn
        {
            get { return _minQuantityColumn; }
            set
            {
                _minQuantityColumn = value;
                OnPropertyChanged("MinQuantityColumn");
            }
        }
        #endregion
        #region Property - MinQuantityRow

        private int _minQuantityRow;

        public int MinQuantityRow
        {
            get { return _minQuantityRow; }
            set
            {
                _minQuantityRow = value;
                OnPropertyChanged("MinQuantityRow");
            }
        }
        #endregion

        #region Property - SameDayColumn

        private int _sameDayColumn;

        public int SameDayColumn
        {
            get { return _sameDayColumn; }
            set
            {
                _sameDayColumn = value;
                OnPropertyChanged("SameDayColumn");
            }
        }
        #endregion
        #region Property - SameDayRow

        private int _sameDayRow;

        public int SameDayRow
        {
            get { return _sameDayRow; }
            set
            {
                _sameDayRow = value;
                OnPropertyChanged("SameDayRow");
            }
        }
        #endregion

        #region Property - SuspendedColumn

        private int _suspendedColumn;

        public int SuspendedColumn
        {
            get { return _suspendedColumn; }
            set
            {
                _suspendedColumn = value;
                OnPropertyChanged("SuspendedColumn");
            }
        }
        #endregion
        #region Property - SuspendedRow

        private int _suspendedRow;

        public int SuspendedRow
        {
            get { return _suspendedRow; }
            set
            {
                _suspendedRow = value;
                OnPropertyChanged("SuspendedRow");
            }
        }
        #endregion

        #region Property - DiscVolumeColumn

        private int _discVolumeColumn;

        public int DiscVolumeColumn
        {
            get { return _discVolumeColumn; }
            set
            {
                _discVolumeColumn = value;
                OnPropertyChanged("DiscVolumeColumn");
            }
        }
        #endregion
        #region Property - DiscVolumeRow

        private int _discVolumeRow;

        public int DiscVolumeRow
        {
            get { return _discVolumeRow; }
            set
            {
                _discVolumeRow = value;
                OnPropertyChanged("DiscVolumeRow");
            }
        }

        #endregion

        #region Property - TriggerPriceColumn

        private int _triggerPriceColumn;

        public int TriggerPriceColumn
        {
            get { return _triggerPriceColumn; }
            set
            {
                _triggerPriceColumn = value;
                OnPropertyChanged("TriggerPriceColumn");
            }
        }

        #endregion
        #region Property - TriggerPriceRow

        private int _triggerPriceRow;

        public int TriggerPriceRow
        {
            get { return _triggerPriceRow; }
            set
            {
                _triggerPriceRow = value;
                OnPropertyChanged("TriggerPriceRow");
            }
        }

        #endregion


        #region Property - TriggerPriceTypeColumn

        private int _triggerPriceTypeColumn;

        public int TriggerPriceTypeColumn
        {
            get { return _triggerPriceTypeColumn; }
            set
            {
                _triggerPriceTypeColumn = value;
                OnPropertyChanged("TriggerPriceTypeColumn");
            }
        }

        #endregion
        #region Property - TriggerPriceTypeRow

        private int _triggerPriceTypeRow;

        public int TriggerPriceTypeRow
        {
            get { return _triggerPriceTypeRow; }
            set
            {
                _triggerPriceTypeRow = value;
                OnPropertyChanged("TriggerPriceTypeRow");
            }
        }

        #endregion

        #region Property - StopLossDirectionColumn

        private int _stopLossDirectionColumn;

        public int StopLossDirectionColumn
        {
            get { return _stopLossDirectionColumn; }
            set
            {
                _stopLossDirectionColumn = value;
                OnPropertyChanged("StopLossDirectionColumn");
            }
        }

        #endregion
        #region Property - StopLossDirectionRow

        private int _stopLossDirectionRow;

        public int StopLossDirectionRow
        {
            get { return _stopLossDirectionRow; }
            set
            {
                _stopLossDirectionRow = value;
                OnPropertyChanged("StopLossDirectionRow");
            }
        }

        #endregion

        #region Property - ContractColumn

        private int _contractColumn;

        public int ContractColumn
        {
            get { return _contractColumn; }
            set
            {
                _contractColumn = value;
                OnPropertyChanged("ContractColumn");
            }
        }

        #endregion
        #region Property - ContractRow

        private int _contractRow;

        public int ContractRow
        {
            get { return _contractRow; }
            set
            {
                _contractRow = value;
                OnPropertyChanged("ContractRow");
            }
        }

        #endregion

        #region Property - CommentsColumn

        private int _commentsColumn;

        public int CommentsColumn
        {
            get { return _commentsColumn; }
            set
            {
                _commentsColumn = value;
                OnPropertyChanged("CommentsColumn");
            }
        }

        #endregion
        #region Property - CommentsRow

        private int _commentsRow;

        public int CommentsRow
        {
            get { return _commentsRow; }
            set
            {
                _commentsRow = value;
                OnPropertyChanged("CommentsRow");
            }
        }

        #endregion

        #region Property - FillTermColumn

        private int _fillTermColumn;

        public int FillTermColumn
        {
            get { return _fillTermColumn; }
            set
            {
                _fillTermColumn = value;
                OnPropertyChanged("FillTermColumn");
            }
        }

        #endregion
        #region Property - FillTermRow

        private int _fillTermRow;

        public int FillTermRow
        {
            get { return _fillTermRow; }
            set
            {
                _fillTermRow = value;
                OnPropertyChanged("FillTermRow");
            }
        }

        #endregion

        #region Property - CustodianColumn

        private int _custodianColumn;

        public int CustodianColumn
        {
            get { return _custodianColumn; }
            set
            {
                _custodianColumn = value;
                OnPropertyChanged("CustodianColumn");
            }
        }

        #endregion
        #region Property - CustodianRow

        private int _custodianRow;

        public int CustodianRow
        {
            get { return _custodianRow; }
            set
            {
                _custodianRow = value;
                OnPropertyChanged("CustodianRow");
            }
        }

        #endregion

        #region Property - CashAccountColumn

        private int _cashAccountColumn;

        public int CashAccountColumn
        {
            get { return _cashAccountColumn; }
            set
            {
                _cashAccountColumn = value;
                OnPropertyChanged("CashAccountColumn");
            }
        }

        #endregion
        #region Property - CashAccountRow

        private int _cashAccountRow;

        public int CashAccountRow
        {
            get { return _cashAccountRow; }
            set
            {
                _cashAccountRow = value;
                OnPropertyChanged("CashAccountRow");
            }
        }

        #endregion

        #region Property - OrderOriginatorRow

        private int _orderOriginatorRow;
        public int OrderOriginatorRow
        {
            get { return _orderOriginatorRow; }
            set { _orderOriginatorRow = value; }
        }

        #endregion

        #region Property - OrderOriginatorColumn

        private int _orderOriginatorColumn;
        public int OrderOriginatorColumn
        {
            get { return _orderOriginatorColumn; }
            set { _orderOriginatorColumn = value; }
        }
        #endregion

        #region Property - HiddenFields

        /// <summary>
        /// Names of fields the user has hidden. It may be null until HideField creates the list.
        /// </summary>
        public List<string> HiddenFields { get; set; }
        #endregion
        #region Property - FieldsIndices

        /// <summary>
        /// Map from field name to index. This class loads it from the settings model and saves it
        /// back without changing it.
        /// </summary>
        public Dictionary<string, int> FieldsIndices { get; set; }

        #endregion
        
        #endregion

        #region Property - View

        /// <summary>
        /// Settings view, assigned from outside after construction. The routed move commands, the
        /// localization refresh and ViewID all need it.
        /// </summary>
        public DetailedOrderEntrySettings View { get; set; }

        #endregion

        #region Saving default settings

        /// <summary>
        /// Builds a new settings model from every bound property and hands it to the owner, which
        /// persists it through SaveSettings. The owner's previous SettingsModel is only read here,
        /// for the font fallbacks.
        /// </summary>
        public void SaveDefaultSettings()
        {
            // Font families are stored as text. When no font is selected, for example because the
            // saved name matched no installed family, the value already in the owner's settings is
            // kept, or null if the owner has no settings.
            var settingsModel = new DetailedOrderEntrySettingsModel()
            {
                IsCachingClients = this.IsCachingClients,
                IsCachingPortfolios = this.IsCachingPortfolios,
                IsCachingProducts = this.IsCachingProducts,
                DefaultOrderOriginator = this.SelectedDefaultOrderOriginator,
                DefaultFillTerm = this.SelectedDefaultFillTerm,
                DefaultOrderPeriod = this.SelectedDefaultOrderPeriod,
                DefaultBuyOrderType = this.SelectedDefaultBuyOrderType,
                DefaultSellOrderType = this.SelectedDefaultSellOrderType,
                ArabicFontFamily = SelectedArabicFont != null ? SelectedArabicFont.ToString() : _detailedOrderEntryViewModel.SettingsModel?.ArabicFontFamily,
                EnglishFontFamily = SelectedEnglishFont != null ? SelectedEnglishFont.ToString() : _detailedOrderEntryViewModel.SettingsModel?.EnglishFontFamily,
                ArabicFontSize = this.SelectedArabicFontSize,
                EnglishFontSize = this.SelectedEnglishFontSize,
                ClearOderAfterPlacement = this.ClearOderAfterPlacement,
                ShowBidsOffersWarning = this.ShowBidsOffersWarning,
                ShowOrderEntryErrorInPopup = this.ShowOrderEntryErrorInPopup,
                DefaultOrderSide = this.DefaultOrderSide,
                DateRow = this.DateRow,
                DateColumn = this.DateColumn,
                MinQuantityRow = this.MinQuantityRow,
                MinQuantityColumn = this.MinQuantityColumn,
                SameDayRow = this.SameDayRow,
                SameDayColumn = this.SameDayColumn,
                SuspendedRow = this.SuspendedRow,
                SuspendedColumn = this.SuspendedColumn,
                DiscVolumeRow = this.DiscVolumeRow,
                DiscVolumeColumn = this.DiscVolumeColumn,
                TriggerPriceRow = this.TriggerPriceRow,
                TriggerPriceColumn = this.TriggerPriceColumn,
                TriggerPriceTypeColumn = this.TriggerPriceTypeColumn,
                TriggerPriceTypeRow = this.TriggerPriceTypeRow,
                StopLossDirectionColumn = this.StopLossDirectionColumn,
                StopLossDirectionRow = this.StopLossDirectionRow,
                ContractRow = this.ContractRow,
                ContractColumn = this.ContractColumn,
                CommentsRow = this.CommentsRow,
                CommentsColumn = this.CommentsColumn,
                CashAccountRow = this.CashAccountRow,
                CashAccountColumn = this.CashAccountColumn,
                CustodianRow = this.CustodianRow,
                CustodianColumn = this.CustodianColumn,
                FillTermRow = this.FillTermRow,
                FillTermColumn = this.FillTermColumn,
                FieldsIndices = this.FieldsIndices,
                HiddenFields = this.HiddenFields,
                Panels = this.Panels,
                OrderOriginatorRow = this.OrderOriginatorRow,
                OrderOriginatorColumn = this.OrderOriginatorColumn
            };

            // Colours equal to the owner background are left unset, so they load as null and fall
            // back to the background again. With a white background and a white buy colour,
            // nothing is written for buy; a red sell colour is written as red.
            if (this.SelectedBuyColor != BuySellDefaultColor)
                settingsModel.ColorBuyOrder = this.SelectedBuyColor;
            if (this.SelectedSellColor != BuySellDefaultColor)
                settingsModel.ColorSellOrder = this.SelectedSellColor;

            // The model is assigned before SaveSettings so that the owner persists this new
            // instance.
            _detailedOrderEntryViewModel.SettingsModel = settingsModel;
            _detailedOrderEntryViewModel.SaveSettings();
        }

        #endregion

        #region Localization Support

        /// <summary>
        /// After a language change, refreshes the bindings and then reloads each combo so that item
        /// captions are drawn again in the new language.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            OnPropertyChanged("");

            // ItemsSource is cleared and set again because the lists themselves do not change. The
            // selected index is saved first, since clearing the source drops the selection, and is
            // then restored by position.
            var index = View.FillTermCombo.SelectedIndex;
            View.FillTermCombo.ItemsSource = null;
            View.FillTermCombo.ItemsSource = DefaultFillTerms;
            View.FillTermCombo.SelectedIndex = index;

            index = View.OrderTypeBuyCombo.SelectedIndex;
            View.OrderTypeBuyCombo.ItemsSource = null;
            View.OrderTypeBuyCombo.ItemsSource = DefaultBuyOrderTypes;
            View.OrderTypeBuyCombo.SelectedIndex = index;

            index = View.OrderTypeSellCombo.SelectedIndex;
            View.OrderTypeSellCombo.ItemsSource = null;
            View.OrderTypeSellCombo.ItemsSource = DefaultSellOrderTypes;
            View.OrderTypeSellCombo.SelectedIndex = index;

            index = View.GoodTillCombo.SelectedIndex;
            View.GoodTillCombo.ItemsSource = null;
            View.GoodTillCombo.ItemsSource = DefaultOrderPeriods;
            View.GoodTillCombo.SelectedIndex = index;

            // The font and size combos go through the same save, clear, reset and restore
            // sequence.
            index = View.comboArabicFont.SelectedIndex;
            View.comboArabicFont.ItemsSource = null;
            View.comboArabicFont.ItemsSource = Fonts;
            View.comboArabicFont.SelectedIndex = index;

            index = View.comboEnglishFont.SelectedIndex;
            View.comboEnglishFont.ItemsSource = null;
            View.comboEnglishFont.ItemsSource = Fonts;
            View.comboEnglishFont.SelectedIndex = index;

            index = View.comboArabicFontSize.SelectedIndex;
            View.comboArabicFontSize.ItemsSource = null;
            View.comboArabicFontSize.ItemsSource = FontSizes;
            View.comboArabicFontSize.SelectedIndex = index;

            index = View.comboEnglishFontSize.SelectedIndex;
            View.comboEnglishFontSize.ItemsSource = null;
            View.comboEnglishFontSize.ItemsSource = FontSizes;
            View.comboEnglishFontSize.SelectedIndex = index;
        }

        #endregion

        #region Selective Fields Viewing

        /// <summary>
        /// Reads the workspace metadata attached to View. It returns null when View is unset or
        /// carries no metadata. A non-null value must be a ViewMetaData; otherwise the as cast
        /// yields null and reading ID throws NullReferenceException.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View == null) return null;

                object viewID = View.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                if (viewID == null) 
                    return null;

                return (viewID as WorkspaceManagerInfrastructure.LayoutManager.WorkSpace.ViewMetaData).ID;
            }
        }

        /// <summary>
        /// Adds a field name to HiddenFields, creating the list on first use and skipping names
        /// already present, so each name appears at most once.
        /// </summary>
        internal void HideField(string fieldName)
        {
            if (HiddenFields == null)
                HiddenFields = new List<string> { fieldName };
            else if (!HiddenFields.Contains(fieldName))
                HiddenFields.Add(fieldName);
        }

        /// <summary>
        /// Removes the name. Remove takes only the first match, which is enough because HideField
        /// never adds duplicates. A null list or an unknown name leaves everything unchanged.
        /// </summary>
        internal void ShowField(string fieldName)
        {
            if (HiddenFields != null)
                HiddenFields.Remove(fieldName);
        }

        #endregion

        #region Confirmation fields tab index update
        public void SaveTabIndices()
        {
        }
        #endregion

    }
}
