using System;
using System.Collections.Generic;
using System.ComponentModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.InstititionalTradingInfrastructure.Model;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using Microsoft.Practices.Unity;
using InstititionalTradingInfrastructure.Services;
using System.Windows;

namespace VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model
{
    [Serializable]
    public class Ticket : BaseBusiness
    {
        private const string ResourcesFileName = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";

        protected string _arabicClientName;
        protected string _latinClientName;
        private string _portfolioArabicName;
        private string _portfolioEnglishName;
        protected string _portfolioName_;

        private string _masterTicketNumber;
        private bool _hasSubTickets;
        private bool _isProrated;
        private decimal _totalExecutedValue;

        private Ticket _masterTicket;

        private string _ticketNo;
        private Symbol _symbol;
        private string _clientID;
        private string _portfolioID;
        private Portfolio _portfolio;
        private Client _client;
        private bool _guarantee;
        private bool _exceedTicketQuantity;
        private bool _hasOrders;

        private decimal _executedQtyPerMarket;
        private long _quantity;
        private long _workingQuantity;
        private long _notRoutedQuantity;
        private long _routedQuantity;
        private long _leavesQuantity;
        private long _filledQuantity;
        private long _notWorkingQuantity;
        private long _unassignedQuantity;

        private OrderSide _side;
        private OrderType _defaultOrderType;
        private TicketStatus _ticketStatus;

        private decimal _totalAveragePrice;
        private long _totalExecutedQuantity;
        private long _totalPlacedQuantity;
        private decimal _vwapPriceTicketSummury;

        private decimal _price;
        internal decimal VwapPrice;
        private DateTime _VWAPStartTime;
        private DateTime _VWAPEndTime;

        private string _specialTerms;
        private string _clientRef;

        private DateTime _expiryDate;
        private DateTime _creationDate;

        private Bank _instOwner;
        private PriceType _priceType;

        private BaseModel _broker;
        private string _BrokerID;

        private BaseModel _creator;
        private string _creatorID;

        private decimal _quantityPercentage;
        private decimal _subTargetPerVolume;

        #region Properties

        /// <summary>
        /// Gets the client name.
        /// </summary>
        /// <value>The client name.</value>
        public string ClientName
        {
            get
            {
                return (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en") ? _latinClientName : _arabicClientName;
            }
        }
        /// <summary>
        /// Gets or sets the name of the arabic client.
        /// </summary>
        /// <value>The name of the arabic client.</value>
        public string ArabicClientName
        {
            get
            {
                return _arabicClientName;
            }
            set
            {
                _arabicClientName = value;
                OnPropertyChanged("ArabicClientName");
            }
        }
        /// <summary>
        /// Gets or sets the name of the latin client.
        /// </summary>
        /// <value>The name of the latin client.</value>
        public string LatinClientName
        {
            get
            {
                return _latinClientName;
            }
            set
            {
                _latinClientName = value;
                OnPropertyChanged("LatinClientName");
            }
        }
        /// <summary>
        /// Gets or sets the name of the arabic portfolio.
        /// </summary>
        /// <value>The name of the arabic portfolio.</value>
        public string PortfolioArabicName
        {
            get
            {
                return _portfolioArabicName;
            }
            set
            {
                _portfolioArabicName = value;
                OnPropertyChanged("PortfolioArabicName");
            }
        }
        /// <summary>
        /// Gets or sets the name of the english portfolio.
        /// </summary>
        /// <value>The name of the english portfolio.</value>
        public string PortfolioEnglishName
        {
            get
            {
                return _portfolioEnglishName;
            }
            set
            {
                _portfolioEnglishName = value;
                OnPropertyChanged("PortfolioEnglishName");
            }
        }
        /// <summary>
        /// Gets the name of the portfolio.
        /// </summary>
        /// <value>The name of the portfolio.</value>
        public string PortfolioName
        {
            get
            {
                return (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en") ? _portfolioEnglishName : _portfolioArabicName;
            }
        }

        /// <summary>
        /// Gets the Portfoli identifier with name.
        /// </summary>
        /// <value>The Portfoli identifier with name.</value>
        public string PortfoliIdWithName
        {
            get
            {
                return PortfolioID + (string.IsNullOrEmpty(PortfolioName) ? "" : " - " + PortfolioName);
            }
        }

        /// <summary>
        /// Gets or sets the master ticket number.
        /// Master ticket is who can contain many sub tickets.
        /// </summary>
        /// <value>The master ticket number.</value>
        public string MasterTicketNumber
        {
            get
            {
                return _masterTicketNumber;
            }
            set
            {
                _masterTicketNumber = value;
                OnPropertyChanged("MasterTicketNumber");
                OnPropertyChanged("MasterTicket");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has sub tickets.
        /// </summary>
        /// <value><c>true</c> if this instance has sub tickets; otherwise, <c>false</c>.</value>
        public bool HasSubTickets
        {
            get
            {
                return _hasSubTickets;
            }

            set
            {
                _hasSubTickets = value;
                OnPropertyChanged("HasSubTickets");
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is master ticket.
        /// Master ticket is who can contain many sub tickets.
        /// </summary>
        /// <value><c>true</c> if this instance is master ticket; otherwise, <c>false</c>.</value>
        public bool IsMasterTicket
        {
            get
            {
                return (string.IsNullOrEmpty(MasterTicketNumber));
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is prorated.
        /// </summary>
        /// <value><c>true</c> if this instance is prorated; otherwise, <c>false</c>.</value>
        public bool IsProrated
        {
            get
            {
                return _isProrated;
            }

            set
            {
                _isProrated = value;
                OnPropertyChanged("IsProrated");
            }
        }
        /// <summary>
        /// Gets or sets the total executed value.
        /// </summary>
        /// <value>The total executed value.</value>
        public decimal TotalExecutedValue
        {
            get
            {
                return _totalExecutedValue;
            }

            set
            {
                _totalExecutedValue = value;
                OnPropertyChanged("TotalExecutedValue");
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is a prorated master ticket.
        /// </summary>
        /// <value><c>true</c> if this instance is a prorated master ticket; otherwise, <c>false</c>.</value>
        public bool IsProratedMasterTicket
        {
            get
            {
                return IsMasterTicket && IsProrated && string.IsNullOrEmpty(ClientID) && HasSubTickets;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is stand alone ticket.
        /// </summary>
        /// <value><c>true</c> if this instance is stand alone ticket; otherwise, <c>false</c>.</value>
        public bool IsStandAloneTicket
        {
            get
            {
                return (!IsProratedMasterTicket); // no need to check if it has sub tickets or not
            }
        }

        /// <summary>
        /// Gets the master ticket.
        /// </summary>
        /// <value>The master ticket.</value>
        public Ticket MasterTicket
        {
            get
            {
                if (!IsMasterTicket && MasterTicketNumber != null)
                {
                    _masterTicket = InfrastructureFacade.Instance.Container.Resolve<ITicketsService>().Tickets.Find(t => t.TicketNumber == MasterTicketNumber);
                }
                return _masterTicket;
            }
        }


        /// <summary>
        /// Gets or sets the ticket number.
        /// </summary>
        /// <value>
        /// The ticket number.
        /// </value>
        public string TicketNumber
        {
            get { return _ticketNo; }
            set
            {
                _ticketNo = value;
                OnPropertyChanged("TicketNumber");
            }
        }

        /// <summary>
        /// Gets or sets the sub ticket details.
        /// </summary>
        /// <value>The sub ticket details.</value>
        public BindingList<SubTicketModification> SubTicketDetails { get; set; }

        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>
        /// The symbol.
        /// </value>
        public Symbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        /// <summary>
        /// Gets or sets the client ID.
        /// </summary>
        /// <value>
        /// The client ID.
        /// </value>
        public string ClientID
        {
            get { return _clientID; }
            set
            {
                _clientID = value;
                OnPropertyChanged("ClientID");
            }
        }

        /// <summary>
        /// Gets or sets the portfolio ID.
        /// </summary>
        /// <value>
        /// The portfolio ID.
        /// </value>
        public string PortfolioID
        {
            get { return _portfolioID; }
            set
            {
                _portfolioID = value;
                OnPropertyChanged("PortfolioID");
                OnPropertyChanged("Portfolio");
            }
        }

        /// <summary>
        /// Gets or sets the portfolio.
        /// </summary>
        /// <value>
        /// The portfolio.
        /// </value>
        public Portfolio Portfolio
        {
            get
            {
                long i;
                if (!string.IsNullOrEmpty(ClientID) && !string.IsNullOrEmpty(PortfolioID) && long.TryParse(PortfolioID, out i))
                {
                    return _portfolio;
                }
                return null;
            }
            set
            {
                _portfolio = value;
            }
        }

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>
        /// The client.
        /// </value>
        public Client Client
        {
            get { return _client; }
            set { _client = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [guarantee].
        /// </summary>
        /// <value>
        /// <c>true</c> if [guarantee]; otherwise, <c>false</c>.
        /// </value>
        public bool Guarantee
        {
            get { return _guarantee; }
            set
            {
                _guarantee = value;
                OnPropertyChanged("Guarantee");
            }
        }

        /// <summary>
        /// It is useful to determine if ticket is exceeded ticket qunatity due to markte activity.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [exceed ticket quantity]; otherwise, <c>false</c>.
        /// </value>
        public bool ExceedTicketQuantity
        {
            get { return _exceedTicketQuantity; }
            set
            {
                _exceedTicketQuantity = value;
                OnPropertyChanged("ExceedTicketQuantity");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has orders.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has orders; otherwise, <c>false</c>.
        /// </value>
        public bool HasOrders
        {
            get { return _hasOrders; }
            set
            {
                _hasOrders = value;
                OnPropertyChanged("HasOrders");
            }
        }

        /// <summary>
        /// Gets or sets the executed qty per market.
        /// </summary>
        /// <value>
        /// The executed quantity per market.
        /// </value>
        public decimal ExecutedQtyPerMarket
        {
            get { return _executedQtyPerMarket; }
            set
            {
                _executedQtyPerMarket = value;
                OnPropertyChanged("ExecutedQtyPerMarket");
            }
        }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public long Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }
        /// <summary>
        /// Gets the remaining quantity.
        /// </summary>
        /// <value>
        /// The remaining quantity.
        /// </value>
        public long RemainingQuantity
        {
            get { return (Quantity - (TotalExecutedQuantity)); }
        }

        /// <summary>
        /// Gets or sets the working quantity.
        /// </summary>
        /// <value>
        /// The working quantity.
        /// </value>
        public long WorkingQuantity
        {
            get { return _workingQuantity; }
            set
            {
                _workingQuantity = value;
                OnPropertyChanged("WorkingQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the not routed quantity.
        /// </summary>
        /// <value>
        /// The not routed quantity.
        /// </value>
        public long NotRoutedQuantity
        {
            get { return _notRoutedQuantity; }
            set
            {
                _notRoutedQuantity = value;
                OnPropertyChanged("NotRoutedQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the routed quantity.
        /// </summary>
        /// <value>
        /// The routed quantity.
        /// </value>
        public long RoutedQuantity
        {
            get { return _routedQuantity; }
            set
            {
                _routedQuantity = value;
                OnPropertyChanged("RoutedQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the leaves quantity.
        /// </summary>
        /// <value>
        /// The leaves quantity.
        /// </value>
        public long LeavesQuantity
        {
            get { return _leavesQuantity; }
            set
            {
                _leavesQuantity = value;
                OnPropertyChanged("LeavesQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the filled quantity.
        /// </summary>
        /// <value>
        /// The filled quantity.
        /// </value>
        public long FilledQuantity
        {
            get { return _filledQuantity; }
            set
            {
                _filledQuantity = value;
                OnPropertyChanged("FilledQuantity");
                if (this.PriceType != null && this.PriceType.ID != "1")
                    OnPropertyChanged("AchievedPerVolume");
            }
        }

        /// <summary>
        /// Gets or sets the not working quantity.
        /// </summary>
        /// <value>
        /// The not working quantity.
        /// </value>
        public long NotWorkingQuantity
        {
            get { return _notWorkingQuantity; }
            set
            {
                _notWorkingQuantity = value;
                OnPropertyChanged("NotWorkingQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the unassigned quantity.
        /// </summary>
        /// <value>
        /// The unassigned quantity.
        /// </value>
        public long UnassignedQuantity
        {
            get { return _unassignedQuantity; }
            set
            {
                _unassignedQuantity = value;
                OnPropertyChanged("UnassignedQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the side.
        /// </summary>
        /// <value>
        /// The side.
        /// </value>
        public OrderSide Side
        {
            get { return _side; }
            set
            {
                _side = value;
                OnPropertyChanged("Side");
            }
        }

        /// <summary>
        /// Gets or sets the type of the default order.
        /// </summary>
        /// <value>
        /// The type of the default order.
        /// </value>
        public OrderType DefaultOrderType
        {
            get { return _defaultOrderType; }
            set
            {
                _defaultOrderType = value;
                OnPropertyChanged("DefaultOrderType");
            }
        }

        /// <summary>
        /// Gets or sets the ticket status.
        /// </summary>
        /// <value>
        /// The ticket status.
        /// </value>
        public TicketStatus TicketStatus
        {
            get { return _ticketStatus; }
            set
            {
                _ticketStatus = value;
                OnPropertyChanged("TicketStatus");
                OnPropertyChanged("IsTicketModifiable");
                OnPropertyChanged("IsTicketCancelable");
                OnPropertyChanged("IsTicketClosable");
                OnPropertyChanged("IsTicketDeletable");
                OnPropertyChanged("HasActivateAction");
                OnPropertyChanged("HasSuspendAction");
                OnPropertyChanged("CanViewTicketSummary");
            }
        }

        /// <summary>
        /// Gets or sets the total average price.
        /// </summary>
        /// <value>
        /// The total executed average price.
        /// </value>
        public decimal TotalAveragePrice
        {
            get { return _totalAveragePrice; }
            set
            {
                _totalAveragePrice = value;
                OnPropertyChanged("TotalAveragePrice");
            }
        }

        /// <summary>
        /// Gets or sets the total executed quantity.
        /// </summary>
        /// <value>
        /// The total executed quantity.
        /// </value>
        public long TotalExecutedQuantity
        {
            get { return _totalExecutedQuantity; }
            set
            {
                _totalExecutedQuantity = value;
                OnPropertyChanged("TotalExecutedQuantity");
                OnPropertyChanged("RemainingQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the total placed quantity.
        /// </summary>
        /// <value>
        /// The total placed quantity.
        /// </value>
        public long TotalPlacedQuantity
        {
            get { return _totalPlacedQuantity; }
            set
            {
                _totalPlacedQuantity = value;
                OnPropertyChanged("TotalPlacedQuantity");
            }
        }

        /// <summary>
        /// Gets or sets the VWAP price.
        /// </summary>
        /// <value>The VWAP price.</value>
        public decimal VwapPriceTicketSummury
        {
            get { return _vwapPriceTicketSummury; }
            set
            {
                _vwapPriceTicketSummury = value;
                OnPropertyChanged("VwapPriceTicketSummury");
            }
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        public decimal Price
        {
            get
            {
                if (PriceType != null && PriceType.ID == "1")
                    return VwapPrice;
                return _price;
            }
            set
            {
                _price = value;
                if (PriceType != null && PriceType.ID == "1")
                    VwapPrice = value;
                OnPropertyChanged("Price");
            }
        }

        /// <summary>
        /// Gets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal Amount
        {
            get
            {
                return TotalAveragePrice * FilledQuantity;
            }
        }
        /// <summary>
        /// Gets or sets the total volume traded used for VWAP.
        /// </summary>
        /// <value>The total volume traded used for VWAP.</value>
        public long? TotalVolumeTradedVWAP
        {
            get { return _totalVolumeTradedVWAP; }
            set
            {
                _totalVolumeTradedVWAP = value;
                OnPropertyChanged("TotalVolumeTradedVWAP");
            }
        }


        /// <summary>
        /// Gets or sets the VWAP start time.
        /// </summary>
        /// <value>The VWAP start time.</value>
        public DateTime VWAPStartTime
        {
            get { return _VWAPStartTime; }
            set
            {
                _VWAPStartTime = value;
                OnPropertyChanged("VWAPStartTime");
            }
        }
        /// <summary>
        /// Gets or sets the vWAP end time.
        /// </summary>
        /// <value>The vWAP end time.</value>
        public DateTime VWAPEndTime
        {
            get { return _VWAPEndTime; }
            set
            {
                _VWAPEndTime = value;
                OnPropertyChanged("VWAPEndTime");
            }
        }
        /// <summary>
        /// Gets the vwap visibility.
        /// </summary>
        /// <value>The vwap visibility.</value>
        public Visibility VWAPVisibility
        {
            get
            {
                if (PriceType != null && PriceType.ID == "1")
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Gets the non-vwap visibility.
        /// </summary>
        /// <value>The non-vwap visibility.</value>
        public Visibility NotVWAPVisibility
        {
            get
            {
                if (PriceType != null && PriceType.ID == "1")
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Gets or sets the order special terms.
        /// </summary>
        /// <value>
        /// The order special terms.
        /// </value>
        public string SpecialTerms
        {
            get { return _specialTerms; }
            set
            {
                _specialTerms = value;
                OnPropertyChanged("SpecialTerms");
            }
        }

        /// <summary>
        /// Gets or sets the client reference.
        /// </summary>
        /// <value>
        /// The client reference.
        /// </value>
        public string ClientRef
        {
            get { return _clientRef; }
            set
            {
                _clientRef = value;
                OnPropertyChanged("ClientRef");
            }
        }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>
        /// The expiry date.
        /// </value>
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set
            {
                _expiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }
        }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>
        /// The creation date.
        /// </value>
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set
            {
                _creationDate = value;
                OnPropertyChanged("CreationDate");
                OnPropertyChanged("CreationTime");
            }
        }

        /// <summary>
        /// Gets the creation time.
        /// </summary>
        /// <value>
        /// The creation time.
        /// </value>
        public string CreationTime
        {
            get
            {
                return String.Format("{0:HH:mm:ss}", CreationDate);
            }
        }

        /// <summary>
        /// Gets or sets the instutional owner.
        /// </summary>
        /// <value>
        /// The instutional owner.
        /// </value>
        public Bank InstitutionalOwner
        {
            get { return _instOwner; }
            set
            {
                _instOwner = value;
                OnPropertyChanged("InstitutionalOwner");
            }
        }

        /// <summary>
        /// Gets or sets the type of the price.
        /// </summary>
        /// <value>
        /// The type of the price.
        /// </value>
        public PriceType PriceType
        {
            get { return _priceType; }
            set
            {
                _priceType = value;
                OnPropertyChanged("PriceType");
            }
        }

        /// <summary>
        /// Gets or sets the broker.
        /// </summary>
        /// <value>
        /// The broker.
        /// </value>
        public BaseModel Broker
        {
            get { return _broker; }
            set
            {
                _broker = value;
                OnPropertyChanged("Broker");
            }
        }

        /// <summary>
        /// Gets or sets the broker ID.
        /// </summary>
        /// <value>
        /// The broker ID.
        /// </value>
        public string BrokerID
        {
            get { return _BrokerID; }
            set
            {
                _BrokerID = value;
                OnPropertyChanged("BrokerID");
            }
        }

        /// <summary>
        /// Gets or sets the creator.
        /// </summary>
        /// <value>
        /// The creator.
        /// </value>
        public BaseModel Creator
        {
            get { return _creator; }
            set
            {
                _creator = value;
                OnPropertyChanged("Creator");
            }
        }

        /// <summary>
        /// Gets or sets the creator ID.
        /// </summary>
        /// <value>
        /// The creator ID.
        /// </value>
        public string CreatorID
        {
            get { return _creatorID; }
            set
            {
                _creatorID = value;
                OnPropertyChanged("CreatorID");
            }
        }

        /// <summary>
        /// Gets or sets the percentage of total volume
        /// </summary>
        /// <value>The quantity percentage.</value>
        public decimal QuantityPercentage
        {
            get
            {
                return _quantityPercentage;
            }
            set
            {
                _quantityPercentage = value;
                OnPropertyChanged("QuantityPercentage");
                OnPropertyChanged("SubTargetPerVolume");
            }
        }
        /// <summary>
        /// Gets the Target % of Market Volume
        /// </summary>
        /// <value>The sub target per volume.</value>
        public decimal SubTargetPerVolume
        {
            get
            {
                if (!IsMasterTicket && MasterTicket != null)
                {
                    if (MasterTicket != null && MasterTicket.ExecutedQtyPerMarket <= 0)
                    {
                        _subTargetPerVolume = 0;
                    }
                    else
                    {
                        _subTargetPerVolume = MasterTicket.ExecutedQtyPerMarket * (QuantityPercentage / 100);
                    }
                    return _subTargetPerVolume;
                }
                else
                    return 0.0M;
            }
        }

        /// <summary>
        /// Gets the achieved per volume
        /// </summary>
        /// <value>The achieved per volume.</value>
        public decimal AchievedPerVolume
        {
            get
            {
                decimal _tempMarketVolume = 0.00M;
                if (Symbol != null && Symbol.PriceFeedModel != null)
                {
                    _tempMarketVolume = (this.PriceType != null && this.PriceType.ID == "1") ? (TotalVolumeTradedVWAP.GetValueOrDefault()) : ((decimal)Symbol.PriceFeedModel.TotalVolumeTraded.GetValueOrDefault());
                }
                if (FilledQuantity == 0 || _tempMarketVolume == 0.00M)
                {
                    return Decimal.Zero;
                }
                else
                {
                    return ((decimal)FilledQuantity / _tempMarketVolume) * 100.0M;
                }
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is ticket modifiable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ticket modifiable; otherwise, <c>false</c>.
        /// </value>
        public bool IsTicketModifiable
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID != "7" && TicketStatus.ID != "9")
                {
                    if (Portfolio == null || Portfolio.IsActive)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is ticket cancelable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ticket cancelable; otherwise, <c>false</c>.
        /// </value>
        public bool IsTicketCancelable
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID != "6"
                                                            && TicketStatus.ID != "7"
                                                            && TicketStatus.ID != "8"
                                                            && TicketStatus.ID != "9")
                {
                    if (Portfolio == null || (Portfolio != null && Portfolio.IsActive))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is ticket closable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ticket closable; otherwise, <c>false</c>.
        /// </value>
        public bool IsTicketClosable
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID != "7"
                                         && TicketStatus.ID != "8"
                                         && TicketStatus.ID != "9")
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is ticket deletable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ticket deletable; otherwise, <c>false</c>.
        /// </value>
        public bool IsTicketDeletable
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID != "7"
                                         && TicketStatus.ID != "8"
                                         && TicketStatus.ID != "9"
                                         && HasOrders == false)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is ticket approvable.
        /// </summary>
        /// <value><c>true</c> if this instance is ticket approvable; otherwise, <c>false</c>.</value>
        public bool IsTicketApprovable
        {
            get
            {
                return (TicketStatus != null && TicketStatus.ID == "12");
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is ticket rejectable.
        /// </summary>
        /// <value><c>true</c> if this instance is ticket rejectable; otherwise, <c>false</c>.</value>
        public bool IsTicketRejectable
        {
            get
            {
                return (TicketStatus != null && TicketStatus.ID == "12");
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance can create sub ticket.
        /// </summary>
        /// <value><c>true</c> if this instance can create sub ticket; otherwise, <c>false</c>.</value>
        public bool CanCreateSubTicket
        {
            get
            {
                if (IsMasterTicket && !HasOrders && string.IsNullOrEmpty(ClientID) && TicketStatus != null)
                {
                    if (TicketStatus.ID == "10"
                        || TicketStatus.ID == "1"
                        || TicketStatus.ID == "3"
                        || TicketStatus.ID == "12"
                        || TicketStatus.ID == "2")
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can generate orders.
        /// </summary>
        /// <value><c>true</c> if this instance can generate orders; otherwise, <c>false</c>.</value>
        public bool CanGenerateOrders
        {
            get
            {
                if (!IsMasterTicket || (IsMasterTicket && !HasSubTickets) || IsProratedMasterTicket)
                {
                    if (TicketStatus != null && (TicketStatus.ID == "10" || TicketStatus.ID == "2"))
                    {
                        if (Portfolio == null || (Portfolio != null && Portfolio.IsActive))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can view orders.
        /// </summary>
        /// <value><c>true</c> if this instance can view orders; otherwise, <c>false</c>.</value>
        public bool CanViewOrders
        {
            get
            {
                if (!IsMasterTicket || (IsMasterTicket && !HasSubTickets) || IsProratedMasterTicket)
                {
                    if (TicketStatus != null && TicketStatus.ID != null && (TicketStatus.ID != "9" && TicketStatus.ID != "8" && TicketStatus.ID != "7" && TicketStatus.ID != "3"))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can view ticket summary.
        /// </summary>
        /// <value><c>true</c> if this instance can view ticket summary; otherwise, <c>false</c>.</value>
        public bool CanViewTicketSummary
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID != null && TicketStatus.ID != "1")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance has activate action.
        /// </summary>
        /// <value><c>true</c> if this instance has activate action; otherwise, <c>false</c>.</value>
        public bool HasActivateAction
        {
            get
            {
                if (TicketStatus != null && TicketStatus.ID == "5")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance has suspend action.
        /// </summary>
        /// <value><c>true</c> if this instance has suspend action; otherwise, <c>false</c>.</value>
        public bool HasSuspendAction
        {
            get
            {
                if (TicketStatus != null && (TicketStatus.ID == "10"
                                             || TicketStatus.ID == "2"
                                             || TicketStatus.ID == "3"
                                             || TicketStatus.ID == "1"
                                             || TicketStatus.ID == "12")
                )
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public object Tag { get; set; }

        public override string ID
        {
            get { return TicketNumber; }
        }


        #endregion

        /// <summary>
        /// Refreshes the achieved per volume.
        /// </summary>
        public void RefreshAchievedPerVolume()
        {
            OnPropertyChanged("AchievedPerVolume");
        }

        /// <summary>
        /// Returns a localized description of the ticket.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string text = string.Empty;
            if (!string.IsNullOrEmpty(TicketNumber))
            {
                text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "ticketno") + ": " + TicketNumber + ", \n";
            }
            if (!IsMasterTicket)
            {
                text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "masterticketno") + ": " + MasterTicketNumber + ", \n";
            }
            if (!string.IsNullOrEmpty(ClientID) && !string.IsNullOrEmpty(PortfolioID) && !IsProrated)
            {
                text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "ClientID") + ": " + ClientID + ", " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "Portfolio") + ": " + PortfolioID + ", ";
            }
            if (Symbol != null)
            {
                text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "marketId") + ": " + Symbol.MarketID + ", " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "SymbolID") + ": " + Symbol.ID + ", \n";
            }
            text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "side") + ": " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, Side == OrderSide.Sell ? "sell" : "buy");
            if (DefaultOrderType != null)
            {
                text += ", " + InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "tickettype") + ": " + DefaultOrderType.FullName;
            }
            text += ", ";
            text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "price") + ": " + String.Format(VeltaLor.Infrastructure.Constants.Constants.PriceFormat, Price) + ", ";
            text += InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesFileName, "Quantity") + ": " + Quantity.ToString();
            return text;
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        /// <returns>This object.</returns>
        public Ticket ThisTicket
        {
            get { return this; }
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        /// <returns>This object.</returns>
        public Ticket MarketVolumeTicket
        {
            get { return this; }
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        /// <returns>This object.</returns>
        public Ticket PriceTicket
        {
            get { return this; }
        }

        /// <summary>
        /// Copies the ticket.
        /// </summary>
        /// <param name="ticket">The ticket.</param>
        /// <param name="ticketToUpate">The ticket to upate.</param>
        public static void CopyTicket(Ticket ticket, Ticket ticketToUpate)
        {
            if (ticketToUpate == null || ticket == null)
                return;

            ticketToUpate.ArabicClientName = ticket.ArabicClientName;
            ticketToUpate.ArabicFullName = ticket.ArabicFullName; //Property of Items
            ticketToUpate.ArabicShortName = ticket.ArabicShortName;//Property of Items
            ticketToUpate.Broker = ticket.Broker;
            ticketToUpate.BrokerID = ticket.BrokerID;
            ticketToUpate.ClientID = ticket.ClientID;
            ticketToUpate.ClientRef = ticket.ClientRef;
            ticketToUpate.CreationDate = ticket.CreationDate;
            ticketToUpate.DefaultOrderType = ticket.DefaultOrderType;
            ticketToUpate.EnglishFullName = ticket.EnglishFullName;//Property of Items
            ticketToUpate.EnglishShortName = ticket.EnglishShortName;//Property of Items
            ticketToUpate.ExecutedQtyPerMarket = ticket.ExecutedQtyPerMarket;
            ticketToUpate.ExpiryDate = ticket.ExpiryDate;
            ticketToUpate.FilledQuantity = ticket.FilledQuantity;
            ticketToUpate.Guarantee = ticket.Guarantee;
            ticketToUpate.HasOrders = ticket.HasOrders;
            ticketToUpate.HasSubTickets = ticket.HasSubTickets;
            ticketToUpate.HideID = ticket.HideID;//Property of Items
            ticketToUpate.ID = ticket.ID;
            ticketToUpate.IdCanBeInt = ticket.IdCanBeInt;//Property of Items
            ticketToUpate.InstitutionalOwner = ticket.InstitutionalOwner;
            ticketToUpate.LatinClientName = ticket.LatinClientName;
            ticketToUpate.LeavesQuantity = ticket.LeavesQuantity;
            ticketToUpate.MasterTicketNumber = ticket.MasterTicketNumber;
            ticketToUpate.NotRoutedQuantity = ticket.NotRoutedQuantity;
            ticketToUpate.NotWorkingQuantity = ticket.NotWorkingQuantity;
            ticketToUpate.PortfolioArabicName = ticket.PortfolioArabicName;
            ticketToUpate.PortfolioEnglishName = ticket.PortfolioEnglishName;
            ticketToUpate.PortfolioID = ticket.PortfolioID;
            ticketToUpate.PriceType = ticket.PriceType;
            if (ticketToUpate.PriceType != null && ticketToUpate.PriceType.ID != "1")//refresh will be for all Ammendements  except VWAP
                ticketToUpate.Price = ticket.Price;
            ticketToUpate.Quantity = ticket.Quantity;
            ticketToUpate.QuantityPercentage = ticket.QuantityPercentage;
            ticketToUpate.RoutedQuantity = ticket.RoutedQuantity;
            ticketToUpate.Side = ticket.Side;
            ticketToUpate.SpecialTerms = ticket.SpecialTerms;
            ticketToUpate.Symbol = ticket.Symbol;
            ticketToUpate.Tag = ticket.Tag;//Property of Items
            ticketToUpate.TicketNumber = ticket.TicketNumber;
            ticketToUpate.TicketStatus = ticket.TicketStatus;
            ticketToUpate.TotalAveragePrice = ticket.TotalAveragePrice;
            ticketToUpate.TotalExecutedQuantity = ticket.TotalExecutedQuantity;
            ticketToUpate.TotalPlacedQuantity = ticket.TotalPlacedQuantity;
            ticketToUpate.UnassignedQuantity = ticket.UnassignedQuantity;
            ticketToUpate.WorkingQuantity = ticket.WorkingQuantity;
            ticketToUpate.VWAPStartTime = ticket.VWAPStartTime;
            ticketToUpate.VWAPEndTime = ticket.VWAPEndTime;
            ticketToUpate.Creator = ticket.Creator;
            ticketToUpate.CreatorID = ticket.CreatorID;
            ticketToUpate.IsProrated = ticket.IsProrated;
            ticketToUpate.ExceedTicketQuantity = ticket.ExceedTicketQuantity;
            ticketToUpate.TotalExecutedValue = ticket.TotalExecutedValue;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Ticket()
            {
                MasterTicketNumber = this.MasterTicketNumber,
                TicketNumber = this.TicketNumber,
                Symbol = this.Symbol,
                ClientID = this.ClientID,
                PortfolioID = this.PortfolioID,
                Guarantee = this.Guarantee,
                Quantity = this.Quantity,
                WorkingQuantity = this.WorkingQuantity,
                RoutedQuantity = this.RoutedQuantity,
                NotRoutedQuantity = this.NotRoutedQuantity,
                FilledQuantity = this.FilledQuantity,
                LeavesQuantity = this.LeavesQuantity,
                NotWorkingQuantity = this.NotWorkingQuantity,
                ExecutedQtyPerMarket = this.ExecutedQtyPerMarket,
                TotalExecutedQuantity = this.TotalExecutedQuantity,
                QuantityPercentage = this.QuantityPercentage,
                TotalPlacedQuantity = this.TotalPlacedQuantity,
                Side = this.Side,
                DefaultOrderType = this.DefaultOrderType,
                TicketStatus = this.TicketStatus,
                PriceType = this.PriceType,
                Price = this.Price,
                TotalAveragePrice = this.TotalAveragePrice,
                ExpiryDate = this.ExpiryDate,
                CreationDate = this.CreationDate,
                InstitutionalOwner = this.InstitutionalOwner,
                Broker = this.Broker,
                BrokerID = this.BrokerID,
                ClientRef = this.ClientRef,
                SpecialTerms = this.SpecialTerms,
                VWAPStartTime = this.VWAPStartTime,
                VWAPEndTime = this.VWAPEndTime,
                Creator = this.Creator,
                CreatorID = this.CreatorID,
                HasSubTickets = this.HasSubTickets,
                IsProrated = this.IsProrated,
                ExceedTicketQuantity = this.ExceedTicketQuantity,
                TotalExecutedValue = this.TotalExecutedValue,
            };
        }

        /// <summary>
        /// Copy the values of the master ticket only
        /// </summary>
        public Ticket CopyMasterTicketValues()
        {
            Ticket clonedTicket = new Ticket()
            {
                MasterTicketNumber = this.TicketNumber,
                ClientID = this.ClientID,
                PortfolioID = this.PortfolioID,
                Symbol = this.Symbol,
                Guarantee = this.Guarantee,
                Side = this.Side,
                DefaultOrderType = this.DefaultOrderType,
                PriceType = this.PriceType,
                Price = this.Price,
                ExpiryDate = this.ExpiryDate,
                InstitutionalOwner = this.InstitutionalOwner,
                Broker = this.Broker,
                BrokerID = this.BrokerID,
                Creator = this.Creator,
                CreatorID = this.CreatorID,
                ClientRef = this.ClientRef,
                SpecialTerms = this.SpecialTerms,
                Quantity = this.UnassignedQuantity,
                IsProrated = this.IsProrated,
                ExceedTicketQuantity = this.ExceedTicketQuantity,
                TotalExecutedValue = this.TotalExecutedValue,
            };

            clonedTicket.QuantityPercentage = ((decimal)clonedTicket.Quantity * 100) / clonedTicket.MasterTicket.Quantity;
            return clonedTicket;
        }
        private long? _totalVolumeTradedVWAP = 0;
    }
}
