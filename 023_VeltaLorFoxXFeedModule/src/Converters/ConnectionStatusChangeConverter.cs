/*
 * Picks a connection-state image for a multi-binding. The first bound value, if it is a
 * FeedConnectionState, selects the Connected, Connecting or Disconnected picture. The picture is
 * loaded from the browser's source folder when running as an XBAP and from fixed file paths
 * otherwise. Any other input yields null, and the converter only works one way.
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
	public class ConnectionStatusChangeConverter : IMultiValueConverter
	{
		/// <summary>
		/// These paths are built once from the application's base directory when the type is
		/// initialised, and they are used only outside an XBAP.
		/// </summary>
		private static string _connectedPath = AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.FeedModule\\Images\\Connected.png";
		private static string _connectingPath = AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.FeedModule\\Images\\Connecting.png";
		private static string _disonnectedPath = AppDomain.CurrentDomain.BaseDirectory + "\\\\..\\Modules\\VeltaLor.FoxX.FeedModule\\Images\\Disconnected.png";

		#region IMultiValueConverter Members

		public object Convert( object [] values, Type targetType, object parameter, CultureInfo culture )
		{
			string path = string.Empty;

			if ( values != null )
			{
				BitmapImage logo = new BitmapImage();
				logo.BeginInit();

				// Only the first value is inspected, so extra values are ignored. An empty array
				// or a first value that is not a state leaves the path empty.
				if ( values.Length != 0 && values[ 0 ] is FeedConnectionState )
				{
					if ( FeedConnectionState.Connected == ( FeedConnectionState ) values[ 0 ] )
					{
						// In an XBAP the image sits beside the deployed application. The source
						// URI is cut at its last '/', so a source ending in /app/Shell.xbap keeps
						// everything up to /app, and the module image path is appended to that.
						if ( InfrastructureFacade.IsXbap )
							path = @BrowserInteropHelper.Source.AbsoluteUri.Substring( 0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf( '/' ) ) + "/Modules/VeltaLor.FoxX.FeedModule/Images/Connected.png";
						else
							path = _connectedPath;
					}
					else if ( ( FeedConnectionState ) values[ 0 ] == FeedConnectionState.Connecting )
					{
						if ( InfrastructureFacade.IsXbap )
							path = @BrowserInteropHelper.Source.AbsoluteUri.Substring( 0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf( '/' ) ) + "/Modules/VeltaLor.FoxX.FeedModule/Images/Connecting.png";
						else
							path = _connectingPath;
					}
					else
					{
						// Every state other than Connected and Connecting, including RepeaterMode,
						// shows the disconnected image.
						if ( InfrastructureFacade.IsXbap )
							path = @BrowserInteropHelper.Source.AbsoluteUri.Substring( 0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf( '/' ) ) + "/Modules/VeltaLor.FoxX.FeedModule/Images/Disconnected.png";
						else
							path = _disonnectedPath;
					}
				}

				// The image is finished and returned only when a path was chosen; otherwise the
				// binding receives null.
				if ( path != string.Empty )
				{
					logo.UriSource = new Uri( path, UriKind.Absolute );
					logo.EndInit();
					return logo;
				}
			}
			return null;
		}

		public object [] ConvertBack( object value, Type [] targetTypes, object parameter, CultureInfo culture )
		{
			throw new NotSupportedException();
		}

		#endregion IMultiValueConverter Members
	}
}
