/*
 * Rounding and exchange-rate settings for one currency, with the buy and sell round types decoded
 * into nullable round-up flags.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    public class TradingPriceConversion
    {
        public int BasicRound { get; set; }

        public int NormalRound { get; set; }

        public int RoundUp { get; set; }

        public int RoundDown { get; set; }

        public decimal ExchangeRate { get; set; }

        public Currency Currency { get; set; }

        public string BuyRoundType { get; set; }

        public string SellRoundType { get; set; }

        public bool? IsBuyRoundUp {
            get {
                // Appending "" turns null into empty text, and ToLower accepts either case: "U"
                // gives true, "d" gives false, and null, empty or any other code gives null.
                if ("u".Equals((this.BuyRoundType + "").ToLower()))
                    // Round up
                    return true;
                else if ("d".Equals((this.BuyRoundType + "").ToLower()))
                    // Round down
                    return false;
                else
                    return null;
            }
        }

        /// <summary>
        /// Decodes SellRoundType by the same rules as IsBuyRoundUp.
        /// </summary>
        public bool? IsSetllRoupUp {
            get {
                if ("u".Equals((this.SellRoundType + "").ToLower()))
                    // Round up
                    return true;
                else if ("d".Equals((this.SellRoundType + "").ToLower()))
                    // Round down
                    return false;
                else
                    return null;
            }
        }
    }
}
