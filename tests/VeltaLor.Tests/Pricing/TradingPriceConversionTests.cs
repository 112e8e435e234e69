using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingInfrastructure.Utils;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Pricing
{
    public class TradingPriceConversionTests
    {
        private static Symbol Quoted(string buyRound, string sellRound)
        {
            var dollar = new Currency { ID = "840" };
            var market = new MarketModel
            {
                ID = "M1",
                TradingPriceConversions = new List<TradingPriceConversion>
                {
                    new TradingPriceConversion { Currency = dollar, ExchangeRate = 4m, BasicRound = 6, NormalRound = 2, RoundUp = 2, RoundDown = 2, BuyRoundType = buyRound, SellRoundType = sellRound }
                }
            };
            return new Symbol { ID = "SYM", Currency = dollar, Market = market };
        }

        [Fact]
        public void APriceIsConvertedAtTheMarketRateAndRoundedBySide()
        {
            var symbol = Quoted("u", "d");

            Assert.Equal(10.01m, OrderEntryUtils.ConvertPrice(symbol, 2.50125m, true, false));
            Assert.Equal(10.00m, OrderEntryUtils.ConvertPrice(symbol, 2.50125m, false, false));
            // The forward conversion swaps the rounding of each side.
            Assert.Equal(2.50m, OrderEntryUtils.ConvertPrice(symbol, 10.001m, true));
            Assert.Equal(2.51m, OrderEntryUtils.ConvertPrice(symbol, 10.001m, false));
        }

        [Fact]
        public void WithoutARoundingTypeThePriceIsRoundedNormallyAndWithoutAConversionItStays()
        {
            Assert.Equal(10.01m, OrderEntryUtils.ConvertPrice(Quoted(null, null), 2.5024m, true, false));
            Assert.Equal(7.5m, OrderEntryUtils.ConvertPrice(null, 7.5m, true));
        }
    }
}
