/*
 * Holds the data for one store offering and exposes it to bound WPF views through
 * INotifyPropertyChanged. Each stored value has a setter that raises its own change notification.
 * Name, SummaryDescription and ServiceAgreement have no field of their own: on every read they
 * choose the English or Arabic value from the global localization flag. So each language-specific
 * setter also raises the matching derived name. IsTrial and RegisterationStatus read through the
 * optional registration model and fall back to defaults when it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.StoreServiceInfrastructure.Enums;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Models
{
    /// <summary>
    /// Setters store the new value without checking it and raise notifications even when the value
    /// is unchanged, so every assignment refreshes its bindings.
    /// </summary>
    public class StoreItemModel : INotifyPropertyChanged
    {
        #region Variables
        #region Const
        private const string VeltaLorStoreModuleResx = "VeltaLor.FoxX.VeltaLorStoreModule.Properties.Resources";
        private const string SubscribeKey = "Subscribe";
        private const string ReNewKey = "ReNew";
        private const string UpdateKey = "Update";
        #endregion
        //Variables.
        private string _arabicName;
        private Currency _currency;
        private string _englishName;
        private decimal? _price;
        private DateTime _releaseDate;
        private string _version;
        private string _serviceId;
        private StoreDetailedViewMode _storeViewMode;
        private RegisteredStoreServiceModel _registerationModel;
        private string _thumbnailImageUrl;
        private string _arabicSummaryDescription;
        private string _englishSummaryDescription;
        private string _arabicServiceAgreement;
        private string _englishServiceAgreement;
        private bool _isBundelService;
        #endregion

        #region Properties
        public string ArabicName
        {
            get { return _arabicName; }
            set
            {
                // Name is derived from ArabicName and EnglishName, so both are notified; without
                // the second call, a view bound to Name would keep the old text.
                _arabicName = value;
                OnPropertyChanged("ArabicName");
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Plain auto-property with no notification, so assigning a new list does not refresh bound
        /// views.
        /// </summary>
        public List<string> CategoryIds { get; set; }

        public Currency Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        public string EnglishName
        {
            get { return _englishName; }
            set
            {
                _englishName = value;
                OnPropertyChanged("EnglishName");
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Nullable, and the setter accepts null without any check.
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value;
                OnPropertyChanged("Price");
            }
        }

        public DateTime ReleaseDate
        {
            get { return _releaseDate; }
            set
            {
                _releaseDate = value;
                OnPropertyChanged("ReleaseDate");
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                OnPropertyChanged("Version");
            }
        }

        public string ServiceId
        {
            get { return _serviceId; }
            set
            {
                _serviceId = value;
                OnPropertyChanged("ServiceId");
            }
        }

        /// <summary>
        /// Not notified, and null until assigned, so callers walking child services must check for
        /// null first.
        /// </summary>
        public List<StoreItemModel> ChildServices { get; set; }

        public StoreDetailedViewMode StoreViewMode
        {
            get
            {
                return _storeViewMode;
            }
            set
            {
                _storeViewMode = value;
                OnPropertyChanged("StoreViewMode");
            }
        }

        /// <summary>
        /// A null RegisterationModel gives false, because null == true is false; only a present
        /// model whose IsTrial is true gives true.
        /// </summary>
        public bool IsTrial => RegisterationModel?.IsTrial == true;

        /// <summary>
        /// With no registration model the status defaults to Pending rather than throwing.
        /// </summary>
        public SubscriptionStatus RegisterationStatus => RegisterationModel?.RegisterationStatus ?? SubscriptionStatus.Pending;

        public RegisteredStoreServiceModel RegisterationModel
        {
            get { return _registerationModel; }
            set
            {
                // The setter raises RegisterationModel and IsTrial; it raises nothing for
                // RegisterationStatus, which also reads this model.
                _registerationModel = value;
		        OnPropertyChanged("RegisterationModel");
                OnPropertyChanged("IsTrial");
            }
        }

        public List<StoreServiceVersionModel> StoreServiceVersions { get; set; }

        public string ThumbnailImageUrl
        {
            get { return _thumbnailImageUrl; }
            set
            {
                _thumbnailImageUrl = value;
                OnPropertyChanged("ThumbnailImageUrl");
            }
        }

        /// <summary>
        /// Setting either summary language also raises SummaryDescription, which is computed from
        /// the two.
        /// </summary>
        public string ArabicSummaryDescription
        {
            get { return _arabicSummaryDescription; }
            set
            {
                _arabicSummaryDescription = value;
                OnPropertyChanged("ArabicSummaryDescription");
                OnPropertyChanged("SummaryDescription");

            }
        }

        public string EnglishSummaryDescription
        {
            get { return _englishSummaryDescription; }
            set
            {
                _englishSummaryDescription = value;
                OnPropertyChanged("EnglishSummaryDescription");
                OnPropertyChanged("SummaryDescription");

            }
        }

        /// <summary>
        /// Reads the language flag on every get, so the result follows the current interface
        /// language. A language switch raises nothing here, so bound views refresh only when
        /// RaisePropertyChange("SummaryDescription") is called or one of the source texts is set.
        /// </summary>
        public string SummaryDescription
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishSummaryDescription;
                }
                return ArabicSummaryDescription;
            }
        }

        /// <summary>
        /// Example: with IsEnglish true, EnglishName "Alerts" and ArabicName set, Name returns
        /// "Alerts"; with IsEnglish false it returns ArabicName, even if that is null.
        /// </summary>
        public string Name
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishName;
                }
                return ArabicName;
            }
        }

        public string ArabicServiceAgreement
        {
            get { return _arabicServiceAgreement; }
            set
            {
                _arabicServiceAgreement = value;
                OnPropertyChanged("ArabicServiceAgreement");
                OnPropertyChanged("ServiceAgreement");

            }
        }

        public string EnglishServiceAgreement
        {
            get { return _englishServiceAgreement; }
            set
            {
                _englishServiceAgreement = value;
                OnPropertyChanged("EnglishServiceAgreement");
                OnPropertyChanged("ServiceAgreement");

            }
        }

        /// <summary>
        /// Same language choice as Name and SummaryDescription, fed by the two agreement setters
        /// above.
        /// </summary>
        public string ServiceAgreement
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishServiceAgreement;
                }
                return ArabicServiceAgreement;
            }
        }

        public bool IsBundelService
        {
            get { return _isBundelService; }
            set
            {
                _isBundelService = value;
                OnPropertyChanged("IsBundelService");
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The attribute targets the delegate field behind the event, so subscribed views are not
        /// carried along by field-based serialization of the model.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raise property change for the given property.
        /// </summary>
        /// <param name="propertyName"></param>
        public void RaisePropertyChange(string propertyName)
        {
            // Public entry point for code outside the model, for example to refresh derived
            // properties such as Name after the interface language changes.
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Forwards a caller-built args object unchanged, so callers can reuse one instance. It is
        /// not virtual, so overrides of the string overload do not affect it.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        #endregion
    }
}
