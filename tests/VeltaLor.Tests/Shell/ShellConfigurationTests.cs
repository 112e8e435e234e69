using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.LogInInModule.Security;
using VeltaLor.FoxX.ReportingCommunicationModule.ReportingService;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Logging;
using VeltaLor.Infrastructure.Theming.Exceptions;
using VeltaLor.Tests.Reports;
using Xunit;

namespace VeltaLor.Tests.Shell
{
    /// <summary>The shell's App.config and log4net.Config, as the program reads them.</summary>
    public class ShellConfigurationTests
    {
        /// <summary>Keeps what the program logs.</summary>
        private class RecordingLogger : ILogger
        {
            public readonly List<string> Entries = new List<string>();
            public void Log(string message, Category category, Priority priority) { Entries.Add(message); }
            public void Log(string message, Category category, Priority priority, string fileName) { Entries.Add(fileName + ": " + message); }
        }

        [Fact]
        public void AHandledExceptionIsLoggedOnceByTheConfiguredPolicy()
        {
            var logger = InfrastructureFacade.Instance.Logger;
            var recorder = new RecordingLogger();
            InfrastructureFacade.Instance.Logger = recorder;
            try
            {
                var exception = new ThemingException("Error Applying Ribbon Theme: ");
                InfrastructureFacade.Instance.HandleException(exception);

                // A policy missing from App.config would log its own error and the exception again as not handled.
                Assert.Equal(new[] { "exceptions.log: " + exception }, recorder.Entries);
            }
            finally
            {
                InfrastructureFacade.Instance.Logger = logger;
            }
        }

        [Fact]
        public void PricesAreWrittenWithThePriceFormatsDigits()
        {
            InfrastructureFacade.Instance.Localization = new LocalizationService();
            var order = new OrderDetails { OrderType = new OrderType { ID = OrderType.LimitOrderId, IsBuy = true }, Price = 12.5m };

            Assert.Contains(": 12.50", order.ToString());
            Assert.Equal(1000, Constants.OrderEntryPriceFormatTruncateFactor);
        }

        [Fact]
        public void TheClientEndpointsRunTheLogInModulesMessageInspector()
        {
            const string address = "http://127.0.0.1:8080/server/services/reportsservice.reportsserviceHttpSoap11Endpoint/";
            var host = new ServiceHost(new ReportsServiceStandIn(), new Uri(address));
            host.AddServiceEndpoint(typeof(reportsservicePortType), new BasicHttpBinding(), "");
            host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            ResetTimer heartBeat = MessageInspector.ResetTimer;
            var resets = 0;
            MessageInspector.ResetTimer = () => resets++;
            try
            {
                // As in the reports tests: Mono's first configured clients in a run fail on the WPF assemblies.
                reportsservicePortTypeClient client;
                for (var tries = 0; ; tries++)
                {
                    try { client = new reportsservicePortTypeClient("reportsserviceHttpSoap11Endpoint"); break; }
                    catch (System.Reflection.ReflectionTypeLoadException) when (tries < 50) { }
                }

                InvoiceReportResponse reply = client.getInvoiceReport(new InvoiceReportRequest { clientId = "C1", sessionID = "S1" });

                Assert.Equal(1, resets);
                Assert.Equal("0", reply.replyCode);
            }
            finally
            {
                MessageInspector.ResetTimer = heartBeat;
                host.Close();
            }
        }
    }
}
