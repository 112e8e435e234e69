/*
 * Maps a FeedConnectionState to a status icon, with a separate idle icon for RepeaterMode and for
 * anything unrecognised. The four images are created lazily on first request and kept in static
 * fields. As a result, every converter instance hands out the same BitmapImage objects.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.Infrastructure;

namespace VeltaLor.FoxX.FeedModule.Converters
{
	public class FeedStatusConverter : IValueConverter
	{
		/// <summary>
		/// These backing fields stay null until the matching property is first read; after that the
		/// cached image is reused for the life of the process.
		/// </summary>
		private static BitmapImage _connectedIcon;
		private static BitmapImage _connectingIcon;
		private static BitmapImage _disConnectedIcon;
		private static BitmapImage _idleIcon;

		private static BitmapImage ConnectedIcon
		{
			get
			{
				// The siteoforigin pack URI resolves against the location the application was
				// launched from rather than against embedded resources, so the PNG files must be
				// deployed under Modules there.
				if ( _connectedIcon == null )
					_connectedIcon = new BitmapImage( new Uri( "pack://siteoforigin:,,,/Modules/VeltaLor.FoxX.FeedModule/Images/ConnectedIcon.png" ) );
				return _connectedIcon;
			}
		}

		private static BitmapImage ConnectingIcon
		{
			get
			{
				if ( _connectingIcon == null )
					_connectingIcon = new BitmapImage( new Uri( "pack://siteoforigin:,,,/Modules/VeltaLor.FoxX.FeedModule/Images/ConnectingIcon.png" ) );
				return _connectingIcon;
			}
		}

		private static BitmapImage DisConnectedIcon
		{
			get
			{
				if ( _disConnectedIcon == null )
					_disConnectedIcon = new BitmapImage( new Uri( "pack://siteoforigin:,,,/Modules/VeltaLor.FoxX.FeedModule/Images/DisConnectedIcon.png" ) );
				return _disConnectedIcon;
			}
		}

		private static BitmapImage IdleIcon
		{
			get
			{
				if ( _idleIcon == null )
					_idleIcon = new BitmapImage( new Uri( "pack://siteoforigin:,,,/Modules/VeltaLor.FoxX.FeedModule/Images/IdleIcon.png" ) );
				return _idleIcon;
			}
		}


		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			if ( value is FeedConnectionState )
			{
				FeedConnectionState state = ( FeedConnectionState ) value;

				switch ( state )
				{
					case FeedConnectionState.Connected :
						return ConnectedIcon;
					case FeedConnectionState.Connecting:
						return ConnectingIcon;
					case FeedConnectionState.Disconnected:
						return DisConnectedIcon;
					case FeedConnectionState.RepeaterMode:
						return IdleIcon;
				}
			}
			
			// This line is reached for null, for values that are not states and for enum numbers
			// with no case above.
			return IdleIcon;
		}

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
		{
			// Converting back always yields null.
			return null;
		}
	}
}
