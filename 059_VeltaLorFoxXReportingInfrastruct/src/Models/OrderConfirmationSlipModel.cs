using System;
using System.Globalization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class OrderConfirmationSlipModel
    {
        /// <summary>
        /// PortfolioNumber
        /// </summary>
        public long PortfolioNumber { get; set; }

        /// <summary>
        /// ActiveOrderPrice
        /// </summary>
        public decimal ActiveOrderPrice { get; set; }

        public string ActiveOrderPriceValue
        {
            get
            {
                if (this.ActiveOrderType != null && this.ActiveOrderType.IsMarketOrder)
                {
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        "VeltaLor.FoxX.ReportingInfrastructure.Properties.Resources",
                        "marketprice",
                        InfrastructureFacade.Instance.Localization.IsEnglish ? new CultureInfo("en") : new CultureInfo("ar"),
                        null);

                }
                return ActiveOrderPrice.ToString(Constants.ReportPriceFormat);
            }
        }
        /// <summary>
        /// ActiveOrderQuantity
        /// </summary>
        public long ActiveOrderQuantity { get; set; }

        /// <summary>
        /// ActiveOrderType
        /// </summary>
        public OrderType ActiveOrderType { get; set; }

        /// <summary>
        /// ordertype (String)
        /// if ActiveorderType not null returns its FullName
        /// </summary>
        public string ordertype
        {
            get
            {
                if (ActiveOrderType == null)
                {
                    return "";
                }
                else
                {
                    return ActiveOrderType.FullName;
                }
            }
        }

        /// <summary>
        /// CurrentDay OrderState
        /// </summary>
        public OrderState CurrentDayState { get; set; }

        /// <summary>
        /// CurrentDayState Amount
        /// </summary>
        public decimal toDayStateAmount { get { return CurrentDayState.Amount; } }

        /// <summary>
        /// CurrentDayState Fees
        /// </summary>
        public decimal toDayStateFees { get { return CurrentDayState.Fees; } }

        /// <summary>
        /// CurrentDayState Quantity
        /// </summary>
        public long toDayStateQuantity { get { return CurrentDayState.Quantity; } }


        /// <summary>
        /// CurrentDayState AverageExecutionPrice
        /// </summary>
        public decimal toDayStateAverageExecutionPrice { get { return CurrentDayState.AverageExecutionPrice; } }

      

        /// <summary>
        /// ExpiryDate
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// MarketAccountNumber
        /// </summary>
        public string MarketAccountNumber { get; set; }

        /// <summary>
        /// MarketOrderNumber
        /// </summary>
        public string MarketOrderNumber { get; set; }

        /// <summary>
        /// OrderNumber
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// LookUp OrderStatus
        /// </summary>
        public OrderStatus OrderStatus { get; set; }

        public string orderstatusstring
        {
            get
            {
                if (OrderStatus == null)
                {
                    return string.Empty;
                }
                return OrderStatus.FullName;
            }
        }
        /// <summary>
        /// PreviousDay OrderState
        /// </summary>
        public OrderState PreviousDayState{ get; set; }

        /// <summary>
        /// PreviousDayState Amount
        /// </summary>
        public decimal PreviousDayStateAmount { get { return PreviousDayState.Amount; } }

        /// <summary>
        /// PreviousDayState Fees
        /// </summary>
        public decimal PreviousDayStateFees { get { return PreviousDayState.Fees; } }

        /// <summary>
        /// PreviousDayState Quantity
        /// </summary>
        public long PreviousDayStateQuantity { get { return PreviousDayState.Quantity; } }

        /// <summary>
        /// PreviousDayState AverageExecutionPrice
        /// </summary>
        public decimal PreviousDayStateAverageExecutionPrice { get { return PreviousDayState.AverageExecutionPrice; } }

       
        /// <summary>
        /// symbol
        /// </summary>
        public Symbol Symbol { get; set; }

        /// <summary>
        /// symbol name (String)
        /// if symbol not null returns its FullName
        /// </summary>
        public string symbolName
        {
            get
            {
                if (Symbol == null)
                {
                    return string.Empty;
                }
                return Symbol.FullName;
            }
        }

       

        /// <summary>
        /// RequiredValue
        /// </summary>
        public decimal RequiredValue { get; set; }

        /// <summary>
        /// EnglishRequiredValue
        /// </summary>
        public string EnglishRequiredValue { get; set; }

        /// <summary>
        /// ArabicRequiredValue
        /// </summary>
        public string ArabicRequiredValue { get; set; }

        /// <summary>
        /// TillDay OrderState
        /// </summary>
        public OrderState TillDateState { get; set; }

        /// <summary>
        /// TillDay Amount
        /// </summary>
        public decimal TillDateAmount { get { return TillDateState.Amount; } }

        /// <summary>
        /// TillDay Fees
        /// </summary>
        public decimal TillDateFees { get { return TillDateState.Fees; } }

        /// <summary>
        /// TillDay Quantity
        /// </summary>
        public long TillDateQuantity { get { return TillDateState.Quantity; } }

        /// <summary>
        /// TillDay AverageExecutionPrice
        /// </summary>
        public decimal TillDateAverageExecutionPrice { get { return TillDateState.AverageExecutionPrice; } }

       

        /// <summary>
        /// TransactionDate
        /// </summary>
        public DateTime? TransactionDate { get; set; }
    }
}
