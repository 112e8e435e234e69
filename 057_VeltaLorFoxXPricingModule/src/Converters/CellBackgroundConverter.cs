/*
 * Turns a bound column name and a price-direction Color into a cell background. The cell gets a
 * solid brush of that color only when the name matches the converter parameter, and is transparent
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Xceed.Wpf.DataGrid.Converters;

namespace VeltaLor.FoxX.PricingModule.Converters
{
	public class CellBackgroundConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			var currentColumn = parameter.ToString();
			// A null name or a non-Color second value yields transparent instead of failing the
			// cast below.
			if (values[0] == null || !(values[1] is Color))
			{
				return Brushes.Transparent;
			}
			var columnParameter = values[0].ToString();
			var priceDirectionColor = (Color)values[1];

			// The match ignores case, so "Bid" against "bid" colors the cell.
			if (currentColumn.ToLower().Equals(columnParameter.ToLower()))
			{
				return new SolidColorBrush(priceDirectionColor);
			}

			return Brushes.Transparent;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
