using System.Linq;
using VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Pricing
{
    public class SymbolInMarketSectorSpecificationTests
    {
        private static Symbol In(string id, string sector, string market)
        {
            return new Symbol { ID = id, Sector = new Sector { ID = sector }, Market = new MarketModel { ID = market } };
        }

        [Fact]
        public void SymbolsAreNarrowedBySectorMarketBothOrNeither()
        {
            var symbols = new[] { In("A", "S1", "M1"), In("B", "S1", "M2"), In("C", "S2", "M2") }.AsQueryable();

            Assert.Equal(new[] { "A", "B" }, new SymbolInMarketSectorSpecification("S1", null).SatisfyingElementsFrom(symbols).Select(s => s.ID));
            Assert.Equal(new[] { "B", "C" }, new SymbolInMarketSectorSpecification(null, "M2").SatisfyingElementsFrom(symbols).Select(s => s.ID));
            Assert.Equal(new[] { "B" }, new SymbolInMarketSectorSpecification("S1", "M2").SatisfyingElementsFrom(symbols).Select(s => s.ID));
            Assert.Equal(3, new SymbolInMarketSectorSpecification(null, null).SatisfyingElementsFrom(symbols).Count());
        }
    }
}
