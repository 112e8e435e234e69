/*
 * Builds the price text for an order row in an Xceed data grid from three bound values: the price,
 * the grid control and the row. The row is resolved to its OrderDetails. Market orders show the
 * localized "Market_Price" resource text, and other orders show the price in the shared format
 * with native digits. A missing piece gives null, and an exception gives zero in the same format.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.FoxX.TradingInfrastructure.Properties;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.TradingInfrastructure.Converters
{
    public class PriceConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values must come in this order: price at index 0, grid at 1 and row at 2. Any other
            // count yields null.
            if (values == null || values.Length != 3)
            {
                return null;
            }

            try
            {
                culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.NumberFormat.DigitSubstitution = DigitShapes.NativeNational;

                var dataGrid = values[1] as DataGridControl;

                if (dataGrid == null)
                {
                    return null;
                }

                var dataRow = values[2] as DataRow;

                if (dataRow == null)
                {
                    return null;
                }

                // The row container is mapped back to its data item, and rows bound to anything
                // other than OrderDetails give null.
                OrderDetails order = dataGrid.GetItemFromContainer(dataRow) as OrderDetails;

                if (order == null)
                {
                    return null;
                }

                if (order.OrderType != null && order.OrderType.IsMarketOrder)
                {
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(Resources.ResourceManager.BaseName, "Market_Price");
                }

                return values[0] == null ? null : string.Format(culture, Constants.PriceFormat, values[0]);
            }
            catch
            {
                return string.Format(culture, Constants.PriceFormat, 0);
            }
        }

        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
