/*
 * Snaps order prices to a market tick table and converts them with a per-currency exchange rate
 * from the symbol's market. A tick table is a string of "max,min,tick" entries separated by
 * semicolons, with "#" marking an open maximum. GetNextPrice converts the price forward with
 * ConvertPrice, then steps it one tick up or down. It uses ValidatePrice to tell whether the price
 * already sits on a tick, and finally converts the result back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using Xceed.Wpf.DataGrid;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.TradingInfrastructure.Properties;

namespace VeltaLor.FoxX.TradingInfrastructure.Utils
{
    public class OrderEntryUtils
    {
        #region Static Methods

        /// <summary>
        /// Returns true when price sits on a tick of the range that holds it. Whole prices pass at
        /// once, and so does a price that no bounded range holds. Any parse or split failure gives
        /// false after being logged, including a null ticker or an entry with fewer than three
        /// parts.
        /// </summary>
        private static bool ValidatePrice(Symbol symbol, decimal price, string marketPriceTicker, bool isBuy, bool convert = true)
        {
            if (convert)
            {
                price = ConvertPrice(symbol, price, isBuy);
            }
            List<string> mxValue = new List<string>();
            List<string> mnValue = new List<string>();
            List<string> tickValue = new List<string>();

            try
            {
                var priceList = marketPriceTicker.Split(';');
                var decValue = price - (long)price;
                if (decValue == 0)
                {
                    return true;
                }

                foreach (var prices in priceList)
                {
                    if (!string.IsNullOrEmpty(prices))
                    {
                        var mm = prices.Split(',');
                        mxValue.Add(mm[0]);
                        mnValue.Add(mm[1]);
                        tickValue.Add(mm[2]);
                    }
                }

                for (int j = 0; j < tickValue.Count; j++)
                {
                    decimal minvalue;
                    decimal maxvalue;
                    var ticktxt = tickValue[j];
                    decimal totalyValue;
                    decimal tick;
                    // In a bounded range with a decimal tick, the remainder is taken from the
                    // range minimum: for entry "10,5,0.05", price 7.35 gives (7.35-5)%0.05 = 0,
                    // while 7.33 leaves 0.03. With a whole tick, only the fractional part is
                    // tested.
                    if (!"#".Equals(mxValue[j]))
                    {
                        minvalue = decimal.Parse(mnValue[j]);
                        maxvalue = decimal.Parse(mxValue[j]);
                        if (price >= minvalue && price <= maxvalue)
                        {
                            var indexOf = ticktxt.IndexOf(".");

                            if (indexOf != -1)
                            {
                                tick = decimal.Parse(ticktxt);
                                totalyValue = ((price - minvalue) % tick);
                            }
                            else
                            {
                                totalyValue = decValue % decimal.Parse(tickValue[j]);
                            }

                            return (totalyValue == 0);
                        }
                    }
                    else
                    {
                        // An open "#" range is applied without checking the price against its
                        // minimum, so it decides as soon as the loop reaches it. Ticks are scaled
                        // to integers: tick "0.05" gives factor 100, fraction 0.35 becomes 35, and
                        // 35 % 5 = 0.
                        string ticktxtTemp = tickValue[j];
                        int indexOfTemp = ticktxtTemp.IndexOf(".");
                        decimal totalyValueTemp;

                        if (indexOfTemp != -1)
                        {
                            decimal tile = decimal.Parse(ticktxtTemp);
                            int tamanio = ticktxtTemp.Substring(indexOfTemp + 1).Length;
                            decimal exp = (decimal)Math.Pow(10, tamanio);
                            int scaledDecimal = (int)(exp * decValue);
                            int scaledTick = (int)(exp * tile);
                            totalyValueTemp = (scaledDecimal % scaledTick);
                        }
                        else
                        {
                            totalyValueTemp = decValue % decimal.Parse(tickValue[j]);
                        }

                        return (totalyValueTemp == 0);
                    }
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the next price.
        /// </summary>
        /// <param name="currentPrice">The current price.</param>
        /// <param name="tickFormula">The tick formula in this format max,min,tick;...</param>
        /// <param name="increment">if set to <c>true</c> [increment].</param>
        /// <returns></returns>
        public static decimal GetNextPrice(Symbol symbol, decimal currentPrice, string tickFormula, bool increment, bool isBuy)
        {
            // Stepping happens in the table's scale, so the price is converted forward first and
            // every return converts it back.
            currentPrice = ConvertPrice(symbol, currentPrice, isBuy);

            // Replacing "#" with decimal.MaxValue turns an open maximum into a parseable bound,
            // and empty entries from a trailing semicolon are dropped.
            var ranges = tickFormula.Replace("#", decimal.MaxValue.ToString()).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(tick => new
            {
                MaxValue = decimal.Parse(tick.Split(',')[0]),
                MinValue = decimal.Parse(tick.Split(',')[1]),
                TickValue = decimal.Parse(tick.Split(',')[2])
            }).ToArray();

            ranges = increment ? ranges.OrderBy(range => range.MaxValue).ToArray() : ranges.OrderByDescending(range => range.MaxValue).ToArray();

            if (increment)
            {
                for (int i = 0; i < ranges.Count(); i++)
                {
                    var range = ranges[i];

                    // With "5,0,0.01;#,5,0.05", 7.35 is on a tick and becomes 7.40, while 7.33 is
                    // floored to 7.30 and raised to 7.35. A price in a gap below this range jumps
                    // to its minimum.
                    if (currentPrice >= range.MinValue && currentPrice < range.MaxValue)
                    {
                        decimal validPrice = ValidatePrice(symbol, currentPrice, tickFormula, isBuy, false) ? currentPrice + range.TickValue : Math.Floor((currentPrice / range.TickValue)) * range.TickValue + range.TickValue;

                        return ConvertPrice(symbol, validPrice, isBuy, false);
                    }

                    if (currentPrice < range.MinValue)
                    {
                        return ConvertPrice(symbol, range.MinValue, isBuy, false);
                    }
                }
            }
            else
            {
                // Because it starts at the last index of the descending array, this loop also
                // visits ranges from the lowest maximum upward.
                for (int i = ranges.Count() - 1; i >= 0; i--)
                {
                    var range = ranges[i];

                    if (currentPrice > range.MinValue && currentPrice <= range.MaxValue)
                    {
                        // On a tick, the price drops one tick but not below zero; off a tick, it
                        // is floored, so 7.33 becomes 7.30.
                        decimal validPrice = ValidatePrice(symbol, currentPrice, tickFormula, isBuy, false) ? ((currentPrice - range.TickValue) > decimal.Zero ? (currentPrice - range.TickValue) : decimal.Zero) : Math.Floor((currentPrice / range.TickValue)) * range.TickValue;
                        return ConvertPrice(symbol, validPrice, isBuy, false);
                    }

                    // A price in a gap below this range steps to the maximum of the next lower
                    // range; zero is excluded, so it stays zero.
                    if (currentPrice <= range.MinValue && (i + 1) < ranges.Count() && currentPrice != decimal.Zero)
                    {
                        return ConvertPrice(symbol, ranges[i + 1].MaxValue, isBuy, false);
                    }
                }
            }

            // Reached when no range matches, such as a price above every maximum when
            // incrementing.
            return ConvertPrice(symbol, currentPrice, isBuy, false);
        }

        /// <summary>
        /// Forward conversion divides by the exchange rate of the market conversion matching the
        /// symbol's currency, and backward conversion multiplies by it. With no symbol, no
        /// conversions or no match, the price is returned unchanged. The result is first rounded to
        /// BasicRound digits, then to NormalRound digits when the side has no round-up flag.
        /// </summary>
        public static decimal ConvertPrice(Symbol symbol, decimal price, bool isBuy, bool forwardConversion = true)
        {
            if (symbol == null || symbol.Market.TradingPriceConversions == null)
            {
                return price;
            }
            var tradingPriceConversion = symbol.Market.TradingPriceConversions.FirstOrDefault(model => model.Currency.Equals(symbol.Currency));
            if (tradingPriceConversion == null)
            {
                return price;
            }

            var convertedPrice = forwardConversion ? (price / tradingPriceConversion.ExchangeRate) : (price * tradingPriceConversion.ExchangeRate);

            convertedPrice = Math.Round(convertedPrice, tradingPriceConversion.BasicRound);

            if ((isBuy && !tradingPriceConversion.IsBuyRoundUp.HasValue) || (!isBuy && !tradingPriceConversion.IsSetllRoupUp.HasValue))
            {
                return Math.Round(convertedPrice, tradingPriceConversion.NormalRound);
            }

            bool roundUp = (isBuy && tradingPriceConversion.IsBuyRoundUp.GetValueOrDefault()) || (!isBuy && tradingPriceConversion.IsSetllRoupUp.GetValueOrDefault());

            // Exchange the rounding in case of forward conversion
            if (forwardConversion)
            {
                roundUp = !roundUp;
            }

            // Example: forward conversion at rate 2, price 10.03, BasicRound 3, buy set to round
            // up and RoundDown 2. The price becomes 5.015, which scales to 501.5, floors to 501
            // and gives 5.01.
            int rounding = roundUp ? tradingPriceConversion.RoundUp : tradingPriceConversion.RoundDown;
            decimal multiplier = (decimal)Math.Pow(10, rounding);
            convertedPrice = convertedPrice * multiplier;
            return (roundUp ? Math.Ceiling(convertedPrice) : Math.Floor(convertedPrice)) / multiplier;
        }
        #endregion
    }
}
