/*
 * View model for a window that shows one order's header details and its list of transactions.
 * Setting OrderNumber starts a queued background load through the trading service. When the load
 * completes, it raises change notifications for the computed properties and shows the GainLoss
 * column only for sell orders. Most display properties are computed on each read from the loaded
 * model and are empty or null before a load, and reading OrderDetails also sets Company. It relies
 * on View being set by the view's constructor, and saves the grid layout plus the order number as
 * a dictionary for workspace save, restore and comparison.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Windows;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Xceed.Wpf.DataGrid;
using VeltaLor.Infrastructure.Persistence.Helpers;
using VeltaLor.FoxX.OrderTransactionDetailsModule.Views;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using XD = Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.OrderTransactionDetailsModule.ViewModels
{
    public class OrderTransactionDetailsViewModel : SavableViewModel<Dictionary<string, object>>
    {
        readonly ITradingService _tradingService;
        private readonly IMarketStructure _marketStructure;

        public OrderTransactionDetailsViewModel(ITradingService tradingService, IMarketStructure marketstructure,IUnityContainer container)
        {
            this.LogicalRegion = LogicalRegion.Main;
            // Preferred size for the window that hosts this view.
            this.PreferdWidth = 550;
            this.PreferdHeight = 750;

            _tradingService = tradingService;
            _marketStructure = marketstructure;
            // Copies the header into a property that raises change notifications; it is copied
            // again whenever the language changes.
            GroupHeader = this.Header;
        }

        #region Localization

        protected override void LocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.LocalizationPropertyChanged(sender, e);
            // An empty property name tells WPF that every property changed, so all bindings read
            // their localized text again.
            OnPropertyChanged("");
            GroupHeader = this.Header;
            if (View != null)
                View.transactionsGrid.RowAutoFit();
        }



        #endregion

        #region Methods

        public void LoadModel()
        {
            // The busy indicator started here is ended in the completion callback, on both the
            // error path and the success path.
            View.StartBusyTask();

            // The property names, types and order must match the template in
            // LoadOrderTransactionDetails, because anonymous types in one assembly are the same
            // type only when all three match.
            object parameters = new { ClientId = "TO_DO_we_don't_neeed_to_send_client_ID", OrderNumber = OrderNumber, Password = Constants.CLIENT_PASSWORD_FOR_DEMO };
            // LoadOrderTransactionDetails runs on the worker, and
            // LoadOrderTransactionDetailsCompleted then receives its result or its exception.
            _loadOrderTransactionDetailsWorker.RunAsync(LoadOrderTransactionDetails, parameters, LoadOrderTransactionDetailsCompleted);
        }

        private void LoadOrderTransactionDetailsCompleted(object result, Exception error)
        {
            View.EndBusyTask();
            if (error != null)
            {
                // The error is both logged through the global handler and shown to the user, with
                // DisplayName as the caption.
                InfrastructureFacade.Instance.HandleException(error);
                ShowCustomMessageBox(MessageBoxButton.OK, error.Message, DisplayName, DisplayName);
                return;
            }
            // These properties are computed rather than stored, so these explicit notifications
            // are how the bindings learn that a new model arrived.
            OnPropertyChanged("TransactionModels");
            OnPropertyChanged("OrderDetails");
            OnPropertyChanged("Currency");
            OnPropertyChanged("ExpiryDateVisibility");
            OnPropertyChanged("SameDay");
            OnPropertyChanged("SameDayVisibility");
            try
            {
                // A null model can reach this line when the service returned neither a model nor a
                // message; the exception raised then goes to the global handler.
                View.transactionsGrid.Columns["GainLoss"].Visible = _orderTransactionDetailsModel.OrderDetails.OrderType.IsSell;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            
        }

        /// <summary>
        /// Runs on the worker, stores the model in a field that the UI thread reads later, and
        /// returns nothing as its result.
        /// </summary>
        private object LoadOrderTransactionDetails(object arg)
        {
            string exceptionMessage = "";
            var p = Cast(new { ClientId = "", OrderNumber = "", Password = new SecureString() }, arg);
            _orderTransactionDetailsModel = _tradingService.GetOrderTransactionDetails(p.ClientId, p.OrderNumber, p.Password, out exceptionMessage);
            // A null model with an empty message is treated as a successful load with no data, not
            // as an error.
            if (_orderTransactionDetailsModel == null && !string.IsNullOrEmpty(exceptionMessage))
                throw new Exception(exceptionMessage);
            return null;
        }

        #endregion

        #region Properties

        public string Currency
        {
            get
            {
                // Looks up the symbol by symbol ID and market ID in the market structure, because
                // the order itself carries no currency; the result is empty before a load.
                return OrderDetails == null ? string.Empty : _marketStructure.GetSymbol(OrderDetails.Symbol.ID, OrderDetails.Market.ID).Currency.ShortName;
            }
        }

        public string GroupHeader
        {
            get
            {
                return _groupHeader;
            }
            set
            {
                _groupHeader = value;
                OnPropertyChanged("GroupHeader");
            }

        }

        public string Header
        {
            get
            {
                return
                    InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                        "VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "gridviewheader", null);
            }
        }

        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                // Every assignment triggers a reload, even when the value has not changed,
                // including the assignment made during layout restore.
                LoadModel();
            }
        }


        public OrderDetails OrderDetails
        {
            get
            {
                if (_orderTransactionDetailsModel != null)
                {
                    // Side effect: each read sets Company and raises its change notification.
                    Company = _orderTransactionDetailsModel.OrderDetails.Symbol.FullName;
                    return _orderTransactionDetailsModel.OrderDetails;
                        
                }
                return null;
            }
        }

        public System.ComponentModel.BindingList<Transaction> TransactionModels
        {
            get
            {
                if (_orderTransactionDetailsModel != null)
                    return _orderTransactionDetailsModel.Transactions;

                return null;
            }
        }

        public string Company
        {
            get
            {
                return this._company;
            }
            set
            {
                this._company = value;
                OnPropertyChanged("Company");
            }
        }

        public string SameDay
        {
            get
            {
                if (OrderDetails == null)
                    return "";

                // The third argument is the fallback text used when the resource lookup finds
                // nothing.
                if (OrderDetails.SameDayFlag)
                    return
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "Yes", "Yes");

                return
                        InfrastructureFacade.Instance.Localization.GetResourceValue<string>(
                            "VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "No", "No");

            }
        }

        public System.Windows.Visibility SameDayVisibility
        {
            get
            {
                if (OrderDetails != null && OrderDetails.Symbol.Market.IsSameDayEnabled)
                    return System.Windows.Visibility.Visible;

                // Hidden, unlike Collapsed, keeps the element's space in the layout, so the
                // surrounding fields do not shift.
                return System.Windows.Visibility.Hidden;
            }
        }

        public System.Windows.Visibility ExpiryDateVisibility
        {
            get
            {
                if (OrderDetails != null)
                {
                    // The expiry is shown for every time-in-force other than GoodTillCancel,
                    // including a missing one; before a load it stays hidden.
                    if (OrderDetails == null || OrderDetails.TimeToInforce == null || OrderDetails.TimeToInforce.ID != OrderPeriod.GoodTillCancel)
                        return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Hidden;
            }
        }

        #endregion

        #region Fields

        public OrderTransactionDetailsView View { get; set; }

        QueuedBackgroundWorker _loadOrderTransactionDetailsWorker = new QueuedBackgroundWorker();
        OrderTransactionDetails _orderTransactionDetailsModel = null;

        private string _groupHeader;
        private string _orderNumber;
        private string _company;

        #endregion

        public override string DisplayName
        {
            get
            {
                // For order number 12345 the title becomes the localized caption, then " - 12345".
                if (!string.IsNullOrEmpty(OrderNumber))
                    return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "OrderTransactionDetails", null) + " - " + OrderNumber;

                return InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.OrderTransactionDetailsModule.Properties.Resources", "OrderTransactionDetails", null);
            }
        }

        public override string ViewID
        {
            get
            {
                if (View != null)
                {
                    // The metadata is attached to the view by the layout manager; until it is
                    // attached, the ID is null.
                    var viewmetaData = View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                    if (viewmetaData != null)
                        return (viewmetaData as ViewMetaData).ID;
                }
                return null;
            }
        }

        public override string GetViewId()
        {
            if (View != null)
            {
                // Same lookup as ViewID.
                var viewmetaData = View.GetValue(WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty);
                if (viewmetaData != null)
                    return (viewmetaData as ViewMetaData).ID;
            }

            return null;
        }

        public override Dictionary<string,object> GetStatObject()
        {
            try
            {
                // The keys "gridState" and "ordernumber" must match those read by
                // PopulateStateObject and IsSameState.
                return new Dictionary<string, object>() { { "gridState", View.transactionsGrid.SaveXceedGridSettings() },
                    { "ordernumber", OrderNumber }
                };
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // A failed snapshot is returned as null rather than a partial dictionary.
                return null;
            }
        }

        public override void PopulateStateObject(Dictionary<string,object> stateObjetct, PopulateStateMode populateStateMode)
        {
            try
            {
                if (stateObjetct != null)
                {
                    // The order number is restored only when loading from a layout, and through
                    // the setter, so the data is fetched again; other modes keep the current order
                    // and apply only the grid settings.
                    if (populateStateMode == PopulateStateMode.LoadingFromLayout)
                    {
                        OrderNumber = (string)stateObjetct["ordernumber"];
                    }

                    // A missing key throws KeyNotFoundException, which goes to the handler below.
                    object gridState = stateObjetct["gridState"];

                    View.transactionsGrid.LoadXceedGridSettings(gridState);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public override bool IsSameState(Dictionary<string,object> stateObjetct)
        {
            try
            {
                Object currentGridState = View.transactionsGrid.SaveXceedGridSettings();
                Object savedGridState = stateObjetct["gridState"];

                // The grid layout is compared first, and the order number only when the layouts
                // match.
                if (!XceedGridHelper.XceedGridSettingsEquals(currentGridState, savedGridState))
                    return false;

                return (string)stateObjetct["ordernumber"] == OrderNumber;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // Any failure reports the state as unchanged.
                return true;
            }
        }
    }
}
