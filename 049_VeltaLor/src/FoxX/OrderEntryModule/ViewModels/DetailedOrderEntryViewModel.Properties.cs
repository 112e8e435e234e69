using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.PrismExtensions;
using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        private bool _canValidate;
        private bool _isClientSearchBoxEnabled = true;
        private bool _isDiscVolumeEnabled;
        private Visibility _loadCoreBanksVisibility = Visibility.Visible;
        private decimal _activeOrderAmount;
        private decimal _executedOrderAmount;
        private OrderSideModel _selectedOrderSide;

        #region Services and view

        public DetailedOrderEntry View { get; set; }

        public LocalizationService LocalizationService { get; private set; }

        public ILookupsService TradingLookupsService
        {
            get { return _tradingLookupsService; }
            private set { _tradingLookupsService = value; }
        }

        public List<string> NonNotifiedLinkingScreens { get; set; }

        #endregion

        #region Mode and side

        public ScreenMode ScreenMode
        {
            get { return _screenMode; }
            set
            {
                _screenMode = value;
                OnPropertyChanged("ScreenMode");
            }
        }

        public OrderSide OrderSide
        {
            get { return _orderSide; }
            set
            {
                _orderSide = value;
                OnPropertyChanged("OrderSide");
                OnPropertyChanged("IsBuy");
                OnPropertyChanged("IsSell");
            }
        }

        public bool IsBuy
        {
            get { return OrderSide == OrderSide.Buy; }
        }

        public bool IsSell
        {
            get { return OrderSide == OrderSide.Sell; }
        }

        public OrderSideModel SelectedOrderSide
        {
            get { return _selectedOrderSide ?? OrderSides.FirstOrDefault(side => side.IsBuy == IsBuy); }
            set
            {
                _selectedOrderSide = value;
                if (value != null)
                {
                    OrderSide = value.IsBuy ? OrderSide.Buy : OrderSide.Sell;
                }
                OnPropertyChanged("SelectedOrderSide");
            }
        }

        #endregion

        #region Order fields

        public long DiscVolume
        {
            get { return OrderDetails.DiscVolume; }
            set
            {
                OrderDetails.DiscVolume = value;
                OnPropertyChanged("DiscVolume");
            }
        }

        public long MinQuantity
        {
            get { return OrderDetails.MinQuantity; }
            set
            {
                OrderDetails.MinQuantity = value;
                OnPropertyChanged("MinQuantity");
            }
        }

        public OrderFillTerm FillTerm
        {
            get { return OrderDetails.FillTerm; }
            set
            {
                OrderDetails.FillTerm = value;
                OnPropertyChanged("FillTerm");
            }
        }

        public OrderPeriod TimeToInforce
        {
            get { return OrderDetails.TimeToInforce; }
            set
            {
                OrderDetails.TimeToInforce = value;
                OnPropertyChanged("TimeToInforce");
            }
        }

        public DateTime? ExpiryDate
        {
            get { return OrderDetails.ExpiryDate; }
            set
            {
                OrderDetails.ExpiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }
        }

        public string DateText
        {
            get { return _dateText; }
            set
            {
                _dateText = value;
                OnPropertyChanged("DateText");
            }
        }

        public decimal? TradingAmount
        {
            get { return OrderDetails.TradingAmount; }
            set
            {
                OrderDetails.TradingAmount = value.GetValueOrDefault();
                OnPropertyChanged("TradingAmount");
            }
        }

        public decimal OrderAmount
        {
            get { return OrderDetails.OrderAmount; }
            set
            {
                if (OrderDetails.OrderAmount != value)
                {
                    _orderAmountChanged = true;
                }
                OrderDetails.OrderAmount = value;
                OnPropertyChanged("OrderAmount");
            }
        }

        public decimal FeesAmount
        {
            get { return OrderDetails.FeesAmount; }
            set
            {
                OrderDetails.FeesAmount = value;
                OnPropertyChanged("FeesAmount");
            }
        }

        public decimal ActiveOrderAmount
        {
            get { return _activeOrderAmount; }
            set
            {
                _activeOrderAmount = value;
                OnPropertyChanged("ActiveOrderAmount");
            }
        }

        public decimal ExecutedOrderAmount
        {
            get { return _executedOrderAmount; }
            set
            {
                _executedOrderAmount = value;
                OnPropertyChanged("ExecutedOrderAmount");
            }
        }


        public decimal? VatAmount
        {
            get { return _vatAmount; }
            set
            {
                _vatAmount = value;
                OrderDetails.VatAmount = value;
                OnPropertyChanged("VatAmount");
            }
        }

        public decimal InVatAmount
        {
            get { return _inVatAmount; }
            set
            {
                _inVatAmount = value;
                OnPropertyChanged("InVatAmount");
            }
        }

        public decimal OutVatAmount
        {
            get { return _outVatAmount; }
            set
            {
                _outVatAmount = value;
                OnPropertyChanged("OutVatAmount");
            }
        }

        public bool ValidExpiryDate
        {
            get { return ExpiryDate.HasValue; }
        }

        public string OrderPriceCurrencyId
        {
            get { return Symbol != null && Symbol.Currency != null ? Symbol.Currency.ID : null; }
        }

        #endregion

        #region Screen state

        public bool IsAddConditionEnabled
        {
            get { return _IsAddConditionEnabled; }
            set
            {
                _IsAddConditionEnabled = value;
                OnPropertyChanged("IsAddConditionEnabled");
            }
        }

        public bool CanValidate
        {
            get { return _canValidate; }
            set
            {
                _canValidate = value;
                OnPropertyChanged("CanValidate");
            }
        }

        public bool IsClientSearchBoxEnabled
        {
            get { return _isClientSearchBoxEnabled; }
            set
            {
                _isClientSearchBoxEnabled = value;
                OnPropertyChanged("IsClientSearchBoxEnabled");
            }
        }

        /// <summary>
        /// A contract is searched for once the client, portfolio and product are chosen.
        /// </summary>
        public bool IsContractSearchBoxEnabled
        {
            get { return SelectedClient != null && Portfolio != null && Symbol != null; }
        }

        public bool IsDiscVolumeEnabled
        {
            get { return _isDiscVolumeEnabled; }
            set
            {
                _isDiscVolumeEnabled = value;
                OnPropertyChanged("IsDiscVolumeEnabled");
            }
        }

        public Visibility LoadCoreBanksVisibility
        {
            get { return _loadCoreBanksVisibility; }
            set
            {
                _loadCoreBanksVisibility = value;
                OnPropertyChanged("LoadCoreBanksVisibility");
            }
        }

        public bool IsQouteSectionExpanded
        {
            get { return _isQouteSectionExpanded; }
            set
            {
                _isQouteSectionExpanded = value;
                OnPropertyChanged("IsQouteSectionExpanded");
            }
        }

        public bool IsPositionSectionExpanded
        {
            get { return _isPositionSectionExpanded; }
            set
            {
                _isPositionSectionExpanded = value;
                OnPropertyChanged("IsPositionSectionExpanded");
            }
        }

        public bool IsDetailedSectionExpanded
        {
            get { return _isDetailedSectionExpanded; }
            set
            {
                _isDetailedSectionExpanded = value;
                OnPropertyChanged("IsDetailedSectionExpanded");
            }
        }

        #endregion

        #region Commands

        public ICommand BestPriceCommand
        {
            get { return _bestPriceCommand; }
        }

        public ICommand OpenSymbolFilter
        {
            get { return _viewSymbolFilterCommand; }
        }

        public DelegateCommand<OrderDetails> OrderCalculatorCommand
        {
            get { return _orderCalculatorCommand; }
        }

        public ICommand ClearCommand
        {
            get { return _clearCommand; }
        }

        public RoutedCommand PlaceNewOrderUICommand
        {
            get { return _placeNewOrderUICommand ?? (_placeNewOrderUICommand = BindUICommand("PlaceNewOrderCommand", _placeNewOrderCommand)); }
        }

        public RoutedCommand SimulateUICommand
        {
            get { return _simulateUICommand ?? (_simulateUICommand = BindUICommand("SimulateCommand", _simulateCommand)); }
        }

        /// <summary>
        /// A button's routed command, run on the screen's order by the view model's command, as the report
        /// command is; the view asks again whether it can run whenever its input changes.
        /// </summary>
        private RoutedCommand BindUICommand(string name, DelegateCommand<OrderDetails> command)
        {
            var uiCommand = new RoutedCommand(name, typeof(DetailedOrderEntryViewModel));
            var commandBinding = new CommandBinding(uiCommand);
            commandBinding.CanExecute += (sender, e) => e.CanExecute = command.CanExecute(OrderDetails);
            commandBinding.Executed += (sender, e) => command.Execute(OrderDetails);
            OwnerView.CommandBindings.Add(commandBinding);
            return uiCommand;
        }

        #endregion

        #region Confirmations

        private void ShowOrderConfirmationDialog()
        {
            // The place sends the order as it stood when confirmed, simulated before or not.
            _beforeConfirmationOrderDetails = OrderDetails.Clone() as OrderDetails;
            if (isConditionalOrder)
            {
                _saveConditionalDetails = new COSaveConditionalOrderModel { OrderDetails = _beforeConfirmationOrderDetails, conditionsListModel = GlobalConditionsDectionary, isActive = SelectedConditionStatus == "Active" ? "true" : "false", itemExpiryDate = ValidityDate, validityPeriod = ValidityPeriod };
            }
            ShowConfirmationDialog("placementmsg", HandelOrderConfirmation);
        }

        /// <summary>
        /// A new order starts as same day where its market allows same-day orders.
        /// </summary>
        private bool GetSameDayInitialChecking()
        {
            return Symbol != null && Symbol.Market != null && Symbol.Market.IsSameDayEnabled;
        }

        private void ShowMarginPortfolioConfirmationDialog()
        {
            ShowConfirmationDialog("marginportfolio", HandelMarginPortfolioConfirmation);
        }

        private void ShowConfirmationDialog(string messageKey, EventHandler resultHandler)
        {
            string message = LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey);

            if (View.IsAutoHidden)
            {
                var confirmationDialog = new InternalConfirmationDialog(true, message, View) { ConfirmationMessage = message, Width = 400, Height = 100 };
                confirmationDialog.DialogResultCreated += resultHandler;
                View.ShowConfirmation(confirmationDialog);
            }
            else
            {
                var confirmationDialog = new ConfirmationDialog() { ConfirmationMessage = message, Width = 400 };
                confirmationDialog.DialogResultCreated += resultHandler;

                var popUp = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey, new CultureInfo("ar")),
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, messageKey, new CultureInfo("en")),
                    new Size(confirmationDialog.Width, confirmationDialog.Height), PlacementMode.Center) { FoxXPopupContent = confirmationDialog, PlacementTarget = View };

                popUp.ShowDialog();
            }
        }

        #endregion

        #region Order calculator worker

        private void CallOrderCalculator(object sender, DoWorkEventArgs e)
        {
            var calculatorType = TradingLookupsService.GetLookup<OrderCalculatorType>()
                .Cast<OrderCalculatorType>()
                .FirstOrDefault(type => type.IsBuy == IsBuy);

            var calculatorModel = new OrderCalculatorModel
            {
                OrderCalculatorType = calculatorType,
                Client = SelectedClient,
                Portfolio = Portfolio,
                Symbol = Symbol,
                Price = Price.GetValueOrDefault(),
                Quantity = Quantity.GetValueOrDefault(),
                OrderAmount = OrderAmount
            };

            string message;
            var result = _tradingService.OrderCalculating(calculatorModel, out message);
            if (result == null)
            {
                throw new InvalidOperationException(message);
            }
            e.Result = result;
        }

        private void OrderCalculatorCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OwnerView.EndBusyTask();
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                HandleDisplayErrorMessage(e.Error.Message);
                return;
            }

            var result = e.Result as OrderCalculatorModel;
            if (result == null)
            {
                return;
            }
            FeesAmount = result.Fees.GetValueOrDefault();
            TradingAmount = result.TradeAmount.GetValueOrDefault();
            OrderAmount = result.OrderAmount.GetValueOrDefault();
            InVatAmount = result.InVatAmount.GetValueOrDefault();
            OutVatAmount = result.OutVatAmount.GetValueOrDefault();
            UpdateOrderFromCalculator(result);
            FlashChangedValues("OrderAmountTextEditor");
        }

        #endregion

        #region Clear and best price commands

        private void ClearCommandExecuted()
        {
            Clear();
        }

        private bool ClearCommandCanExecute()
        {
            return true;
        }

        private decimal? BestPrice
        {
            get
            {
                if (Symbol == null || Symbol.PriceFeedModel == null)
                {
                    return null;
                }
                return IsBuy ? Symbol.PriceFeedModel.OfferPrice : Symbol.PriceFeedModel.BidPrice;
            }
        }

        private void BestPriceCommandExecuted()
        {
            Price = BestPrice;
        }

        private bool BestPriceCommandCanExecute()
        {
            return BestPrice != null && (OrderType == null || !OrderType.IsMarketOrder);
        }

        #endregion

        private Client GetClientData(Client client, bool isFromLinking)
        {
            return client == null ? null : _tradingService.GetClientData(client.ID, true);
        }

        private CashAccount GetProductCurrencyCashAccount(string currencyId)
        {
            if (string.IsNullOrEmpty(currencyId) || _cashAccounts == null)
            {
                return null;
            }
            return _cashAccounts.FirstOrDefault(account => account.Currency != null && currencyId.Equals(account.Currency.ID));
        }

        private void LocalizationServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _isfromloclizationchanged = true;
            OnPropertyChanged("DisplayName");
            OnPropertyChanged("ToleranceLowLabel");
            OnPropertyChanged("ToleranceHighLabel");
            OnPropertyChanged("NatMidProgressBarLeftLabel");
            OnPropertyChanged("NatMidProgressBarRightLabel");
            OnPropertyChanged("DatePickerToolTip");
            _isfromloclizationchanged = false;
        }

        private void FlashChangedValues(string elementName)
        {
            var element = View == null ? null : View.FindName(elementName) as FrameworkElement;
            if (element != null)
            {
                DoAnimation(element);
            }
        }
    }
}
