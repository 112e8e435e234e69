using System.Globalization;
using System.Reflection;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using Xunit;

namespace VeltaLor.Tests.Market
{
    public class MarketScreenResourcesTests
    {
        [Fact]
        public void TheMarketScreensReadTheirStringsByResourceNameOnceTheirModulesAreLoaded()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            // As the module catalog loads the modules' assemblies.
            foreach (var module in new[] { "VeltaLor.FoxX.MarketDepthModule", "VeltaLor.FoxX.MarketPerformanceModule", "VeltaLor.FoxX.PricingModule" })
                Assembly.Load(module);
            var localization = InfrastructureFacade.Instance.Localization;

            Assert.Equal("Watch List", localization.GetResourceValue<string>("VeltaLor.FoxX.MarketDepthModule.Properties.Resources", "watchlistnaming"));
            Assert.Equal("Market Depth by Price", localization.GetResourceValue<string>("VeltaLor.ZenroLix.MarketDepthModule.Properties.Resources", "marketdepthbyprice", new CultureInfo("ar"), null));
            Assert.Equal("Indices Performance", localization.GetResourceValue<string>("VeltaLor.FoxX.MarketPerformanceModule.Properties.Resources", "marketperformanceindices", CultureInfo.GetCultureInfo("en")));
            Assert.Equal("Watch List", localization.GetResourceValue<string>("VeltaLor.FoxX.PricingModule.Properties.Resources", "watchlistnaming"));
        }
    }
}
