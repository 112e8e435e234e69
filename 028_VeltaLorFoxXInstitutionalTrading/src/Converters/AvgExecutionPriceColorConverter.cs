/*
 * Picks a colour resource for a ticket by comparing TotalAveragePrice with Price, with one
 * resource each for greater, less and equal. Null maps to the default colour, and any value that
 * is not a ticket gets the insertion adorner pen colour. Converting back always returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VeltaLor.FoxX.InstitutionalTradingInfrastructure.Model;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Converters
{
    internal class AvgExecutionPriceColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return InfrastructureFacade.Instance.GetResource("FoxX_AvgExecutionPriceColorConverter_DefColor");
            }
            if (value is Ticket)
            {
                var ticket = value as Ticket;
                // For example, an average of 10.5 against a price of 10 gives the greater-value
                // colour.
                if (ticket.TotalAveragePrice > ticket.Price)
                {
                    return InfrastructureFacade.Instance.GetResource("FoxX_AvgExecutionPriceColorConverter_GreaterValueColor");
                }
                else if (ticket.TotalAveragePrice < ticket.Price)
                {
                    return InfrastructureFacade.Instance.GetResource("FoxX_AvgExecutionPriceColorConverter_LessValueColor");
                }
                else
                {
                    return InfrastructureFacade.Instance.GetResource("FoxX_AvgExecutionPriceColorConverter_DefColor");
                }
            }
            return InfrastructureFacade.Instance.GetResource("FoxX_InsertionAdorner_PenColor");

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
