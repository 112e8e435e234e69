/*
 * Fetches report models for a client by resolving the reports communication service from the
 * shared container on each call and returning what it produces. Every method wraps that call the
 * same way: a WSSecurityException triggers a logout and re-login with the exception's message, any
 * other exception goes to the facade's handler, and the method then returns null instead of
 * throwing. The client statement report adds a second pass that fills each holding's conversion
 * rate from the lookups service. Callers must treat null as a failed fetch.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.FoxX.ReportingServices
{
    /// <summary>
    /// Declares no fields, so all state lives in the services resolved from the container at call
    /// time.
    /// </summary>
    public class ReportingService : IReportingService
    {
        public ClientStatementReportModel GetClientStatementReport(DateTime fromDate, string clientId, long portfolioNumber, string baseCurrencyId, int marketId)
        {
            ClientStatementReportModel clientStatementReportModel = null;
            try
            {
                // baseCurrencyId is not sent to the backend here; it is used only afterwards to
                // look up conversion rates.
                clientStatementReportModel = InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetClientStatementReport(fromDate, clientId, portfolioNumber, marketId);
            }
            catch (WSSecurityException ex)
            {
                // On a session-security failure the model stays null, so the holdings loop below
                // is skipped and null is returned.
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                // Other failures are passed to the facade's handler rather than rethrown, so
                // execution reaches the enrichment step with a null model.
                InfrastructureFacade.Instance.HandleException(exc);
            }

            ILookupsService lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();

            // Enrichment runs only when a model came back with a holdings collection, so a failed
            // fetch passes straight through as null.
            if (clientStatementReportModel != null && clientStatementReportModel.PortfolioHoldingDetails != null)
            {
                foreach (ClientStatementPortfolioHoldingDetailsModel item in clientStatementReportModel.PortfolioHoldingDetails)
                {
                    // Each holding's rate lookup is guarded separately, so a failure for one
                    // currency pair leaves only that item's ConversionRate unset and the remaining
                    // holdings are still converted.
                    try
                    {
                        // The rate is requested from the holding symbol's currency to the caller's
                        // base currency.
                        item.ConversionRate = lookupsService.GetExchangeRate(item.Symbol.Currency.ID, baseCurrencyId);
                    }
                    catch (Exception exc)
                    {
                        InfrastructureFacade.Instance.HandleException(exc);
                    }
                }
            }

            return clientStatementReportModel;
        }

        public DebitReportModel GetDebitReport(string clientId, long portfolioNumber)
        {
            try
            {
                return InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetDebitReport(clientId, portfolioNumber);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
            // This line runs only after an exception was handled, and the same null fallback ends
            // each of the methods below.
            return null;
        }

        public OrderConfirmationSlipReportModel GetOrderConfirmationSlipReport(DateTime fromDate, DateTime toDate, int marketId, string orderNumber, string clientId, string portfolioId)
        {
            try
            {
                return InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetOrderConfirmationSlipReport(fromDate, toDate, marketId, orderNumber, clientId, portfolioId);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
            return null;
        }

        public TradingSummaryReportModel GetTradingSummaryReport(DateTime fromDate, int marketId, string symbolId, string clientId, long portfolioNumber)
        {
            try
            {
                return InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetTradingSummaryReport(fromDate, marketId, symbolId, clientId, portfolioNumber);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
            return null;
        }

            public StatementOfAccountModel GetStatementOfAccountReport(string clientId, string currencyId, bool groupOrderTransactions, bool getPortfolioHoldings, bool getportfolioTransactions, DateTime fromDate, DateTime toDate)
        {
            try
            {
                return InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetStatementOfAccountReport(clientId, currencyId, groupOrderTransactions, getPortfolioHoldings, getportfolioTransactions, fromDate, toDate);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
            return null;
        }

        /// <summary>
        /// marketId is a string here, unlike the int marketId taken by the other report methods.
        /// </summary>
        public List<InvoicesModel> GetInvoicesReport(DateTime fromDate, DateTime toDate, string clientId, string marketId, string brokerId, string productId, string orderType, bool displayBrokers)
        {
            try
            {
                return InfrastructureFacade.Instance.Container.Resolve<IReportsCommunication>().GetInvoicesReport(fromDate, toDate,clientId, marketId, brokerId, productId, orderType, displayBrokers);
            }
            catch (WSSecurityException ex)
            {
                InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>().LogOutAndReLogIn(ex.Message);
            }
            catch (Exception exc)
            {
                InfrastructureFacade.Instance.HandleException(exc);
            }
            return null;
        }

    }
}
