/*
 * A holding row whose monetary getters multiply the stored raw amounts by ConversionRate at read
 * time, while the setters keep the raw values. Gain and percentage are derived from the converted
 * Value and TotalSymbolCost. For example, raw Value 1000, cost 800 and rate 3.75 read as 3750 and
 * 3000, giving a gain of 750 and 25 percent. The rate cancels out of the percentage.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.ReportingInfrastructure.Models
{
    public class ClientStatementPortfolioHoldingDetailsModel
    {
        #region members
        private decimal _averageSymbolCost;
        private decimal _symbolPrice;
        private decimal _totalSymbolCost;
        private decimal _value;
        #endregion

        #region C'tor
        public ClientStatementPortfolioHoldingDetailsModel()
        {
            // A rate of 1 makes every getter return the raw amount until a rate is assigned.
            ConversionRate = 1;
        }
        #endregion

        public decimal AverageSymbolCost
        {
            get
            {
                return ConversionRate * _averageSymbolCost;
            }
            set
            {
                _averageSymbolCost = value;
            }
        }
        public decimal SymbolPrice
        {
            get
            {
                return ConversionRate * _symbolPrice;
            }
            set
            {
                _symbolPrice = value;
            }
        }
        public decimal TotalSymbolCost
        {
            get
            {
                return ConversionRate * _totalSymbolCost;
            }
            set
            {
                _totalSymbolCost = value;
            }
        }
        public decimal Value
        {
            get
            {
                return ConversionRate * _value;
            }
            set
            {
                _value = value;
            }
        }
        public decimal ConversionRate { get; set; }
        public string CurrencyName
        {
            get
            {
                // Falls back to an empty string when either the symbol or its currency is missing,
                // so bindings never see null.
                if (Symbol == null || Symbol.Currency == null)
                {
                    return string.Empty;
                }
                return Symbol.Currency.ShortName;
            }
        }
        public long SymbolBalance { get; set; }
        public Symbol Symbol { get; set; }
        public string ShortName
        {
            get
            {
                if (Symbol == null)
                {
                    return string.Empty;
                }
                return Symbol.ShortName;
            }
        }
        public decimal UnrealizedGainLoss
        {
            get
            {
                // Both operands are already converted, so the gain is in the converted currency.
                return Value - TotalSymbolCost;
            }
        }
        public decimal UnrealizedGainLossPercentage
        {
            get
            {
                // A cost of zero or less gives 0 instead of dividing by zero or producing a
                // sign-flipped percentage.
                if (TotalSymbolCost > 0)
                {
                    return (Value - TotalSymbolCost) / TotalSymbolCost * 100;
                }
                return 0;
            }
        }

       

    }
}
