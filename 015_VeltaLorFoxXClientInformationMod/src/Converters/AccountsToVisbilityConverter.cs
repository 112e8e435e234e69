/*
 * Converts an account list to Visibility: a BindingList of MarketAccount or CashAccount with at
 * least one item gives Visible. Null, an empty list or any other type gives Hidden, which keeps
 * the layout space, unlike Collapsed. ConvertBack throws NotSupportedException, so the binding
 * only works one way.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using System.Windows;

namespace VeltaLor.FoxX.ClientInformationModule.Converters
{
    public class AccountsToVisbilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Hidden;

            // The type test is exact on the element type, so a List of MarketAccount falls through
            // to Hidden.
            if (value is BindingList<MarketAccount>)
            {
                return (value as BindingList<MarketAccount>).Count == 0 ? Visibility.Hidden : Visibility.Visible;
            }

            if (value is BindingList<CashAccount>)
            {
                return (value as BindingList<CashAccount>).Count == 0 ? Visibility.Hidden : Visibility.Visible;
            }

            return Visibility.Hidden;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
