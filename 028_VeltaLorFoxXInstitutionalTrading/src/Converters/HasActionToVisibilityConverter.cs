/*
 * Maps a bool to a Visibility, optionally also requiring an action from the log-in service. The
 * parameter names a static field of InstitutionalConstants whose value is the action code. The
 * static constructor looks up that type and resolves the log-in service once, for all instances.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using InstititionalTradingInfrastructure.Constans;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.InstitutionalTradingModule.Converters
{
   public class HasActionToVisibilityConverter : IValueConverter
    {
        private static readonly Type _institutionalConstantsType;

     

        private static readonly ILogInStateManagerService _logInService;

        static HasActionToVisibilityConverter()
        {
            _institutionalConstantsType = typeof(InstitutionalConstants);
            _logInService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value hides the element but keeps its layout space.
            if (value == null || !(value is bool))
                return Visibility.Hidden;

            if (parameter == null)
            {
                return (bool)value ? Visibility.Visible : Visibility.Collapsed;
            }

            // the below parameter is present only in the case when the visibility depends on a an action in LoginService
            var actionCode = _institutionalConstantsType.GetField((parameter ?? "").ToString()).GetValue(null)?.ToString() ?? "";

            // This is the step where the log-in service must grant the action under function code
            // FOX0999.
            var hasAction = parameter == null || _logInService.HasAction(InstitutionalConstants.INSTITUTIONAL_FUNCTION_CODE, actionCode);
            

            if ((bool)value && hasAction)
                return Visibility.Visible;

            // When the element is not shown, an action code of "1" collapses it, and any other
            // code hides it while keeping its space.
            return "1".Equals(actionCode) ? Visibility.Collapsed : Visibility.Hidden;
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
