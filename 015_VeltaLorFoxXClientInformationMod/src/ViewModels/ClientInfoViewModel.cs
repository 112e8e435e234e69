/*
 * View model for the client information screen. It loads one client's details on a background
 * worker and copies them into bindable properties for the view. Brokers can edit contact data and
 * manage the client's documents in an Xceed grid. Every way of choosing a client (the
 * SelectedClient setter, the linking manager, restored state or GetClientID) goes through
 * SetClientBackingField. Its completion callback fills ClientInformationModel, refreshes the
 * displayed fields, starts an audit entry and, unless the change came from linking, notifies
 * linked views. Contact edits open a popup whose save button is gated by CanSaveEdit, document
 * fetches and saves run on their own workers, and screen layout, font and selection are persisted
 * through dictionaries whose keys GetStatObject, PopulateStateObject and IsSameState share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;
using VeltaLor.FoxX.AuditingInfrastrucure.Services;
using VeltaLor.FoxX.ClientInformationModule.Models;
using VeltaLor.FoxX.ClientInformationModule.Views;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryInfrastructure.Navigation.CommandArgs;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Security;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.FoxX.ClientInformationModule.ViewModels
{
    /// <summary>
    /// Savable, linkable view model. It serves the current client to context-menu commands through
    /// IClientProvider and IContextMenuViewer, and the saved state is a string-keyed dictionary
    /// built by GetStatObject.
    /// </summary>
    [Serializable]
    public class ClientInfoViewModel : SavableViewModel<Dictionary<string, object>>, ILinkable, IClientProvider, IContextMenuViewer
    {
        #region Fields

        /// <summary>
        /// Worker for loading client information. UpdateClientInfo also uses it to submit contact
        /// updates, so a load and an update go through the same worker.
        /// </summary>
        private readonly QueuedBackgroundWorker _getClientDataWorker = new QueuedBackgroundWorker();
        private readonly QueuedBackgroundWorker _updateClientDataWorker = new QueuedBackgroundWorker();
        /// <summary>
        /// Worker for fetching a stored document. GetClientDocumentAsyn only starts it when it is
        /// not already busy.
        /// </summary>
        private readonly QueuedBackgroundWorker _getClientDocument = new QueuedBackgroundWorker();
        /// <summary>
        /// Worker for saving a new or edited document. SaveNewDocument skips the request while a
        /// previous save is still running.
        /// </summary>
        private readonly QueuedBackgroundWorker _saveDocumentDataWorker = new QueuedBackgroundWorker();

        private IClientService _clientService;
        private ITradingService _tradingService;
        private ClientInfoView _view;
        private ClientInformationModel _clientInformationModel;
        private ILinkingManager _linkingmanager;
        private IAuditingServiceConnector _auditingConnector;

        /// <summary>
        /// Used to read CurrentUser.LoginType, which decides broker and trader visibility and the
        /// grid column setup.
        /// </summary>
        private readonly ILogInStateManagerService _authorizationService;
        /// <summary>
        /// Popup that hosts UpdateClientInfoView. It is created on first use and set back to null
        /// by ClearUpdateClientInfoControls, so the next open builds a fresh one.
        /// </summary>
        private FoxXPopup _updateClientResultWindow;
        /// <summary>
        /// Popup that shows the outcome of a contact update. It is built once with the title of its
        /// first use and reused until ClearUpdateClientInfoControls drops it.
        /// </summary>
        private FoxXPopup _updateClientResultDialogWindow;

        private readonly ILookupsService _lookupsService;
        /// <summary>
        /// Resource set that every localized lookup in this class reads from. The keys passed with
        /// it must exist in that resource set.
        /// </summary>
        private const string ResourceName = "VeltaLor.FoxX.ClientInformationModule.Properties.Resources";
        private const string UpdateInfoWithoutAutoApproveMessage = "UpdateInfoWithoutAutoApproveMessage";
        private const string UpdateInfoAutoApproveMessage = "UpdateInfoAutoApproveMessage";

        #region private variables

        private readonly IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Portfolio whose market and cash accounts are shown. ClientAccounts sets it to the first
        /// portfolio, and FillParameters and the order-entry arguments read its ID.
        /// </summary>
        private VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Portfolio _selectedPortfolio;
        /// <summary>
        /// Backing field for SelectedClient. It is written directly by SetClientBackingField and,
        /// for linked clients, replaced by the loaded model's Client instance.
        /// </summary>
        private VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio.Client _selectedClient;

        private string _clientID;
        private string _clientEnglishName;
        private string _clientArabicName;
        private DateTime? _clientbrithDate;
        private string _clientfaxNumber;
        private string _clientIdNumber;
        private string _clientTelephone;
        private string _clientMobile;
        private string _clientPoBox;
        private string _clientPostalCode;
        private string _clientAddress;
        private string _clientEmail;
        private string _clientIdType;
        private string _clientCity;
        private string _clientStatus;
        private List<Portfolio> _clientAccounts;

        private List<ClientChannel> _clientDeliveryChannels;
        private ClientChannel _selectedDeliveryChannel;
        private List<ChannelLogin> _clientLoginIDs;
        private ChannelLogin _selectedLoginID;

        private string _clientDeliveryChannelStatus;
        private string _clientDeliveryChannelIdType;
        private string _clientAgentID;
        private string _clientAgentName;
        private string _clientDeliverChannelTelephone;
        private string _clientExpiryDate;
        /// <summary>
        /// Nullable so that clearing SelectedLoginID can show no value at all instead of false.
        /// </summary>
        private bool? _stp;
        private string _clientOrderLimit;
        private string _clientDeliveryChannelMobile;
        private string _clientDeliveryChannelEmail;

        private string _groupHeader;
        private string _email;
        private string _mobile;
        private string _poBox;
        private string _token;
        private string _updateClientMessageResult;

        private List<ClientDocuments> _clientDocuments;
        /// <summary>
        /// True while the documents tab is showing. Grid rebuilding in the ClientDocumnets setter
        /// only happens while this is set.
        /// </summary>
        private bool _docTabSelected = false;
        private int _selectedDocModelIndex;
        private UploadDocModel _selectedDocModel;
        /// <summary>
        /// Row count of the document collection at the last rebuild or before a new-document save.
        /// </summary>
        private int _collectionTempCount;
        private string _saveDocumenttMessageResult;


        private List<DocumentTypesDomainLookup> _documentTypesDomainList;
        private List<DocumentStatusDomainLookup> _documentStatusDomainList;
        private ClientDocumnetModel _clientDocumentModel;
       
        private UpdateClientInfoView _updateClientInfoView;
        private UpdateClientInfoDialog _updateClientInfoDialog;

        //FontFemily
        private FontFamily _selectedFont = new FontFamily("Segoe UI");
        private double _selectedFontSize = 12d;

        #endregion
#endregion
        #region Constructor

        /// <summary>
        /// Receives its services by injection. The constructor only stores them, sets the
        /// docked-right placement and preferred size, and prepares the audit worker; no client is
        /// loaded until one is selected.
        /// </summary>
        public ClientInfoViewModel(IUnityContainer container, ILinkingManager linkingmanager,
            ILogInStateManagerService authorizationService, IClientService clientService, ITradingService tradingService,
            IAuditingServiceConnector auditingConnector, ILookupsService lookupsService, IWindowsManagerService windowsManagerService)
        {
            this._auditingConnector = auditingConnector;
            this.LogicalRegion = LogicalRegion.DockedRight;
            this.PreferdWidth = 485;
            this.PreferdHeight = 550;
            this._authorizationService = authorizationService;
            this._clientService = clientService;
            this._tradingService = tradingService;
            this._linkingmanager = linkingmanager;

            this._lookupsService = lookupsService;
            this._windowsManagerService = windowsManagerService;

            // Header is read from resources in the current language, so GroupHeader is set again
            // when the language changes.
            GroupHeader = Header;

            // Field initializers run before the constructor body, so _worker_Auditing already
            // exists when its DoWork handler is attached here.
            _worker_Auditing.DoWork += WorkerAuditingDoWork;

            // DocTabSelected is still false at this point, so this assignment only sets the list
            // and raises a change; it does not touch the grid.
            ClientDocumnets = new List<ClientDocuments>();
        }

        #endregion Constructor

        #region public members

        public FontFamily SelectedFont
        {
            get { return _selectedFont; }
            set { _selectedFont = value; OnPropertyChanged("SelectedFont"); }
        }

        public double SelectedFontSize
        {
            get { return _selectedFontSize; }
            set { _selectedFontSize = value; OnPropertyChanged("SelectedFontSize"); }
        }

        public DetailsDialog DetailsDialog { get; set; }

        public Portfolio SelectedPortfolio
        {
            get { return _selectedPortfolio; }
            set
            {
                _selectedPortfolio = value;
                OnPropertyChanged("SelectedPortfolio");
            }
        }

        /// <summary>
        /// Computed on every read as a new list from the selected portfolio, or null when no
        /// portfolio is selected. It raises no change notification of its own.
        /// </summary>
        public List<MarketAccount> PortfoliosMarketsDetails
        {
            get
            {
                if (SelectedPortfolio != null)
                    return SelectedPortfolio.MarketAccounts.ToList();
                return null;
            }
        }

        public List<CashAccount> PortfoliosCashAccountsDetails
        {
            get
            {
                if (SelectedPortfolio != null)
                    return SelectedPortfolio.CashAccounts.ToList();
                return null;
            }
        }

        /// <summary>
        /// Exposes the trading service's shared client list directly. Changes to it come from that
        /// service, not from this class.
        /// </summary>
        public FoxObservableCollection<Client> ClientList
        {
            get
            {
                return _tradingService.ClientsList;
            }
        }

        public ClientInformationModel ClientInformationModel
        {
            get
            {
                return _clientInformationModel;
            }

            set
            {
                _clientInformationModel = value;
            }
        }

        /// <summary>
        /// The setter starts an asynchronous load through SetClientBackingField and only announces
        /// UpdateClientData. The SelectedClient notification is raised later, by
        /// GetClientInformationCompleted, once the data has arrived.
        /// </summary>
        public Client SelectedClient
        {
            get { return _selectedClient; }
            set
            {
                SetClientBackingField(value, false);
                OnPropertyChanged("UpdateClientData");
               
            }
        }

        public string ClientID
        {
            get { return _clientID; }
            set { _clientID = value; OnPropertyChanged("ClientID"); }
        }

        public string ClientEnglishName
        {
            get { return _clientEnglishName; }
            set { _clientEnglishName = value; OnPropertyChanged("ClientEnglishName"); }
        }

        public string ClientArabicName
        {
            get { return _clientArabicName; }
            set { _clientArabicName = value; OnPropertyChanged("ClientArabicName"); }
        }

        public DateTime? ClientBirthDate
        {
            get { return _clientbrithDate; }
            set
            {
                _clientbrithDate = value;
                OnPropertyChanged("ClientBirthDate");
            }
        }

        public string ClientFaxNumber
        {
            get { return _clientfaxNumber; }
            set { _clientfaxNumber = value; OnPropertyChanged("ClientFaxNumber"); }
        }

        public string ClientIdNumber
        {
            get { return _clientIdNumber; }
            set { _clientIdNumber = value; OnPropertyChanged("ClientIdNumber"); }
        }

        public string ClientTelephone
        {
            get { return _clientTelephone; }
            set { _clientTelephone = value; OnPropertyChanged("ClientTelephone"); }
        }

        public string ClientMobile
        {
            get { return _clientMobile; }
            set { _clientMobile = value; OnPropertyChanged("ClientMobile"); }
        }

        public string ClientPOBox
        {
            get { return _clientPoBox; }
            set { _clientPoBox = value; OnPropertyChanged("ClientPOBox"); }
        }

        public string ClientPostalCode
        {
            get { return _clientPostalCode; }
            set { _clientPostalCode = value; OnPropertyChanged("ClientPostalCode"); }
        }

        public string ClientAddress
        {
            get { return _clientAddress; }
            set { _clientAddress = value; OnPropertyChanged("ClientAddress"); }
        }

        public string ClientEmail
        {
            get { return _clientEmail; }
            set { _clientEmail = value; OnPropertyChanged("ClientEmail"); }
        }

        public string ClientIdType
        {
            get { return _clientIdType; }
            set { _clientIdType = value; OnPropertyChanged("ClientIdType"); }
        }

        public string ClientCity
        {
            get { return _clientCity; }
            set { _clientCity = value; OnPropertyChanged("ClientCity"); }
        }

        public string ClientStatus
        {
            get { return _clientStatus; }
            set { _clientStatus = value; OnPropertyChanged("ClientStatus"); }
        }

        /// <summary>
        /// Assigning a list also selects its first portfolio, or null for an empty list. Assigning
        /// null leaves SelectedPortfolio unchanged.
        /// </summary>
        public List<Portfolio> ClientAccounts
        {
            get { return _clientAccounts; }
            set
            {
                _clientAccounts = value;
                OnPropertyChanged("ClientAccounts");

                if (value != null)
                    SelectedPortfolio = value.FirstOrDefault();

            }
        }

        public List<ClientChannel> ClientDeliveryChannels
        {
            get { return _clientDeliveryChannels; }
            set
            {
                _clientDeliveryChannels = value;
                OnPropertyChanged("ClientDeliveryChannels");
            }
        }

        /// <summary>
        /// Cascades down: a channel feeds its ChannelLogins into ClientLoginIDs, and null clears
        /// that list, so channel, logins and login details stay consistent.
        /// </summary>
        public ClientChannel SelectedDeliveryChannel
        {
            get { return _selectedDeliveryChannel; }
            set
            {
                _selectedDeliveryChannel = value;
                OnPropertyChanged("SelectedDeliveryChannel");

                if (value != null)
                    ClientLoginIDs = SelectedDeliveryChannel.ChannelLogins;
                else
                    ClientLoginIDs = null;
            }
        }

        public List<ChannelLogin> ClientLoginIDs
        {
            get { return _clientLoginIDs; }
            set
            {
                _clientLoginIDs = value;
                OnPropertyChanged("ClientLoginIDs");
            }
        }

        /// <summary>
        /// Selecting a login copies its details into the channel display fields; null clears them.
        /// ClientTelephone is also overwritten with the login's phone, but the clearing branch
        /// leaves ClientTelephone as it is.
        /// </summary>
        public ChannelLogin SelectedLoginID
        {
            get { return _selectedLoginID; }
            set
            {
                _selectedLoginID = value;
                OnPropertyChanged("SelectedLoginID");
                if (value != null)
                {
                    ClientDeliveryChannelStatus = SelectedLoginID.Status.FullName;
                    ClientAgentID = SelectedLoginID.AgentID;
                    ClientAgentName = SelectedLoginID.AgentName;
                    ClientDeliverChannelTelephone = SelectedLoginID.Phone;
                    // The configured expiry format is applied only when it equals one of the two
                    // patterns listed. Any other configuration falls back to the nullable date's
                    // default ToString, which gives an empty string when there is no date.
                    if (SelectedLoginID.ExpirationDate != null && (Constants.DeliveryChannelExpiryDateFormat.Equals("M'/'d'/'yyyy hh':'mm':'ss") || Constants.DeliveryChannelExpiryDateFormat.Equals("d'/'M'/'yyyy hh':'mm':'ss")))
                    {
                        ClientExpiryDate = SelectedLoginID.ExpirationDate.Value.ToString(Constants.DeliveryChannelExpiryDateFormat);
                    }
                    else
                    {
                        ClientExpiryDate = SelectedLoginID.ExpirationDate.ToString();
                    }
                    ClientDeliveryChannelIdType = SelectedLoginID.AgentIDType != null ? SelectedLoginID.AgentIDType.FullName : null;
                    ClientTelephone = SelectedLoginID.Phone;
                    // MaxOrderAmount is shown through its default ToString, with no number format
                    // applied.
                    ClientOrderLimit = SelectedLoginID.MaxOrderAmount.ToString();
                    Stp = SelectedLoginID.Stp;
                    ClientDeliveryChannelMobile = SelectedLoginID.Mobile;
                    ClientDeliveryChannelEmail = SelectedLoginID.Email;
                }
                else
                {
                    ClientDeliveryChannelStatus = null;
                    ClientAgentID = null;
                    ClientDeliverChannelTelephone = null;
                    ClientExpiryDate = null;
                    ClientDeliveryChannelIdType = null;
                    ClientOrderLimit = null;
                    Stp = null;
                    ClientAgentName = null;
                    ClientDeliveryChannelMobile = null;
                    ClientDeliveryChannelEmail = null;
                }
            }
        }

        public string ClientDeliveryChannelStatus
        {
            get { return _clientDeliveryChannelStatus; }
            set { _clientDeliveryChannelStatus = value; OnPropertyChanged("ClientDeliveryChannelStatus"); }
        }

        public string ClientDeliveryChannelIdType
        {
            get { return _clientDeliveryChannelIdType; }
            set { _clientDeliveryChannelIdType = value; OnPropertyChanged("ClientDeliveryChannelIdType"); }
        }

        public string ClientAgentID
        {
            get { return _clientAgentID; }
            set { _clientAgentID = value; OnPropertyChanged("ClientAgentID"); }
        }

        public string ClientAgentName
        {
            get { return _clientAgentName; }
            set { _clientAgentName = value; OnPropertyChanged("ClientAgentName"); }
        }

        public string ClientDeliverChannelTelephone
        {
            get { return _clientDeliverChannelTelephone; }
            set { _clientDeliverChannelTelephone = value; OnPropertyChanged("ClientDeliverChannelTelephone"); }
        }

        public string ClientExpiryDate
        {
            get { return _clientExpiryDate; }
            set { _clientExpiryDate = value; OnPropertyChanged("ClientExpiryDate"); }
        }

        public bool? Stp
        {
            get { return _stp; }
            set { _stp = value; OnPropertyChanged("Stp"); }
        }

        public string ClientOrderLimit
        {
            get { return _clientOrderLimit; }
            set { _clientOrderLimit = value; OnPropertyChanged("ClientOrderLimit"); }
        }

        public string ClientDeliveryChannelMobile
        {
            get { return _clientDeliveryChannelMobile; }
            set { _clientDeliveryChannelMobile = value; OnPropertyChanged("ClientDeliveryChannelMobile"); }
        }

        public string ClientDeliveryChannelEmail
        {
            get { return _clientDeliveryChannelEmail; }
            set { _clientDeliveryChannelEmail = value; OnPropertyChanged("ClientDeliveryChannelEmail"); }
        }

        public ClientInfoView View
        {
            get => _view;
            set => _view = value;
        }

        /// <summary>
        /// Read from resources on every access, so it always follows the current UI language.
        /// </summary>
        public string Header
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "gridviewheader");
            }
        }

        public string GroupHeader
        {
            get => _groupHeader;
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }
        }

        /// <summary>
        /// Queries the lookups service on each read. It is true when at least one
        /// ChangeClientContactRequest entry has CanEditClientContact set.
        /// </summary>
        public bool CanEditClientContact
        {
            get
            {
                ChangeClientContactRequest changeClientContactRequestParamters = (ChangeClientContactRequest)_lookupsService.GetLookup<ChangeClientContactRequest>().FirstOrDefault(x => ((ChangeClientContactRequest)x).CanEditClientContact);
                return changeClientContactRequestParamters != null;
            }
        }

        /// <summary>
        /// The edit button shows only for a broker login and only when the contact-edit lookup
        /// allows it. Every other combination collapses it.
        /// </summary>
        public Visibility EditVisibility
        {
            get
            {
                if (!_authorizationService.CurrentUser.LoginType.Equals(UserType.Broker) || !CanEditClientContact)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The document area shows only for a trader login.
        /// </summary>
        public Visibility DocumentVisiibility
        {
            get
            {
                if (!_authorizationService.CurrentUser.LoginType.Equals(UserType.Trader))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Email, Mobile and Token do not announce themselves. Their setters refresh the two
        /// validation indicators instead, because those indicators depend on all three values
        /// together.
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                OnPropertyChanged("EmailValidation");
                OnPropertyChanged("MobileValidation");
            }
        }

        public string Mobile
        {
            get => _mobile;
            set
            {
                _mobile = value;
                OnPropertyChanged("EmailValidation");
                OnPropertyChanged("MobileValidation");
            }
        }

        public string PoBox
        {
            get { return _poBox; }
            set { _poBox = value; OnPropertyChanged("PoBox"); }
        }

        /// <summary>
        /// Depends only on SelectedClient, which is why the SelectedClient setter raises this name.
        /// </summary>
        public bool UpdateClientData
        {
            get
            {
                return SelectedClient != null;
            }
        }

        public string Token
        {
            get { return _token; }
            set
            {
                _token = value;
                OnPropertyChanged("EmailValidation");
                OnPropertyChanged("MobileValidation");
            }
        }

        /// <summary>
        /// The token field shows only when the configured security mode is RSA_KEY. CanSaveEdit
        /// uses the same test to decide whether a token is required.
        /// </summary>
        public Visibility TokenVisibility
        {
            get
            {
                if (Constants.SecurityMode != SecurityMode.RSA_KEY)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Shows the email error only when the view's validator reports invalid input and the typed
        /// value differs from the stored one. This needs UpdateClientInfoView and Email to be set,
        /// which UpdateClientDataAsyn does before the popup opens.
        /// </summary>
        public Visibility EmailValidation
        {
            get
            {
                return !UpdateClientInfoView.EmailValidation.IsValid && !Email.Equals(ClientEmail) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same rule as EmailValidation, applied to Mobile and ClientMobile.
        /// </summary>
        public Visibility MobileValidation
        {
            get
            {
                return !UpdateClientInfoView.MobileValidation.IsValid && !Mobile.Equals(ClientMobile) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The service message is stored after passing through HelperMethods.Wrap with 45, and no
        /// change notification is raised, so it should be set before the result dialog reads it.
        /// </summary>
        public string UpdateClientMessageResult
        {
            get
            {
                return _updateClientMessageResult;
            }
            set
            {
                _updateClientMessageResult = HelperMethods.Wrap(value, 45);
            }
        }

        /// <summary>
        /// Flags passed straight to the contact-update service call. ClearUpdateClientInfoControls
        /// resets both to false.
        /// </summary>
        public bool UpdateChannelIsChecked { get; set; }
        public bool UpdateContactInfoChecked { get; set; }

        /// <summary>
        /// Queries the lookups service on each read. It is true when any UpdateInfoApproveParameter
        /// entry is marked auto-approved.
        /// </summary>
        public bool IsAutoApproved
        {
            get
            {
                UpdateInfoApproveParameter clientInfoApproveConfig = (UpdateInfoApproveParameter)_lookupsService.GetLookup<UpdateInfoApproveParameter>().FirstOrDefault(config => ((UpdateInfoApproveParameter)config).IsAutoApproved);
                return clientInfoApproveConfig != null;
            }
        }


        /// <summary>
        /// Setting the document list rebuilds the grid immediately only while the documents tab is
        /// showing. Otherwise the rebuild waits until DocTabSelected becomes true.
        /// </summary>
        public List<ClientDocuments> ClientDocumnets
        {
            get
            {
                return _clientDocuments;
            }
            set
            {
                _clientDocuments = value;
                OnPropertyChanged("ClientDocumnets");
                if (DocTabSelected)
                {
                    BindToBindingListComplete();
                }
            }
        }
        /// <summary>
        /// Switching to the documents tab rebuilds the grid only when a client is selected. This
        /// happens before the property change is raised.
        /// </summary>
        public bool DocTabSelected
        {
            get
            {
                return _docTabSelected;
            }
            set
            {
                _docTabSelected = value;
                if (value && SelectedClient != null)
                {
                    BindToBindingListComplete();
                }
                OnPropertyChanged("DocTabSelected");
            }
        }

        public int SelectedDocModelIndex
        {
            get { return _selectedDocModelIndex; }
            set
            {
                _selectedDocModelIndex = value;
                OnPropertyChanged("SelectedDocModelIndex");
            }
        }
        public UploadDocModel SelectedDocModel
        {
            get { return _selectedDocModel; }
            set
            {
                _selectedDocModel = value;
                OnPropertyChanged("SelectedDocModel");
            }
        }
        /// <summary>
        /// Plain field with no notification; it only records a count for code that compares against
        /// it.
        /// </summary>
        public int CollectionTempCount
        {
            get { return _collectionTempCount; }
            set
            {
                _collectionTempCount = value;
            }
        }

        public bool EditOrNewDoc { get; set; }

        public string SaveDocumentMessageResult
        {
            get
            {
                return _saveDocumenttMessageResult;
            }

            set
            {
                _saveDocumenttMessageResult = HelperMethods.Wrap(value, 45);
            }
        }


        /// <summary>
        /// Lazily caches the lookup list. A null result is not cached, so the next read queries
        /// again.
        /// </summary>
        public List<DocumentTypesDomainLookup> DocumentTypesDomainList
        {
            get
            {
                return _documentTypesDomainList ?? (_documentTypesDomainList = GetDocumnetTypeDomainLookups());
            }
        }

        /// <summary>
        /// Converts the lookup entries into a typed list by casting each item. A null lookup, or
        /// any exception (which is reported), yields null.
        /// </summary>
        public List<DocumentTypesDomainLookup> GetDocumnetTypeDomainLookups()
        {
            try
            {
                if (_lookupsService.GetLookup<DocumentTypesDomainLookup>() != null)
                    return new List<DocumentTypesDomainLookup>(
                  Array.ConvertAll(_lookupsService.GetLookup<DocumentTypesDomainLookup>().ToArray(),
                      item => (DocumentTypesDomainLookup)item));
                else
                    return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }
        public List<DocumentStatusDomainLookup> DocumentStatusDomainList
        {
            get
            {
                return _documentStatusDomainList ?? (_documentStatusDomainList = GetDocumnetStatusDomainLookups());
            }
        }

        public List<DocumentStatusDomainLookup> GetDocumnetStatusDomainLookups()
        {
            try
            {
                if (_lookupsService.GetLookup<DocumentStatusDomainLookup>() != null)
                    return new List<DocumentStatusDomainLookup>(
                 Array.ConvertAll(_lookupsService.GetLookup<DocumentStatusDomainLookup>().ToArray(),
                     item => (DocumentStatusDomainLookup)item));
                else
                    return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;

            }
        }

        /// <summary>
        /// Finds the status lookup whose LowValue equals the document's status code and returns its
        /// English or Arabic short name, depending on the current language. A code with no matching
        /// lookup entry leaves docStatus null.
        /// </summary>
        private string getDocumentStatus(ClientDocuments doc)
        {
            var docStatus = DocumentStatusDomainList.FirstOrDefault(item => item.LowValue.Equals(doc.DocumentStatus));

            return InfrastructureFacade.Instance.Localization.IsEnglish
                        ? docStatus.EnglishShortName
                        : docStatus.ArabicShortName;
        }

      
        /// <summary>
        /// Editable rows behind the document grid. It is rebuilt by BindToBindingListComplete, and
        /// several methods treat its last item as the row just inserted.
        /// </summary>
        public UploadDocumentBindingListComplete collection { get; set; }

        public ClientDocumnetModel ClientDocumentModel
        {
            get
            {
                return _clientDocumentModel;
            }
            set
            {
                _clientDocumentModel = value;
                OnPropertyChanged("ClientDocumentModel");
            }
        }

        /// <summary>
        /// Image of the most recently fetched or chosen PNG document, read by DisplayImage.
        /// </summary>
        public BitmapImage Document { get; set; }

        /// <summary>
        /// Temporary file path of the most recently written PDF, passed to the PDF viewer.
        /// </summary>
        public string PdfPath { get; set; }
        #endregion Properties

        #region IClientProvider Members

        /// <summary>
        /// Prefers the explicitly selected client, then the client inside the loaded model, then
        /// null.
        /// </summary>
        public Client GetClient()
        {
            if (SelectedClient != null)
                return SelectedClient;

            if (ClientInformationModel != null && ClientInformationModel.Client != null)
                return ClientInformationModel.Client;

            return null;
        }

        #endregion IClientProvider Members

        #region IContextMenuViewer Members

        /// <summary>
        /// IsAssignableFrom is true when the requested type is IClientProvider itself or one of its
        /// base types, so those command types receive the current client. Any other type gets null.
        /// </summary>
        public object GetContextParameterValue(Type commandType)
        {
            if (commandType.IsAssignableFrom(typeof(IClientProvider)))
                return GetClient();

            return null;
        }

        /// <summary>
        /// Fixed function code for this screen. The audit entry in WorkerAuditingDoWork uses the
        /// same code.
        /// </summary>
        public string GetContextViewerFunctionCode()
        {
            return "FOXX30110";
        }

        /// <summary>
        /// Builds the parameter dictionary for a context-menu command. Buy and sell modes of the
        /// order-entry code add "OrderEntryArgument". The two portfolio codes add the selected
        /// portfolio's ID under "ProtfolioID", and only when one is selected. Unknown codes and
        /// modes return an empty dictionary. Key spellings must stay as they are for whatever reads
        /// them.
        /// </summary>
        public Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();

            if (functionCode == "FOXX20125")
            {
                if (commandMode == "Create_Buy")
                {
                    result.Add("OrderEntryArgument", OpenBuyOrderCommandArgument);
                }

                if (commandMode == "Create_Sell")
                {
                    result.Add("OrderEntryArgument", OpenSellOrderCommandArgument);
                }
            }
            else if (functionCode == "FOXX20115" || functionCode == "FOXX20110")
            {
                if (SelectedPortfolio != null)
                {
                    result.Add("ProtfolioID", SelectedPortfolio.ID);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds buy and sell entries for the order-entry function. Their mode strings must match
        /// those tested in FillParameters.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, "FOXX20125",
                "Create_Buy");
            ContextMenuService.InjectCommands(this, "FOXX20125",
                "Create_Sell");
        }

        public OpenOrderEntryCommandArgs OpenBuyOrderCommandArgument
        {
            get
            {
                return CreateOpenOrderEntryArgs();
            }
        }

        /// <summary>
        /// Packs the current client from GetClient and the selected portfolio's ID, which is null
        /// when no portfolio is chosen. Buy and sell get identical contents.
        /// </summary>
        private OpenOrderEntryCommandArgs CreateOpenOrderEntryArgs()
        {
            return new OpenOrderEntryCommandArgs()
            {
                SelectedRecord = GetClient(),
                PortfolioID = this.SelectedPortfolio == null ? null : SelectedPortfolio.ID
            };
        }

        public OpenOrderEntryCommandArgs OpenSellOrderCommandArgument
        {
            get
            {
                return CreateOpenOrderEntryArgs();
            }
        }

        #endregion IContextMenuViewer Members

        #region Method

        /// <summary>
        /// Copies the loaded model into every display property. Null sub-objects such as IDType,
        /// City and Status clear their field. Missing portfolios give an empty account list.
        /// Channels and documents are only replaced when the model carries them. This method also
        /// runs on language change so lookup names are shown in the new language.
        /// </summary>
        private void RefreshClientInfoModelData()
        {
            if (ClientInformationModel != null)
            {
                ClientID = ClientInformationModel.ID;
                ClientEnglishName = ClientInformationModel.EnglishFullName;
                ClientArabicName = ClientInformationModel.ArabicFullName;
                if (ClientInformationModel.IDType != null)
                {
                    ClientIdType = ClientInformationModel.IDType.FullName;
                }
                else
                {
                    ClientIdType = null;
                }
                ClientIdNumber = ClientInformationModel.IDNumber;
                ClientTelephone = ClientInformationModel.Phone;
                ClientMobile = ClientInformationModel.Mobile;
                ClientPOBox = ClientInformationModel.PostOfficeBox;
                ClientPostalCode = ClientInformationModel.PostalCode;
                ClientBirthDate = ClientInformationModel.BrithDate;
                ClientFaxNumber = ClientInformationModel.FaxNumber;
                ClientAddress = ClientInformationModel.Address;
                if (ClientInformationModel.City != null)
                {
                    ClientCity = ClientInformationModel.City.FullName.ToString();
                }
                else
                {
                    ClientCity = null;
                }
                ClientEmail = ClientInformationModel.Email;
                if (ClientInformationModel.Status != null)
                {
                    ClientStatus = ClientInformationModel.Status.FullName;
                }
                else
                {
                    ClientStatus = null;
                }
                // An empty list rather than null, so the ClientAccounts setter still runs
                // FirstOrDefault and leaves SelectedPortfolio null.
                if ((((ClientInformationModel.Client != null) && (ClientInformationModel.Client.Portfolios != null))))
                {
                    ClientAccounts = ClientInformationModel.Client.Portfolios.ToList();
                }
                else
                {
                    ClientAccounts = new List<Portfolio>();
                }

                // With no channels in the model, ClientDeliveryChannels keeps the null that
                // SetClientBackingField assigned before the load.
                if (ClientInformationModel.ClientChannels != null)
                    ClientDeliveryChannels = ClientInformationModel.ClientChannels.Values.ToList();
                if ((((ClientInformationModel.Client != null) && (ClientInformationModel.ClientDocuments != null))))
                {
                    ClientDocumnets = ClientInformationModel.ClientDocuments.ToList();
                }
            }

            // Logs the viewed client in the background. If a previous audit run is still going,
            // this refresh is not logged.
            if (!_worker_Auditing.IsBusy)
            {
                _worker_Auditing.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs when the edit popup reports its result. Only a confirmed UpdateClientInfoView
        /// starts the update. The current Email, Mobile, PoBox and Token values are captured into
        /// an anonymous object whose shape UpdateDataAsync reads back.
        /// </summary>
        private void UpdateClientInfo(object sender, EventArgs e)
        {
            UpdateClientInfoView confirmationSender = sender as UpdateClientInfoView;
            if (confirmationSender != null && confirmationSender.Confirmed)
            {
                var updateArg = new { Email, Mobile, PoBox, RsaToken = Token };
                _getClientDataWorker.RunAsync(this.UpdateDataAsync, updateArg, UpdateDataCompleted);
            }
        }

        /// <summary>
        /// Result is the boxed OperationResult returned by UpdateDataAsync. Equals compares it by
        /// value, so only Succeeded chooses the "Done" title key; anything else uses "Error".
        /// </summary>
        private void UpdateDataCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            if (result.Equals(OperationResult.Succeeded))
            {
                UpdateClientInfoConfMessageHandel("Done");
            }
            else
            {
                UpdateClientInfoConfMessageHandel("Error");
            }
        }

        /// <summary>
        /// Shows the update result in a popup. The dialog is created once and its
        /// DialogResultCreated reloads the client. The popup title is read from the resource for
        /// both the Arabic and English cultures, and its size comes from the dialog.
        /// </summary>
        private void UpdateClientInfoConfMessageHandel(string title)
        {
            if (UpdateClientInfoDialog == null)
            {
                UpdateClientInfoDialog = new UpdateClientInfoDialog(this);
                UpdateClientInfoDialog.DialogResultCreated += RefreshUpdatedData;
            }

            if (_updateClientResultDialogWindow == null)
            {
                _updateClientResultDialogWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName,
                title, new System.Globalization.CultureInfo("ar"), null),
                 (string)CultureManager.GetResourceValueInternal(ResourceName, title, new System.Globalization.CultureInfo("en"), null),
                   new Size(UpdateClientInfoDialog.Width, UpdateClientInfoDialog.Height),
                   System.Windows.Controls.Primitives.PlacementMode.Center)
                {
                    FoxXPopupContent = UpdateClientInfoDialog,
                    PlacementTarget = View
                };

            }
            _updateClientResultDialogWindow.ShowDialog();
        }

        /// <summary>
        /// Reloads the selected client after the result dialog closes, so the screen shows the
        /// contact data as the server now has it.
        /// </summary>
        private void RefreshUpdatedData(object sender, EventArgs e)
        {
            SetClientBackingField(this.SelectedClient, false);
        }

        /// <summary>
        /// Body of the update worker. The operation result starts as Failed and is only changed by
        /// the service's out parameter. An exception is reported and leaves Failed with whatever
        /// message was received, so the completion shows the error title.
        /// </summary>
        private object UpdateDataAsync(object arg)
        {
            string updateClientInfoResultMessage = null;
            OperationResult operationResult = OperationResult.Failed;

            // The template's property names and types mirror the anonymous object built in
            // UpdateClientInfo; both must change together.
            var updateArg = Cast(new { Email = "", Mobile = "", PoBox = "", RsaToken = "" }, arg);

            View.StartBusyTask();

            try
            {
                _clientService.UpdateClientInformation(updateArg.Email, updateArg.Mobile, updateArg.PoBox, updateArg.RsaToken, UpdateChannelIsChecked, UpdateContactInfoChecked, out updateClientInfoResultMessage, out operationResult);
                UpdateClientMessageResult = updateClientInfoResultMessage;
            }
            catch (Exception ex)
            {
                UpdateClientMessageResult = updateClientInfoResultMessage;
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return operationResult;
        }

        /// <summary>
        /// Single entry point for choosing a client. Channels and selection are cleared first so
        /// old login details disappear right away. A non-null client starts the busy indicator and
        /// the background load. Null only notifies linking and refreshes the title. fromLinking
        /// true stops a client received through linking from being announced back to the linking
        /// manager.
        /// </summary>
        private void SetClientBackingField(Client value, Boolean fromLinking)
        {
            ClientDeliveryChannels = null;
            SelectedDeliveryChannel = null;

            _selectedClient = value;
            if (value != null)
            {
                var getArg = new { ClientId = value.ID, FromLinking = fromLinking };
                View.StartBusyTask();

                _getClientDataWorker.RunAsync(this.GetClientInformationAsync, getArg, GetClientInformationCompleted);

            }
            else
            {
                if (fromLinking == false)
                    _linkingmanager.NotifyLinkObjectChange(this, LinkIdentifiers.Client);

                OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Completion of the client load. The template mirrors the object returned by
        /// GetClientInformationAsync. For a linked client, the backing field is swapped for the
        /// model's own Client instance. SelectedClient and DisplayName are announced at the end
        /// whatever the result.
        /// </summary>
        private void GetClientInformationCompleted(object result, Exception error)
        {
            View.EndBusyTask();

            var args = Cast(new { ClientId = "", ClientInformationModel = new ClientInformationModel(), FromLinking = false }, result);
            if (args != null)
            {
                ClientInformationModel = args.ClientInformationModel;
                RefreshClientInfoModelData();

                if (args.FromLinking == false)
                    _linkingmanager.NotifyLinkObjectChange(this, LinkIdentifiers.Client);
                else
                    _selectedClient = ClientInformationModel.Client;
            }

            OnPropertyChanged("DisplayName");
            OnPropertyChanged("SelectedClient");
        }

        /// <summary>
        /// Runs on the worker. It returns the fetched model together with the request's client ID
        /// and linking flag so the completion can act on them.
        /// </summary>
        private object GetClientInformationAsync(object arg)
        {
            var getArg = Cast(new { ClientId = "", FromLinking = false }, arg);
            return new { ClientId = getArg.ClientId, ClientInformationModel = _clientService.GetClientInformation(getArg.ClientId), FromLinking = getArg.FromLinking };
        }


        /// <summary>
        /// Fetches one document of the current client. A PNG is converted into the Document bitmap
        /// and also returned. Any other type is decoded from base64 into Data and written to a new
        /// temporary ".pdf" path, which is returned. A missing model, content or type, or an
        /// exception (reported), returns null.
        /// </summary>
        private object GetClientDocumentData(object arg)
        {
            var getArg = Cast(new { DocID = "", DocSerial = "" }, arg);
            try
            {
                ClientDocumentModel = _clientService.GetClientDocumet(ClientID, getArg.DocID, getArg.DocSerial);
                if (ClientDocumentModel != null && ClientDocumentModel.Document != null && ClientDocumentModel.FileType != null)
                {
                    if (ClientDocumentModel.FileType.Equals("png", StringComparison.InvariantCultureIgnoreCase))
                    {
                        Document = ConnectorsHandlings.ConvertToBitmapImage(ClientDocumentModel.Document);
                        return ConnectorsHandlings.ConvertToBitmapImage(ClientDocumentModel.Document);
                    }
                    else
                    {
                        Data = Convert.FromBase64String(ClientDocumentModel.Document);
                        PdfPath = System.IO.Path.GetTempFileName() + ".pdf";

                        using (System.IO.FileStream s = System.IO.File.OpenWrite(PdfPath))
                        {
                            s.Write(Data, 0, Data.Length);
                            s.Close();
                        }
                        return PdfPath;

                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }

        }
        public byte[] Data { get; set; }

        /// <summary>
        /// A null result means nothing was fetched, so no viewer is opened.
        /// </summary>
        private void GetClientDocumentDataCompleted(object result, Exception error)
        {
            View.EndBusyTask();

            if (result != null)
                OpenSubmitResultGrid();
        }

        /// <summary>
        /// Opens the fetched document inside the view's window. PNG uses the bitmap already
        /// prepared on the worker. Other types are decoded and written again by HandleDisplayPdf
        /// from the model's base64 content. Nothing happens when the view has no window.
        /// </summary>
        private void OpenSubmitResultGrid()
        {
            if (View.Window != null)
            {
                try
                {
                    if (ClientDocumentModel.FileType.Equals("png", StringComparison.InvariantCultureIgnoreCase))
                    {
                        DisplayImage();
                    }
                    else
                    {
                        HandleDisplayPdf(ClientDocumentModel.Document);
                    }
                }
                catch (Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                }
            }
        }

        /// <summary>
        /// Completion of a document save. Success shows the done message. On failure of a new
        /// document (EditOrNewDoc false), the last grid row, which holds the unsaved insert, is
        /// removed first. Both paths then go through ShowMessage, which reloads the client.
        /// </summary>
        private void SaveClientDocumentDataCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            string title = null;
            string message = null;
            if (result.Equals(OperationResult.Succeeded))
            {
                title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Done");
                message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DoneMessage");
                ShowMessage(title, message);
            }
            else
            {
                if (!EditOrNewDoc)
                    collection.RemoveAt(collection.Count - 1);
                title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Error");
                message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ErrorMessage");
                ShowMessage(title, message);
            }
        }

        /// <summary>
        /// Body of the save worker. It sends the selected row to the service, with the expiry date
        /// formatted by Constants.DateTimeFormat and EditOrNewDoc telling edit from insert. After
        /// an exception it returns the message string instead of a result, which never equals
        /// Succeeded, so the completion takes the failure path.
        /// </summary>
        private object SaveClientDocumentData(object arg)
        {
            string result = string.Empty;
            OperationResult operationResult;
            try
            {
                _clientService.SaveClientDocument(ClientID, SelectedDocModel.DocumentID, SelectedDocModel.DocumentSerial, SelectedDocModel.DocDescryption,
                    SelectedDocModel.DocumentFile, SelectedDocModel.DocumentFileType, SelectedDocModel.ExpiryDate.ToString(Constants.DateTimeFormat), SelectedDocModel.ExpiryNotifyPeriod,
                     EditOrNewDoc, out result, out operationResult);
                 
                SaveDocumentMessageResult = result;
                }
            catch (Exception ex)
            {
                SaveDocumentMessageResult = result;
                operationResult = OperationResult.Failed;
                InfrastructureFacade.Instance.HandleException(ex);
                return result;
            }
            return operationResult;
        }

        /// <summary>
        /// After the user closes the message, the client is reloaded. That refills ClientDocumnets
        /// and rebuilds the grid from server data while the documents tab is shown.
        /// </summary>
        private void ShowMessage(string title, object message)
        {
            ShowCustomMessageBox(MessageBoxButton.OK, message?.ToString() ?? "", title, title, "", "");
            SetClientBackingField(this.SelectedClient, false);
        }

        private void HandleDisplayImage(string file)
        {
            Document = ConnectorsHandlings.ConvertToBitmapImage(file);
            DisplayImage();
        }

        /// <summary>
        /// Resolves a fresh image viewer from the container, gives it the current Document bitmap
        /// and adds it to the view's window.
        /// </summary>
        private void DisplayImage()
        {
            var imageViewUC = InfrastructureFacade.Instance.Container.Resolve<VeltaLor.Infrastructure.Controls.ImageViewer.Views.ImageViewer>();
            (imageViewUC.Model as VeltaLor.Infrastructure.Controls.ImageViewer.ViewModels.ImageViewerViewModel).BitmapImage = Document;
            _windowsManagerService.AddViewToWindow(View.Window, imageViewUC, false);
        }

        /// <summary>
        /// Decodes the base64 content, writes it to a new temporary ".pdf" path and opens a PDF
        /// viewer on that file in the view's window. Each call writes a separate file.
        /// </summary>
        private void HandleDisplayPdf(string fileDoc)
        {
            Data = Convert.FromBase64String(fileDoc);
            PdfPath = System.IO.Path.GetTempFileName() + ".pdf";

            using (System.IO.FileStream s = System.IO.File.OpenWrite(PdfPath))
            {
                s.Write(Data, 0, Data.Length);
                s.Close();
            }

            var pdfViewUC = InfrastructureFacade.Instance.Container.Resolve<VeltaLor.Infrastructure.Controls.PdfViewer.Views.PdfViewer>();
            (pdfViewUC.Model as VeltaLor.Infrastructure.Controls.PdfViewer.ViewModels.PdfViewerViewModel).PdfPath = PdfPath;
            _windowsManagerService.AddViewToWindow(View.Window, pdfViewUC, false);
        }


        /// <summary>
        /// Queued at ApplicationIdle so the grid has finished layout and the row container exists.
        /// The SelectedDocModel of the moment of queuing is the row that enters edit mode.
        /// </summary>
        private void CellFocus()
        {
            Dispatcher.BeginInvoke(
            DispatcherPriority.ApplicationIdle,
            new Action<object>(retrieve_rows_Focus),
            SelectedDocModel);
        }

        /// <summary>
        /// Puts the row of the given item into edit mode. No container (for example a row not
        /// realized) means nothing happens.
        /// </summary>
        private void retrieve_rows_Focus(object obj)
        {
            try
            {
                var row = View.grid.GetContainerFromItem(obj) as DataRow;
                if (row != null)
                {
                    row.BeginEdit();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the document grid from ClientDocumnets. Each document becomes an editable row
        /// with its type lookup, localized status and expiry flag, added between BeginInit and
        /// EndInit. Then the grid is reset, given a new collection view and its columns are
        /// configured. With no View it does nothing. An exception, such as from int.Parse on a
        /// non-numeric notify period, abandons the whole rebuild and is reported.
        /// </summary>
        private void BindToBindingListComplete()
        {
            try
            {
                if (View != null)
                {
                    collection = new UploadDocumentBindingListComplete();
                    collection.BeginInit();
                    foreach (ClientDocuments clientDocument in this.ClientDocumnets)
                    {
                        var docType = DocumentTypesDomainList.FirstOrDefault(item => item.ID.Equals(clientDocument.DocumentID));
                        var docStatus = getDocumentStatus(clientDocument);
                        bool isExpired = false;
                        // && binds tighter than ||, so a row is expired when its status code is
                        // "E" or its expiration date is before today. For example, status "A" with
                        // yesterday's date is expired, while a null date with status "A" is not.
                        if (clientDocument.DocumentStatus != null && clientDocument.DocumentStatus.Equals("E") || (clientDocument.ExpirationDate != null && clientDocument.ExpirationDate < DateTime.Now.Date))
                        {
                            isExpired = true;
                        }
                        // A missing expiration date becomes DateTime.MinValue through
                        // GetValueOrDefault, and the upload date is shown through its default
                        // ToString.
                        this.collection.Add(new UploadDocumentEditable(clientDocument.DocumentID, clientDocument.DocumentSerial, docType, clientDocument.DocumentDescription, int.Parse(clientDocument.ExpiryNotidyPeriod), docStatus,
                                                                       clientDocument.UploadDate.ToString(), clientDocument.ExpirationDate.GetValueOrDefault(), isExpired));
                    }

                    collection.EndInit();
                    CollectionTempCount = collection.Count;
                    ResetGrid();
                    DataGridCollectionView dataGridCollectionView = new DataGridCollectionView(collection);
                    View.grid.ItemsSource = dataGridCollectionView;
                    HandelBrokerClientColumns();
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        /// <summary>
        /// ItemsSource is cleared first because an ItemsControl rejects Items.Clear while an
        /// ItemsSource is set. Sorting, grouping, columns and detail configurations are also
        /// dropped, so the new source starts from a clean grid.
        /// </summary>
        private void ResetGrid()
        {
            View.grid.ClearValue(ItemsControl.ItemsSourceProperty);
            View.grid.Items.Clear();
            View.grid.Items.SortDescriptions.Clear();
            View.grid.Items.GroupDescriptions.Clear();
            View.grid.Columns.Clear();
            View.grid.DetailConfigurations.Clear();
        }
        /// <summary>
        /// Sets localized column titles, then applies the role layout. Traders get a read-only grid
        /// without the operations and notify-period columns. Brokers get the insertion row and an
        /// operations column. Columns are looked up by field name, so renaming a model property
        /// breaks this lookup.
        /// </summary>
        private void HandelBrokerClientColumns()
        {
            HiddenReadOnlyColumns();
            Column column0 = View.grid.Columns["DocumentType"] as Column;
            column0.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DocumentType");

            Column column1 = View.grid.Columns["DocDescryption"] as Column;
            column1.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DocumentDescription");

            Column column4 = View.grid.Columns["Operations"] as Column;
            column4.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Operations");

            Column column5 = View.grid.Columns["ExpiryNotifyPeriod"] as Column;
            column5.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ExpiryNotifyPeriod");

            Column column3 = View.grid.Columns["ExpiryDate"] as Column;
            column3.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "ExpirationDate");
            
            if (_authorizationService.CurrentUser.LoginType.Equals(UserType.Trader))
            {
                column5.Visible = false;
                column4.Visible = false;
                column3.ReadOnly = true;
                column0.CellContentTemplate = View.FindResource("DocumentTypeDataTemplate") as DataTemplate;
                column0.ReadOnly = true;
                column1.CellContentTemplate = View.FindResource("BrokerViewDocumentTemplate") as DataTemplate;
                column1.ReadOnly = true;
            }
            else if (_authorizationService.CurrentUser.LoginType.Equals(UserType.Broker))
            {
                // FixedHeaders is not cleared by ResetGrid, so the Contains check keeps repeated
                // rebuilds from adding the insertion row twice.
                if (!View.grid.View.FixedHeaders.Contains(View.FindResource("ShowInsertionRow") as DataTemplate))
                {
                    View.grid.View.FixedHeaders.Add(View.FindResource("ShowInsertionRow") as DataTemplate);
                }
                column0.CellContentTemplate = View.FindResource("DocumentTypeDataTemplate") as DataTemplate;

                column4 = View.grid.Columns["Operations"] as Column;
                column4.Width = new ColumnWidth(130);
                column4.CellContentTemplate = View.FindResource("OperationsDataTemplate") as DataTemplate;
            }

            // ValuePath "." uses each lookup item itself as the value, so the document-type cell
            // holds and shows DocumentTypesDomainLookup objects.
            ForeignKeyConfiguration dtForeignKeyConfiguration = new ForeignKeyConfiguration();
            dtForeignKeyConfiguration.ItemsSource = DocumentTypesDomainList;
            dtForeignKeyConfiguration.ValuePath = ".";
            column0.ForeignKeyConfiguration = dtForeignKeyConfiguration;
        }
        /// <summary>
        /// Hides the identifier, file and flag columns that the user must not see, and makes the
        /// upload date and status columns read-only with localized titles.
        /// </summary>
        private void HiddenReadOnlyColumns()
        {
            Column column = View.grid.Columns["DocumentID"] as Column;
            column.Visible = false;

            Column column1 = View.grid.Columns["DocumentSerial"] as Column;
            column1.Visible = false;


            Column column2 = View.grid.Columns["DocumentFile"] as Column;
            column2.Visible = false;

            Column column3 = View.grid.Columns["DocumentFileType"] as Column;
            column3.Visible = false;

            Column column4 = View.grid.Columns["ReadOnly"] as Column;
            column4.Visible = false;

            Column column5 = View.grid.Columns["UploadedDate"] as Column;
            column5.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "UploadedDate");
            column5.ReadOnly = true;

            Column column6 = View.grid.Columns["Status"] as Column;
            column6.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DocumentStatus");
            column6.ReadOnly = true;

        }
        #endregion Method

        #region Mehtod

        /// <summary>
        /// Shows the markets or cash-accounts list of the selected portfolio in a dialog added to
        /// the view's dialog container. The title is the localized label plus the portfolio's ID
        /// and name. Without a selected portfolio nothing opens.
        /// </summary>
        public void OpenDetailsDialog(bool IsMarketsDetails)
        {
            if (SelectedPortfolio != null)
            {
                DetailsDialog TheDeatilDialog = new DetailsDialog(this, IsMarketsDetails);
                if (IsMarketsDetails)
                    TheDeatilDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "markets") + ": " + SelectedPortfolio.IdWithName + ".";
                else
                    TheDeatilDialog.Title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "cashaccounts") + ": " + SelectedPortfolio.IdWithName + ".";

                View.dialogContainer.Children.Add(TheDeatilDialog);
            }
        }

        /// <summary>
        /// Looks the client up in the trading service and selects it, which starts the full
        /// asynchronous load.
        /// </summary>
        public void GetClientID(string ClientID)
        {
            SelectedClient = _tradingService.GetClientData(ClientID);
        }

        /// <summary>
        /// Opens the contact edit popup. On first use the view is built with the current contact
        /// values, its validators are marked valid and its confirmation is wired to
        /// UpdateClientInfo. If a popup already exists, everything is cleared and the method calls
        /// itself; since the clear sets the popup to null, that call takes the creation path, so
        /// each later open starts from fresh controls.
        /// </summary>
        public void UpdateClientDataAsyn()
        {
            if (UpdateClientInfoView == null)
            {
                UpdateClientInfoView = new UpdateClientInfoView(this);
                Email = ClientEmail;
                Mobile = ClientMobile;
                PoBox = ClientPOBox;
                UpdateClientInfoView.EmailValidation.IsValid = true;
                UpdateClientInfoView.MobileValidation.IsValid = true;
                UpdateClientInfoView.DialogResultCreated += UpdateClientInfo;
            }

            if (_updateClientResultWindow == null)
            {
                _updateClientResultWindow = new FoxXPopup((string)CultureManager.GetResourceValueInternal(ResourceName,
                "Edit", new System.Globalization.CultureInfo("ar"), null),
                 (string)CultureManager.GetResourceValueInternal(ResourceName, "Edit", new System.Globalization.CultureInfo("en"), null),
                   new Size(UpdateClientInfoView.Width, UpdateClientInfoView.Height),
                   System.Windows.Controls.Primitives.PlacementMode.Center)
                {
                    FoxXPopupContent = UpdateClientInfoView,
                    PlacementTarget = View
                };

            }
            else
            {
                ClearUpdateClientInfoControls();
                UpdateClientDataAsyn();
                return;
            }
            _updateClientResultWindow.ShowDialog();
        }


        /// <summary>
        /// Resets the edit inputs and drops the edit and result views, popups and cached save
        /// commands. The next EnableSaveButtonUICommand access then registers its binding on the
        /// new view.
        /// </summary>
        public void ClearUpdateClientInfoControls()
        {
            Token = null;
         
            Email = null;
          
            Mobile = null;

            PoBox = null;

            UpdateChannelIsChecked = false;
            
            UpdateContactInfoChecked = false;

            UpdateClientInfoView = null;

            _updateClientResultWindow = null;

            _enableSaveButtonUICommand = null;

            _enableSaveButtonCommand = null;

            UpdateClientInfoDialog = null;

            _updateClientResultDialogWindow = null;
        }

        /// <summary>
        /// Requests the selected document's content. The busy indicator starts before the check,
        /// and the request is skipped while a previous fetch is still running.
        /// </summary>
        public void GetClientDocumentAsyn()
        {
            try
            {
                var getArg = new { DocID = SelectedDocModel.DocumentID, DocSerial = SelectedDocModel.DocumentSerial };
                View.StartBusyTask();

                if (!_getClientDocument.IsBusy)
                    _getClientDocument.RunAsync(this.GetClientDocumentData, getArg, GetClientDocumentDataCompleted);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Applies each row's ReadOnly flag to its realized row and Operations cell. Only items
        /// that currently have a row container are touched, so this is rerun as scrolling brings
        /// other rows into view. Every grid item must be an UploadDocModel.
        /// </summary>
        public void HandelScrollChangedEvent()
        {
            try
            {
                foreach (var item in View.grid.Items)
                {
                    if ((item as UploadDocModel).ReadOnly)
                    {
                        if (View.grid.GetContainerFromItem(item) is DataRow row)
                        {
                            row.Cells["Operations"].IsEnabled = false;
                            row.ReadOnly = true;
                        }
                    }
                    else
                    {
                        if (View.grid.GetContainerFromItem(item) is DataRow row)
                        {
                            row.Cells["Operations"].IsEnabled = true;
                            row.ReadOnly = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Previews the file the user just picked, before it is saved: PNG as an image, anything
        /// else as a PDF. Nothing happens until both content and type are set.
        /// </summary>
        public void ViewFreshDocUploaded()
        {
            if (!string.IsNullOrEmpty(SelectedDocModel.DocumentFile) && !string.IsNullOrEmpty(SelectedDocModel.DocumentFileType))
            {
                if (SelectedDocModel.DocumentFileType.Equals("png", StringComparison.InvariantCultureIgnoreCase))
                {
                    HandleDisplayImage(SelectedDocModel.DocumentFile);
                }
                else
                {
                    HandleDisplayPdf(SelectedDocModel.DocumentFile);
                }
            }
        }

        /// <summary>
        /// Saves a row added through the insertion row. EditOrNewDoc false tells the service to
        /// insert and lets a failed save remove that last row.
        /// </summary>
        public void HandelSaveNewDoc(UploadDocModel uploadDocModel)
        {
            EditOrNewDoc = false;
            CollectionTempCount = collection.Count;
            SelectedDocModel = uploadDocModel;
            SaveNewDocument();
        }

        /// <summary>
        /// A newly chosen file always triggers a save. Without one, the edit is only sent when
        /// CompareEditDoc finds a changed field.
        /// </summary>
        public void HandelSaveEditedDoc()
        {
            if (SelectedDocModel.DocumentFile != null)
            {
                EditOrNewDoc = true;
                SaveNewDocument();
            }
            else
            {
                if (CompareEditDoc())
                {
                    EditOrNewDoc = true;
                    SaveNewDocument();
                }
            }
        }

        /// <summary>
        /// Silently does nothing unless the description is filled, the notify period is at least 1
        /// and the expiry date is today or later. For example, period 0 or yesterday's date sends
        /// no request and starts no busy indicator.
        /// </summary>
        public void SaveNewDocument()
        {
            try
            {
                if (!string.IsNullOrEmpty(SelectedDocModel.DocDescryption))
                {
                    if (!(SelectedDocModel.ExpiryNotifyPeriod < 1))
                    {
                        if (!(SelectedDocModel.ExpiryDate.Date < DateTime.Now.Date))
                        {
                            View.StartBusyTask();
                            if (!_saveDocumentDataWorker.IsBusy)
                                _saveDocumentDataWorker.RunAsync(this.SaveClientDocumentData, null, SaveClientDocumentDataCompleted);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Pushes a Return key-down through WPF input processing, stamped with time 0, on the
        /// keyboard's active source, so it reaches whatever element has focus as if the key had
        /// been pressed.
        /// </summary>
        public void SimulateEnterKey()
        {
            try
            {
                KeyEventArgs argsdown = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Return);
                argsdown.RoutedEvent = Keyboard.KeyDownEvent;
                InputManager.Current.ProcessInput(argsdown);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Same as SimulateEnterKey but with the Escape key.
        /// </summary>
        public void SimulateEscapeKey()
        {
            try
            {
                KeyEventArgs argsdown = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Escape);
                argsdown.RoutedEvent = Keyboard.KeyDownEvent;
                InputManager.Current.ProcessInput(argsdown);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        /// <summary>
        /// Asks the user to confirm leaving insertion mode. The message is wrapped at its length
        /// divided by 1.7, truncated to an integer; an 85-character message gives 50. The answer
        /// goes to HandelConfirmation.
        /// </summary>
        public void FromInsertionToEditModesMessage()
        {
            string header = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "Switch");
            string title = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "SwitchMessage");
            int split = (int)(title.Length / 1.7);
            title = HelperMethods.Wrap(title, split);
            InternalConfirmationDialog swithc = new InternalConfirmationDialog(false, header, View)
            {
                ConfirmationMessage = title,
                WrapMessage = true,
                Height = 125,
                Width = 350
            };
            swithc.DialogResultCreated += HandelConfirmation;
            View.ShowConfirmation(swithc);
        }

        /// <summary>
        /// On confirmation the last row, the one being inserted, becomes the selection and is saved
        /// if it has a file; otherwise the missing-file message removes it. Declining rebuilds the
        /// grid from ClientDocumnets, which discards the unsaved row.
        /// </summary>
        private void HandelConfirmation(object sender, EventArgs e)
        {
            IConfirmationDialog updateConfResult = sender as IConfirmationDialog;
            if (updateConfResult != null)
            {
                if (updateConfResult.Confirmed)
                {
                    SelectedDocModel = collection[collection.Count - 1];

                    if (SelectedDocModel.DocumentFile != null)
                    {
                        SaveNewDocument();
                    }
                    else
                    {
                        FileNotChoosenMessage(true);
                    }
                }
                else BindToBindingListComplete();
            }
        }

        /// <summary>
        /// The flag decides whether the last row, the pending insert, is removed after the message.
        /// </summary>
        public void FileNotChoosenMessage(bool fromEnterKeyNotSaveBtn)
        {

            var displayTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DocNotFound");
            var displayMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "DocNotFoundMessage");
            ShowCustomMessageBox(MessageBoxButton.OK, displayMessage ?? "", displayTitle, displayTitle, "", "");
            if (fromEnterKeyNotSaveBtn)
            {
                collection.RemoveAt(collection.Count - 1);
            }
        }
        /// <summary>
        /// Returns true when the edited row differs from the stored document at the same index in
        /// type, description, notify period or expiry date. It relies on the grid rows being in the
        /// same order as ClientDocumnets, which the rebuild keeps. A period of 30 matches the
        /// stored text "30"; a missing stored date compares as DateTime.MinValue.
        /// </summary>
        public bool CompareEditDoc()
        {
            DateTime oldDocExpDate = ClientDocumnets[SelectedDocModelIndex].ExpirationDate.GetValueOrDefault();
            if (SelectedDocModel.DocumentID.Equals(ClientDocumnets[SelectedDocModelIndex].DocumentID) &&
                SelectedDocModel.DocDescryption.Equals(ClientDocumnets[SelectedDocModelIndex].DocumentDescription) &&
                SelectedDocModel.ExpiryNotifyPeriod.ToString() == ClientDocumnets[SelectedDocModelIndex].ExpiryNotidyPeriod &&
                SelectedDocModel.ExpiryDate.Date == oldDocExpDate)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lets the user pick one PNG or PDF file, with PNG as the first filter. The type is the
        /// extension without its dot, so ".PDF" gives "PDF", and a file with no extension gives an
        /// empty type. The whole file is read into base64 on the selected row and the row is
        /// flagged. Errors are shown in a message box.
        /// </summary>
        public void UploadingDoc()
        {
            if (SelectedDocModelIndex != -1)
            {
                CellFocus();
            }
            try
            {
                var fileDialog = new Microsoft.Win32.OpenFileDialog();
                fileDialog.Filter = "*.png|*.png|*.pdf|*.pdf";
                fileDialog.FilterIndex = 1;
                fileDialog.Multiselect = false;

                var userClickedOK = fileDialog.ShowDialog();

                if (userClickedOK == true)
                {

                    var fileName = fileDialog.FileName;
                    var str = System.IO.Path.GetExtension(fileName);
                    var strTemp = ".";

                    int strIndex = str.IndexOf(strTemp);

                    byte[] fileBytes = System.IO.File.ReadAllBytes(fileName);
                    SelectedDocModel.EditeORCancel = true;
                    SelectedDocModel.DocumentFileType = strIndex < 0 ? str : str.Remove(strIndex, strTemp.Length);
                    SelectedDocModel.DocumentFile = Convert.ToBase64String(fileBytes);
                    
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        #endregion

        #region Properties

        public UpdateClientInfoView UpdateClientInfoView
        {
            get
            {
                return _updateClientInfoView;
            }
            set { _updateClientInfoView = value; }
        }

        public UpdateClientInfoDialog UpdateClientInfoDialog
        {
            get
            {
                return _updateClientInfoDialog;
            }
            set { _updateClientInfoDialog = value; }
        }

        #endregion

        #region IEnableSaveButtonCommandProvider
        private DelegateCommand<object> _enableSaveButtonCommand;
        /// <summary>
        /// Created on first access. Executing it does nothing; its purpose is CanExecute, which
        /// drives the enabled state of the save button.
        /// </summary>
        public ICommand EnableSaveButtonCommand
        {
            get
            {
                return _enableSaveButtonCommand
                    ?? (_enableSaveButtonCommand = new DelegateCommand<object>(
                        this.EnableSaveButtonCommandExecuted,
                        this.CanExecuteEnableSaveButtonCommand));
            }
        }

        private void EnableSaveButtonCommandExecuted(object obj)
        {
        }

        private Boolean CanExecuteEnableSaveButtonCommand(object arg)
        {
            return CanSaveEdit();
        }

        /// <summary>
        /// Decides whether the contact edit can be saved. The token must be set in RSA mode, both
        /// validators must pass and the PO box must not be empty. Then at least one of email,
        /// mobile or PO box must differ from the stored value. For example, unchanged email and
        /// mobile with the PO box changed from 123 to 456 gives true; all unchanged gives false.
        /// Each query also raises four property changes so the indicators refresh.
        /// </summary>
        private bool CanSaveEdit()
        {
            OnPropertyChanged("EmailValidation");
            OnPropertyChanged("MobileValidation");
            OnPropertyChanged("Token");
            OnPropertyChanged("PoBox");

            if (TokenVisibility == Visibility.Visible)
            {
                if (!string.IsNullOrEmpty(Token) && UpdateClientInfoView.EmailValidation.IsValid && UpdateClientInfoView.MobileValidation.IsValid && !string.IsNullOrEmpty(PoBox))
                {
                    if (Email == null || Email.Equals(ClientEmail))
                    {
                        if (Mobile == null || Mobile.Equals(ClientMobile))
                        {
                            return !(PoBox == null || PoBox.Equals(ClientPOBox));
                        }
                        else
                            return true;
                    }
                    else
                        return true;
                }
                else
                    return false;
            }
            else
            {
                if (UpdateClientInfoView.EmailValidation.IsValid && UpdateClientInfoView.MobileValidation.IsValid && !string.IsNullOrEmpty(PoBox))
                {
                    if (Email == null || Email.Equals(ClientEmail))
                    {
                        if (Mobile == null || Mobile.Equals(ClientMobile))
                        {
                            return !(PoBox == null || PoBox.Equals(ClientPOBox));
                        }
                        else
                            return true;
                    }
                    else
                        return true;
                }
                else
                    return false;
            }
        }



        private RoutedCommand _enableSaveButtonUICommand;

        /// <summary>
        /// Created on first access and bound through a CommandBinding on UpdateClientInfoView, so
        /// that view must exist first. The binding forwards both execution and CanExecute to
        /// EnableSaveButtonCommand.
        /// </summary>
        public RoutedCommand EnableSaveButtonUICommand
        {
            get
            {
                if (_enableSaveButtonUICommand == null)
                {
                    RoutedCommand enableSaveButtonUICommand = new RoutedCommand("EnableSaveButtonCommand", typeof(ClientInfoViewModel));
                    CommandBinding commandBinding = new CommandBinding(enableSaveButtonUICommand);
                    commandBinding.CanExecute += CanExecuteEnableSaveButtonUICommand;
                    commandBinding.Executed += EnableSaveButtonUICommandExecuted;
                    UpdateClientInfoView.CommandBindings.Add(commandBinding);
                    return _enableSaveButtonUICommand = enableSaveButtonUICommand;
                }
                else
                {
                    return _enableSaveButtonUICommand;
                }
            }
        }

        /// <summary>
        /// Marks the routed event handled so it does not travel further up the element tree.
        /// </summary>
        private void EnableSaveButtonUICommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EnableSaveButtonCommand.Execute(null);
            e.Handled = true;
        }

        private void CanExecuteEnableSaveButtonUICommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = EnableSaveButtonCommand.CanExecute(null);
            e.Handled = true;
        }

        #endregion
        #region External Services

        /// <summary>
        /// Runs on the audit worker and logs the viewed client's ID under this screen's function
        /// code. Failures, including a missing SelectedClient, are reported instead of ending the
        /// worker.
        /// </summary>
        private void WorkerAuditingDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string criteriaList = "Client ID = " + SelectedClient.ID;

                if (_auditingConnector != null)
                {
                    _auditingConnector.LogSearchCriteria("Client Info Screen", criteriaList, "FOXX30110");
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        private readonly BackgroundWorker _worker_Auditing = new BackgroundWorker { WorkerSupportsCancellation = true };

        #endregion Auditing

        #region Localization

        /// <summary>
        /// Reloads every language-dependent value after a language change: fonts, fields built from
        /// lookups, title and header. The channel combo's ItemsSource is then reset so its items
        /// are shown again in the new language.
        /// </summary>
        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            OnPropertyChanged("SelectedFont");
            OnPropertyChanged("SelectedFontSize");
            RefreshClientInfoModelData();
            OnPropertyChanged("DisplayName");
            GroupHeader = Header;
            try
            {
                // The login and combo index are saved before the reset and restored after it, so
                // the channel detail fields still show the previous selection.
                ChannelLogin tempSelectedLoginID = SelectedLoginID;
                int deliveryChannelIndex = View.cmb_ClientDeliveryChannel.SelectedIndex;
                View.cmb_ClientDeliveryChannel.ItemsSource = null;
                View.cmb_ClientDeliveryChannel.ItemsSource = ClientDeliveryChannels;
                View.cmb_ClientDeliveryChannel.SelectedIndex = deliveryChannelIndex;
                SelectedLoginID = tempSelectedLoginID;
                OnPropertyChanged("DisplayName");
                GroupHeader = Header;
                if (View != null)
                    View.Grid_ClientAccounts.RowAutoFit();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }
        /// <summary>
        /// Uses the selected client's name when there is one, otherwise the loaded model's name,
        /// otherwise only the localized label.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (SelectedClient != null)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "clientinformation") + ": " + SelectedClient.FullName;
                if (ClientInformationModel != null)
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "clientinformation") + ": " + ClientInformationModel.FullName;
                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "clientinformation");
            }
        }
        public override void ViewClosing()
        {
            base.ViewClosing();
        }
        #endregion

        #region saveLoadState

        /// <summary>
        /// Reads the ID from the view's attached metadata and returns null when there is no view or
        /// no metadata.
        /// </summary>
        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    object objViewMetaData = View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
                    if (objViewMetaData != null)
                    {
                        ViewMetaData viewMetaData = objViewMetaData as ViewMetaData;
                        return viewMetaData.ID;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike ViewID this reads View without a null check, and returns an empty string when no
        /// metadata is attached.
        /// </summary>
        public override string GetViewId()
        {
            ViewMetaData objViewMetaData = (ViewMetaData)View.GetValue(ViewsAttachedProperties.ViewMetaDataProperty);
            return objViewMetaData == null ? string.Empty : objViewMetaData.ID;
        }


        /// <summary>
        /// Captures the grid layout, expander states, client, link context and font as a
        /// dictionary. These keys are read back by PopulateStateObject and IsSameState. The font is
        /// stored as its string form. An exception is reported and gives null.
        /// </summary>
        public override Dictionary<string, object> GetStatObject()
        {
            try
            {
                return new Dictionary<string, object>()
                                    { { "gridState", View.Grid_ClientAccounts.SaveXceedGridSettings() },{ "GroupHeaderVisibility", View.Grid_ClientAccounts.GroupByHeaderExpanded },
                                    { "SettingVisibility", View.settings_expander.IsExpanded } ,{ "SelectedClient",SelectedClient }, {"SelectedLinkContext", SelectedLinkContext},
                                    { "SelectedFont", SelectedFont?.ToString() ?? "" }, { "SelectedFontSize", SelectedFontSize}
                                    };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }

        }

        /// <summary>
        /// Restores a saved state. The gridState, GroupHeaderVisibility, SelectedFont and
        /// SelectedFontSize keys are read directly, so a missing one throws and the reported
        /// exception skips the remaining steps. Client and link context are only restored on user
        /// activation, which also notifies the linking manager. A saved font not installed on this
        /// machine resolves to null.
        /// </summary>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    object GridLoadState = stateObjetct["gridState"];
                    View.Grid_ClientAccounts.LoadXceedGridSettings(GridLoadState);

                    if (stateObjetct.ContainsKey("SettingVisibility"))
                        View.settings_expander.IsExpanded = (bool)stateObjetct["SettingVisibility"];
                    bool GroupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                    // The group-by header can only be toggled, so it is toggled only when its
                    // current state differs from the saved one.
                    if (View.Grid_ClientAccounts.GroupByHeaderExpanded != GroupHeaderVisibility)
                    {
                        View.Grid_ClientAccounts.ToggleGroupByHeader();
                    }
                    View.filteringexpander.IsExpanded = GroupHeaderVisibility;
                    if (populateStateMode == PopulateStateMode.UserActivation)
                    {
                        SelectedClient = (Client)stateObjetct["SelectedClient"];
                        SelectedLinkContext = stateObjetct["SelectedLinkContext"] as LinkContext;
                        _linkingmanager.NotifyLinkContextChange(this);
                    }

                    //FontFemily
                    if (!string.IsNullOrEmpty((string)stateObjetct["SelectedFont"]))
                    {
                        SelectedFont = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source == (string)stateObjetct["SelectedFont"]);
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
        ///  overrides the isSameState method to determine whether there are any changes in the current state from the old state
        /// </summary>
        /// <param name="stateObjetct">The old state</param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            // Any exception, such as a missing key, is reported and returns false, which treats
            // the state as changed.
            try
            {
                // Check whether the grid has been changed
                object GridSaveState = View.Grid_ClientAccounts.SaveXceedGridSettings();
                object GridLoadState = stateObjetct["gridState"];
                if (!XceedGridHelper.XceedGridSettingsEquals(GridSaveState, GridLoadState))
                {
                    return false;
                }

                // Check whether Group By Header Visibility has been changed 
                bool OldGroupHeaderVisibility = (bool)stateObjetct["GroupHeaderVisibility"];
                bool CurrentGroupHeaderVisibility = View.Grid_ClientAccounts.GroupByHeaderExpanded;
                if (OldGroupHeaderVisibility != CurrentGroupHeaderVisibility)
                {
                    return false;
                }

                // Check whether Setting Visibility has been changed 
                if (stateObjetct.ContainsKey("SettingVisibility"))
                {
                    bool OldSettingVisibility = (bool)stateObjetct["SettingVisibility"];
                    bool CurrentSettingVisibility = View.settings_expander.IsExpanded;
                    if (OldSettingVisibility != CurrentSettingVisibility)
                    {
                        return false;
                    }
                }


                // Check whether the selected client has been changed 
                Client oldSelectedClient = (Client)stateObjetct["SelectedClient"];
                Client CurrentSelectedClient = SelectedClient;
                // Compared by reference, so a different object for the same client counts as a
                // change.
                if (!ReferenceEquals(oldSelectedClient, CurrentSelectedClient))
                {
                    return false;
                }

                if (!ReferenceEquals(stateObjetct["SelectedLinkContext"] as LinkContext, SelectedLinkContext))
                {
                    return false;
                }

                // A saved font that is not installed on this machine is skipped instead of
                // counting as a difference.
                FontFamily selectedFontSource = Fonts.SystemFontFamilies.SingleOrDefault(f => f.Source.ToString() == (string)stateObjetct["SelectedFont"]);
                if (selectedFontSource != null && !selectedFontSource.Equals(SelectedFont))
                {
                    return false;
                }

                if ((double)stateObjetct["SelectedFontSize"] != SelectedFontSize)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }
        }

        #endregion

        #region Linking

        /// <summary>
        /// Returns the selected client whatever identifier is asked for; Client is the only
        /// identifier this view offers.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            return SelectedClient;
        }

        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return new BindingList<LinkIdentifiers> { LinkIdentifiers.Client };
        }

        /// <summary>
        /// Only a Client sets the selection, and it is marked as coming from linking so it is not
        /// announced back. Other objects are ignored.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
                if (value is Client)
                {
                    SetClientBackingField(value as Client, true);
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's link context, so
        /// linking and saved state see the same value.
        /// </summary>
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
