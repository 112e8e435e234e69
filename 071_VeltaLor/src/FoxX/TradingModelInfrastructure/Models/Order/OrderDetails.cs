/*
 * Holds one trading order as a bindable, serializable model. Every writable property stores into a
 * backing field and raises a change notification, and DisablePropertyChanged can switch all of
 * these notifications off at once. Several read-only properties are computed from others:
 * culture-dependent names, the order time, the WPF visibilities of the modify, cancel, activate
 * and suspend actions, and option data read from Symbol. The OrderDate and OrderStatus setters
 * also raise the names of the values derived from them. ToString builds a localized, multi-line
 * order summary. CopyOrderDetails moves values from one instance to another, and Clone applies it
 * after the base clone, while equality rests solely on the base object hash code.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Models;
using System.Windows;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.Order
{
    /// <summary>
    /// Marks the type for .NET serialization. Fields tagged [NonSerialized] below (fill term, order
    /// type, stop-loss direction and field, time in force) are left out and hold their default
    /// value after deserialization, which is why OrderSideName and ToString check OrderType and
    /// TimeToInforce for null.
    /// </summary>
    [Serializable]
    public class OrderDetails : BaseBusiness
    {
        /// <summary>
        /// Base name of the resource set that RetrieveResourceValue passes to the localization
        /// service; every key looked up in ToString and OrderSideName is resolved against it.
        /// </summary>
        private const string ModuleResx = "VeltaLor.FoxX.TradingModelInfrastructure.Properties.Resources";
        #region Fields

        /// <summary>
        /// Backing fields are protected so derived types can write them directly, but a direct
        /// write skips OnPropertyChanged, so bound views are not told of the change.
        /// </summary>
        protected string _accountArabicNarrative;
        protected string _accountEnglishNarrative;
        protected string _accountNarrative;
        protected string _bankID;
        protected long _executedQuantity;
        protected long _transactionExecutedQuantiy;
        protected long _remainingQuantity;
        protected string _comment;
        protected decimal _executedAmount;
        protected decimal _feesAmount;
        protected decimal? _vatAmount;
        protected string _lastRejectionReason;
        protected decimal _orderAmount;
        protected DateTime? _lastExecutionDate;
        protected DateTime? _orderDate;
        protected string _marketOrderNumber;
        protected OrderStatus _orderStatus;
        protected decimal _tradingAmount;
        protected string _arabicClientName;
        protected string _latinClientName;
        protected string _createdByID;
        protected BaseModel _broker;
        protected TransactionType _transactionType;
        protected string _ticketNumber;
        protected decimal _averageExecutionPrice;
        /// <summary>
        /// These three are private, so derived types reach them only through their properties,
        /// which raise notifications unless DisablePropertyChanged is set.
        /// </summary>
        private string _cashAccountId;
        private OrderOriginatorDomainLookup _orderOriginatorId;
        private bool _checked;

        #endregion Fields

        #region Dto-based Properties

        /// <summary>
        /// Plain auto-property: it raises no change notification and CopyOrderDetails does not copy
        /// it.
        /// </summary>
        public bool IsBasketOrder { get; set; }

        /// <summary>
        /// When true, OnPropertyChanged returns before raising anything, so every setter in this
        /// class still stores its value but bound views see no change.
        /// </summary>
        public bool DisablePropertyChanged { get; set; }

        public string AccountArabicNarrative
        {
            get
            {
                return _accountArabicNarrative;
            }
            set
            {
                _accountArabicNarrative = value;
                OnPropertyChanged("AccountArabicNarrative");
            }
        }

        public string AccountEnglishNarrative
        {
            get
            {
                return _accountEnglishNarrative;
            }
            set
            {
                _accountEnglishNarrative = value;
                OnPropertyChanged("AccountEnglishNarrative");
            }
        }

        /// <summary>
        /// Picks the English narrative only when the current UI culture's two-letter language is
        /// "en"; any other language, for example "fr", falls back to the Arabic narrative. The
        /// narrative setters raise only their own names, not AccountNarrative.
        /// </summary>
        public string AccountNarrative
        {
            get
            {
                if (global::System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
                {
                    return _accountEnglishNarrative;
                }
                return _accountArabicNarrative;
            }
        }

        /// <summary>
        /// Same culture rule as AccountNarrative, choosing between the Latin and Arabic client
        /// names; changing either name raises only that name's notification, not ClientName.
        /// </summary>
        public string ClientName
        {
            get
            {
                if (global::System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
                {
                    return _latinClientName;
                }
                return _arabicClientName;
            }
        }

        public string BankID
        {
            get
            {
                return _bankID;
            }
            set
            {
                _bankID = value;
                OnPropertyChanged("BankID");
            }
        }

        public long ExecutedQuantity
        {
            get
            {
                return _executedQuantity;
            }
            set
            {
                _executedQuantity = value;
                OnPropertyChanged("ExecutedQuantity");
            }
        }

        /// <summary>
        /// Kept apart from ExecutedQuantity and not copied by CopyOrderDetails.
        /// </summary>
        public long TransactionExecutedQuantiy
        {
            get
            {
                return _transactionExecutedQuantiy;
            }
            set
            {
                _transactionExecutedQuantiy = value;
                OnPropertyChanged("TransactionExecutedQuantiy");
            }
        }

        public long RemainingQuantity
        {
            get
            {
                return _remainingQuantity;
            }
            set
            {
                _remainingQuantity = value;
                OnPropertyChanged("RemainingQuantity");
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                OnPropertyChanged("Comment");
            }
        }

        public decimal ExecutedAmount
        {
            get
            {
                return _executedAmount;
            }
            set
            {
                _executedAmount = value;
                OnPropertyChanged("ExecutedAmount");
            }
        }

        public decimal FeesAmount
        {
            get
            {
                return _feesAmount;
            }
            set
            {
                _feesAmount = value;
                OnPropertyChanged("FeesAmount");
            }
        }

        /// <summary>
        /// Nullable, unlike FeesAmount; a null VAT prints as an empty string and ToString then
        /// leaves its line out.
        /// </summary>
        public decimal? VatAmount
        {
            get
            {
                return _vatAmount;
            }
            set
            {
                _vatAmount = value;
                OnPropertyChanged("VatAmount");
            }
        }

        public string LastRejectionReason
        {
            get
            {
                return _lastRejectionReason;
            }
            set
            {
                _lastRejectionReason = value;
                OnPropertyChanged("LastRejectionReason");
            }
        }

        public decimal OrderAmount
        {
            get
            {
                return _orderAmount;
            }
            set
            {
                _orderAmount = value;
                OnPropertyChanged("OrderAmount");
            }
        }

        public DateTime? LastExecutionDate
        {
            get
            {
                return _lastExecutionDate;
            }
            set
            {
                _lastExecutionDate = value;
                OnPropertyChanged("LastExecutionDate");
            }
        }

        public DateTime? OrderDate
        {
            get
            {
                return _orderDate;
            }
            // Also raises OrderTime, because OrderTime has no setter of its own and is derived
            // from this value.
            set
            {
                _orderDate = value;
                OnPropertyChanged("OrderDate");
                OnPropertyChanged("OrderTime");
            }
        }

        /// <summary>
        /// Formats only the time of day of OrderDate in 24-hour form, so five past two in the
        /// afternoon with nine seconds gives 14:05:09. When OrderDate is null, string.Format
        /// renders the null argument as an empty string.
        /// </summary>
        public string OrderTime
        {
            get
            {
                return string.Format("{0:HH:mm:ss}", OrderDate);
            }
        }

        public string MarketOrderNumber
        {
            get
            {
                return _marketOrderNumber;
            }
            set
            {
                _marketOrderNumber = value;
                OnPropertyChanged("MarketOrderNumber");
            }
        }

        /// <summary>
        /// Exposes the type of the OrderStatus property as a value; the other properties ending in
        /// Type below follow the same pattern.
        /// </summary>
        public Type OrderStatusType { get { return typeof(OrderStatus); } }
        public OrderStatus OrderStatus
        {
            get
            {
                return _orderStatus;
            }
            // Besides its own name, the setter raises the four action visibilities, since each of
            // them reads OrderStatus directly or through IsOrderVisible.
            set
            {
                _orderStatus = value;
                OnPropertyChanged("OrderStatus");
                OnPropertyChanged("ModifyVisibility");
                OnPropertyChanged("CancelVisibility");
                OnPropertyChanged("ActivateVisibility");
                OnPropertyChanged("SuspendVisibility");

            }
        }

        public decimal TradingAmount
        {
            get
            {
                return _tradingAmount;
            }
            set
            {
                _tradingAmount = value;
                OnPropertyChanged("TradingAmount");
            }
        }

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

        #region Broker

        public string CreatedByID
        {
            get
            {
                return _createdByID;
            }
            set
            {
                _createdByID = value;
                OnPropertyChanged("CreatedByID");
            }
        }

        /// <summary>
        /// Reports the Broker type, while the Broker property itself is declared as BaseModel.
        /// </summary>
        public Type BrokerType { get { return typeof(Broker); } }
        public BaseModel Broker
        {
            get
            {
                return _broker;
            }
            set
            {
                _broker = value;
                OnPropertyChanged("Broker");
            }
        }

        #endregion Broker

        public Type TransactionTypeType { get { return typeof(TransactionType); } }
        public TransactionType TransactionType
        {
            get
            {
                return _transactionType;
            }
            set
            {
                _transactionType = value;
                OnPropertyChanged("TransactionType");
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification.
        /// </summary>
        public string TransactionStatus { get; set; }

        public string TicketNumber
        {
            get
            {
                return _ticketNumber;
            }
            set
            {
                _ticketNumber = value;
                OnPropertyChanged("TicketNumber");
            }
        }

        public decimal AverageExecutionPrice
        {
            get
            {
                return _averageExecutionPrice;
            }
            set
            {
                _averageExecutionPrice = value;
                OnPropertyChanged("AverageExecutionPrice");
            }
        }

        public string CashAccountId
        {
            get
            {
                return _cashAccountId;
            }
            set
            {
                _cashAccountId = value;
                OnPropertyChanged("CashAccountId");
            }
        }

        public OrderOriginatorDomainLookup OrderOriginatorId
        {
            get
            {
                return _orderOriginatorId;
            }
            set
            {
                _orderOriginatorId = value;
                OnPropertyChanged("OrderOriginatorId");
            }
        }

        #region Visibility properties (GUI specific)

        /// <summary>
        /// Collapsed whenever there is no portfolio or it is inactive, before anything else is
        /// checked. Next, status ID "20" together with a non-empty ticket number forces Visible,
        /// even where IsOrderVisible would give Hidden. Otherwise the result is IsOrderVisible.
        /// Example: an active portfolio, status "20" and ticket "T1" give Visible whatever the
        /// symbol.
        /// </summary>
        public System.Windows.Visibility ModifyVisibility
        {
            get
            {
                if (Portfolio == null || (Portfolio != null && !Portfolio.IsActive))
                {
                    return Visibility.Collapsed;
                }

                if (OrderStatus != null &&
                    "20".Equals(OrderStatus.ID) &&
                    !string.IsNullOrEmpty(TicketNumber))
                {
                    return System.Windows.Visibility.Visible;
                }

                return IsOrderVisible;
            }
        }

        /// <summary>
        /// Uses the same portfolio gate as ModifyVisibility but has no status exception, so it is
        /// Collapsed for a missing or inactive portfolio and otherwise equals IsOrderVisible.
        /// </summary>
        public System.Windows.Visibility CancelVisibility
        {
            get
            {
                if (Portfolio == null || (Portfolio != null && !Portfolio.IsActive))
                {
                    return Visibility.Collapsed;
                }

                return IsOrderVisible;
            }
        }

        /// <summary>
        /// Has no portfolio gate. OrderStatus is dereferenced only after the IsOrderVisible test,
        /// and the &amp;&amp; short-circuit keeps a null status from being read, because
        /// IsOrderVisible returns Hidden whenever OrderStatus is null. Any failed condition yields
        /// Collapsed.
        /// </summary>
        public System.Windows.Visibility ActivateVisibility
        {
            get
            {
                if (IsOrderVisible == System.Windows.Visibility.Visible &&
                    OrderStatus.ActivationState == ActivationAction.Activate &&
                    OrderStatus.ActivationSuspensionEnablement == true)
                {
                    return System.Windows.Visibility.Visible;
                }

                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same test as ActivateVisibility, but for the Suspend state, and the fallback is Hidden
        /// rather than Collapsed. In WPF a Hidden element still reserves its layout space, while a
        /// Collapsed one does not.
        /// </summary>
        public System.Windows.Visibility SuspendVisibility
        {
            get
            {
                if (IsOrderVisible == System.Windows.Visibility.Visible &&
                    OrderStatus.ActivationState == ActivationAction.Suspend &&
                    OrderStatus.ActivationSuspensionEnablement == true)
                {
                    return System.Windows.Visibility.Visible;
                }

                return System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Hidden when there is no symbol, when the symbol is marked deleted, or when no status is
        /// set; otherwise it takes the visibility carried by the status. Each action visibility
        /// above either falls back to this value or requires it to be Visible.
        /// </summary>
        public System.Windows.Visibility IsOrderVisible
        {
            get
            {
                if (Symbol != null)
                {
                    if (Symbol.IsDeleted || OrderStatus == null)
                    {
                        return System.Windows.Visibility.Hidden;
                    }

                    return OrderStatus.IsVisible;
                }
                return System.Windows.Visibility.Hidden;
            }
        }

        #endregion Visibility properties (GUI specific)

        public bool IsChecked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Returns the instance itself, giving bindings a property path to the whole order.
        /// </summary>
        public OrderDetails CurrentOrder
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Any order that is not a buy, including one with no OrderType, is labelled with the
        /// "sell" resource.
        /// </summary>
        public string OrderSideName
        {
            get
            {
                if (OrderType != null && OrderType.IsBuy)
                {
                    return RetrieveResourceValue("buy");
                }
                return RetrieveResourceValue("sell");
            }
        }

        /// <summary>
        /// Builds a localized summary by appending one "label: value" line per populated field in a
        /// fixed order, then ends with a period. Fields that are null, empty or zero are mostly
        /// skipped, as traced at each step below.
        /// </summary>
        public override string ToString()
        {
            string message = string.Empty;
            // The side heading is written only when an order type is set; with none, the text
            // starts with the order number.
            if (OrderType != null)
            {
                if (OrderType.IsBuy)
                {
                    message = RetrieveResourceValue("buy") + "..\n";
                }
                else
                {
                    message = RetrieveResourceValue("sell") + "..\n";
                }
            }

            if (!string.IsNullOrEmpty(OrderNumber))
            {
                message += RetrieveResourceValue("OrderNumber") + ": " + OrderNumber + "\n";
            }
            // A long's ToString is never empty, so this line is always written, even for a
            // quantity of zero. "n0" adds group separators and no decimals, so 1500 becomes
            // "1,500" under a culture that groups with commas.
            if (!string.IsNullOrEmpty(Quantity.ToString()))
            {
                message += RetrieveResourceValue("Quantity") + ": " + string.Format("{0:n0}", Quantity) + "\n";
            }
            if (Symbol != null && !string.IsNullOrEmpty(Symbol.FullName))
            {
                message += RetrieveResourceValue("ID") + ": " + Symbol.FullName + "\n";
            }
            if (OrderType != null && !string.IsNullOrEmpty(OrderType.FullName))
            {
                message += RetrieveResourceValue("OrderType") + ": " + OrderType.FullName + "\n";
            }
            // A null Price prints as an empty string, so the IsNullOrEmpty test filters it before
            // the non-zero test. A non-market order with a price prints it with the shared
            // PriceFormat, and a market order prints the "MarketPrice" text whatever Price holds.
            // A non-market order with a zero or null price gets no price line.
            if (OrderType != null && !string.IsNullOrEmpty(Price.ToString()) && Price != 0.0M && !OrderType.IsMarketOrder)
            {
                message += RetrieveResourceValue("Price") + ": " + string.Format(global::VeltaLor.Infrastructure.Constants.Constants.PriceFormat, Price) + "\n";
            }
            else if (OrderType != null && OrderType.IsMarketOrder)
            {
                message += RetrieveResourceValue("Price") + ": " + RetrieveResourceValue("MarketPrice") + "\n";
            }

            // The trigger price appears only for stop orders and only when it is non-zero.
            if (OrderType != null && !string.IsNullOrEmpty(TriggerPrice.ToString()) && TriggerPrice != 0.0M && OrderType.IsStopOrder)
            {
                message += RetrieveResourceValue("TriggerPrice") + ": " + string.Format(global::VeltaLor.Infrastructure.Constants.Constants.PriceFormat, TriggerPrice) + "\n";
            }
            // TradingAmount uses PriceFormat, while the fees, VAT and order amount below use the
            // decimal's default ToString, which keeps the stored scale: 12.50 prints as "12.50".
            if (!string.IsNullOrEmpty(TradingAmount.ToString()) && TradingAmount != 0.0M)
            {
                message += RetrieveResourceValue("TradingAmount") + ": " + string.Format(global::VeltaLor.Infrastructure.Constants.Constants.PriceFormat, TradingAmount) + "\n";
            }
            if (!string.IsNullOrEmpty(FeesAmount.ToString()) && FeesAmount != 0.0M)
            {
                message += RetrieveResourceValue("Fees") + ": " + FeesAmount.ToString() + "\n";
            }
            // A null VAT prints as empty and is skipped, as is a zero value.
            if (!string.IsNullOrEmpty(VatAmount.ToString()) && VatAmount != 0.0M)
            {
                message += RetrieveResourceValue("vatAmount") + ": " + VatAmount.ToString() + "\n";
            }
            if (!string.IsNullOrEmpty(OrderAmount.ToString()) && OrderAmount != 0.0M)
            {
                message += RetrieveResourceValue("Amount") + ": " + OrderAmount.ToString() + "\n";
            }

            // ExpiryDate is nullable, so this test passes only when it has a value, which the
            // .Value reads below rely on.
            if (!string.IsNullOrEmpty(ExpiryDate.ToString()))
            {
                // Time-in-force ID "9" selects a pattern of day/month/year followed by the 12-hour
                // time and an AM/PM designator; other periods use the shared DateTimeFormat.
                if (TimeToInforce != null && TimeToInforce.ID.Equals("9"))
                {
                    message += RetrieveResourceValue("expirydate") + ": " + ExpiryDate.Value.ToString("dd/MM/yyyy h:mm tt");
                }
                else
                {
                    message += RetrieveResourceValue("expirydate") + ": " + ExpiryDate.Value.ToString(global::VeltaLor.Infrastructure.Constants.Constants.DateTimeFormat);
                }

                // The line break after the expiry is added only with the period name; with no
                // TimeToInforce set, the portfolio text that follows starts on the same line.
                if (TimeToInforce != null)
                {
                    message += " " + TimeToInforce.FullName + "\n";
                }
            }
            // The portfolio line has no trailing newline, so the closing period follows it
            // directly.
            if (Portfolio != null)
            {
                message += RetrieveResourceValue("portfolio") + ": " + Portfolio.IdWithName;
            }
            message = message + ".";

            return message;

        }

        /// <summary>
        /// Looks the key up in the ModuleResx resource set through the shared localization service
        /// on InfrastructureFacade.Instance.
        /// </summary>
        private string RetrieveResourceValue(string resourcekey)
        {
            return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResx, resourcekey, null);
        }

        /// <summary>
        /// Copies from orderDetails into orderToUpdate through the public setters, so each
        /// assignment raises the target's change notifications unless its DisablePropertyChanged is
        /// set. A null on either side makes the call a no-op. Properties not listed, such as
        /// IsBasketOrder, BasketOrderNumber, CashAccountId, OrderOriginatorId,
        /// TransactionExecutedQuantiy, ExecutionType and DisablePropertyChanged, keep the target's
        /// values.
        /// </summary>
        public static void CopyOrderDetails(OrderDetails orderDetails, OrderDetails orderToUpdate)
        {
            if (orderToUpdate == null || orderDetails == null)
            {
                return;
            }

            orderToUpdate.AccountArabicNarrative = orderDetails.AccountArabicNarrative;
            orderToUpdate.AccountEnglishNarrative = orderDetails.AccountEnglishNarrative;
            orderToUpdate.ArabicClientName = orderDetails.ArabicClientName;
            orderToUpdate.ArabicFullName = orderDetails.ArabicFullName;
            orderToUpdate.ArabicShortName = orderDetails.ArabicShortName;
            orderToUpdate.AverageExecutionPrice = orderDetails.AverageExecutionPrice;
            orderToUpdate.BankID = orderDetails.BankID;
            orderToUpdate.Broker = orderDetails.Broker;
            orderToUpdate.BrokerComments = orderDetails.BrokerComments;
            orderToUpdate.CashAccount = orderDetails.CashAccount;
            orderToUpdate.ClientID = orderDetails.ClientID;
            orderToUpdate.Comment = orderDetails.Comment;
            orderToUpdate.ContractNumber = orderDetails.ContractNumber;
            orderToUpdate.CreatedByID = orderDetails.CreatedByID;
            orderToUpdate.Custodian = orderDetails.Custodian;
            orderToUpdate.DiscVolume = orderDetails.DiscVolume;
            orderToUpdate.EnglishFullName = orderDetails.EnglishFullName;
            orderToUpdate.EnglishShortName = orderDetails.EnglishShortName;
            orderToUpdate.ExecutedAmount = orderDetails.ExecutedAmount;
            orderToUpdate.ExecutedQuantity = orderDetails.ExecutedQuantity;
            orderToUpdate.ExpiryDate = orderDetails.ExpiryDate;
            orderToUpdate.OrderStatus = orderDetails.OrderStatus;
            orderToUpdate.FeesAmount = orderDetails.FeesAmount;
            orderToUpdate.VatAmount = orderDetails.VatAmount;
            orderToUpdate.FillTerm = orderDetails.FillTerm;
            orderToUpdate.HideID = orderDetails.HideID;
            // The value read is the source's OrderNumber, through the ID override below. The write
            // goes to the setter inherited from the base property, because this class overrides
            // only the getter, and OrderNumber is copied separately.
            orderToUpdate.ID = orderDetails.ID;
            orderToUpdate.IdCanBeInt = orderDetails.IdCanBeInt;
            orderToUpdate.IsChecked = orderDetails.IsChecked;
            orderToUpdate.LastRejectionReason = orderDetails.LastRejectionReason;
            orderToUpdate.LatinClientName = orderDetails.LatinClientName;
            orderToUpdate.Market = orderDetails.Market;
            orderToUpdate.MarketOrderNumber = orderDetails.MarketOrderNumber;
            orderToUpdate.MinQuantity = orderDetails.MinQuantity;
            orderToUpdate.OrderAmount = orderDetails.OrderAmount;
            orderToUpdate.OrderDate = orderDetails.OrderDate;
            orderToUpdate.OrderNumber = orderDetails.OrderNumber;
            orderToUpdate.OrderType = orderDetails.OrderType;
            orderToUpdate.Portfolio = orderDetails.Portfolio;
            orderToUpdate.Price = orderDetails.Price;
            orderToUpdate.TradingAmount = orderDetails.TradingAmount;
            orderToUpdate.TransactionStatus = orderDetails.TransactionStatus;
            orderToUpdate.TransactionType = orderDetails.TransactionType;
            orderToUpdate.TriggerPrice = orderDetails.TriggerPrice;
            orderToUpdate.Quantity = orderDetails.Quantity;
            orderToUpdate.RemainingQuantity = orderDetails.RemainingQuantity;
            orderToUpdate.SameDayFlag = orderDetails.SameDayFlag;
            orderToUpdate.StopLossDirection = orderDetails.StopLossDirection;
            orderToUpdate.StopLossOrderField = orderDetails.StopLossOrderField;
            orderToUpdate.Suspended = orderDetails.Suspended;
            orderToUpdate.Symbol = orderDetails.Symbol;
            orderToUpdate.TicketNumber = orderDetails.TicketNumber;
            orderToUpdate.TimeToInforce = orderDetails.TimeToInforce;
        }
        #endregion Dto-based Properties

        #region Parent-Child-related Properties

        /// <summary>
        /// Identity as exposed through ID is the order number, so a null OrderNumber gives a null
        /// ID; Equals and GetHashCode do not use it.
        /// </summary>
        public override string ID
        {
            get
            {
                return OrderNumber;
            }
        }

        #region Portfolio

        protected Portfolio _portfolio;
        /// <summary>
        /// Gates ModifyVisibility and CancelVisibility and feeds ToString's last line; its setter
        /// raises only "Portfolio", not the visibilities that read it.
        /// </summary>
        public Portfolio Portfolio
        {
            get
            {
                return _portfolio;
            }
            set
            {
                _portfolio = value;
                OnPropertyChanged("Portfolio");
            }
        }

        #endregion Portfolio

        #region CashAccount

        protected CashAccount _cashAccount;
        public CashAccount CashAccount
        {
            get
            {
                return _cashAccount;
            }
            set
            {
                _cashAccount = value;
                OnPropertyChanged("CashAccount");
            }
        }
        #endregion CashAccount



        #region Client

        protected string _clientID;
        public string ClientID
        {
            get
            {
                return _clientID;
            }
            set
            {
                _clientID = value;
                OnPropertyChanged("ClientID");
            }
        }

        #endregion Client

        #region Custodian

        protected Custodian _custodian;
        public Custodian Custodian
        {
            get
            {
                return _custodian;
            }
            set
            {
                _custodian = value;
                OnPropertyChanged("Custodian");
            }
        }

        #endregion Custodian

        #region DiscVolume

        protected long _discVolume;
        public long DiscVolume
        {
            get
            {
                return _discVolume;
            }
            set
            {
                _discVolume = value;
                OnPropertyChanged("DiscVolume");
            }
        }

        #endregion DiscVolume

        #region ExpiryDate

        protected Nullable<DateTime> _expiryDate;
        public Nullable<DateTime> ExpiryDate
        {
            get
            {
                return _expiryDate;
            }
            set
            {
                _expiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }
        }

        #endregion ExpiryDate

        #region FillTerm

        [NonSerialized]
        protected OrderFillTerm _fillTerm;

        public Type FillTermType { get { return typeof(OrderFillTerm); } }
        public OrderFillTerm FillTerm
        {
            get
            {
                return _fillTerm;
            }
            set
            {
                _fillTerm = value;
                OnPropertyChanged("FillTerm");
            }
        }

        #endregion FillTerm

        #region Market

        protected MarketModel _market;

        public MarketModel Market
        {
            get
            {
                return _market;
            }
            set
            {
                _market = value;
                OnPropertyChanged("Market");

            }
        }

        #endregion Market

        #region MinQuantity

        protected long _minQuantity;
        public long MinQuantity
        {
            get
            {
                return _minQuantity;
            }
            set
            {
                _minQuantity = value;
                OnPropertyChanged("MinQuantity");
            }
        }

        #endregion MinQuantity

        #region ContractNumber

        protected string _contractNumber;
        public string ContractNumber
        {
            get
            {
                return _contractNumber;
            }
            set
            {
                _contractNumber = value;
                OnPropertyChanged("ContractNumber");
            }
        }

        #endregion ContractNumber





        #region OrderType

        /// <summary>
        /// Drives the side, order-type, price and trigger lines in ToString. Because it is
        /// NonSerialized, a deserialized order has no type, so OrderSideName reports sell and
        /// ToString drops all of those lines.
        /// </summary>
        [NonSerialized]
        protected OrderType _orderType;

        public Type OrderTypeType { get { return typeof(OrderType); } }
        public OrderType OrderType
        {
            get
            {
                return _orderType;
            }
            set
            {
                _orderType = value;
                OnPropertyChanged("OrderType");
            }
        }

        #endregion OrderType

        #region Price

        /// <summary>
        /// Nullable: a null price is skipped by ToString and never formatted.
        /// </summary>
        protected decimal? _price;
        public decimal? Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
                OnPropertyChanged("Price");
            }
        }

        #endregion Price

        #region Symbol

        protected Symbol _symbol;
        /// <summary>
        /// Feeds IsOrderVisible and the option-related read-only properties below; its setter
        /// raises only "Symbol", not those dependents.
        /// </summary>
        public Symbol Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        #endregion Symbol




        #region Quantity

        protected long _quantity;
        public long Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        #endregion Quantity

        #region BrokerComments

        protected string _brokerComments;
        public string BrokerComments
        {
            get
            {
                return _brokerComments;
            }
            set
            {
                _brokerComments = value;
                OnPropertyChanged("BrokerComments");
            }
        }

        #endregion BrokerComments

        #region SameDayFlag

        protected bool _sameDayFlag;
        public bool SameDayFlag
        {
            get
            {
                return _sameDayFlag;
            }
            set
            {
                _sameDayFlag = value;
                OnPropertyChanged("SameDayFlag");
            }
        }

        #endregion SameDayFlag

        #region Suspended

        protected bool _suspended;
        public bool Suspended
        {
            get
            {
                return _suspended;
            }
            set
            {
                _suspended = value;
                OnPropertyChanged("Suspended");
            }
        }

        #endregion Suspended

        #region OrderNumber

        /// <summary>
        /// Doubles as ID through the override above; its setter raises only "OrderNumber", not
        /// "ID".
        /// </summary>
        protected string _orderNumber;
        public string OrderNumber
        {
            get
            {
                return _orderNumber;
            }
            set
            {
                _orderNumber = value;
                OnPropertyChanged("OrderNumber");
            }
        }

        #endregion OrderNumber

        #region BasketOrderNumber

        private string _basketOrderNumber;
        public string
            BasketOrderNumber
        {
            get
            {
                return _basketOrderNumber;
            }
            set
            {
                _basketOrderNumber = value;
                OnPropertyChanged("BasketOrderNumber");
            }
        }
        #endregion BasketOrderNumber

        #region TriggerPrice

        /// <summary>
        /// Not nullable, so ToString treats a zero trigger price as absent.
        /// </summary>
        private decimal _triggerPrice;
        public decimal TriggerPrice
        {
            get
            {
                return _triggerPrice;
            }
            set
            {
                _triggerPrice = value;
                OnPropertyChanged("TriggerPrice");
            }
        }

        #endregion TriggerPrice

        #region StopLossDirection

        [NonSerialized]
        protected StopLossDirection _stopLossDirection;

        public Type StopLossDirectionType { get { return typeof(StopLossDirection); } }
        public StopLossDirection StopLossDirection
        {
            get
            {
                return _stopLossDirection;
            }
            set
            {
                _stopLossDirection = value;
                OnPropertyChanged("StopLossDirection");
            }
        }

        #endregion StopLossDirection

        #region StopLossOrderField

        [NonSerialized]
        protected StopLossOrderField _stopLossOrderField;

        public Type StopLossOrderFieldType { get { return typeof(StopLossOrderField); } }
        public StopLossOrderField StopLossOrderField
        {
            get
            {
                return _stopLossOrderField;
            }
            set
            {
                _stopLossOrderField = value;
                OnPropertyChanged("StopLossOrderField");
            }
        }

        #endregion StopLossOrderField

        #region TimeToInforce

        /// <summary>
        /// Its ID selects the expiry date format in ToString, and its FullName is printed after the
        /// expiry date.
        /// </summary>
        [NonSerialized]
        protected OrderPeriod _timeToInforce;

        public Type OrderPeriodType { get { return typeof(OrderPeriod); } }
        public OrderPeriod TimeToInforce
        {
            get
            {
                return _timeToInforce;
            }
            set
            {
                _timeToInforce = value;
                OnPropertyChanged("TimeToInforce");
            }
        }

        #endregion TimeToInforce


        #region OptionType


        /// <summary>
        /// This and the next three properties read through Symbol and return null when there is no
        /// symbol. They raise no notifications of their own and are re-read only when a binding
        /// asks again.
        /// </summary>
        public string OptionType { get { return Symbol == null ? null : Symbol.OptionType; } }

        #endregion OptionType


        #region StrikePrice


        public decimal? StrikePrice { get { return Symbol == null ? null : Symbol.StrikePrice; } }

        #endregion StrikePrice


        #region UnderlyingAsset
        public string UnderlyingAsset { get { return Symbol == null ? null : Symbol.UnderlyingAsset; } }

        #endregion UnderlyingAsset

        /// <summary>
        /// Plain auto-property with no notification; CopyOrderDetails does not copy it.
        /// </summary>
        public string ExecutionType { get; set; }

        #region MaturityDate

        /// <summary>
        /// Returns the symbol's ExpirationDate, not this order's own ExpiryDate.
        /// </summary>
        public DateTime? MaturityDate { get { return Symbol == null ? null : Symbol.ExpirationDate; } }

        #endregion MaturityDate
        #endregion Parent-Child-related Properties

        #region Infrastructure Methods

        /// <summary>
        /// Every setter in this class routes here. When DisablePropertyChanged is true the name is
        /// dropped without being stored, so clearing the flag later does not replay the missed
        /// changes.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (DisablePropertyChanged)
            {
                return;
            }
            base.OnPropertyChanged(propertyName);
        }
        #region GetHashCode

        /// <summary>
        /// The hash comes from the base's ObjectHashCode rather than from any field read in this
        /// class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.ObjectHashCode;
        }

        #endregion GetHashCode

        #region Equals

        /// <summary>
        /// Two instances count as equal when the other object is an OrderDetails, or a derived
        /// type, with the same hash code; no property values are compared. Null or any other type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is OrderDetails) &&
                GetHashCode() == (obj as OrderDetails).GetHashCode();
        }

        #endregion Equals

        #region Clone

        /// <summary>
        /// Starts from the base clone cast to OrderDetails, then overwrites its values with
        /// CopyOrderDetails under that method's rules. If the base clone is not an OrderDetails,
        /// the as-cast yields null, CopyOrderDetails returns at once, and Clone returns null.
        /// </summary>
        public override object Clone()
        {
            OrderDetails clone = base.Clone() as OrderDetails;
            CopyOrderDetails(this, clone);

            return clone;
        }

        #endregion Clone

        #endregion Infrastructure Methods
    }
}
