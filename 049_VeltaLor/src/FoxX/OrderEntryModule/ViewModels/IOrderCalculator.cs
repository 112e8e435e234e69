/*
 * Contract for taking an order calculator's result to update an order.
 */
using System.Windows;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public interface IOrderCalculator
    {
        void UpdateOrderFromCalculator(OrderCalculatorModel calculatorModel);
    }
}
