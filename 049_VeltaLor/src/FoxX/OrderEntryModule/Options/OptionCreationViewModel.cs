/*
 * Backs an option search screen. Lookup lists loaded once in the constructor supply the search
 * criteria choices, and each Selected* setter raises its own change through the overridden
 * OnPropertyChanged. That override recomputes the derived flags CreateEnabled,
 * IsIdentifierEnabled, SearchEnabled and ClearAllEnabled after every notification, so they follow
 * the inputs. Result rows are OptionsGridData items that keep a reference to this view model and
 * trigger a CreateEnabled recompute when their check box changes. Symbol and currency lists come
 * from the market structure service and are read only when first accessed.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.SearchServiceReference;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.OrderEntryModule.Options
{
    public partial class OptionCreationViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable
    {
        #region Constructors
        public OptionCreationViewModel(IClientService clientService, IUnityContainer container, LocalizationService localizationService,
            ITradingService tradingService, IMarketStructure marketStructureService, ILookupsService lookupsService,
            ILinkingManager linkingManager, ILogInStateManagerService logInStateManagerService)
        {
            _container = container;
            LogicalRegion = LogicalRegion.Right;
            // Each lookup collection is fetched once here; no code in this class reloads them
            // later.
            OptionSearchTypes = lookupsService.GetLookup<OptionSearchType>("");
            OptionProductStatuses = lookupsService.GetLookup<OptionProductStatus>("");
            CompressionSigns = lookupsService.GetLookup<CompressionSigns>("");
            ExerciseStyles = lookupsService.GetLookup<ExerciseStyle>("");
            PutCalls = lookupsService.GetLookup<PutCall>("");
            IdentifierTypes = lookupsService.GetLookup<IdentifierType>("");
            // A lookup whose only set field is a blank short name is put first in the identifier
            // types. The test for an item with a null ID keeps it from being added when such an
            // entry is already there.
            if(!IdentifierTypes.Any(x=>x.ID == null))
            {
                IdentifierTypes.Insert(0, new BaseLookup { EnglishShortName = "" });
            }
            PreferdWidth = 868;
            PreferdHeight = 650;
            // AllSymbols and Currencies read this service only when first accessed, so it must be
            // set before any binding reads them.
            _marketStructureService = marketStructureService;
        }
        #endregion Constructors

        #region Properties
        private List<OptionsGridData> options { get; set; }
        /// <summary>
        /// Assigning a new list runs the overridden OnPropertyChanged, which recomputes
        /// CreateEnabled from the rows' IsChecked values. Adding or removing items in the existing
        /// list raises nothing here.
        /// </summary>
        public List<OptionsGridData> Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
                OnPropertyChanged("Options");
            }
        }

        /// <summary>
        /// IDataErrorInfo indexer: returning null for every column means bindings never see a
        /// validation error from this view model.
        /// </summary>
        public string this[string columnName]
        {
            get { return null; }
        }
        #region ILinking Properties
        /// <summary>
        /// Explicit ILinkable member that only forwards to the base property, so linking code and
        /// the base class share one context.
        /// </summary>
        VeltaLor.Infrastructure.Linking.LinkContext ILinkable.SelectedLinkContext
        {
            get { return base.SelectedLinkContext; }
            set { base.SelectedLinkContext = value; }
        }
        #endregion
        #region IDataErrorInfo Properties
        public string Error
        {
            get
            {
                return "";
            }
        }
        #endregion
        #endregion
        #region Methods
        #region State Methods
        public override OrderEntryPersistenceObject GetStatObject()
        {
            return null;
        }

        /// <summary>
        /// Reports any given state object as matching the current state.
        /// </summary>
        public override bool IsSameState(OrderEntryPersistenceObject stateObjetct)
        {
            return true;
        }

        public override void PopulateStateObject(OrderEntryPersistenceObject stateObjetct, PopulateStateMode populateStateMode)
        {
        }
        #endregion
        #endregion Methods

        /// <summary>
        /// One row of option search results. The row keeps its owning view model so that a change
        /// to its check box can refresh the owner's CreateEnabled flag.
        /// </summary>
        public class OptionsGridData : INotifyPropertyChanged
        {
            OptionCreationViewModel optionCreationViewModel;
            public OptionsGridData(OptionCreationViewModel optionCreationViewModel)
            {
                this.optionCreationViewModel = optionCreationViewModel;
            }
            public string Source { get; set; }
            public string RIC { get; set; }
            public string Description { get; set; }
            public string Identifier { get; set; }
            private bool isChecked { get; set; }
            public bool IsChecked
            {
                get
                {
                    return isChecked;
                }
                set
                {
                    isChecked = value;
                    // A nested type may call the owner's protected method. The owner's override
                    // rescans Options for a checked row, raises CreateEnabled and returns early.
                    // isChecked is assigned first so that the scan sees the new value. Rows built
                    // with a null owner skip this call.
                    optionCreationViewModel?.OnPropertyChanged("CreateEnabled");
                    OnPropertyChanged("IsChecked");
                }
            }
            public Value OriginalDS { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // The handler is copied to a local before the null test, so an unsubscribe between
                // the test and the call cannot leave a null delegate being invoked.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #region Public
        public override string DisplayName
        {
            // The title is read from the resource key on every access rather than cached.
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderEntryModule.Properties.Resources", "OptionCreation", null); }
        }

        /// <summary>
        /// Every change notification of this view model passes through here, including those raised
        /// by the derived flags themselves. The method recomputes the flags and then stops itself
        /// from re-entering without end.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // createEnabled is written to the field, not the property, because the property setter
            // would call back into this method. Example: with two rows of which one is checked,
            // the result is true; with Options null or empty, it is false.
            if (Options != null)
            {
                if (Options.Any(x => x.IsChecked == true))
                    createEnabled = true;
                else
                    createEnabled = false;
            }
            else
            {
                createEnabled = false;
            }
            // The base event for the original property is raised before the remaining flags are
            // recomputed.
            base.OnPropertyChanged(propertyName);
            // Setting SearchEnabled, CreateEnabled or ClearAllEnabled calls this method again with
            // that name. Their setters raise the event even when the value is unchanged, so
            // returning here is what stops the recompute from looping.
            if(propertyName == "SearchEnabled" || propertyName == "CreateEnabled" || propertyName == "ClearAllEnabled")
            {
                return;
            }

            // This is skipped when the change is IsIdentifierEnabled itself, because its setter
            // re-enters this method. That nested call recomputes SearchEnabled and
            // ClearAllEnabled, and the outer call then recomputes them again.
            if (propertyName != "IsIdentifierEnabled")
            {
                if (!String.IsNullOrEmpty(SelectedIdentifierType))
                {
                    IsIdentifierEnabled = true;
                }
                else
                    IsIdentifierEnabled = false;
            }


            // Search needs all seven selections and a strike price. The identifier text is
            // required only while the identifier field is enabled. Example: with everything set
            // but an identifier type chosen and the identifier empty, the result is false;
            // clearing the identifier type makes it true.
            if (SelectedOptionSearchType != null && SelectedOptionProductStatus != null && SelectedExerciseStyle != null && SelectedPutCall != null && SelectedStrikePriceOp != null && SelectedExpirationDateOp != null && SelectedExpirationDate != null)
            {
                if (((IsIdentifierEnabled) ? !String.IsNullOrEmpty(SelectedIdentifier) : true) && SelectedStrikePrice != null)
                {
                    SearchEnabled = true;
                }
                else
                SearchEnabled = false;
            }
            else
                SearchEnabled = false;
            // Clear All is off only when every tested input is empty. The identifier type is not
            // tested, so choosing only an identifier type turns the identifier field on but, with
            // the identifier still empty, leaves Clear All off.
            if (SelectedOptionSearchType == null && SelectedOptionProductStatus == null && SelectedExerciseStyle == null && SelectedPutCall == null && SelectedStrikePriceOp == null && SelectedExpirationDateOp == null && SelectedExpirationDate == null && (((IsIdentifierEnabled) ? String.IsNullOrEmpty(SelectedIdentifier) : true)) && (SelectedStrikePrice == null))
            {
                ClearAllEnabled= false;
            }
            else
                ClearAllEnabled = true;
        }
        #endregion Public

        #region Public properties

        #region OptionSearchType
        
        /// <summary>
        /// These lookup lists are plain auto-properties; replacing one through its setter raises no
        /// change notification.
        /// </summary>
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> OptionSearchTypes { get; set; }
        #endregion OptionSearchType

        #region Option Product Status
        
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> OptionProductStatuses { get; set; }
        #endregion

        #region Compression Status
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> CompressionSigns { get; set; }
        #endregion

        #region Exercise Style
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> ExerciseStyles { get; set; }
        #endregion
        #region Put or Call
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> PutCalls { get; set; }
        #endregion Put or Call

        #region IdentifierType
        
        public BindingList<VeltaLor.FoxX.TradingLookupsInfrastructure.Models.BaseLookup> IdentifierTypes { get; set; }
        #endregion IdentifierType

        #region Symbol
        /// <summary>
        /// Symbol and Currency are plain auto-properties and raise no change notification.
        /// </summary>
        public Symbol Symbol { get; set; }
        #endregion Symbol
        #region Currency
        public Currency Currency { get; set; }
        #endregion Currency
        #region AllSymbols
        public ObservableCollection<Symbol> AllSymbols
        {
            get
            {
                // Built on the first read from the service's online symbols whose ProductType is
                // "S", then cached. ToList takes a snapshot, so later changes to the service list
                // do not show here.
                return _allSymbols ?? (_allSymbols = new Infrastructure.DataStructures.FoxObservableCollection<Symbol>(
                    _marketStructureService.TradingOnlineSymbols.Where(x => x.ProductType == "S").ToList()));
            }
        }
        #endregion
        #region Currencies
        public ObservableCollection<Currency> Currencies
        {
            get
            {
                // Until a collection is assigned, the service's currencies are returned directly.
                // Assigning null makes the getter fall back to them again.
                return _currencies ?? _marketStructureService.Currencies;
            }
            set
            {
                _currencies = value;
                OnPropertyChanged("Currencies");
            }
        }
        #endregion
        #region SelectedOptionSearchType
        private string selectedOptionSearchType { get; set; }
        
        /// <summary>
        /// Like the other Selected* setters, this one assigns without comparing to the old value,
        /// then raises the change that re-runs the flag recompute.
        /// </summary>
        public string SelectedOptionSearchType
        {
            get
            {
                return selectedOptionSearchType;
            }
            set
            {
                selectedOptionSearchType = value;
                OnPropertyChanged("SelectedOptionSearchType");
            }
        }
        #endregion SelectedOptionSearchType

        #region SelectedOptionProductStatus
        private string selectedOptionProductStatus { get; set; }
        
        public string SelectedOptionProductStatus
        {
            get
            {
                return selectedOptionProductStatus;
            }
            set
            {
                selectedOptionProductStatus = value;
                OnPropertyChanged("SelectedOptionProductStatus");
            }
        }
        #endregion SelectedOptionProductStatus
        #region SelectedExerciseStyle
        private string selectedExerciseStyle { get; set; }
        
        public string SelectedExerciseStyle
        {
            get
            {
                return selectedExerciseStyle;
            }
            set
            {
                selectedExerciseStyle = value;
                OnPropertyChanged("SelectedExerciseStyle");
            }
        }
        #endregion SelectedExerciseStyle
        #region SelectedPutCall
        private string selectedPutCall { get; set; }
        
        public string SelectedPutCall
        {
            get
            {
                return selectedPutCall;
            }
            set
            {
                selectedPutCall = value;
                OnPropertyChanged("SelectedPutCall");
            }
        }
        #endregion SelectedPutCall

        #region SelectedIdentifierType
        private string selectedIdentifierType { get; set; }
        
        /// <summary>
        /// Any non-empty identifier type enables the identifier field, which makes
        /// SelectedIdentifier required for search.
        /// </summary>
        public string SelectedIdentifierType
        {
            get
            {
                return selectedIdentifierType;
            }
            set
            {
                selectedIdentifierType = value;
                OnPropertyChanged("SelectedIdentifierType");
            }
        }
        #endregion SelectedIdentifierType

        #region SelectedStrikePriceOp
        private string selectedStrikePriceOp { get; set; }
        
        public string SelectedStrikePriceOp
        {
            get
            {
                return selectedStrikePriceOp;
            }
            set
            {
                selectedStrikePriceOp = value;
                OnPropertyChanged("SelectedStrikePriceOp");
            }
        }
        #endregion SelectedStrikePriceOp

        #region SelectedExpirationDateOp
        private string selectedExpirationDateOp { get; set; }
        
        public string SelectedExpirationDateOp
        {
            get
            {
                return selectedExpirationDateOp;
            }
            set
            {
                selectedExpirationDateOp = value;
                OnPropertyChanged("SelectedExpirationDateOp");
            }
        }
        #endregion SelectedExpirationDateOp
        #region SelectedExpirationDate
        private DateTime? selectedExpirationDate { get; set; }
        /// <summary>
        /// A null expiration date counts as not chosen for both SearchEnabled and ClearAllEnabled.
        /// </summary>
        public DateTime? SelectedExpirationDate
        {
            get
            {
                return selectedExpirationDate;
            }
            set
            {
                selectedExpirationDate = value;
                OnPropertyChanged("SelectedExpirationDate");
            }
        }
        #endregion SelectedExpirationDate
        #region SelectedStrikePrice
        /// <summary>
        /// The strike price is kept as text, and only null is tested. An empty string therefore
        /// counts as entered.
        /// </summary>
        private string selectedStrikePrice { get; set; }
        
        public string SelectedStrikePrice
        {
            get
            {
                return selectedStrikePrice;
            }
            set
            {
                selectedStrikePrice = value;
                OnPropertyChanged("SelectedStrikePrice");
            }
        }
        #endregion SelectedStrikePrice
        #region SelectedIdentifier
        private string selectedIdentifier { get; set; }
        
        public string SelectedIdentifier
        {
            get
            {
                return selectedIdentifier;
            }
            set
            {
                selectedIdentifier = value;
                OnPropertyChanged("SelectedIdentifier");
            }
        }
        #endregion SelectedIdentifier
        #region SearchEnabled
        private bool searchEnabled { get; set; }
        
        /// <summary>
        /// SearchEnabled is recomputed on every other property change, so a value written here
        /// lasts only until the next notification.
        /// </summary>
        public bool SearchEnabled
        {
            get
            {
                return searchEnabled;
            }
            set
            {
                searchEnabled = value;
                OnPropertyChanged("SearchEnabled");
            }
        }
        #endregion SearchEnabled
        #region CreateEnabled
        private bool createEnabled { get; set; }
        /// <summary>
        /// A value assigned here is replaced at once: the setter's notification runs the recompute,
        /// which rewrites createEnabled from the checked rows before the event is raised.
        /// </summary>
        public bool CreateEnabled
        {
            get
            {
                return createEnabled;
            }
            set
            {
                createEnabled = value;
                OnPropertyChanged("CreateEnabled");
            }
        }
        #endregion CreateEnabled
        #region ClearAllEnabled
        /// <summary>
        /// The backing flag is public, so writing clearAllEnabled directly changes the value
        /// without raising any notification.
        /// </summary>
        public bool clearAllEnabled { get; set; }
        public bool ClearAllEnabled
        {
            get
            {
                return clearAllEnabled;
            }
            set
            {
                clearAllEnabled = value;
                OnPropertyChanged("ClearAllEnabled");
            }
        }
        #endregion ClearAllEnabled
        #region IsIdentifierEnabled
        /// <summary>
        /// Writing isIdentifierEnabled directly also bypasses notification and the flag recompute.
        /// </summary>
        public bool isIdentifierEnabled { get; set; }
        public bool IsIdentifierEnabled
        {
            get
            {
                return isIdentifierEnabled;
            }
            set
            {
                isIdentifierEnabled = value;
                OnPropertyChanged("IsIdentifierEnabled");
            }
        }
        #endregion IsIdentifierEnabled
        #endregion Public properties

        #region Fields
        private IUnityContainer _container;
        private IMarketStructure _marketStructureService;
        
        /// <summary>
        /// Stays null until AllSymbols is first read, then holds the filtered symbol list.
        /// </summary>
        private ObservableCollection<Symbol> _allSymbols;
        
        /// <summary>
        /// While null, Currencies returns the service's collection.
        /// </summary>
        private ObservableCollection<Currency> _currencies;

        #endregion Fields
    }
}
