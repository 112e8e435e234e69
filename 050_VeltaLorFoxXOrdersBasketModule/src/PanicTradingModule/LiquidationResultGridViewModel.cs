/*
 * View model of the result grid that the orders basket opens after submitting or simulating its
 * orders: the orders (or conditional orders) with the server's answer for each. The namespace is
 * the one the basket names; no other part holds it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.PanicTradingModule.ViewModels
{
    public class LiquidationResultGridViewModel : ViewModelBase
    {
        private const string ResourcesName = "VeltaLor.FoxX.OrdersBasketModule.Properties.Resources";
        private BindingList<LiquidationOrdersModel> _conditionalOrders;
        private List<LiquidationOrdersModel> _liquidationOrders;
        private bool _basketOrderCOVisibility;
        private bool _basketOrderVisibility;
        private string _title;

        public BindingList<LiquidationOrdersModel> ConditionalOrders
        {
            get { return _conditionalOrders; }
            set
            {
                _conditionalOrders = value;
                OnPropertyChanged("ConditionalOrders");
            }
        }

        public List<LiquidationOrdersModel> LiquidationOrders
        {
            get { return _liquidationOrders; }
            set
            {
                _liquidationOrders = value;
                OnPropertyChanged("LiquidationOrders");
            }
        }

        /// <summary>
        /// Resource key of the screen's title ("orderConfirmation" or "OrderSimulation").
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                DisplayName = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourcesName, value,
                    new CultureInfo(InfrastructureFacade.Instance.Localization.IsArabic ? "ar" : "en"), value);
                OnPropertyChanged("Title");
            }
        }

        public bool BasketOrderCOVisibility
        {
            get { return _basketOrderCOVisibility; }
            set
            {
                _basketOrderCOVisibility = value;
                OnPropertyChanged("BasketOrderCOVisibility");
            }
        }

        public bool BasketOrderVisibility
        {
            get { return _basketOrderVisibility; }
            set
            {
                _basketOrderVisibility = value;
                OnPropertyChanged("BasketOrderVisibility");
            }
        }
    }
}
