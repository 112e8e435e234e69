/*
 * Gathers one client portfolio's figures for an account information report, converted into a
 * selected currency. The constructor first clones the portfolio balance and rescales the copy by
 * the rate from the portfolio currency to the selected currency. It then writes onto each holding
 * the rate from that holding's symbol currency to the portfolio currency, and last it builds the
 * cash account rows, which read the converted balance. The read-only properties return client,
 * portfolio, balance and holding data. They fall back to empty strings, zero or null when the
 * client or portfolio is missing, and to the unconverted balance when no conversion took place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.Infrastructure.Constants;

using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.AccountInformationReportModule.Models
{
    public class AccountInformationModel
    {
        private readonly ClientInformationModel _client;
        private readonly Portfolio _portfolio;
        /// <summary>
        /// Converted copy of the portfolio balance; it stays null when the portfolio, the selected
        /// currency or the portfolio currency is missing, so every reader must allow for null.
        /// </summary>
        private PortfolioBalance _balance;
        /// <summary>
        /// Rate from the portfolio currency to the selected currency; it stays 0 when no rate was
        /// looked up.
        /// </summary>
        private decimal _exchangeRate;
        private readonly MarketModel _market;
        private readonly CashAccountDetail _cashAccount;
        private readonly Currency _currency;


        public AccountInformationModel(ClientInformationModel clientInformationModel, Portfolio portfolio, MarketModel marketModel,
            CashAccountDetail cashAccount, Currency currency)
        {
            _client = clientInformationModel;
            _portfolio = portfolio;
            _market = marketModel;
            _currency = currency;
            // Must run before ConstructDesiredCashAccounts, because the "total" row reads
            // _balance; for the same reason _cashAccount has to be assigned before that call.
            AdjustBalancePrices();
            // This writes ExchangeRate onto the holding objects of the passed-in portfolio itself,
            // unlike the balance, which is converted on a clone.
            AdjustHoldingsExchangeRates();
            _cashAccount = cashAccount;
            CashAccounts = ConstructDesiredCashAccounts();
        }
        #region  View Report Function
            public string UserName
            {
                get {
                    // Resolved from the container on every read; with no service or no signed-in
                    // user the name is empty.
                    var logInService =
                        InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
                    var result = string.Empty;
                    if (logInService != null && logInService.CurrentUser != null)
                        result = logInService.CurrentUser.FullName;
                    return result;
                }
            }

            public string DateTime
            {
                get {
                    // Formatted with the current culture at each read, so two reads can show
                    // different times.
                    return System.DateTime.Now.ToString() ?? "";
                }
            }

            public string ClientId
            {
                get
                {
                    if (_client == null)
                        return string.Empty;
                    return _client.Client.ID;
                }
            }

            public string ClientName
            {
                get
                {
                    if (_client == null)
                        return string.Empty;
                    return _client.Client.FullName;
                }
            }

            public string AccountNo
            {
                get
                {
                    if (_portfolio == null)
                        return string.Empty;
                    return _portfolio.ID;
                }
            }

            public string PortfolioName
            {
                get
                {
                    if (_portfolio == null)
                        return string.Empty;

                    // The Arabic name is used only when the current localization is Arabic; every
                    // other language gets the English name.
                    if (!InfrastructureFacade.Instance.Localization.IsArabic)
                        return _portfolio.EnglishFullName;

                    return _portfolio.ArabicFullName;
                }
            }

            public string Address
            {
                get
                {
                    if (_client == null)
                        return string.Empty;
                    return _client.Address;
                }
            }

            public string PostalCode
            {
                get
                {
                    if (_client == null)
                        return string.Empty;
                    return _client.PostalCode;
                }
            }

            public string PostOfficeBox
            {
                get
                {
                    if (_client == null)
                        return string.Empty;
                    return _client.PostOfficeBox;
                }
            }

            public string PriceFormat
            {
                get
                {
                    return Constants.ReportPriceFormat;
                }
            }

            public decimal MarginableValueOfShares
            {
                get
                {
                    if (_portfolio == null)
                        return 0.0M;
                    // Uses the converted balance when one exists, otherwise the portfolio's own
                    // unconverted balance; the two properties below follow the same rule.
                    return (_balance ?? _portfolio.PortfolioBalance).AdjustedMargin;
                }
            }

            public decimal OutstandingBuyOrders
            {
                get
                {
                    if (_portfolio == null)
                        return 0.0M;
                    return (_balance ?? _portfolio.PortfolioBalance).BuyAmountInTransit;
                }
            }

        public decimal PortfolioValue
        {
            get
            {
                if (_portfolio == null)
                    return 0.0M;
                return (_balance ?? _portfolio.PortfolioBalance).HoldingValue;
            }
        }

        public decimal TotalPortfolioAmount
            {
                get
                {
                    // _balance is only set when _portfolio is non-null, so this check also guards
                    // the _portfolio access on the next line.
                    if (_balance == null)
                        return 0.0M;
                    // The converted cleared balance plus the feed market value converted with the
                    // same rate, e.g. a cleared balance of 1000 and a feed value of 5000 at a rate
                    // of 2 give 1000 + 5000 × 2 = 11000.
                    return _balance.ClearedBalance + _portfolio.FeedTotalBaseCurrencyMarketValue * _exchangeRate;
                }
            }


            public List<PortfolioHoldingDetail> PortfolioHodlingDetails
            {
                get {
                    // With a market ID only holdings whose symbol belongs to that market are kept,
                    // so holdings without a symbol are dropped; without a market ID every holding
                    // is returned; without a portfolio the result is null.
                    if (_portfolio != null)
                        if (_market.ID != null)
                            return new List<PortfolioHoldingDetail>(_portfolio.PortfolioHoldingDetails.Where(k => k.Symbol != null && k.Symbol.MarketID.Equals(_market.ID)));
                        else
                            return new List<PortfolioHoldingDetail>(_portfolio.PortfolioHoldingDetails);
                    return null;
                }
            }
            public List<AccountInformationModel> AccountInformationModels {
                get {
                    // A new one-item list holding this instance is built on every read.
                    return new List<AccountInformationModel> { this };
                }
            }
            public List<CustomizedCashAccount> CashAccounts { get; set; }


        /// <summary>
        /// Chooses rows by the cash account's ID: "total" gives one row from the converted balance
        /// with no settlement account, and only when _balance exists; "all" gives one row per cash
        /// account detail of the portfolio, with the detail's ID as settlement account; any other
        /// ID, or no cash account, gives an empty list.
        /// </summary>
        private List<CustomizedCashAccount> ConstructDesiredCashAccounts()
        {
            var result = new List<CustomizedCashAccount>();

           if (_cashAccount != null)
           {
               // string.Equals here is an ordinal, case-sensitive comparison, so "Total" would not
               // match.
               if (_cashAccount.ID.Equals("total") && _balance != null)
               {
                   result.Add(new CustomizedCashAccount()
                   {
                       HasSettlementAccount = false,
                       SettlementAccount = string.Empty,
                       CashAmount = _balance.ClearedBalance,
                       BlockAmount = _balance.BlockedAmount,
                       AccountLimit = _balance.AccountLimit,
                       CoverageRatio = _balance.CoverageRatio,
                       PurchasePower = _balance.PurchasePower
                   });
               }

               if (_cashAccount.ID.Equals("all"))
               {

                   // Each detail's figures are copied as stored; no exchange rate is applied to
                   // them here.
                   if (_portfolio.CashAccountDetails != null)
                   {
                       result.AddRange(_portfolio.CashAccountDetails.Select(cashAccountDetail => new CustomizedCashAccount()
                       {
                           HasSettlementAccount = true,
                           SettlementAccount = cashAccountDetail.ID,
                           CashAmount = cashAccountDetail.ClearBalance,
                           BlockAmount = cashAccountDetail.BlockBalance,
                           AccountLimit = cashAccountDetail.AccountLimit,
                           CoverageRatio = cashAccountDetail.Cover,
                           PurchasePower = cashAccountDetail.PurchasePower
                       }));
                   }
               }
           }
            
            return result;
        }

        private void AdjustBalancePrices()
        {
            // Returning early leaves _exchangeRate at 0, so TotalPortfolioAmount then reports 0.
            if (_portfolio == null || _currency == null)
            {
                _balance = null;
                return;
            }
            var portfolioCurrency = _portfolio.Currency;
            var currency = _currency;
            // When the portfolio has no currency, _balance keeps its default of null and the
            // properties fall back to the unconverted balance.
            if (portfolioCurrency != null && currency != null)
            {
                // The rate is requested with the portfolio currency first and the selected
                // currency second.
                _exchangeRate = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>().GetExchangeRate(
                        portfolioCurrency.ID,
                        currency.ID
                     );
                // AdjustPrices is applied to the copy returned by Clone, not to the portfolio's
                // own balance object, which the fallback properties still read.
                _balance = (PortfolioBalance) _portfolio.PortfolioBalance.Clone();
                _balance.AdjustPrices(_exchangeRate);
            }

        }

        private void AdjustHoldingsExchangeRates()
        {
            if (_portfolio != null)
            {
                var portfolioCurrency = _portfolio.Currency;
                foreach (var varHolding in _portfolio.PortfolioHoldingDetails)
                {
                    if (varHolding.Symbol != null)
                    {
                        var holdingCurrency = varHolding.Symbol.Currency;
                        if (holdingCurrency != null && portfolioCurrency != null)
                        {
                            // Here the holding currency comes first and the portfolio currency
                            // second, so holdings are expressed in the portfolio currency, not the
                            // selected one; holdings without a symbol or currency keep whatever
                            // ExchangeRate they already had.
                            var exchangeRate = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>().GetExchangeRate(
                                holdingCurrency.ID,
                                portfolioCurrency.ID
                             );
                            varHolding.ExchangeRate = exchangeRate;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
