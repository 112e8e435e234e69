/*
 * Plugs the pricing screens into the workspace: it registers shared navigation commands with the
 * context menu, maps each screen name to a function code for authorization, and builds the
 * navigation buttons and the saved-watch-list list. Each descriptor pairs a Show handler with a
 * CanShow check, and each CanShow check asks the log-in state service whether the matching view
 * type is authorized. Show handlers resolve views from the Unity container and add them to the
 * window carried in the event arguments. The watch-list service is registered as a container
 * singleton in Initialize and is then read by the saved-watch-list getter and handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingInfrastructure;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingModule.Navigation;
using VeltaLor.FoxX.PricingModule.Services;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.FoxX.PricingModule.Views.FullMarket;
using VeltaLor.FoxX.PricingModule.Views.TopSymbols;
using VeltaLor.FoxX.PricingModule.Views.WatchList;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Events;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Interfaces;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.Services;

namespace VeltaLor.FoxX.PricingModule
{
	/// <summary>
	/// The module loader uses these dependencies to initialize the feed, watch-list persistence and
	/// layout manager modules before this one.
	/// </summary>
	[ModuleDependency("VeltaLor.FoxX.FeedModule")]
	[ModuleDependency("VeltaLor.FoxX.WatchListPersistenceService")]
	[ModuleDependency("VeltaLor.LayoutManagerModule")]
	public class PricingModule : ViewsModuleBase
	{
		/// <summary>
		/// The container is kept for later view resolution because each Show handler builds a new
		/// view on demand rather than holding one.
		/// </summary>
		private readonly IUnityContainer _container;
		private readonly IWindowsManagerService _windowsManagerService;
		private readonly ILogInStateManagerService _authorizationService;

		/// <summary>
		/// Each screen name below is paired with the function code after it in Initialize, so the
		/// two constants of a pair must be changed together.
		/// </summary>
		private const string SavedWatchListScreenName = "SavedWatchList";
		private const string SavedWatchListFunctionCode = "FoxX2";

		private const string FullMarketScreenName = "FullMarket";
		private const string FullMarketFunctionCode = "FoxX3";

		private const string WatchListScreenName = "WatchList";
		private const string WatchListFunctionCode = "FoxX4";

		private const string TopSymbolsScreenName = "TopSymbols";
		private const string TopSymbolsFunctionCode = "FoxX5";

		private const string HistoricalTopSymbolsScreenName = "HistoricalTopSymbols";
		private const string HistoricalTopSymbolsFunctionCode = "FoxX6";

		private const string ResourceFileName = "VeltaLor.FoxX.PricingModule.Properties.Resources";

		/// <summary>
		/// This field is set only in RegisterServices, so the saved-watch-list getter and handler
		/// depend on Initialize having run first.
		/// </summary>
		private IWatchListService _watchListService;

		/// <summary>
		/// The context-menu commands are registered here, at construction, before Initialize has
		/// mapped any screen authorizations.
		/// </summary>
		public PricingModule(IUnityContainer container, INavigationService navigationService, IContextMenuService contextMenuService, IWindowsManagerService windowsManagerService, ILogInStateManagerService authorizationService)
			: base(navigationService)
		{
			this._container = container;
			_windowsManagerService = windowsManagerService;
			_authorizationService = authorizationService;
			// The container builds the navigation object, so its own dependencies are injected.
			// The five commands it exposes are handed to the context menu service.
			PricingParameterizedNavigation navigation = _container.Resolve<PricingParameterizedNavigation>();
			contextMenuService.RegisterCommand(navigation.OpenWatchListGlobalCommand);
			contextMenuService.RegisterCommand(navigation.OpenWatchListWizardGlobalCommand);
			contextMenuService.RegisterCommand(navigation.OpenFullMarketGlobalCommand);
			contextMenuService.RegisterCommand(navigation.OpenPriceQuoteGlobalCommand);
			contextMenuService.RegisterCommand(navigation.OpenIndexDetailsGlobalCommand);
		}
		
		/// <summary>
		/// The five screen mappings are added before base.Initialize, so they are in place before
		/// any base-class setup that follows.
		/// </summary>
		public override void Initialize()
		{
			_authorizationService.AddApplicationScreeensMapings(SavedWatchListScreenName, SavedWatchListFunctionCode);
			_authorizationService.AddApplicationScreeensMapings(FullMarketScreenName, FullMarketFunctionCode);
			_authorizationService.AddApplicationScreeensMapings(WatchListScreenName, WatchListFunctionCode);
			_authorizationService.AddApplicationScreeensMapings(TopSymbolsScreenName, TopSymbolsFunctionCode);
			_authorizationService.AddApplicationScreeensMapings(HistoricalTopSymbolsScreenName, HistoricalTopSymbolsFunctionCode);
			// RegisterServices runs before base.Initialize so the watch-list service exists before
			// the base class continues its setup.
			RegisterServices();
			base.Initialize();
		}

		private void RegisterServices()
		{
			// With ContainerControlledLifetimeManager the container returns the same
			// WatchListService instance on every resolve, so this module and any other resolver
			// share one service.
			_container.RegisterType<IWatchListService, WatchListService>(new ContainerControlledLifetimeManager());
			// The shared instance is cached so the list getter and saved-watch-list handler don't
			// resolve it on each call.
			_watchListService = _container.Resolve<IWatchListService>();
		}

		/// <summary>
		/// Builds one descriptor per screen. Each carries the screen name, an optional icon, the
		/// Show and CanShow delegates, and the view type. Historical top symbols is appended only
		/// outside a browser-hosted run.
		/// </summary>
		public override INavigationCommandDescryptor[] GetViewsNavigationCommandsDescryptors()
		{
			List<IVisibleNavigationCommandDescryptor> commandsDescryptors = new List<IVisibleNavigationCommandDescryptor>();

			BitmapImage fullMarketBitmapImage = InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown
				? new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.PricingModule/Images/Full-Market.png"))
				: new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\" + @"Modules\VeltaLor.FoxX.PricingModule" + @"\Images\Full-Market.png"));

			commandsDescryptors.Add(new ButtonNavigationCommandDescryptor(FullMarketScreenName, fullMarketBitmapImage,
				ShowFullMarket,
				CanShowFullMarket, typeof(FullMarketView), Key.None));

			BitmapImage watchListBitmapImage = InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown
				? new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.PricingModule/Images/Create-Watch-List.png"))
				: new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\" + @"Modules\VeltaLor.FoxX.PricingModule" + @"\Images\Create-Watch-List.png"));

			commandsDescryptors.Add(new ButtonNavigationCommandDescryptor(WatchListScreenName, watchListBitmapImage,
				ShowWatchList, CanShowWatchList, typeof(WatchListView), Key.None));

			BitmapImage topSymbolsBitmapImage = InfrastructureFacade.IsXbap && BrowserInteropHelper.Source.HostNameType != UriHostNameType.Unknown
				? new BitmapImage(new Uri(BrowserInteropHelper.Source.AbsoluteUri.Substring(0, BrowserInteropHelper.Source.AbsoluteUri.LastIndexOf('/')) + "/Modules/VeltaLor.FoxX.PricingModule/Images/Top-Symbols.png"))
				: new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\" + @"Modules\VeltaLor.FoxX.PricingModule" + @"\Images\Top-Symbols.png"));

			commandsDescryptors.Add(new ButtonNavigationCommandDescryptor("TopSymbolsView", topSymbolsBitmapImage,
				ShowTopSymbols, CanShowTopSymbols, typeof(TopSymbolsView), Key.None));

			// This entry is a list rather than a button: SavedWaitchListGetter supplies the items,
			// and the chosen item reaches ShowSavedWatchList as SelectedItem. It is authorized
			// against WatchListView like the create button.
			commandsDescryptors.Add(new ListNavigationCommandDescryptor(SavedWatchListScreenName, ShowSavedWatchList, CanShowSavedWatchList, typeof(WatchListView), SavedWaitchListGetter));

			// The historical view is left out of browser-hosted runs, and its icon uses only the
			// local file path, with no browser URL branch.
			if (!InfrastructureFacade.IsXbap)
			{
				commandsDescryptors.Add(new ButtonNavigationCommandDescryptor(HistoricalTopSymbolsScreenName, new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\\..\" + @"Modules\VeltaLor.FoxX.PricingModule" + @"\Images\Historical-Top-Symbols.png")),
					ShowHistoricalTopSymbols, CanShowHistoricalTopSymbols, typeof(HistoricalTopSymbolsView), Key.None));
			}

			return commandsDescryptors.ToArray();
		}

		/// <summary>
		/// This returns the service's bindable ID list itself, so IDs the service adds or removes
		/// later show up in the navigation list.
		/// </summary>
		private BindingList<object> SavedWaitchListGetter()
		{
			return _watchListService.WatchListsIDs;
		}

		private bool CanShowSavedWatchList(INavigationCommandDescryptorEventArgs e)
		{
			return _authorizationService.IsAuthorized(typeof(WatchListView), false);
		}

		/// <summary>
		/// Opens a stored watch list by the ID chosen in the navigation list.
		/// </summary>
		private void ShowSavedWatchList(INavigationCommandDescryptorEventArgs EventArgs)
		{
			object selectedItem = (EventArgs as ListNavigationCommandDescryptorEventArgs).SelectedItem;
			// If the selected item is not a string, the as cast yields null, and that null is
			// passed to GetWatchList.
			WatchListItem watchList = _watchListService.GetWatchList(selectedItem as string);
			// When there is no target window or no watch list for that ID, nothing happens.
			if (EventArgs.Window != null && watchList != null)
			{
				try
				{
					// The ParameterOverride fills the view's constructor parameter named
					// watchListObject with the loaded list. Renaming that parameter would make
					// this override stop applying.
					WatchListView watchListView = _container.Resolve<WatchListView>(new ParameterOverride("watchListObject", watchList));
					_windowsManagerService.AddViewToWindow(EventArgs.Window, watchListView, false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Adds a new full-market view to the requesting window. Resolve and add failures go to the
		/// shared exception handler instead of propagating.
		/// </summary>
		private void ShowFullMarket(INavigationCommandDescryptorEventArgs EventArgs)
		{
			if (EventArgs.Window != null)
			{
				try
				{
					_windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<FullMarketView>(), false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Each CanShow method passes false as the second argument to IsAuthorized along with the
		/// view type.
		/// </summary>
		private bool CanShowFullMarket(INavigationCommandDescryptorEventArgs EventArgs)
		{
			return _authorizationService.IsAuthorized(typeof(FullMarketView), false);
		}

		/// <summary>
		/// Creating a watch list opens a centered popup holding the condition view, not a docked
		/// window. The requesting window is passed to that view, so the view can use it later.
		/// </summary>
		private void ShowWatchList(INavigationCommandDescryptorEventArgs EventArgs)
		{
			if (EventArgs.Window != null)
			{
				var watchListconditionView = new WatchListcondition();
				watchListconditionView.ViewModel = _container.Resolve<WatchListconditionViewModel>();
				watchListconditionView.Window = EventArgs.Window;
				// The popup gets two titles, the CreateWL resource read for the Arabic and English
				// cultures. Its size is the condition view's Width and Height.
				var settingsDialog = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceFileName, "CreateWL", new System.Globalization.CultureInfo("ar"), null),
				   InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceFileName, "CreateWL", new System.Globalization.CultureInfo("en"), null),
				   new System.Windows.Size(watchListconditionView.Width, watchListconditionView.Height), System.Windows.Controls.Primitives.PlacementMode.Center)
				{ FoxXPopupContent = watchListconditionView, DisablePlacementTargetOnPopup = false };

				// When the popup closes, ViewClosing is called on the content's model, but only if
				// the content is a FoxViewBase.
				settingsDialog.Closing += (object o, System.ComponentModel.CancelEventArgs args) =>
				{
					var context = settingsDialog.FoxXPopupContent as FoxViewBase;
					if (context != null)
					{
						context.Model.ViewClosing();
					}
				};
				settingsDialog.Show();
			}
		}

		private bool CanShowWatchList(INavigationCommandDescryptorEventArgs EventArgs)
		{
			return _authorizationService.IsAuthorized(typeof(WatchListView), false);
		}

		private void ShowTopSymbols(INavigationCommandDescryptorEventArgs EventArgs)
		{
			if (EventArgs.Window != null)
			{
				try
				{
					// The same TopSymbolsView type serves the live screen, and isHistorical false
					// selects the live mode through the constructor parameter of that name.
					_windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<TopSymbolsView>(new ParameterOverride("isHistorical", false)), false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		private bool CanShowTopSymbols(INavigationCommandDescryptorEventArgs EventArgs)
		{
			return _authorizationService.IsAuthorized(typeof(TopSymbolsView), false);
		}

		/// <summary>
		/// Adds the historical top-symbols view to the requesting window. Errors are routed to the
		/// shared handler like the other screens.
		/// </summary>
		private void ShowHistoricalTopSymbols(INavigationCommandDescryptorEventArgs EventArgs)
		{
			if (EventArgs.Window != null)
			{
				try
				{
					_windowsManagerService.AddViewToWindow(EventArgs.Window, _container.Resolve<HistoricalTopSymbolsView>(), false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		private bool CanShowHistoricalTopSymbols(INavigationCommandDescryptorEventArgs EventArgs)
		{
			// The browser-hosted check repeats the registration-time exclusion, so this returns
			// false in a browser-hosted run before authorization is asked.
			return !InfrastructureFacade.IsXbap && _authorizationService.IsAuthorized(typeof(HistoricalTopSymbolsView), false);
		}
	}
}
