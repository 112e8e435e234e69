using VeltaLor.ShellControls;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.APIs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.IO;
using System.Windows.Threading;

namespace VeltaLor.Shell
{
	/// <summary>
	/// Page that content the ShellView.
	/// </summary>
	public partial class ShellPage : Page
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ShellPage()
		{
			InitializeComponent();
			this.Loaded += new RoutedEventHandler(ShellPage_Loaded);
		}

		private void ShellPage_Loaded(object sender, RoutedEventArgs e)
		{
			// Obtain the window that contents this Page
			var navWindow = this.Parent as NavigationWindow;

			// This is the container of this ShellPage.
			if(navWindow != null)
			{
				// Set window name and title needed in XBAP
				navWindow.Name = "VeltaLorMainWindow";
				navWindow.Title = "VeltaLor X";
				
				// Shell requests focus on GotKeyboardFocus to show the main menu
				navWindow.GotKeyboardFocus += NavWindGotKeyboardFocus;

				// When Shell is used in the standalone application, do some tuning on the NavigationWindow.
				if(!InfrastructureFacade.IsXbap)
				{
					// Set window icon
					Uri uri = new System.Uri("Shell/Images/Foxx.ico", UriKind.RelativeOrAbsolute);
					navWindow.Icon = BitmapFrame.Create(uri);

					// Tunning of the window
					navWindow.ResizeMode = ResizeMode.CanMinimize;
					navWindow.ShowInTaskbar = false;
					navWindow.Visibility = Visibility.Hidden;

					// To fix Window Border offset made by NavigationWindow container
					HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(navWindow).Handle);
					source.AddHook(WBorderSizeFix.WindowProc);
				}
			}

			// Notifies InfrastructureFacade the presence of the MainWindow
			InfrastructureFacade.Instance.MainWindow = this;

			// Calls the starting of the app
			((App)(Application.Current)).StartupApp(this);			
		}

		private void NavWindGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			NavigationWindow navWindow = sender  as NavigationWindow;
			if(navWindow != null)
			{
				// Sets focus on the ShellView//ShellPage to work with the ShortKeys Manager
				if(InfrastructureFacade.IsXbap)
				{
					((ShellPage)navWindow.Content).Focusable = true;
					((ShellPage)navWindow.Content).Focus();
				}
				else
				{
					((ShellView)navWindow.Content).Focusable = true;
					((ShellView)navWindow.Content).Focus();
				}
				
				// Only to happened once
				navWindow.GotKeyboardFocus -= NavWindGotKeyboardFocus;
			}
		}
	}
}
