using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.HistoryExportationModule.ViewModel
{
    /// <summary>
    /// Define the View Model of export columns customization View in exportation History Module
    /// </summary>
    public class CustomizeExportColumnsSettingsViewModel : SavableViewModel<Dictionary<string, object>>
    {
        #region Fields

        private ObservableCollection<SymbolPriceFeedModelField> _availableColumns;
        private LocalizationService _localizationService;

        #endregion

        #region Constructor
        /// <summary>
        /// Constuctor of the View Model of export columns customization View in exportation History Module
        /// </summary>
        public CustomizeExportColumnsSettingsViewModel(ObservableCollection<SymbolPriceFeedModelField> destinationColumns, LocalizationService localizationService)
        {
            FillAvailableColumns();
            _localizationService = localizationService;
            _localizationService.PropertyChanged += _localizationService_PropertyChanged;
            ApplyCommand = new DelegateCommand<object>(ExecuteApply, CanExecuteApply);
            CancelCommand = new DelegateCommand<object>(ExecuteCancel);

            if (destinationColumns != null)
            {
                DestinationFilterationColumns = destinationColumns;

                foreach (SymbolPriceFeedModelField column in destinationColumns)
                {
                    _availableColumns.Remove(column);
                }
            }

        }

        #endregion Constructor
        #region public functions
        private void _localizationService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            View.lstsource.ItemsSource = null;
            View.lstsource.ItemsSource = SourceFilterationColumns;
            View.lstDestination.ItemsSource = null;
            View.lstDestination.ItemsSource = DestinationFilterationColumns;
            OnPropertyChanged("DialogFlowDirection");
        }

        void ExecuteCancel(object obj)
        {
            for (DependencyObject parent = this.View; parent != null; parent = LogicalTreeHelper.GetParent(parent))
            {
                if (parent is Views.CustomizeExportColumnsDialog)
                {
                    ViewClosing();
                    (parent as Views.CustomizeExportColumnsDialog).FireDialogClosing(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the dialog flowdirection.
        /// </summary>
        /// <value>The dialog flowdirection.</value>
        public FlowDirection DialogFlowDirection
        {
            get
            {
                return (_localizationService.IsEnglish) ? FlowDirection.LeftToRight : FlowDirection.RightToLeft;
            }
        }

        /// <summary>
        /// Determines whether this instance [can execute apply] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute apply] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        public bool CanExecuteApply(object arg)
        {
            if (DestinationFilterationColumns.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Executes the apply.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void ExecuteApply(object obj)
        {
            for (DependencyObject parent = this.View; parent != null; parent = LogicalTreeHelper.GetParent(parent))
            {
                if (parent is Views.CustomizeExportColumnsDialog)
                {
                    ViewClosing();
                    (parent as Views.CustomizeExportColumnsDialog).FireDialogClosing(true);
                    break;
                }
            }
        }
        #endregion public functions
        #region private functions

        private void FillAvailableColumns()
        {
            this._availableColumns = new ObservableCollection<SymbolPriceFeedModelField>(
               SymbolPriceFeedModelField.PricesColumns.Where(
               pricesColumns => pricesColumns.ID == "TradeTime" || pricesColumns.ID == "OpenPrice" || pricesColumns.ID == "HighPrice"
                                || pricesColumns.ID == "LowPrice" || pricesColumns.ID == "LastPrice" || pricesColumns.ID == "ChangePercentage"
                                || pricesColumns.ID == "NetChangeDirection" || pricesColumns.ID == "NetChange" || pricesColumns.ID == "YesterdayClosingPrice"
                                || pricesColumns.ID == "TotalVolumeTraded" || pricesColumns.ID == "TotalTradeValue" || pricesColumns.ID == "NumberOfTrades").ToList());

        }
        #endregion private functions
        #region public properities

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        public Views.CustomizeExportColumnsSettings View { get; set; }
        
        /// <summary>
        /// Gets or sets the source filteration columns.
        /// </summary>
        /// <value>The source filteration columns.</value>
        public ObservableCollection<SymbolPriceFeedModelField> SourceFilterationColumns
        {
            get { return this._availableColumns; }
            set
            {
                this._availableColumns = value;
                OnPropertyChanged("SourceFilterationColumns");
            }
        }
        private ObservableCollection<SymbolPriceFeedModelField> _destinationFilterationColumns = new ObservableCollection<SymbolPriceFeedModelField>();
        /// <summary>
        /// Gets or sets the destination filteration columns.
        /// </summary>
        /// <value>The destination filteration columns.</value>
        public ObservableCollection<SymbolPriceFeedModelField> DestinationFilterationColumns
        {
            get { return this._destinationFilterationColumns; }
            set
            {
                this._destinationFilterationColumns = value;
                OnPropertyChanged("DestinationFilterationColumns");
            }
        }

        private SymbolPriceFeedModelField _selectedSourceColumn;
        /// <summary>
        /// Gets or sets the selected source column.
        /// </summary>
        /// <value>The selected source column.</value>
        public SymbolPriceFeedModelField SelectedSourceColumn
        {
            get
            {
                return _selectedSourceColumn;
            }
            set
            {
                _selectedSourceColumn = value;
            }
        }

        private SymbolPriceFeedModelField _selectedDestinationColumn;
        /// <summary>
        /// Gets or sets the selected destination column.
        /// </summary>
        /// <value>The selected destination column.</value>
        public SymbolPriceFeedModelField SelectedDestinationColumn
        {
            get
            {
                return _selectedDestinationColumn;
            }
            set
            {
                _selectedDestinationColumn = value;
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Gets or sets the apply command.
        /// </summary>
        /// <value>The apply command.</value>
        public DelegateCommand<object> ApplyCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand<object> CancelCommand { get; set; }
        #endregion

        #region Methods 
        /// <summary>
        /// Gets the stat object.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetStatObject()
        {
            return null;
        }

        /// <summary>
        /// Populates the state object.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <param name="populateStateMode">The populate state mode.</param>
        public override void PopulateStateObject(Dictionary<string, object> stateObjetct, PopulateStateMode populateStateMode)
        {

        }

        /// <summary>
        /// Determines whether this instance is same state the specified state objetct.
        /// </summary>
        /// <param name="stateObjetct">The state objetct.</param>
        /// <returns></returns>
        public override bool IsSameState(Dictionary<string, object> stateObjetct)
        {
            return true;
        }

        /// <summary>
        /// Views the closing.
        /// </summary>
        public override void ViewClosing()
        {
            _localizationService.PropertyChanged -= _localizationService_PropertyChanged;
            base.ViewClosing();
        }
        #endregion
    }
}
