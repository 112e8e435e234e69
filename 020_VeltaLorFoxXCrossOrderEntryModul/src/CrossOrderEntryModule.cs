/*
 * Registers two navigation buttons with the workspace navigation through the base class: one opens
 * the online cross order entry view and one opens the offline view. When a button runs, it
 * resolves its view from the Unity container and adds it to the window carried in the event
 * arguments. Each button is enabled only while the login state manager authorizes that button's
 * view type. Both buttons use one icon, which is located differently when the application runs as
 * XBAP. The ModuleDependency attributes make Prism initialize the two named modules before this
 * one.
 */
using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.CrossOrderEntryModule.Views;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.CrossOrderEntryModule
{
	[ModuleDependency("VeltaLor.FoxX.TradingLookupsCommunication")]
	[ModuleDependency("VeltaLor.LayoutManagerModule")]
	public class CrossOrderEntryModule : ViewsModuleBase
	{
		/// <summary>
		/// Consulted by both enablement checks, each passing its own view type.
		/// </summary>
		readonly ILogInStateManagerService _logInStateManager;
		readonly IWindowsManagerService _windowsManager;
		/// <summary>
		/// Builds the view instances that the show handlers add to windows.
		/// </summary>
		readonly IUnityContainer _container;

		public CrossOrderEntryModule( INavigationService navigationService, ILogInStateManagerService logInStateManager,
									  IWindowsManagerService windowsManager, IUnityContainer container)
			: base(navigationService)
		{
			_logInStateManager = logInStateManager;
			_windowsManager = windowsManager;
			_container = container;
		}

		/// <summary>
		/// Both descriptors share the same icon loading and differ only in name, handlers and view
		/// type; Key.None gives neither a keyboard shortcut.
		/// </summary>
		public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
		{
			var command = new ButtonNavigationCommandDescryptor("CrossOrderEntry", new BitmapImage(CreateImageUri()),
			                                                    ShowCrossOrderEntry, CanShowCrossOrderEntry,
			                                                    typeof (CrossOrderEntryView), Key.None);

			var command2 = new ButtonNavigationCommandDescryptor("OfflineCrossOrderEntry", new BitmapImage(CreateImageUri()),
														   ShowOfflineCrossOrderEntry, CanShowOfflineCrossOrderEntry,
														   typeof(OfflineCrossOrderEntryView), Key.None);
			return new INavigationCommandDescryptor[] { command,command2 };
		}

		/// <summary>
		/// In XBAP the icon path is relative to the browser source URI, and otherwise to the
		/// AppDomain base directory one level up under Modules.
		/// </summary>
		static Uri CreateImageUri()
		{
			// A source with an unknown host type falls through to the local file path below.
			if (InfrastructureFacade.IsXbap &&
				System.Windows.Interop.BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown)
			{
				// Cutting at the last '/' drops the final segment of the source URI, so a source
				// ending in /Client.xbap keeps only its folder before the module image path is
				// appended.
				return
					new Uri(
						System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.Substring(0,
																								 System.Windows.Interop
																									   .BrowserInteropHelper.
																									   Source.AbsoluteUri.
																									   LastIndexOf('/')) +
						"/Modules/VeltaLor.FoxX.CrossOrderEntryModule/Images/CrossOrderEntry.png");
			}
			return
				new Uri(AppDomain.CurrentDomain.BaseDirectory +
						"\\" +
						"\\..\\Modules\\VeltaLor.FoxX.CrossOrderEntryModule\\Images\\CrossOrderEntry.png");
		}

		/// <summary>
		/// Does nothing without a window, and sends any exception from resolving or adding the view
		/// to the shared handler instead of the navigation command.
		/// </summary>
		void ShowCrossOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
		{
			if (eventArgs.Window != null)
			{
				try
				{
					_windowsManager.AddViewToWindow(eventArgs.Window, _container.Resolve<CrossOrderEntryView>(), false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Acts as the button's can-execute check, so authorization alone decides whether the
		/// online view can be opened.
		/// </summary>
		bool CanShowCrossOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
		{
			return _logInStateManager.IsAuthorized(typeof (CrossOrderEntryView), false);
		}


		/// <summary>
		/// Mirrors ShowCrossOrderEntry but resolves the offline view.
		/// </summary>
		void ShowOfflineCrossOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
		{
			if (eventArgs.Window != null)
			{
				try
				{
					_windowsManager.AddViewToWindow(eventArgs.Window, _container.Resolve<OfflineCrossOrderEntryView>(), false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// The offline button is enabled only by authorization for OfflineCrossOrderEntryView.
		/// </summary>
		bool CanShowOfflineCrossOrderEntry(INavigationCommandDescryptorEventArgs eventArgs)
		{
			return _logInStateManager.IsAuthorized(typeof(OfflineCrossOrderEntryView), false);
		}

	}
}
