/*
 * Edits the ticket entry defaults held by a TicketEntryViewModel. The constructor fills filtered
 * order-type and institution-owner lists from ILookupsService, then copies the current
 * SettingsModel into bindable selection properties, or picks the first entry of each list when
 * there is none. Each selection raises PropertyChanged, and SaveDefaultSettings turns the
 * selections into a new TicketEntrySettingsModel and hands it back to the ticket entry view model.
 * When the language changes, the three combo boxes of View are rebound and keep the positions they
 * had.
 */
using System;
using System.Linq;
using System.ComponentModel;
using VeltaLor.Infrastructure.DataStructures;
using Infralution.Localization.Wpf;
using System.Collections.Generic;
using System.Windows.Media;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.InstitutionalTradingModule.Views;
using VeltaLor.FoxX.InstitutionalTradingModule.ViewModels;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.InstitutionalTradingModule.ViewModelss
{
    public class TicketEntrySettingsViewModel : ViewModelBase
    {
        #region Constructor

        public TicketEntrySettingsViewModel(TicketEntryViewModel ticketEntryViewModel, LocalizationService localizationService, ILookupsService lookupsService)
        {
            LogicalRegion = LogicalRegion.Content;
            this.PreferdWidth = 500;
            this.PreferdHeight = 300;

            // Colors start from the application's default buy and sell resources; LoadValues
            // replaces them only when saved settings exist, so with no settings these defaults
            // stay.
            SelectedBuyColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_BuyDefaultColor"));
            SelectedSellColor = (Color)new ColorInfo((Color)InfrastructureFacade.Instance.GetResource("FoxX_SellDefaultColor"));

            this._localizationService = localizationService;
            this._ticketEntryViewModel = ticketEntryViewModel;
            this._tradingLookupsService = lookupsService;

            // Runs after the lookup service field is assigned, because LoadValues reads its lists
            // through that field.
            LoadValues(_ticketEntryViewModel.SettingsModel);
        }

        #endregion Constructor

        #region Fields

        private readonly LocalizationService _localizationService;
        private readonly ILookupsService _tradingLookupsService;

        private List<OrderOriginatorDomainLookup> _defaultOrderOriginator;
        private readonly TicketEntryViewModel _ticketEntryViewModel;
        private List<Bank> _defaultInstOwners = new List<Bank>();
        private List<OrderType> _defaultBuyOrderTypes = new List<OrderType>();
        private List<OrderType> _defaultSellOrderTypes = new List<OrderType>();
        private Bank _selectedDefaultInstOwner;
        /// <summary>
        /// Readonly: the color setters copy each new value into these same instances with FromColor
        /// instead of replacing them.
        /// </summary>
        private readonly ColorInfo _selectedBuyColor = new ColorInfo();
        private readonly ColorInfo _selectedSellColor = new ColorInfo();
        private OrderType _selectedDefaultBuyOrderType;
        private OrderType _selectedDefaultSellOrderType;
        /// <summary>
        /// Starts true, so the success message stays on unless saved settings turn it off.
        /// </summary>
        private bool _showSuccessMessage = true;

        #endregion 'Field'

        #region Private methods

        private void LoadValues(TicketEntrySettingsModel settings)
        {
            // Keeps only buy order types that are limit or basic market orders; the sell list
            // below uses the same test on IsSell.
            DefaultBuyOrderTypes = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderType>("").ToArray(),
                item => (OrderType)item)).Where(item => item.IsBuy && (item.IsLimitOrder || item.IsBasicMarketOrder)).ToList();
            DefaultSellOrderTypes = new List<OrderType>(Array.ConvertAll(_tradingLookupsService.GetLookup<OrderType>("").ToArray(),
                item => (OrderType)item)).Where(item => item.IsSell && (item.IsLimitOrder || item.IsBasicMarketOrder)).ToList();

            // Keeps banks whose BankOwnerIndex is InstOwner and whose status is missing or "A" in
            // any letter case, so a status of "a" also passes.
            DefaultInstOwners = new List<Bank>(Array.ConvertAll(_tradingLookupsService.GetLookup<Bank>("").ToArray(),
                Item => (Bank)Item)).Where(x => (x.BankOwnerIndex == BankOwnderIndex.InstOwner) && (x.Status == null || x.Status.ToUpper().Equals("A"))).ToList();

            if (settings != null)
            {
                SelectedDefaultInstOwner = settings.DefaultInstOwner;
                SelectedDefaultBuyOrderType = settings.DefaultBuyOrderType;
                SelectedDefaultSellOrderType = settings.DefaultSellOrderType;
                SelectedBuyColor = (Color)settings.ColorBuyOrder;
                SelectedSellColor = (Color)settings.ColorSellOrder;
                ShowSuccessMessage = settings.ShowMessageSuccess;
            }
            else
            {
                // With no saved settings the first entry of each filtered list is selected, so
                // each list must hold at least one item here.
                SelectedDefaultInstOwner = _defaultInstOwners[0];
                SelectedDefaultBuyOrderType = _defaultBuyOrderTypes[0];
                SelectedDefaultSellOrderType = _defaultSellOrderTypes[0];
            }


        }

        #endregion Private methods

        #region Public properties

        public bool IsOrderOriginatorMandatory
        {
            get
            {
                // True when at least one ControlOrderOriginator lookup entry has IsMandatory set;
                // it is queried again on every read.
                return _tradingLookupsService.GetLookup<ControlOrderOriginator>("").FirstOrDefault(x => ((ControlOrderOriginator)x).IsMandatory) != null;
            }
        }

        /// <summary>
        /// The list setters raise no PropertyChanged, so these lists are expected to be set in
        /// LoadValues before any binding reads them.
        /// </summary>
        public List<Bank> DefaultInstOwners
        {
            get { return _defaultInstOwners; }
            set { _defaultInstOwners = value; }
        }

        public Bank SelectedDefaultInstOwner
        {
            get { return _selectedDefaultInstOwner; }
            set
            {
                _selectedDefaultInstOwner = value;
                OnPropertyChanged("SelectedDefaultInstOwner");
            }
        }

        public List<OrderType> DefaultBuyOrderTypes
        {
            get { return _defaultBuyOrderTypes; }
            set { _defaultBuyOrderTypes = value; }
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
            set { _defaultSellOrderTypes = value; }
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

        /// <summary>
        /// The getter converts the stored ColorInfo to a Color on each read; the setter copies the
        /// value in and notifies the binding.
        /// </summary>
        public Color SelectedBuyColor
        {
            get { return (Color)_selectedBuyColor; }
            set
            {
                _selectedBuyColor.FromColor(value);
                OnPropertyChanged("SelectedBuyColor");
            }
        }

        public Color SelectedSellColor
        {
            get { return (Color)_selectedSellColor; }
            set
            {
                _selectedSellColor.FromColor(value);
                OnPropertyChanged("SelectedSellColor");
            }
        }

        public bool ShowSuccessMessage
        {
            get { return _showSuccessMessage; }
            set
            {
                this._showSuccessMessage = value;
                OnPropertyChanged("ShowSuccessMessage");
            }
        }

        public TicketEntrySettings View { get; set; }

        #endregion 'Public properties'

        #region Save Default Settings

        /// <summary>
        /// Builds a fresh model from the current selections and assigns it as the ticket entry view
        /// model's SettingsModel; nothing is handed back until this runs.
        /// </summary>
        public void SaveDefaultSettings()
        {
            var newSettings = new TicketEntrySettingsModel()
            {
                DefaultBuyOrderType = SelectedDefaultBuyOrderType,
                DefaultSellOrderType = SelectedDefaultSellOrderType,
                ColorBuyOrder = (ColorInfo)SelectedBuyColor,
                ColorSellOrder = (ColorInfo)SelectedSellColor,
                DefaultInstOwner = SelectedDefaultInstOwner,
                ShowMessageSuccess = ShowSuccessMessage
            };
            _ticketEntryViewModel.SettingsModel = newSettings;
        }

        #endregion Save Default Settings

        #region Overrides

        /// <summary>
        /// Runs when the language changes and needs View to be set, since it reaches into the three
        /// combo boxes.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // An empty property name tells WPF bindings that every property of this object may
            // have changed.
            OnPropertyChanged(string.Empty);
            // The index is saved first because setting ItemsSource to null clears the selection;
            // resetting the source makes the combo rebuild its items with text in the new
            // language, and the saved index then restores the same position.
            var i = View.OrderTypeBuyCombo.SelectedIndex;
            View.OrderTypeBuyCombo.ItemsSource = null;
            View.OrderTypeBuyCombo.ItemsSource = DefaultBuyOrderTypes;
            View.OrderTypeBuyCombo.SelectedIndex = i;

            i = View.OrderTypeSellCombo.SelectedIndex;
            View.OrderTypeSellCombo.ItemsSource = null;
            View.OrderTypeSellCombo.ItemsSource = DefaultSellOrderTypes;
            View.OrderTypeSellCombo.SelectedIndex = i;

            i = View.InstOwnerCombo.SelectedIndex;
            View.InstOwnerCombo.ItemsSource = null;
            View.InstOwnerCombo.ItemsSource = DefaultInstOwners;
            View.InstOwnerCombo.SelectedIndex = i;
        }

        /// <summary>
        /// Reads the ID from the view metadata attached to View, or returns null when there is no
        /// view or it has no metadata.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    var metaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);

                    if (metaData != null)
                        return (metaData as ViewMetaData).ID;
                }

                return null;
            }
        }

        #endregion Overrides
    }
}
