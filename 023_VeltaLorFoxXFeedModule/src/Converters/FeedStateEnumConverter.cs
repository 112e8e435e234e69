/*
 * Turns a FeedConnectionState into its label from the module's resource set, in one direction
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.FeedModule.Converters
{
	public class FeedStateEnumConverter : IValueConverter
	{
		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			if ( value is FeedConnectionState )
			{
				FeedConnectionState state = ( FeedConnectionState ) value;

				switch ( state )
				{
					// The three keys must exist in the module's resources, and the lookup runs
					// again on every conversion because nothing is cached here.
					case FeedConnectionState.Connected :
						return InfrastructureFacade.Instance.Localization.GetResourceValue<string>( "VeltaLor.FoxX.FeedModule.Properties.Resources", "CONNECTED" );
					case FeedConnectionState.Connecting:
						return InfrastructureFacade.Instance.Localization.GetResourceValue<string>( "VeltaLor.FoxX.FeedModule.Properties.Resources", "CONNECTING" );
					case FeedConnectionState.Disconnected:
						return InfrastructureFacade.Instance.Localization.GetResourceValue<string>( "VeltaLor.FoxX.FeedModule.Properties.Resources", "DISCONNECTED" );
				}
			}
			
			// Null, values that are not states and any state without its own case, such as
			// RepeaterMode, all fall back to the DISCONNECTED text.
			return InfrastructureFacade.Instance.Localization.GetResourceValue<string>( "VeltaLor.FoxX.FeedModule.Properties.Resources", "DISCONNECTED" );
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			// There is no reverse mapping, so any label converts back to null.
			return null;
		}
	}
}
