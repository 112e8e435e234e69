using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.AccountInformationReportModule.Models;
using VeltaLor.FoxX.MarketPriceReportModule.Models;
using VeltaLor.FoxX.MarketSummaryReportModule.Models;
using VeltaLor.FoxX.OEConfirmationSlipReportModule.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.ReportingInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.ZenroLix.TradingLookupsModule.Services;
using Xunit;

namespace VeltaLor.Tests.Reports
{
    public class ReportDefinitionsTests
    {
        /// <summary>The row type of the list a view model hands as a data source, read from the model's property.</summary>
        private static Type RowsOf<T>(string property)
        {
            return typeof(T).GetProperty(property).PropertyType.GetGenericArguments()[0];
        }

        /// <summary>A view model handing itself as the row: ViewModelBase doesn't load under Mono, so its fields are checked by reading.</summary>
        private static readonly Type ViewModelRows = null;

        /// <summary>
        /// Each report view model sets LocalReport.ReportEmbeddedResource to one of these names in its own assembly
        /// and hands each data set the rows named here; a subreport is found beside the definition that holds it.
        /// </summary>
        [Fact]
        public void EachReportDefinitionIsEmbeddedUnderTheNameItsViewModelLoadsAndNamesTheFieldsOfItsRows()
        {
            var reports = new[]
            {
                Tuple.Create("VeltaLor.FoxX.AccountInformationReportModule", new[] { "AccountInformationReport_en", "AccountInformationReport_ar" }, new Dictionary<string, Type>
                {
                    { "AccountInformationModelDataSet", RowsOf<AccountInformationModel>("AccountInformationModels") },
                    { "PortfolioHoldingDetailsDataSet", RowsOf<AccountInformationModel>("PortfolioHodlingDetails") },
                    { "CashAccountsDataSet", RowsOf<AccountInformationModel>("CashAccounts") },
                }),
                Tuple.Create("VeltaLor.FoxX.ClientStatmentReportModule", new[] { "Clientstatment_report", "clientstatment_report_ar" }, new Dictionary<string, Type>
                {
                    { "Transaction", RowsOf<ClientStatementReportModel>("StatementPeriodTransactions") },
                    { "Feed", RowsOf<ClientStatementReportModel>("PortfolioTransactions") },
                    { "Feed2", RowsOf<ClientStatementReportModel>("PortfolioHoldingDetails") },
                    { "clientData", ViewModelRows },
                }),
                Tuple.Create("VeltaLor.FoxX.InvoicesReportModule", new[] { "InvoicesReporten", "InvoicesReportar" }, new Dictionary<string, Type>
                {
                    { "InvoicesDataSet", typeof(InvoicesModel) },
                    { "InvoicesReportViewModelDataSet", ViewModelRows },
                    { "Transaction", RowsOf<InvoicesModel>("TransactionsModels") },
                }),
                Tuple.Create("VeltaLor.FoxX.MarketPriceReportModule", new[] { "MarketPriceReporten", "MarketPriceReportar" }, new Dictionary<string, Type>
                {
                    { "MarketPriceDataSet", RowsOf<MarketPriceReportModel>("MarketPriceModels") },
                    { "Indices", RowsOf<MarketPriceReportModel>("Indices") },
                    { "PriceFeedModels", RowsOf<MarketPriceReportModel>("PriceFeedModels") },
                    { "MostActiveByVolumeChartDataSet", RowsOf<MarketPriceReportModel>("MostActiveSymbolsByVolume") },
                }),
                Tuple.Create("VeltaLor.FoxX.MarketSummaryReportModule", new[] { "MarketSummaryReporten", "MarketSummaryReportar" }, new Dictionary<string, Type>
                {
                    { "MarketDataSet", RowsOf<MarketSummaryModel>("MarketSummaryModels") },
                    { "IndicesDataSet", RowsOf<MarketSummaryModel>("Indices") },
                    { "ActiveByValueDataSet", RowsOf<MarketSummaryModel>("MostActiveSymbolsByValue") },
                    { "ActiveByVolumeDataSet", RowsOf<MarketSummaryModel>("MostActiveSymbolsByVolume") },
                    { "TopGainers", RowsOf<MarketSummaryModel>("TopGainersSymbols") },
                    { "TopLosers", RowsOf<MarketSummaryModel>("TopLoosersSymbols") },
                }),
                Tuple.Create("VeltaLor.FoxX.OrderConfirmationReportModule", new[] { "OrderConfirmation_report", "OrderConfirmation_report_ar" }, new Dictionary<string, Type>
                {
                    { "DataSet1", RowsOf<OrderConfirmationSlipReportModel>("OrderConfirmationSlips") },
                    { "DataSet2", ViewModelRows },
                }),
                Tuple.Create("VeltaLor.FoxX.OEConfirmationSlipReportModule", new[] { "OrderEntry_report_ar" }, new Dictionary<string, Type>
                {
                    { "OrderDataSet", RowsOf<OrderEntryConfirmationSlipModel>("OrderEntryConfirmationSlipModels") },
                }),
                Tuple.Create("VeltaLor.FoxX.TradingSummaryReportModule", new[] { "TradingSummaryReport", "TradingSummaryReport_ar" }, new Dictionary<string, Type>
                {
                    { "TradingSummaryReportModelDataSet", RowsOf<TradingSummaryReportModel>("TradingSummaryTransactions") },
                    { "ClientInfoDataSet", typeof(Client) },
                    { "CurrentPortfolioDataSet", typeof(Portfolio) },
                    { "MarketDataSet", typeof(MarketModel) },
                }),
            };
            var subreports = 0;
            foreach (var report in reports)
            {
                var definitions = new Queue<string>(report.Item2);
                while (definitions.Count > 0)
                {
                    var name = report.Item1 + ".Reports." + definitions.Dequeue() + ".rdlc";
                    var definition = Load(name);
                    foreach (var dataSet in definition.Descendants().Where(e => e.Name.LocalName == "DataSet"))
                    {
                        var rows = report.Item3[dataSet.Attribute("Name").Value];
                        if (rows == ViewModelRows)
                            continue;
                        foreach (var field in dataSet.Descendants().Where(e => e.Name.LocalName == "DataField"))
                            Assert.True(rows.GetProperty(field.Value) != null, name + ": " + rows.Name + " has no " + field.Value);
                    }
                    foreach (var subreport in definition.Descendants().Where(e => e.Name.LocalName == "Subreport"))
                    {
                        var subreportName = subreport.Elements().Single(e => e.Name.LocalName == "ReportName").Value;
                        var declared = Load(report.Item1 + ".Reports." + subreportName + ".rdlc").Descendants()
                            .Where(e => e.Name.LocalName == "ReportParameter").Select(e => e.Attribute("Name").Value).ToList();
                        foreach (var parameter in subreport.Descendants().Where(e => e.Name.LocalName == "Parameter"))
                            Assert.Contains(parameter.Attribute("Name").Value, declared);
                        definitions.Enqueue(subreportName);
                        subreports++;
                    }
                }
            }
            // The invoices definitions (English and Arabic) each hand every invoice's transactions to the subreport.
            Assert.Equal(2, subreports);
        }

        [Fact]
        public void TheTotalCashAccountOfAPortfolioWithoutACurrencyGivesAReportWithoutATotalRow()
        {
            var portfolio = new Portfolio(new Microsoft.Practices.Unity.UnityContainer()) { ID = "7" };

            var report = new AccountInformationModel(null, portfolio, new MarketModel(), new CashAccountDetail { CashAccountNumber = "total" }, null);

            Assert.Empty(report.CashAccounts);
        }

        [Fact]
        public void AReportInAnotherCurrencyThanThePortfoliosGivesItsAmountsInThatCurrency()
        {
            var container = new UnityContainer();
            var lookups = new TradingLookupsService(null, null);
            // The rates are loaded from the lookups service at log-in; here one riyal is a quarter dollar.
            typeof(TradingLookupsService).GetField("_exchangeRates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lookups,
                new Dictionary<KeyValuePair<string, string>, decimal> { { new KeyValuePair<string, string>("682", "840"), 0.25m } });
            container.RegisterInstance<ILookupsService>(lookups);
            InfrastructureFacade.Instance.Container = container;
            var riyal = new Currency { ID = "682" };
            var portfolio = new Portfolio(container) { ID = "7", Currency = riyal };
            portfolio.PortfolioBalance.ClearedBalance = 400m;
            portfolio.PortfolioBalance.AdjustedMargin = 80m;
            portfolio.PortfolioBalance.BuyAmountInTransit = 40m;
            portfolio.PortfolioBalance.HoldingValue = 200m;
            var holding = new PortfolioHoldingDetail { Symbol = new Symbol { ID = "S", Currency = riyal, Market = new MarketModel { ID = "3", AmountConversion = 1 } }, FeedEvaluationPrice = 20m };
            holding.CustodianHoldingDetails.Add(new CustodianHoldingDetail("C1") { Quantity = 10 });
            portfolio.PortfolioHoldingDetails.Add(holding);

            var report = new AccountInformationModel(null, portfolio, new MarketModel(), new CashAccountDetail { CashAccountNumber = "total" }, new Currency { ID = "840" });

            // 400 riyals of cash and 200 riyals of holdings, in dollars.
            Assert.Equal(100m, report.CashAccounts.Single().CashAmount);
            Assert.Equal(150m, report.TotalPortfolioAmount);
            Assert.Equal(new[] { 20m, 10m, 50m }, new[] { report.MarginableValueOfShares, report.OutstandingBuyOrders, report.PortfolioValue });
        }

        private static XDocument Load(string resourceName)
        {
            var assemblyName = resourceName.Substring(0, resourceName.IndexOf(".Reports.", StringComparison.Ordinal));
            using (var stream = Assembly.Load(assemblyName).GetManifestResourceStream(resourceName))
            {
                Assert.True(stream != null, resourceName);
                var document = XDocument.Load(stream);
                Assert.Equal("Report", document.Root.Name.LocalName);
                return document;
            }
        }
    }
}
