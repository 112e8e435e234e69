using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace VeltaLor.Tests.Reports
{
    public class ReportDefinitionsTests
    {
        /// <summary>Each report view model sets LocalReport.ReportEmbeddedResource to one of these names in its own assembly.</summary>
        [Fact]
        public void EachReportDefinitionIsEmbeddedUnderTheNameItsViewModelLoads()
        {
            foreach (var names in new[]
            {
                new[] { "VeltaLor.FoxX.AccountInformationReportModule", "AccountInformationReport_en", "AccountInformationReport_ar" },
                new[] { "VeltaLor.FoxX.ClientStatmentReportModule", "Clientstatment_report", "clientstatment_report_ar" },
                new[] { "VeltaLor.FoxX.InvoicesReportModule", "InvoicesReporten", "InvoicesReportar" },
                new[] { "VeltaLor.FoxX.MarketPriceReportModule", "MarketPriceReporten", "MarketPriceReportar" },
                new[] { "VeltaLor.FoxX.MarketSummaryReportModule", "MarketSummaryReporten", "MarketSummaryReportar" },
                new[] { "VeltaLor.FoxX.OrderConfirmationReportModule", "OrderConfirmation_report", "OrderConfirmation_report_ar" },
                new[] { "VeltaLor.FoxX.OEConfirmationSlipReportModule", "OrderEntry_report_ar", "OrderEntry_report_ar" },
                new[] { "VeltaLor.FoxX.TradingSummaryReportModule", "TradingSummaryReport", "TradingSummaryReport_ar" },
            })
            foreach (var report in new[] { names[1], names[2] })
            {
                var assemblyName = names[0];
                var assembly = Assembly.Load(assemblyName);
                using (var stream = assembly.GetManifestResourceStream(assemblyName + ".Reports." + report + ".rdlc"))
                {
                    Assert.True(stream != null, assemblyName + ".Reports." + report + ".rdlc");
                    Assert.Equal("Report", XDocument.Load(stream).Root.Name.LocalName);
                }
            }
        }
    }
}
