using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.DataStructures;
using Xunit;

namespace VeltaLor.Tests.Pricing
{
    public class SymbolPriceFeedModelTests
    {
        [Fact]
        public void AnUpdateCopiesItsFieldsAndColoursTheLastPriceByTheNetChangeDirection()
        {
            var model = new SymbolPriceFeedModel { ID = "SYM", MarketID = "M1", LastPrice = 10m, NumberOfTrades = 3 };

            model.UpdateFeedProperties(new SymbolPriceFeedModel { ID = "SYM", MarketID = "M1", LastPrice = 11m, NetChange = 1m, NetChangeDirection = "+", IsSnapShot = true });

            Assert.Equal(11m, model.LastPrice);
            Assert.Equal(3, model.NumberOfTrades);
            Assert.Equal((int)ChangeDirection.UP, model.ColoredLastPrice.ExplicitChangeDirection);

            model.UpdateFeedProperties(new SymbolPriceFeedModel { ID = "SYM", MarketID = "M1", NetChange = -1m, NetChangeDirection = "-", IsSnapShot = true });
            Assert.Equal(11m, model.LastPrice);
            Assert.Equal((int)ChangeDirection.DOWN, model.ColoredLastPrice.ExplicitChangeDirection);
        }

        [Fact]
        public void WithoutTradesOrChangeTheLastPriceStaysNeutral()
        {
            var model = new SymbolPriceFeedModel { ID = "SYM", MarketID = "M1" };
            model.UpdateFeedProperties(new SymbolPriceFeedModel { ID = "SYM", MarketID = "M1", LastPrice = 11m, NetChangeDirection = "+", IsSnapShot = true });
            Assert.Equal((int)ChangeDirection.NEUTRAL, model.ColoredLastPrice.ExplicitChangeDirection);
        }
    }
}
