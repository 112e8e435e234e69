/*
 * Holds the filter for picking an option: an underlying symbol, a put/call option type, an
 * expiration date and a strike price. Each of those four setters calls ValueChanged before raising
 * its own notification. ValueChanged clears SymbolText, turns Save off and recomputes whether
 * Search and Clear All are enabled. The symbol list is loaded lazily from the market structure
 * service, and the option types come from the PutCall lookup.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.Options;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public class SymbolFilterViewModel : ViewModelBase
    {
        private const int PreferedWidthValue = 540;
        private const int PreferedHeightValue = 200;
        public object orderEntryViewModel;
        private IMarketStructure _marketStructureService;
        private ObservableCollection<Symbol> _allSymbols;
        private SymbolFilterView _view;


        public SymbolFilterViewModel(ILookupsService lookupsService, IMarketStructure marketStructure)
        {

            LogicalRegion = LogicalRegion.Center;
            PreferdWidth = PreferedWidthValue;
            PreferdHeight = PreferedHeightValue;
            _marketStructureService = marketStructure;
            // The PutCall lookup is filtered to drop the entry named "All", so the option type
            // list offers no catch-all choice.
            OptionsTypes = new BindingList<BaseLookup>(lookupsService.GetLookup<PutCall>("").Where(x => x.Name != "All").ToList());
        }

        /// <summary>
        /// Plain auto-property with no notification of its own; ValueChanged raises SearchEnabled
        /// by name after updating it.
        /// </summary>
        public bool SearchEnabled { get; set; }

        bool saveEnabled;
        public bool SaveEnabled
        {
            get { return saveEnabled; }
            set
            {
                saveEnabled = value;
                OnPropertyChanged("SaveEnabled");
            }
        }
        /// <summary>
        /// Public backing auto-property; writing it directly instead of ClearAllEnabled skips the
        /// change notification.
        /// </summary>
        public bool clearAllEnabled { get; set; }
        public bool ClearAllEnabled
        {
            get { return clearAllEnabled; }
            set
            {
                clearAllEnabled = value;
                OnPropertyChanged("ClearAllEnabled");
            }
        }

        private Symbol selectedSymbol { get; set; }
        public Symbol SelectedSymbol
        {
            get { return selectedSymbol; }
            set
            {
                selectedSymbol = value;
                ValueChanged();
                OnPropertyChanged("SelectedSymbol");
            }
        }

        private String selectedOptionType { get; set; }
        public string SelectedOptionType
        {
            get { return selectedOptionType; }
            set
            {
                selectedOptionType = value;
                ValueChanged();
                OnPropertyChanged("SelectedOptionType");
            }
        }

        private DateTime? selectedExpirationDate { get; set; }
        public DateTime? SelectedExpirationDate
        {
            get { return selectedExpirationDate; }
            set
            {
                selectedExpirationDate = value;
                ValueChanged();
                OnPropertyChanged("SelectedExpirationDate");
            }
        }
        /// <summary>
        /// A decimal defaults to 0, which ValueChanged treats as no strike chosen.
        /// </summary>
        private decimal selectedStrikePrice { get; set; }
        public decimal SelectedStrikePrice
        {
            get { return selectedStrikePrice; }
            set
            {
                selectedStrikePrice = value;
                ValueChanged();
                OnPropertyChanged("SelectedStrikePrice");
            }
        }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "SymbolFilter", null); }
        }

        /// <summary>
        /// Any filter change turns SaveEnabled off and empties SymbolText before the Search and
        /// Clear All states are recomputed.
        /// </summary>
        private void ValueChanged()
        {
            SaveEnabled = false;
            SymbolText = "";

            if (SelectedSymbol != null && SelectedOptionType != null)
            {
                // Search needs all four parts: a symbol, an option type, an expiration date and a
                // strike above zero. Example: symbol, type and date set with strike 0 leaves
                // Search off.
                if (SelectedExpirationDate.HasValue && SelectedStrikePrice > 0)
                    SearchEnabled = true;
                else
                    SearchEnabled = false;
            }
            else
                SearchEnabled = false;

            // Clear All is off only when nothing is set, with a strike of zero or less counted as
            // unset; any one filled field turns it on.
            if (SelectedSymbol == null && SelectedOptionType == null && !SelectedExpirationDate.HasValue && SelectedStrikePrice <= 0)
                ClearAllEnabled = false;
            else
                ClearAllEnabled = true;




            // SearchEnabled raises nothing itself, so its change is announced here after both
            // flags are settled.
            OnPropertyChanged("SearchEnabled");
        }

        public string symbolText { get; set; }
        public string SymbolText
        {
            get { return symbolText; }
            set
            {
                symbolText = value;
                OnPropertyChanged("SymbolText");
            }
        }

        public ObservableCollection<Symbol> AllSymbols
        {
            get
            {
                // Built once on first read from a ToList snapshot of TradingOnlineSymbols and
                // reused afterwards, so later changes to the service's list do not reach this
                // collection.
                return _allSymbols ?? (_allSymbols = new FoxObservableCollection<Symbol>(_marketStructureService.TradingOnlineSymbols.ToList()));
            }
        }

        public BindingList<BaseLookup> OptionsTypes { get; set; }




        public SymbolFilterView View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnPropertyChanged("View");
            }
        }


    }
}
