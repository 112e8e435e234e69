/*
 * Holds the fields of one order passed to GenerateOrder and renders a subset of them as localized
 * multi-line confirmation text. ToString builds that text section by section, gets each label from
 * the module resource set through RetrieveResourceValue, and writes only the sections whose values
 * are present. Several properties, such as Password, FillTerm, MinQty and SubTicketDetails, are
 * plain data that the text never shows.
 */
using System;
using System.ComponentModel;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;

namespace InstititionalTradingInfrastructure.Model
{
    public class TicketOrder
    {
        /// <summary>
        /// Name of the resource set passed to every localization lookup, so each label in ToString
        /// is resolved from it.
        /// </summary>
        private const string ModuleResx = "VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources";


        public string TicketNumber { get; set; }
        public string Password { get; set; }
        public string AccountNumber { get; set; }
        public string ClientId { get; set; }
        public long OrdersNumber { get; set; }
        public decimal OrderPrice { get; set; }
        public long OrderQty { get; set; }
        public string OrderType { get; set; }
        public string FillTerm { get; set; }
        public long? MinQty { get; set; }
        public long? DiscVolume { get; set; }
        public Boolean AutoSubmit { get; set; }
        public string WaringConfirmationCode { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public decimal? TradingAmount { get; set; }
        public Symbol Symbol { get; set; }
        public Portfolio Portfolio { get; set; }
        public OrderType DefaultOrderType { get; set; }
        public BindingList<SubTicketModification> SubTicketDetails { get; set; }

        /// <summary>
        /// Looks up the string resource for the key in ModuleResx through the infrastructure
        /// facade's localization service, passing null as the third argument.
        /// </summary>
        private string RetrieveResourceValue(string resourcekey)
        {
            return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ModuleResx, resourcekey, null);
        }

        /// <summary>
        /// Output order is a buy or sell heading chosen by DefaultOrderType.IsBuy, then the order
        /// count, quantity and product lines, then price, trade amount, expiry and portfolio, and a
        /// closing period. For example, a market buy with OrdersNumber 2 and OrderQty 1000 produces
        /// the buy label followed by "..", then "NumberOfOrders: 2", "Quantity: 1,000" with
        /// culture-dependent grouping, "price: " with the MarketPrice label, and ".".
        /// </summary>
        public override string ToString()
        {
            string message = string.Empty;
            if (DefaultOrderType != null)
            {
                if (DefaultOrderType.IsBuy)
                {
                    message = RetrieveResourceValue("buy") + "..\n";
                }
                else
                {
                    message = RetrieveResourceValue("sell") + "..\n";
                }
            }

            message = message + RetrieveResourceValue("NumberOfOrders") + ": " + OrdersNumber + "\n";

            // OrderQty is a long, so its text is never empty and the quantity line is always
            // written, even for 0.
            if (!string.IsNullOrEmpty(OrderQty.ToString()))
            {
                message = message + RetrieveResourceValue("Quantity") + ": " + string.Format("{0:n0}", OrderQty) + "\n";
            }

            if (Symbol != null && !string.IsNullOrEmpty(Symbol.FullName))
            {
                message = message + RetrieveResourceValue("product") + ": " + Symbol.FullName + "\n";
            }

            if (DefaultOrderType != null)
            {
                // A nonzero price is formatted with Constants.PriceFormat only for non-market
                // orders. Market orders show the MarketPrice label whatever OrderPrice holds, and
                // a non-market order priced 0 gets no price line.
                if (OrderPrice != 0.0m && !DefaultOrderType.IsMarketOrder)
                {
                    message = message + RetrieveResourceValue("price") + ": " +
                              string.Format(Constants.PriceFormat, OrderPrice);
                }
                else if (DefaultOrderType != null && DefaultOrderType.IsMarketOrder)
                {
                    message = message + RetrieveResourceValue("price") + ": " +
                              RetrieveResourceValue("MarketPrice");
                }
            }

            // The price line ends without a newline, so every later section starts with its own. A
            // null TradingAmount gives empty text and a zero amount fails the inner check, so
            // neither case adds a line.
            if (!string.IsNullOrEmpty(TradingAmount.ToString()))
            {
                if (TradingAmount.GetValueOrDefault() != 0m)
                {
                    message = message + "\n" + RetrieveResourceValue("TradeAmount") + ": " +
                              string.Format(Constants.PriceFormat, TradingAmount);
                }   
            }
                
            if (ExpiryDate.HasValue)
            {
                // The date is formatted with Constants.DateTimeFormat and followed by the
                // dateOrderTime label.
                if (!string.IsNullOrEmpty(ExpiryDate.ToString()))
                {
                    message = message + "\n" + RetrieveResourceValue("ExpiryDate") + ": " +
                              ExpiryDate.Value.ToString(Constants.DateTimeFormat) + " " + RetrieveResourceValue("dateOrderTime");
                }
            }

            if (Portfolio != null)
            {
                message = message + "\n" + RetrieveResourceValue("Portfolio") + ": " + Portfolio.IdWithName;
            }

            // The period is appended in every case, after the last section or after the order
            // count line when nothing else was written.
            message += ".";

            return message;
        }
    }
}
