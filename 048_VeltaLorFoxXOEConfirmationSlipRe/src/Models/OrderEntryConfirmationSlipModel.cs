/*
 * Turns one order and two pre-localized order-state texts into the string fields a confirmation
 * slip report binds to, and gives itself back as a one-row data source. Each order-derived getter
 * returns string.Empty when no order was passed in. Trader and BranchName ignore the order and
 * read the logged-in user from the container-resolved login service. Price and OrderState depend
 * on the current UI language at the moment the report reads them. The view model builds one
 * instance per generation on a worker thread and passes its list property to the report data
 * source.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;

namespace VeltaLor.FoxX.OEConfirmationSlipReportModule.Models
{
    public class OrderEntryConfirmationSlipModel
    {
        /// <summary>
        /// The single order every order-derived getter reads; when it is null those getters return
        /// string.Empty instead of dereferencing it.
        /// </summary>
        private readonly OrderDetails _currentOrder;
        /// <summary>
        /// Caller-supplied state text for the Arabic UI; OrderState returns it only while the UI
        /// language is Arabic.
        /// </summary>
        private readonly string _orderState_ar;
        /// <summary>
        /// Caller-supplied state text for the English UI, chosen by OrderState only after the
        /// Arabic branch fails.
        /// </summary>
        private readonly string _orderState_en;
        /// <summary>
        /// Set only by OrderEntryConfirmationSlipModels, and only while an order exists, so it
        /// stays null for an order-less instance.
        /// </summary>
        private List<OrderEntryConfirmationSlipModel> _OrderEntryConfirmationSlipModels;

        public OrderEntryConfirmationSlipModel(OrderDetails orderDetails, string OrderState_ar, string OrderState_en)
        {
            _currentOrder = orderDetails;
            _orderState_ar = OrderState_ar;
            _orderState_en = OrderState_en;
        }
        public string Trader
        {
            get
            {
                // The service is resolved on every read, so the slip shows whoever is logged in
                // when the report renders, not who was logged in when the model was built.
                var authorizationService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                if (authorizationService == null || authorizationService.CurrentUser == null)
                    return string.Empty;
                return authorizationService.CurrentUser.FullName;
            }
        }

        public string BranchName
        {
            get
            {
                var authorizationService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                // Each link of the user-to-bank chain is checked, so a user without a bank gives
                // an empty branch rather than an exception.
                if (authorizationService == null || authorizationService.CurrentUser == null || authorizationService.CurrentUser.Bank == null)
                    return string.Empty;
                return authorizationService.CurrentUser.Bank.FullName;
            }
        }

        public string SysDate
        {
            get
            {
                // The time part is dropped and the result formatted with the current culture's
                // short date pattern, so this is the print date, not an order date.
                DateTime dt = DateTime.Now;
                dt = dt.Date;
                return dt.ToShortDateString();
            }
        }
        public string OrderNumber
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.OrderNumber;
            }
        }
        public string CashAccNumber
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.CashAccount.ID;
            }
        }
        public string CashAccType
        {
            get
            {
                // Empty also when the cash account carries no account type.
                if (_currentOrder == null || _currentOrder.CashAccount.CashAccountType == null)
                    return string.Empty;
                return _currentOrder.CashAccount.CashAccountType.FullName;
            }
        }
        public string ClientId
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.ClientID;
            }
        }
        public string TimeToInforce
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.TimeToInforce.FullName;
            }
        }
        public string ClientName
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.ClientName;
            }
        }
        public string Portfolio
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.Portfolio.IdWithName;
            }
        }
        public string OrderType
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.OrderType.FullName;
            }
        }

        public string OrderState
        {
            get
            {
                // There is no cross-language fallback: with the Arabic UI active and an empty
                // Arabic text, the result is empty unless IsEnglish also reports true.
                if (_currentOrder != null && InfrastructureFacade.Instance.Localization.IsArabic && !string.IsNullOrEmpty(_orderState_ar))
                    return _orderState_ar;

                else if (_currentOrder != null && InfrastructureFacade.Instance.Localization.IsEnglish && !string.IsNullOrEmpty(_orderState_en))
                    return _orderState_en;
                else
                    return string.Empty;
            }
        }
        public string ProductName
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.Symbol.FullName;
            }
        }
        public string Quantity
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.Quantity.ToString();
            }
        }
        public string Price
        {
            get
            {
                if (_currentOrder != null)
                {
                    // A market order has no price of its own, so the localized "marketprice"
                    // resource text is shown instead, in the ar or en culture that matches the UI.
                    // Any other order type shows its numeric Price formatted with the current
                    // culture.
                    if (_currentOrder.OrderType.IsMarketOrder)
                    {
                        return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        "VeltaLor.FoxX.OrderEntryConfirmationSlipReportModule.Properties.Resources",
                        "marketprice",
                       InfrastructureFacade.Instance.Localization.IsArabic
                            ? System.Globalization.CultureInfo.GetCultureInfo("ar")
                            : System.Globalization.CultureInfo.GetCultureInfo("en"));
                    }
                    else
                        return _currentOrder.Price.ToString();

                }
                else
                    return string.Empty;
            }
        }
        public string ExpiryPeriod
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                // ToString uses the current culture's default date and time format, so the time
                // part is printed too.
                return _currentOrder.ExpiryDate.ToString();
            }
        }
        public string OrderConditions
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.FillTerm.FullName;
            }
        }
        public string TradeAmount
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.TradingAmount.ToString();
            }
        }
        public string Commission
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.FeesAmount.ToString();
            }
        }
        public string OrderAmount
        {
            get
            {
                if (_currentOrder == null)
                    return string.Empty;
                return _currentOrder.OrderAmount.ToString();
            }
        }
        public List<OrderEntryConfirmationSlipModel> OrderEntryConfirmationSlipModels
        {
            // Each read with an order builds a new list whose only element is this instance. A
            // report data source takes a collection, so one order becomes a one-row dataset whose
            // columns are these properties. Without an order this returns null, which the view
            // model treats as nothing to report.
            get
            {
                if (_currentOrder != null)
                    _OrderEntryConfirmationSlipModels = new List<OrderEntryConfirmationSlipModel>
                {
                    this
                };
                return _OrderEntryConfirmationSlipModels;
            }
        }
    }
}
