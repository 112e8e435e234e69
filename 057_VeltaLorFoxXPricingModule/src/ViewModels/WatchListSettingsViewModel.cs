/*
 * Backs a watch-list settings view: setting either CurrentSectorID or CurrentMarketID reruns
 * RefreshFilteredSymbols, which filters the basic-quote feed symbols by both IDs, drops those
 * already in Selectedmodel, and announces SymbolPriceFeedModel so bound views reread it. Markets,
 * Sectors and AllSymbols are rebuilt from the market structure on every read, and the flow
 * direction comes straight from the localization service.
 */
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingInfrastructure.SymbolSpecification;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Specification;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;

namespace VeltaLor.FoxX.PricingModule.ViewModels
{
	public class WatchListSettingsViewModel : INotifyPropertyChanged
	{
		BindingList<Symbol> _filteredModel = new BindingList<Symbol>();
		BindingList<Symbol> _selectedmodel = new BindingList<Symbol>();
		LocalizationService _localizationService;

		private IMarketStructure _marketStructure;

		//Commands
		public Microsoft.Practices.Prism.Commands.DelegateCommand<object> SaveCommand { get; set; }
		public Microsoft.Practices.Prism.Commands.DelegateCommand<object> ClearCommand { get; set; }
		public Microsoft.Practices.Prism.Commands.DelegateCommand<object> DeleteCommand { get; set; }

		#region Properties

		public IMarketStructure MarketStructure
		{
			get { return _marketStructure; }
		}

		private string _currentSectorID;
		public string CurrentSectorID
		{
			get { return _currentSectorID; }
			// Every assignment refilters, even with an unchanged value, so setting sector then
			// market runs the filter twice, the first time against the previous market.
			set
			{
				_currentSectorID = value;
				RefreshFilteredSymbols();
			}
		}

		private string _currentMarketID;
		public string CurrentMarketID
		{
			get { return _currentMarketID; }
			set
			{
				_currentMarketID = value;
				RefreshFilteredSymbols();
			}
		}

		/// <summary>
		/// The application flow direction.
		/// </summary>
		public FlowDirection CurrentFlowDirection
		{
			get
			{
				return _localizationService.FlowDirection;
			}
		}
	
		public BindingList<Symbol> Selectedmodel
		{
			get { return _selectedmodel; }
			// Replacing the list raises a notice but does not refilter, so the filtered list keeps
			// excluding the old selection until the sector or market changes.
			set
			{
				_selectedmodel = value;
				OnPropertyChanged("Selectedmodel");
			}
		}

		#endregion


		public WatchListSettingsViewModel(IMarketStructure marketStructure,
		                       LocalizationService localizationService)
		{
			_marketStructure = marketStructure;
			_localizationService = localizationService;

		}

        
		public BindingList<MarketModel> Markets
		{
			// A new list is built on each read, so edits to the returned list are never kept.
			get
			{
                return new BindingList<MarketModel>(_marketStructure.GetFeedMarkets(FeedMessageTypes.BasicQuote));
			}
		}


		public BindingList<Sector> Sectors
		{
			get
			{
                return new BindingList<Sector>(_marketStructure.Sectors);
			}
		}

		public Symbol SelectedItem { get; set; }

		public BindingList<Symbol> AllSymbols
		{
			get
			{
				// Rebuilds Markets and appends each market's symbols in market order, so a symbol
				// listed under two markets appears twice.
				var returnValue = new BindingList<Symbol>();
				foreach (var market in Markets)
				{
					foreach (var sym in market.Symbols.AsEnumerable())
					{
						returnValue.Add(sym);
					}
				}
				return returnValue;
			}
		}

		public BindingList<Symbol> symbol
		{
			get { return new BindingList<Symbol>(); }
		}


		public void RefreshFilteredSymbols()
		{
			var symbolSpecification = new SymbolInMarketSectorSpecification(CurrentSectorID, CurrentMarketID);
			SpecificationCollectionSearchManager<Symbol> selectedListManager =
                new SpecificationCollectionSearchManager<Symbol>(_marketStructure.GetFeedSymbols(FeedMessageTypes.BasicQuote), symbolSpecification);
			// The field gets a new instance rather than being updated in place, so views see it
			// only through the notice below.
			_filteredModel = selectedListManager.GetFilteredList();
			foreach (var sym in _selectedmodel)
			{
				// Remove matches by equality and ignores selected symbols that the filter already
				// left out.
				_filteredModel.Remove(sym);
			}
			// The name must match the SymbolPriceFeedModel property for bindings to refresh.
			OnPropertyChanged("SymbolPriceFeedModel");
		}


		[field: NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Nothing is raised when no handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public BindingList<Symbol> SymbolPriceFeedModel
		{
			get { return _filteredModel; }
		}
	}
}
