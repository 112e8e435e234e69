/*
 * Turns a price, or an order's price, into display text using Constants.PriceFormat on a copy of
 * the current culture set to native digit substitution. A zero decimal becomes the localized
 * "Market_Price" text. A zero-priced market order also gets that text, taken from a different
 * resource set. A zero-priced order that is not a market order shows a formatted zero. Null, any
 * other type and any exception also show a formatted zero.
 */
using System.Windows.Data;
using System;

using VeltaLor.Infrastructure.Constants;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule.Converters
{
    public class OrderTransactionsPriceConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Ignores the culture passed in by the binding and clones the current culture,
                // because CurrentCulture can be read-only and its NumberFormat could not be
                // changed directly.
                culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                // The change is made on the clone only, so the culture shared by the rest of the
                // process is untouched.
                culture.NumberFormat.DigitSubstitution = System.Globalization.DigitShapes.NativeNational;
                if (value != null)
                {
                    if (value is decimal)
                    {
                        // Decimal equality ignores scale, so 0m, 0.00m and 0.0000m all count as
                        // zero here.
                        if ((decimal)value != 0.00m)
                            return string.Format(culture, Constants.PriceFormat, value);
                        else
                            return Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "Market_Price", null);
                    }
                    if (value is VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails)
                    {
                        // The zero test compares the price's string form with "0", so the result
                        // depends on how Price prints itself.
                        if ((value as VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails).Price.ToString().Equals("0"))
                        {
                            if ((value as VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails).OrderType.IsMarketOrder)
                                return Infrastructure.InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TradingInfrastructure.Properties.Resources", "Market_Price", null);
                            else
                                return string.Format(culture, Constants.PriceFormat, 0);
                        }
                        else
                            return string.Format(culture, Constants.PriceFormat, (value as VeltaLor.FoxX.TradingModelInfrastructure.Models.Order.OrderDetails).Price);
                    }
                }
                // Null input and values of any other type fall through to a formatted zero.
                return string.Format(culture, Constants.PriceFormat, 0);
            }
            catch
            {
                // If the clone succeeded this uses the modified copy; otherwise it uses the
                // culture the binding passed in.
                return string.Format(culture, Constants.PriceFormat, 0);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // one-way conversion only
            return null;
        }

        #endregion
    }
}
