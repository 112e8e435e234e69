/*
 * Formats the price of the OrderDetails in the second bound value; the first value only has to be
 * non-null. Market orders show the localized Market_Price text, and other orders show the price
 * through the shared PriceFormat. A wrong number of values, a second value of another type, or any
 * exception gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Converters
{
    public class PriceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length != 2)
                return null;
            try
            {
                // The culture argument is ignored in favour of the current culture, with native
                // national digit substitution requested.
                culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                culture.NumberFormat.DigitSubstitution = System.Globalization.DigitShapes.NativeNational;
                if (values[0] == null || values[1] == null)
                {
                    return null;
                }
                OrderDetails orderDetails = values[1] as OrderDetails;
                if (orderDetails != null)
                {
                    if (orderDetails.OrderType.IsMarketOrder)
                    {
                        return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.InstitutionalTradingModule.Properties.Resources", "Market_Price");
                    }
                    // Both branches format through PriceFormat. A price whose text is "0" is
                    // formatted as the integer 0 in place of the price value.
                    return (orderDetails.Price.ToString() != "0") ? string.Format(culture, VeltaLor.Infrastructure.Constants.Constants.PriceFormat, orderDetails.Price) : string.Format(culture, VeltaLor.Infrastructure.Constants.Constants.PriceFormat, 0);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
