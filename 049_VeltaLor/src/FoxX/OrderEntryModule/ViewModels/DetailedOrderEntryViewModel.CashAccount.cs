/*
 * Picks the cash account for the order: an account matching the order price currency is preferred,
 * and otherwise the first cash account of the given portfolio is used, or none.
 */
using Infragistics.Controls.Interactions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors.Events;
using Infragistics.Windows.Editors;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.OrderEntryModule.Model;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.ClientSearchModule.Views;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        #region Methods
        private void SetCurrentCashAccount(Portfolio value)
        {
            // The lookup gets only the order price currency id, not the portfolio passed in, so a
            // match here wins even when value is null.
            CashAccount productCurrencyCashAccount = GetProductCurrencyCashAccount(OrderPriceCurrencyId);
            if (productCurrencyCashAccount != null)
            {
                CashAccount = productCurrencyCashAccount;
            }
            else
            {
                // Falls back to index 0 only when the portfolio has accounts; a null portfolio, a
                // null list or an empty list all set CashAccount to null rather than keeping the
                // previous account.
                CashAccount = value != null && value.CashAccounts != null && value.CashAccounts.Count > 0 ? value.CashAccounts[0] : null;
            }
        }
        #endregion
    }
}
