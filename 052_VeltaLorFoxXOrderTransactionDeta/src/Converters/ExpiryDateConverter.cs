/*
 * Formats a transaction row's expiry date for a grid cell, given the view and the grid's DataRow
 * as the two multi-binding values. It finds the Transaction behind the row through the view's
 * transactions grid, and reads the order's time-in-force from the view's data context. An expiry
 * that falls on today shows only the time, a good-till-time order shows the time and the date, and
 * any other order shows only the date. If the current UI culture is Arabic, the text is formatted
 * with ar-AE. A missing row, item or date gives null, and so does any exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Views;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using Xceed.Wpf.DataGrid;
using VeltaLor.FoxX.OrderTransactionDetailsModule.ViewModels;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule.Converters
{
    public class ExpiryDateConverter : IMultiValueConverter
    {

        /// <summary>
        /// Date-only pattern (day, abbreviated month, two-digit year), used when neither the
        /// same-day rule nor the good-till-time rule applies.
        /// </summary>
        private const string Format = "{0:dd MMM yy}";


        /// <summary>
        /// Created once and shared by every call, so the Arabic branches do not have to build a
        /// culture each time.
        /// </summary>
        private static readonly CultureInfo ArCulture = new System.Globalization.CultureInfo("ar-AE");

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // values[0] must be the view itself; if the cast fails, the catch below returns
                // null.
                OrderTransactionDetailsView transactionDetailView = (OrderTransactionDetailsView)values[0];
                DataRow dataRow = values[1] as DataRow;
                // Maps the row container back to its bound data item; an item that is not a
                // Transaction becomes null.
                Transaction modelObject = transactionDetailView.transactionsGrid.GetItemFromContainer(dataRow) as Transaction;
                if (dataRow == null || modelObject == null)
                    return null;

                OrderTransactionDetailsViewModel viewModel = (OrderTransactionDetailsViewModel)transactionDetailView.DataContext;

                if (modelObject.ExpiryDate == null || modelObject.ExpiryDate == DateTime.MinValue)
                    return null;

                // Compares calendar days on the local clock, so an expiry at any hour of today is
                // shown as a 12-hour time with its AM/PM designator.
                if (modelObject.ExpiryDate.GetValueOrDefault().Date == DateTime.Now.Date)
                    return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ar" ? String.Format(ArCulture, "{0:hh:mm tt}", modelObject.ExpiryDate) : String.Format("{0:hh:mm tt}", modelObject.ExpiryDate);

                // Good-till-time orders keep the seconds and add the date, because for them the
                // exact cut-off matters.
                if (OrderPeriod.GoodTillTime.Equals(viewModel.OrderDetails.TimeToInforce.ID))
                    return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ar" ? String.Format(new System.Globalization.CultureInfo("ar-AE"), "{0:hh:mm:ss tt dd MMM yy}", modelObject.ExpiryDate) : String.Format("{0:hh:mm:ss tt dd MMM yy}", modelObject.ExpiryDate);

                return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ar" ? String.Format(ArCulture, Format, modelObject.ExpiryDate) : String.Format(Format, modelObject.ExpiryDate);
            }
            catch
            {
                // Every failure, including a bad cast or a null view model, leaves the cell empty.
                return null;
            }
        }

        /// <summary>
        /// Display only: the text is never parsed back into a date.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
