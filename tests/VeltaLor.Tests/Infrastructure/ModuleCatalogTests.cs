using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class ModuleCatalogTests
    {
        public ModuleCatalogTests()
        {
            InfrastructureFacade.Instance.Splash = new TestSplash();
            // As at start-up: no connection state yet, so the catalog reports its module count to the splash.
            InfrastructureFacade.Instance.Container = new Microsoft.Practices.Unity.UnityContainer();
        }

        [Fact]
        public void EveryModuleTheShellShipsIsFoundAndItsDependenciesResolve()
        {
            // The shell's build lays the module assemblies in Modules/ beside VeltaLor.Shell.exe.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "082_VeltaLorShell")))
                dir = dir.Parent;
            var folder = Path.Combine(dir.FullName, "082_VeltaLorShell", "bin", "Debug", "Modules");

            var modules = new InnerModuleInfoLoader().GetModuleInfos(folder);
            var catalog = new FoxModuleCatalog();
            foreach (var module in modules)
                catalog.AddModule(module);
            catalog.Validate();

            foreach (var name in new[] { "VeltaLor.FoxX.OrderEntryModule", "VeltaLor.FoxX.PricingModule", "VeltaLor.FoxX.TradingModule",
                                         "VeltaLor.FoxX.InstitutionalTradingModule", "VeltaLor.FoxX.MaintainOrderModule", "VeltaLor.FoxX.OrdersBasketModule", "VeltaLor.LayoutManagerModule" })
                Assert.Contains(modules, m => m.ModuleName == name);
        }

        [Fact]
        public void ValidateRejectsCyclesAndMissingModulesAndAcceptsAnOrderedGraph()
        {
            var good = new FoxModuleCatalog();
            good.AddModule(new ModuleInfo("A", typeof(object).AssemblyQualifiedName, "B"));
            good.AddModule(new ModuleInfo("B", typeof(object).AssemblyQualifiedName));
            var splash = new TestSplash();
            InfrastructureFacade.Instance.Splash = splash;
            good.Validate();
            Assert.Equal(2, splash.ProgressMax);

            var cycle = new FoxModuleCatalog();
            cycle.AddModule(new ModuleInfo("A", typeof(object).AssemblyQualifiedName, "B"));
            cycle.AddModule(new ModuleInfo("B", typeof(object).AssemblyQualifiedName, "A"));
            Assert.ThrowsAny<Exception>(() => cycle.Validate());

            var missing = new FoxModuleCatalog();
            missing.AddModule(new ModuleInfo("A", typeof(object).AssemblyQualifiedName, "NoSuchModule"));
            Assert.ThrowsAny<ModularityException>(() => missing.Validate());
        }
    }
}
