/*
 * Backs the order entry settings window. On construction it loads fill terms, order periods, buy
 * and sell order types and order originators from the lookups service, and it lists the installed
 * system fonts. It then fills every selection either from the order entry view model's current
 * settings model or, when that is null, from the first lookup entries, the main window's font and
 * fixed false and "BUY" values. Setters raise change notifications for binding, and the caching
 * flags are linked so that portfolio caching implies client caching. SaveDefaultSettings copies
 * the selections into a new settings model and hands it back, and a language change rebinds the
 * combo boxes of View.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeltaLor.FoxX.ClientSearchModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.FoxX.OrderEntryModule.Model;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public class OrderEntrySettingsViewModel : ViewModelBase
    {
        private readonly LocalizationService _localizationService;
        private readonly ILookupsService _tradingLookupsService;

        //Default Order Specifications
        private List<OrderFillTerm> _defaultFillTerms = new List<OrderFillTerm>();
        private List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod> _defaultOrderPeriods = new List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod>();
        private List<OrderType> _defaultBuyOrderTypes = new List<OrderType>();
        private List<OrderType> _defaultSellOrderTypes = new List<OrderType>();
        /// <summary>
        /// Has no initializer; LoadValues assigns it before OrderOriginatorIsMandatory may insert
        /// into it, so that order must hold.
        /// </summary>
        private List<OrderOriginatorDomainLookup> _defaultOrderOriginator;
        private readonly OrderEntryViewModel _orderEntryViewModel;
        private OrderFillTerm _selectedDefaultfillTerm;
        private VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod _selectedDefaultOrderPeriod;
        private OrderType _selectedDefaultBuyOrderType;
        private OrderType _selectedDefaultSellOrderType;

        //Font Specification
        private List<FontFamily> _fonts = new List<FontFamily>();
        private List<double> _fontSizes = new List<double>();
        private FontFamily _selectedArabicFont;
        private FontFamily _selectedEnglishFont;
        private double? _selectedArabicFontSize;
        private double? _selectedEnglishFontSize;
        
        /// <summary>
        /// Readonly: the Color setters copy the incoming color into these same instances through
        /// FromColor instead of replacing them, and the getters return them as Color.
        /// </summary>
        private readonly ColorInfo _selectedBuyColor = new ColorInfo();
        private readonly ColorInfo _selectedSellColor = new ColorInfo();

        //Checkboxes
        private bool _isCachingClients;
        private bool _isCachingPortfolios;
        private bool _isCachingProducts;
        private bool _clearOderAfterPlacement;
        private bool _showBidsOffersWarning;
        private bool _showOrderEntryErrorInPopup;

        //Default Side
        private string _defaultOrderSide;
        private bool _defaultSideBuyChecked;
        private bool _defaultSideSellChecked;
        private bool _defaultSideCachedChecked;
        //Default Order Originator 
        private OrderOriginatorDomainLookup _selectedDefaultOrderOriginator;


        public OrderEntrySettingsViewModel(OrderEntryViewModel orderEntryViewModel,
            LocalizationService localizationService, ILookupsService lookupsService)
        {
            LogicalRegion = LogicalRegion.Tools;

            PreferdWidth = 500;
            PreferdHeight = 300;
            
            // These resource defaults are set before LoadValues runs, so they are kept when there
            // are no saved settings and the order entry view's background is not a solid brush.
            SelectedBuyColor = new ColorInfo(
               (Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SelectedSellColor = new ColorInfo(
                (Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));


            _localizationService = localizationService;
            _orderEntryViewModel = orderEntryViewModel;
            _tradingLookupsService = lookupsService;

            // Must stay after the three field assignments above, because LoadValues reads both the
            // order entry view model and the lookups service.
            LoadValues(_orderEntryViewModel.SettingsModel);

        }



        /// <summary>
        /// Fills the option lists first, because the no-settings branch picks index 0 of those
        /// lists. It then copies either the saved settings or the built-in defaults into the
        /// selection properties, so their setters raise notifications.
        /// </summary>
        private void LoadValues(OrderEntrySettingsModel settings)
        {
            #region Default Order Specifications

           // Fill terms keep the lookup's own order, so in the no-settings case the default is
           // whichever term the lookup returns first.
           _defaultFillTerms = _tradingLookupsService.GetLookup<OrderFillTerm>().ToArray().Select(item => (OrderFillTerm)item).ToList();
            // Sorted by ID, so with no saved settings the default period is the lowest ID; for
            // lookup IDs 3, 1, 2 that is the period with ID 1.
            _defaultOrderPeriods = _tradingLookupsService.GetLookup<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod>()
                .ToArray()
                .Select(item => (VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod)item)
                .OrderBy(period => period.ID)
                .ToList();

            // Buy and sell lists come from the same lookup, filtered separately, so an order type
            // with both IsBuy and IsSell set appears in both lists.
            DefaultBuyOrderTypes =
               _tradingLookupsService.GetLookup<OrderType>()
                    .ToArray().Select(item => (OrderType)item)
                    .ToList()
                    .Where(item => item.IsBuy)
                    .ToList();
            DefaultSellOrderTypes =
              _tradingLookupsService.GetLookup<OrderType>()
                   .ToArray().Select(item => (OrderType)item)
                   .ToList()
                   .Where(item => item.IsSell)
                   .ToList();
            _fonts = System.Windows.Media.Fonts.SystemFontFamilies.ToList();
            _defaultOrderOriginator = _tradingLookupsService.GetLookup<OrderOriginatorDomainLookup>().ToArray().Select(item => (OrderOriginatorDomainLookup)item).ToList();

            // Must run after the originator list is assigned on the line above, since it inserts
            // into that list.
            OrderOriginatorIsMandatory();



            // A fixed set of sizes is offered; a saved or main-window size outside this set is
            // still stored in the selected size properties.
            _fontSizes = new List<double> {8, 9, 10, 11, 12, 14};
            

            #endregion

            if (settings != null)
            {
                SelectedDefaultOrderOriginator = settings.DefaultOrderOriginator;
                SelectedDefaultFillTerm = settings.DefaultFillTerm;
                SelectedDefaultOrderPeriod = settings.DefaultOrderPeriod;
                SelectedDefaultBuyOrderType = settings.DefaultBuyOrderType;
                SelectedDefaultSellOrderType = settings.DefaultSellOrderType;
                // SingleOrDefault gives null when no installed family's Source equals the saved
                // name, and it throws if more than one family matches.
                SelectedArabicFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == settings.ArabicFontFamily);
                SelectedEnglishFont = System.Windows.Media.Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == settings.EnglishFontFamily);
                SelectedArabicFontSize = settings.ArabicFontSize;
                SelectedEnglishFontSize = settings.EnglishFontSize;
                SelectedBuyColor = settings.ColorBuyOrder;
                SelectedSellColor = settings.ColorSellOrder;
                IsCachingClients = settings.IsCachingClients;
                IsCachingPortfolios = settings.IsCachingPortfolios;
                IsCachingProducts = settings.IsCachingProducts;
                ClearOderAfterPlacement = settings.ClearOderAfterPlacement;
                ShowBidsOffersWarning = settings.ShowBidsOffersWarning;
                ShowOrderEntryErrorInPopup = settings.ShowOrderEntryErrorInPopup;
                // Assigned last; its setter also sets the matching side checkbox flag.
                DefaultOrderSide = settings.DefaultOrderSide;
            }
            else
            {
                // Indexing at 0 requires every lookup to return at least one entry, or an
                // ArgumentOutOfRangeException follows. When originators are not mandatory, index 0
                // is the blank entry inserted earlier, with a null ID.
                SelectedDefaultOrderOriginator = this._defaultOrderOriginator[0];
                SelectedDefaultFillTerm = _defaultFillTerms[0];
                SelectedDefaultOrderPeriod = _defaultOrderPeriods[0];
                SelectedDefaultBuyOrderType = _defaultBuyOrderTypes[0];
                SelectedDefaultSellOrderType = _defaultSellOrderTypes[0];
                SelectedArabicFont = InfrastructureFacade.Instance.MainWindow.FontFamily;
                SelectedEnglishFont = InfrastructureFacade.Instance.MainWindow.FontFamily;
                SelectedArabicFontSize = InfrastructureFacade.Instance.MainWindow.FontSize;
                SelectedEnglishFontSize = InfrastructureFacade.Instance.MainWindow.FontSize;
                // Only a solid brush yields a single color. For any other brush both colors keep
                // the resource defaults set in the constructor, and with a solid brush buy and
                // sell both take the same background color.
                if (_orderEntryViewModel.View.Background is SolidColorBrush)
                {
                    SelectedBuyColor = (_orderEntryViewModel.View.Background as SolidColorBrush).Color;
                    SelectedSellColor = (_orderEntryViewModel.View.Background as SolidColorBrush).Color;
                }
                IsCachingClients = false;
                IsCachingPortfolios = false;
                IsCachingProducts = false;
                ClearOderAfterPlacement = false;
                ShowBidsOffersWarning = false;
                ShowOrderEntryErrorInPopup = false;
                DefaultOrderSide = "BUY";
            }
        }


        /// <summary>
        /// Queries the lookup on every read. It is true when any ControlOrderOriginator entry has
        /// IsMandatory set and false when none does or the lookup is empty.
        /// </summary>
        public bool IsOrderOriginatorMandatory
        {
        get
                {

        return this._tradingLookupsService.GetLookup<ControlOrderOriginator>().FirstOrDefault(x => ((ControlOrderOriginator)x).IsMandatory) != null;

           }
        }

        /// <summary>
        /// When originators are not mandatory, puts an extra entry at the head of the originator
        /// list, so that it becomes index 0 and the default selection when no settings are saved.
        /// </summary>
        private void OrderOriginatorIsMandatory()
        {
            if (!IsOrderOriginatorMandatory)
            {
                // The entry has a null ID and empty Arabic and English names; selecting it stores
                // exactly this object in the saved settings.
                _defaultOrderOriginator.Insert(0, new OrderOriginatorDomainLookup
                {
                    ID = null,
                    ArabicFullName = string.Empty,
                    EnglishFullName = string.Empty
                });
            }
        }

        #region Default Order Specifications

        public List<OrderFillTerm> DefaultFillTerms
        {
            get { return _defaultFillTerms; }
            set
            {
                _defaultFillTerms = value;
                OnPropertyChanged("DefaultFillTerms");
            }
        }

        public OrderFillTerm SelectedDefaultFillTerm
        {
            get { return _selectedDefaultfillTerm; }
            set
            {
                _selectedDefaultfillTerm = value;
                OnPropertyChanged("SelectedDefaultFillTerm");
            }
        }

        public List<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod> DefaultOrderPeriods
        {
            get { return _defaultOrderPeriods; }
            set
            {
                _defaultOrderPeriods = value;
                OnPropertyChanged("DefaultOrderPeriods");
            }
        }

        public VeltaLor.FoxX.TradingLookupsInfrastructure.Models.OrderPeriod SelectedDefaultOrderPeriod
        {
            get { return _selectedDefaultOrderPeriod; }
            set
            {
                _selectedDefaultOrderPeriod = value;
                OnPropertyChanged("SelectedDefaultOrderPeriod");
            }
        }

        /// <summary>
        /// This setter raises no change notification, so a bound combo only shows a replaced list
        /// after it is rebound, as LocalizationPropertyChanged does.
        /// </summary>
        public List<OrderType> DefaultBuyOrderTypes
        {
            get { return _defaultBuyOrderTypes; }
            set
            {
                _defaultBuyOrderTypes = value;
            }
        }

        public OrderType SelectedDefaultBuyOrderType
        {
            get { return _selectedDefaultBuyOrderType; }
            set
            {
                _selectedDefaultBuyOrderType = value;
                OnPropertyChanged("SelectedDefaultBuyOrderType");
            }
        }

        public List<OrderType> DefaultSellOrderTypes
        {
            get { return _defaultSellOrderTypes; }
            set
            {
                _defaultSellOrderTypes = value;
            }
        }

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

        #region Writing Style

        /// <summary>
        /// Fonts and FontSizes raise no change notification; they are filled once in LoadValues and
        /// rebound on language change.
        /// </summary>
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

        public FontFamily SelectedEnglishFont
        {
            get { return _selectedEnglishFont; }
            set
            {
                _selectedEnglishFont = value;
                OnPropertyChanged("SelectedEnglishFont");
            }
        }

        public List<double> FontSizes
        {
            get { return _fontSizes; }
            set { _fontSizes = value; }
        }

        public double? SelectedArabicFontSize
        {
            get { return _selectedArabicFontSize; }
            set
            {
                _selectedArabicFontSize = value;
                OnPropertyChanged("SelectedArabicFontSize");
            }
        }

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

        /// <summary>
        /// The getter hands out the stored ColorInfo as a Color, and the setter overwrites the
        /// shared instance in place before notifying.
        /// </summary>
        public Color SelectedBuyColor
        {
            get { return _selectedBuyColor; }
            set
            {
                _selectedBuyColor.FromColor(value);
                OnPropertyChanged("SelectedBuyColor");
            }
        }

        public Color SelectedSellColor
        {
            get { return _selectedSellColor; }
            set
            {
                _selectedSellColor.FromColor(value);
                OnPropertyChanged("SelectedSellColor");
            }
        }

        #region CachingSetting

        /// <summary>
        /// Turning client caching off also turns portfolio caching off. The nested set passes false
        /// to IsCachingPortfolios, whose own check only fires on true, so the two setters do not
        /// loop.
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
        /// <summary>
        /// Turning portfolio caching on forces client caching on. The nested set passes true to
        /// IsCachingClients, whose check only fires on false, so, for example, setting this to true
        /// while clients is false ends with both true.
        /// </summary>
        public bool IsCachingPortfolios
        {
            get { return _isCachingPortfolios; }
            set
            {
                _isCachingPortfolios = value;
                OnPropertyChanged("IsCachingPortfolios");
                if (value && !IsCachingClients)
                {
                    IsCachingClients = true;
                }
            }
        }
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

        public bool ClearOderAfterPlacement
        {
            get { return _clearOderAfterPlacement; }
            set
            {
                _clearOderAfterPlacement = value;
                OnPropertyChanged("ClearOderAfterPlacement");
            }
        }
        public bool ShowBidsOffersWarning
        {
            get { return _showBidsOffersWarning; }
            set
            {
                _showBidsOffersWarning = value;
                OnPropertyChanged("ShowBidsOffersWarning");
            }
        }
        public bool ShowOrderEntryErrorInPopup
        {
            get { return _showOrderEntryErrorInPopup; }
            set
            {
                _showOrderEntryErrorInPopup = value;
                OnPropertyChanged("ShowOrderEntryErrorInPopup");
            }
        }


        /// <summary>
        /// The switch is case-sensitive, and null or any unrecognized value goes to the default
        /// branch, which sets the buy flag; "sell" in lower case therefore marks buy. Only the
        /// matching flag is set to true here, and no flag is set to false.
        /// </summary>
        public string DefaultOrderSide
        {
            get { return _defaultOrderSide; }
            set
            {
                _defaultOrderSide = value;

                switch (_defaultOrderSide)
                {
                    default:
                        DefaultSideBuyChecked = true;
                        break;
                    case "BUY":
                        DefaultSideBuyChecked = true;
                        break;
                    case "SELL":
                        DefaultSideSellChecked = true;
                        break;
                    case "CACHED":
                        DefaultSideCachedChecked = true;
                        break;
                }

                OnPropertyChanged("DefaultOrderSide");
            }
        }

        public bool DefaultSideBuyChecked
        {
            get { return _defaultSideBuyChecked; }
            set
            {
                _defaultSideBuyChecked = value;
                OnPropertyChanged("DefaultSideBuyChecked");
            }
        }
        public bool DefaultSideSellChecked
        {
            get { return _defaultSideSellChecked; }
            set
            {
                _defaultSideSellChecked = value;
                OnPropertyChanged("DefaultSideSellChecked");
            }
        }
        public bool DefaultSideCachedChecked
        {
            get { return _defaultSideCachedChecked; }
            set
            {
                _defaultSideCachedChecked = value;
                OnPropertyChanged("DefaultSideCachedChecked");
            }
        }

        public OrderOriginatorDomainLookup SelectedDefaultOrderOriginator
        {
            get
            {
                return this._selectedDefaultOrderOriginator;
            }
            set
            {
                this._selectedDefaultOrderOriginator = value;
                this.OnPropertyChanged("SelectedDefaultOrderOriginator");
            }
        }
        public List<OrderOriginatorDomainLookup> DefaultOrderOriginator
        {
            get
            {
                return this._defaultOrderOriginator;
            }
            set
            {
                this._defaultOrderOriginator = value;
                this.OnPropertyChanged("DefaultOrderOriginator");
            }
        }

        /// <summary>
        /// Assigned from outside; LocalizationPropertyChanged dereferences it without a check, and
        /// ViewID returns null while it is unset.
        /// </summary>
        public OrderEntrySettings View { get; set; }

        #region Methods

        /// <summary>
        /// Builds a fresh settings model from the current selections. For fonts, a null selection
        /// falls back to the name in the previous settings model, so a saved name that matched no
        /// installed family at load time is kept rather than cleared; with no previous model it
        /// becomes null.
        /// </summary>
        public void SaveDefaultSettings()
        {
            var settingsModel = new OrderEntrySettingsModel
            {
                IsCachingClients = IsCachingClients,
                IsCachingPortfolios = IsCachingPortfolios,
                IsCachingProducts = IsCachingProducts,
                DefaultFillTerm = SelectedDefaultFillTerm,
                DefaultOrderPeriod = SelectedDefaultOrderPeriod,
                DefaultBuyOrderType = SelectedDefaultBuyOrderType,
                DefaultSellOrderType = SelectedDefaultSellOrderType,
                ArabicFontFamily = SelectedArabicFont != null ? SelectedArabicFont.ToString() : (_orderEntryViewModel.SettingsModel != null ? _orderEntryViewModel.SettingsModel.ArabicFontFamily : null),
                EnglishFontFamily = SelectedEnglishFont != null ? SelectedEnglishFont.ToString() : (_orderEntryViewModel.SettingsModel != null ? _orderEntryViewModel.SettingsModel.EnglishFontFamily : null),
                ArabicFontSize = SelectedArabicFontSize,
                EnglishFontSize = SelectedEnglishFontSize,
                ColorBuyOrder = SelectedBuyColor,
                ColorSellOrder = SelectedSellColor,
                ClearOderAfterPlacement = ClearOderAfterPlacement,
                ShowBidsOffersWarning = ShowBidsOffersWarning,
                ShowOrderEntryErrorInPopup = ShowOrderEntryErrorInPopup,
                DefaultOrderSide = DefaultOrderSide,
                DefaultOrderOriginator = this.SelectedDefaultOrderOriginator
            };

            // The new model replaces the previous one before SaveSettings is called on the order
            // entry view model.
            _orderEntryViewModel.SettingsModel = settingsModel;
            _orderEntryViewModel.SaveSettings();
            
        }
        #endregion

        #region Overrides

        /// <summary>
        /// On a language change it notifies all properties, then rebinds each combo box so that its
        /// items are regenerated with the new language.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);

            // An empty property name tells WPF bindings that every property of this object has
            // changed.
            OnPropertyChanged("");

            // Each combo gets the same pattern: remember the selected index, clear ItemsSource so
            // the items are rebuilt, reassign the list, and restore the index. The restore is
            // positional, so it relies on the list order being unchanged.
            int selectedIndex = View.FillTermCombo.SelectedIndex;
            View.FillTermCombo.ItemsSource = null;
            View.FillTermCombo.ItemsSource = DefaultFillTerms;
            View.FillTermCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.OrderTypeBuyCombo.SelectedIndex;
            View.OrderTypeBuyCombo.ItemsSource = null;
            View.OrderTypeBuyCombo.ItemsSource = DefaultBuyOrderTypes;
            View.OrderTypeBuyCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.OrderTypeSellCombo.SelectedIndex;
            View.OrderTypeSellCombo.ItemsSource = null;
            View.OrderTypeSellCombo.ItemsSource = DefaultSellOrderTypes;
            View.OrderTypeSellCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.GoodTillCombo.SelectedIndex;
            View.GoodTillCombo.ItemsSource = null;
            View.GoodTillCombo.ItemsSource = DefaultOrderPeriods;
            View.GoodTillCombo.SelectedIndex = selectedIndex;

            selectedIndex = View.comboArabicFont.SelectedIndex;
            View.comboArabicFont.ItemsSource = null;
            View.comboArabicFont.ItemsSource = Fonts;
            View.comboArabicFont.SelectedIndex = selectedIndex;

            selectedIndex = View.comboEnglishFont.SelectedIndex;
            View.comboEnglishFont.ItemsSource = null;
            View.comboEnglishFont.ItemsSource = Fonts;
            View.comboEnglishFont.SelectedIndex = selectedIndex;

            selectedIndex = View.comboArabicFontSize.SelectedIndex;
            View.comboArabicFontSize.ItemsSource = null;
            View.comboArabicFontSize.ItemsSource = FontSizes;
            View.comboArabicFontSize.SelectedIndex = selectedIndex;

            selectedIndex = View.comboEnglishFontSize.SelectedIndex;
            View.comboEnglishFontSize.ItemsSource = null;
            View.comboEnglishFontSize.ItemsSource = FontSizes;
            View.comboEnglishFontSize.SelectedIndex = selectedIndex;

            // The originator list may start with the blank entry; its position is unchanged, so
            // restoring the index keeps the same originator selected.
            selectedIndex = View.OrderOriginatorCombo.SelectedIndex;
            View.OrderOriginatorCombo.ItemsSource = null;
            View.OrderOriginatorCombo.ItemsSource = DefaultOrderOriginator;
            View.OrderOriginatorCombo.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Reads the view's ID from the ViewMetaData attached property, returning null when there
        /// is no view or the property is unset.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var viewMetadata = View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewMetadata != null)
                    {
                        return ((viewMetadata as ViewMetaData).ID);
                    }
                }

                return null;
            }
        }

        #endregion
    }
}
