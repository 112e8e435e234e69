using System.Windows;
using VeltaLor.ZenroLix.TradingModelInfrastructure.Models.Order;

namespace VeltaLor.ZenroLix.OrderEntryModule.ViewModels
{
    public interface IOrderCalculator
    {
        void UpdateOrderFromCalculator(OrderCalculatorModel calculatorModel);
    }
}
