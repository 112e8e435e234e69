using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.WatchListPersistenceInfrastructure.Interfaces;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.PricingModule.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConditionBuilding;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.Tests.Trading;
using Xunit;
using Expression = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Expression;

namespace VeltaLor.Tests.WatchLists
{
    public class WatchListConditionHandlerTests
    {
        private static readonly MarketModel Market = new MarketModel { ID = "M" };
        private readonly UnityContainer _container = new UnityContainer();

        public WatchListConditionHandlerTests()
        {
            _container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = _container;
        }

        private static Expression LastPriceAbove10()
        {
            return new Expression { OperandType = new OperandType { Operand = Operand.Off }, Field = new SymbolPriceFeedModelField { ID = "LastPrice" }, OperatorType = new OperatorType { Operator = Operator.GreaterThan }, WatchedValue = "10" };
        }

        private static Symbol Quote(string id, decimal last)
        {
            return new Symbol { ID = id, Market = Market, PriceFeedModel = new SymbolPriceFeedModel { ID = id, LastPrice = last } };
        }

        [Fact]
        public void ThePricesThatChangeMoveTheirSymbolsInAndOutOfTheWatchList()
        {
            // What the shell holds before the pricing module starts; nobody is logged in.
            _container.RegisterInstance<IEventAggregator>(new EventAggregator());
            _container.RegisterInstance<ILogInStateManagerService>(new ReLogInRecorder());
            _container.RegisterInstance<IWatchListPersistenceService>(new FoxX.WatchListPersistenceService.Service.WatchListPersistenceService(null));
            _container.RegisterType<IWatchListService, WatchListService>(new ContainerControlledLifetimeManager());
            var service = _container.Resolve<IWatchListService>();
            var a = Quote("A", 12m);
            var b = Quote("B", 8m);
            var handler = service.GetTempWatchList("Temp");
            handler.UpdateWatchList(new WatchListItem { Name = "Temp", ListSource = WatchListSource.Selection, SourceSymbols = new BindingList<Symbol> { a, b }, ExpressionList = new BindingList<Expression> { LastPriceAbove10() } });
            Assert.Equal(new[] { "A" }, handler.FilteredSymbols.Select(s => s.ID));

            // The login handler hooks the service to every feed symbol's prices; it names a WPF view, so it is hooked here as it does.
            var onPrice = (PropertyChangedEventHandler)Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), service,
                typeof(WatchListService).GetMethod("Symbol_PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic));
            a.PriceFeedModel.PropertyChanged += onPrice;
            b.PriceFeedModel.PropertyChanged += onPrice;
            a.PriceFeedModel.LastPrice = 5m;
            b.PriceFeedModel.LastPrice = 15m;

            for (int i = 0; i < 50 && handler.FilteredSymbols.FirstOrDefault()?.ID != "B"; i++)
                Thread.Sleep(100);
            Assert.Equal(new[] { "B" }, handler.FilteredSymbols.Select(s => s.ID));
        }

        [Fact]
        public void AFilterOnAnIndexWithoutSymbolsLeavesTheWatchListEmpty()
        {
            var handler = new WatchListConditionHandler(new WatchListItem { ListSource = WatchListSource.DataBase, Index = new Index { ID = "I1", Symbols = new BindingList<Symbol>() }, SourceSymbols = new BindingList<Symbol> { Quote("A", 12m) } });

            Assert.Empty(handler.FilteredSymbols);
        }
    }
}
