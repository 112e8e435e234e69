using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ConditionBuilding;
using VeltaLor.Infrastructure.Localization;
using Xunit;
using Expression = VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding.Expression;

namespace VeltaLor.Tests.Pricing
{
    public class ConditionManagerTests
    {
        private readonly SymbolPriceFeedModelField LastPrice;
        private readonly SymbolPriceFeedModelField NetChange;

        public ConditionManagerTests()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            LastPrice = new SymbolPriceFeedModelField { ID = "LastPrice" };
            NetChange = new SymbolPriceFeedModelField { ID = "NetChange" };
        }

        private static Symbol Quote(string id, decimal last, decimal change)
        {
            return new Symbol { ID = id, PriceFeedModel = new SymbolPriceFeedModel { ID = id, LastPrice = last, NetChange = change } };
        }

        private static Expression Row(OperandType operand, SymbolPriceFeedModelField field, Operator op, string value)
        {
            return new Expression { OperandType = operand, Field = field, OperatorType = new OperatorType { Operator = op }, WatchedValue = value };
        }

        [Fact]
        public void OnlyTheSymbolsThatMeetEveryRowAreMarked()
        {
            var symbols = new BindingList<Symbol> { Quote("A", 12m, 1m), Quote("B", 12m, -1m), Quote("C", 8m, 2m) };
            var condition = new Condition
            {
                ExpressionList = new BindingList<Expression>
                {
                    Row(null, LastPrice, Operator.GreaterThan, "10"),
                    Row(new OperandType { Operand = Operand.And }, NetChange, Operator.GreaterThanOrEqual, "0")
                }
            };

            var met = new ConditionManager<Symbol>(symbols, condition).GetResults();

            Assert.Equal(new[] { "A" }, met.Select(s => s.ID));
        }

        [Fact]
        public void ARowLeftEmptyBeforeAValidRowIsSkipped()
        {
            var symbols = new BindingList<Symbol> { Quote("A", 12m, 1m), Quote("B", 8m, 2m) };
            var condition = new Condition
            {
                ExpressionList = new BindingList<Expression>
                {
                    Row(null, NetChange, Operator.GreaterThanOrEqual, ""),
                    Row(new OperandType { Operand = Operand.And }, LastPrice, Operator.GreaterThan, "10")
                }
            };

            var met = new ConditionManager<Symbol>(symbols, condition).GetResults();
            Assert.Equal(new[] { "A" }, met.Select(s => s.ID));
        }

        [Fact]
        public void AFirstRowMayNotStartWithAnOperandAndEveryRowNeedsItsField()
        {
            var first = Row(null, LastPrice, Operator.Equal, "1");
            var second = Row(new OperandType { Operand = Operand.Or }, null, Operator.Equal, "1");
            var manager = new ConditionManager<Symbol>(new BindingList<Symbol>(), new Condition { ExpressionList = new BindingList<Expression> { first, second } });
            string[] errors;

            Assert.True(manager.ValidateCondition(first, out errors));
            Assert.False(manager.ValidateCondition(second, out errors));
            Assert.Single(errors);

            first.OperandType = new OperandType { Operand = Operand.And };
            Assert.False(manager.ValidateCondition(first, out errors));
        }
    }
}
