/*
 * Turns a LogInState value into the status text shown in the UI: Online maps to "Online", Offline
 * to "Offline", and both PartiallyOffline and Trying map to "Trying". Any other input, including
 * null, gives an empty string.
 */
using System;
using System.Windows.Data;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.LogInInModule.Converters
{
    public class LogInStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is LogInState)
            {
                switch ((LogInState)value)
                {
                    case LogInState.Online:
                        {
                            return "Online";
                        }
                    case LogInState.Offline:
                        {
                            return "Offline";
                        }
                    // A partially offline state shows the same text as a state that is still
                    // connecting.
                    case LogInState.PartiallyOffline:
                        {
                            return "Trying";
                        }
                    case LogInState.Trying:
                        {
                            return "Trying";
                        }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Converting text back to a state is not supported, so a two-way binding that writes back
        /// through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
