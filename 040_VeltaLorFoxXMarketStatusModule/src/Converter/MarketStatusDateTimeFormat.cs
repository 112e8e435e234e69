/*
 * One-way WPF value converter that turns a DateTime into display text using the shared
 * market-status date format, and shows an empty string for DateTime.MinValue. Converting back is
 * not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.MarketStatusModule.Converter
{
    // declare your class as extending the IValueConverter interface
    public class MarketStatusDateTimeFormat : IValueConverter
    {
        #region Fields  
       
        /// <summary>
        /// Builds the composite pattern "{0:&lt;format&gt;}" so that string.Format applies the
        /// shared format to its single argument.
        /// </summary>
        private static readonly string MStatusDateFormat = "{0:" + Infrastructure.Constants.Constants.MStatusDateTimeFormat + "}";

        #endregion Fields 

        #region Methods  

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)        
        {
           try
            {
                if (value == null)
                    return null;

                // A value that is not a DateTime makes this cast throw, and the catch turns that
                // into null.
                return ((DateTime)value == DateTime.MinValue) ? ("") : string.Format(MStatusDateFormat, value);
                
            }
            catch
            {
                return null;
            }
        }
      
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Methods



    }
}
