using System.ComponentModel;
using System.Linq;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;

namespace VeltaLor.Tests.Lookups
{
    public class LookupsServiceTests
    {
        [Fact]
        public void LookupsAreKeptByTypeAndMarketWithTheSharedListAsFallback()
        {
            var service = new TradingLookupsService(null, null);
            service.AddLookup<Currency>(new BindingList<BaseLookup> { new Currency { ID = "1" }, new Currency { ID = "2" } });
            service.AddLookup<Currency>(new BindingList<BaseLookup> { new Currency { ID = "3" } }, "M1");

            Assert.Equal(new[] { "3" }, service.GetLookup<Currency>("M1").Select(c => c.ID));
            Assert.Equal(new[] { "1", "2" }, service.GetLookup<Currency>("M2").Select(c => c.ID));
            Assert.Empty(service.GetLookup<Bank>());

            var withAll = service.GetLookupWithAllOption<Currency>("M2", item => ((BaseLookup)item).ID != "2");
            Assert.Equal(new[] { null, "1" }, withAll.Select(c => c.ID));
        }
    }
}
