using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingInfrastructure;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.FoxX.PricingInfrastructure.GenericSymbolView;
using VeltaLor.FoxX.PricingInfrastructure.Services;
using VeltaLor.FoxX.PricingInfrastructure.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.FoxX.PricingModule.Views.FullMarket;
using VeltaLor.FoxX.PricingModule.Views.WatchList;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.PricingModule.Navigation
{
	/// <summary>
	/// The Pricing parameterized navigation.
	/// </summary>
	public class PricingParameterizedNavigation
	{

		#region Declarations
		/// <summary>
		/// The container.
		/// </summary>
		private readonly IUnityContainer _container;

		/// <summary>
		/// The windows manager service.
		/// </summary>
		private readonly IWindowsManagerService _windowsManagerService;

		/// <summary>
		/// The watch list key.
		/// </summary>
		private const string WatchListKey = "WatchList";

		/// <summary>
		/// Resource Name
		/// </summary>
		private const string ResourceName = "VeltaLor.FoxX.PricingModule.Properties.Resources";
		#endregion

		#region Commands

		/// <summary>
		/// The open watch list global command.
		/// </summary>
		private GlobalCommand _openWatchListGlobalCommand;

		/// <summary>
		/// The open watch list wizard global command.
		/// </summary>
		private GlobalCommand _openWatchListWizardGlobalCommand;

		/// <summary>
		/// The open full market global command.
		/// </summary>
		private GlobalCommand _openFullMarketGlobalCommand;

		/// <summary>
		/// The open price quote global command.
		/// </summary>
		private GlobalCommand _openPriceQuoteGlobalCommand;

		/// <summary>
		/// The open index details global command.
		/// </summary>
		private GlobalCommand _openIndexDetailsGlobalCommand;

		/// <summary>
		/// The open watch list inner command.
		/// </summary>
		private DelegateCommand<GlobalCommandEventArgs> OpenWatchListInnerCommand
		{
			get { return new DelegateCommand<GlobalCommandEventArgs>(this.ExecuteOpenWatchListGlobalCommand, this.CanExecuteOpenWatchListGlobalCommand); }
		}

		/// <summary>
		/// The open watch list wizard inner command.
		/// </summary>
		private DelegateCommand<GlobalCommandEventArgs> OpenWatchListWizardInnerCommand
		{
			get { return new DelegateCommand<GlobalCommandEventArgs>(this.ExecuteOpenWatchListWizardGlobalCommand, this.CanExecuteOpenWatchListWizardGlobalCommand); }
		}

		/// <summary>
		/// The open full market inner command.
		/// </summary>
		private DelegateCommand<GlobalCommandEventArgs> OpenFullMarketInnerCommand
		{
			get { return new DelegateCommand<GlobalCommandEventArgs>(this.ExecuteOpenFullMarketGlobalCommand, this.CanExecuteOpenFullMarketGlobalCommand); }
		}

		/// <summary>
		/// The open price quote inner command.
		/// </summary>
		private DelegateCommand<GlobalCommandEventArgs> OpenPriceQuoteInnerCommand
		{
			get { return new DelegateCommand<GlobalCommandEventArgs>(this.ExecuteOpenPriceQuoteGlobalCommand, this.CanExecuteOpenPriceQuoteGlobalCommand); }
		}

		/// <summary>
		/// The open index details inner command.
		/// </summary>
		private DelegateCommand<GlobalCommandEventArgs> OpenIndexDetailsInnerCommand
		{
			get { return new DelegateCommand<GlobalCommandEventArgs>(this.ExecuteOpenIndexDetailsGlobalCommand, this.CanExecuteOpenIndexDetailsGlobalCommand); }
		}

		/// <summary>
		/// Gets the open watch list global command.
		/// </summary>
		public GlobalCommand OpenWatchListGlobalCommand
		{
			get
			{
				if (this._openWatchListGlobalCommand == null)
				{
					this._openWatchListGlobalCommand = new GlobalCommand()
					{
						Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createwatchlist"),
						ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createwatchlist", new System.Globalization.CultureInfo("ar")),
						Command = this.OpenWatchListInnerCommand,
						FunctionCode = "FOXX10705",
					};
				}

				return this._openWatchListGlobalCommand;
			}
		}

		/// <summary>
		/// Gets the open watch list wizard global command.
		/// </summary>
		public GlobalCommand OpenWatchListWizardGlobalCommand
		{
			get
			{
				if (this._openWatchListWizardGlobalCommand == null)
				{
					this._openWatchListWizardGlobalCommand = new GlobalCommand()
					{
						Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createwatchlistwizard"),
						ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "createwatchlistwizard", new System.Globalization.CultureInfo("ar")),
						Command = this.OpenWatchListWizardInnerCommand,
						FunctionCode = "FOXX10705",
						CommandMode = "Wizard"
					};
				}

				return this._openWatchListWizardGlobalCommand;
			}
		}

		/// <summary>
		/// Gets the open full market global command.
		/// </summary>
		public GlobalCommand OpenFullMarketGlobalCommand
		{
			get
			{
				if (this._openFullMarketGlobalCommand == null)
				{
					this._openFullMarketGlobalCommand = new GlobalCommand()
					{
						Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "fullmarket"),
						ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "fullmarket", new System.Globalization.CultureInfo("ar")),
						Command = this.OpenFullMarketInnerCommand,
						FunctionCode = "FOXX10135",
						CommandMode = "FullMarket"
					};
				}

				return this._openFullMarketGlobalCommand;
			}
		}

		/// <summary>
		/// Gets the open price quote global command.
		/// </summary>
		public GlobalCommand OpenPriceQuoteGlobalCommand
		{
			get
			{
				if (this._openPriceQuoteGlobalCommand == null)
				{
					this._openPriceQuoteGlobalCommand = new GlobalCommand()
					{
						Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "PriceQuote"),
						ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "PriceQuote", new System.Globalization.CultureInfo("ar")),
						TargetType = typeof(ISymbolProvider),
						Command = this.OpenPriceQuoteInnerCommand,
						FunctionCode = "FOXX10135",
						CommandMode = "PriceQuote"
					};
				}

				return this._openPriceQuoteGlobalCommand;
			}
		}

		/// <summary>
		/// Gets the open index details global command.
		/// </summary>
		public GlobalCommand OpenIndexDetailsGlobalCommand
		{
			get
			{
				if (this._openIndexDetailsGlobalCommand == null)
				{
					this._openIndexDetailsGlobalCommand = new GlobalCommand()
					{
						Text = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "IndexDetails"),
						ArabicText = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "IndexDetails", new System.Globalization.CultureInfo("ar")),
						TargetType = typeof(IIndexProvider),
						Command = this.OpenIndexDetailsInnerCommand,
						FunctionCode = "FOXX10140",
						CommandMode = "IndexDetails"
					};
				}

				return this._openIndexDetailsGlobalCommand;
			}
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PricingParameterizedNavigation"/> class.
		/// </summary>
		/// <param name="windowsManagerService">The windows manager service.</param>
		/// <param name="container">The container.</param>
		public PricingParameterizedNavigation(IWindowsManagerService windowsManagerService, IUnityContainer container)
		{
			this._container = container;
			this._windowsManagerService = windowsManagerService;
		}

		#region Private Methods

		/// <summary>
		/// Performs operation on execute open watch list global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private void ExecuteOpenWatchListGlobalCommand(GlobalCommandEventArgs e)
		{
			if (e != null && e.Window != null && e.Data.ContainsKey(WatchListKey) && e.Data[WatchListKey] != null)
			{
				try
				{
					int id = this.GetMaxId();
					var watchListItem = e.Data[WatchListKey] as WatchListItem;

					if (watchListItem != null)
					{
						watchListItem.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "watchlist1") + "_" + ++id;
						var watchListView = this._container.Resolve<WatchListView>(new ParameterOverride("watchListObject", watchListItem));
						this._windowsManagerService.AddViewToWindow(e.Window, watchListView, false, false, false);
						((WatchListViewModel)watchListView.DataContext).IsChanged = true;
					}
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Performs operation on can execute open watch list global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private bool CanExecuteOpenWatchListGlobalCommand(GlobalCommandEventArgs e)
		{
			return e != null && e.Window != null && e.Data.ContainsKey(WatchListKey) && e.Data[WatchListKey] != null;
		}

		/// <summary>
		/// Performs operation on execute open watch list wizard global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private void ExecuteOpenWatchListWizardGlobalCommand(GlobalCommandEventArgs e)
		{
			if (e != null && e.Window != null && e.Data.ContainsKey(WatchListKey) && e.Data[WatchListKey] != null)
			{
				var view = new WatchListcondition()
				{
					ViewModel = this._container.Resolve<WatchListconditionViewModel>(),
					Window = e.Window,
				};

				var popup = new FoxXPopup(
					InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CreateWL", new System.Globalization.CultureInfo("ar")),
					InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "CreateWL", new System.Globalization.CultureInfo("en")),
					new System.Windows.Size(view.Width, view.Height),
					System.Windows.Controls.Primitives.PlacementMode.Center)
				{
					FoxXPopupContent = view,
					DisablePlacementTargetOnPopup = false
				};

				int id = this.GetMaxId();
				var watchListItem = e.Data[WatchListKey] as WatchListItem;

				if (watchListItem != null)
				{
					watchListItem.Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "watchlist1") + "_" + ++id;
					view.ViewModel.WatchListObject = watchListItem;
					var dialogResult = popup.ShowDialog();

					if (dialogResult != null && dialogResult.Value)
					{
						var watchListView = this._container.Resolve<WatchListView>(new ParameterOverride("watchListObject", view.ViewModel.WatchListObject));
						
						try
						{
							this._windowsManagerService.AddViewToWindow(e.Window, watchListView, false, false, false);
						}
						catch (Exception ex)
						{
							InfrastructureFacade.Instance.HandleException(ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Performs operation on can execute open watch list wizard global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private bool CanExecuteOpenWatchListWizardGlobalCommand(GlobalCommandEventArgs e)
		{
			if (e == null || e.Data == null || !e.Data.ContainsKey(WatchListKey))
			{
				return false;
			}

			var watchListItem = e.Data[WatchListKey] as WatchListItem;

			if (watchListItem == null || watchListItem.SourceSymbols == null || watchListItem.SourceSymbols.Count <= 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Performs operation on can execute open full market global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private bool CanExecuteOpenFullMarketGlobalCommand(GlobalCommandEventArgs e)
		{
			return e != null && e.Window != null;
		}

		/// <summary>
		/// Performs operation on execute open full market global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private void ExecuteOpenFullMarketGlobalCommand(GlobalCommandEventArgs e)
		{
			if (e != null && e.Window != null)
			{
				try
				{
					var fullMarketView = this._container.Resolve<FullMarketView>();
					this._windowsManagerService.AddViewToWindow(e.Window, fullMarketView, false, false, false);
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Performs operation on can execute open price quote global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private bool CanExecuteOpenPriceQuoteGlobalCommand(GlobalCommandEventArgs e)
		{
			var key = typeof(ISymbolProvider).Name;
			return e != null && e.Window != null && e.Data.ContainsKey(key) && e.Data[key] != null;
		}

		/// <summary>
		/// Performs operation on execute open price quote global command.
		/// </summary>
		/// <param name="e">The e.</param>
		private void ExecuteOpenPriceQuoteGlobalCommand(GlobalCommandEventArgs e)
		{
			var key = typeof(ISymbolProvider).Name;

			if (e != null && e.Window != null && e.Data.ContainsKey(key) && e.Data[key] != null)
			{
				var priceQuoteView = this._container.Resolve<PriceQuote>();
				try
				{
					this._windowsManagerService.AddViewToWindow(e.Window, priceQuoteView, true, false, false);

					var viewModel = priceQuoteView.DataContext as PriceQuoteViewModel;

					if (viewModel == null)
					{
						return;
					}

					viewModel.SymbolInfo = e.Data[key] as Symbol;
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Performs operation on can execute open index details global command.
		/// </summary>
		/// <param name="arg">The arg.</param>
		private bool CanExecuteOpenIndexDetailsGlobalCommand(GlobalCommandEventArgs arg)
		{
			var key = typeof(IIndexProvider).Name;
			return arg != null && arg.Window != null && arg.Data.ContainsKey(key) && arg.Data[key] != null;
		}

		/// <summary>
		/// Performs operation on execute open index details global command.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ExecuteOpenIndexDetailsGlobalCommand(GlobalCommandEventArgs obj)
		{
			var key = typeof(IIndexProvider).Name;

			if (obj != null && obj.Window != null && obj.Data.ContainsKey(key) && obj.Data[key] != null)
			{
				var indexDetailsView = this._container.Resolve<IndexDetailsView>();
				try
				{
					this._windowsManagerService.AddViewToWindow(obj.Window, indexDetailsView, true, false, false);

					var viewModel = indexDetailsView.DataContext as IndexDetailsViewModel;

					if (viewModel == null)
					{
						return;
					}

					viewModel.Index = obj.Data[key] as Index;
				}
				catch (Exception ex)
				{
					InfrastructureFacade.Instance.HandleException(ex);
				}
			}
		}

		/// <summary>
		/// Gets the maximum identifier.
		/// </summary>
		/// <returns></returns>
		private int GetMaxId()
		{
			var watchListSvc = this._container.Resolve<IWatchListService>();
			var IDs = watchListSvc.WatchListIDs;
			int maxID = 0;

			if (IDs != null)
			{
				var arabicTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "watchlist1", new System.Globalization.CultureInfo("ar"));
				var englishTitle = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, "watchlist1", new System.Globalization.CultureInfo("en"));

				foreach (var item in watchListSvc.WatchListIDs)
				{
					var Id = item as string;

					if (string.IsNullOrEmpty(Id))
					{
						continue;
					}

					if (Id.StartsWith(arabicTitle + "_") || Id.StartsWith(englishTitle + "_"))
					{
						if (!string.IsNullOrEmpty(Id.Split('_')[1]))
						{
							int currentID;
							if (int.TryParse(Id.Split('_')[1], out currentID) && currentID > maxID)
							{
								maxID = currentID;
							}
						}
					}
				}
			}

			return maxID;
		}

		#endregion
	}
}
