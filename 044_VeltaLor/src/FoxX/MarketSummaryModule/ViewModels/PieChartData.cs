/*
 * Holds one pie chart slice: a label, an optional amount and the brush used to paint it.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure;

using VeltaLor.WorkspaceManagerInfrastructure.Navigation.DataStructures;
using VeltaLor.WorkspaceManagerInfrastructure.Navigation.PrismExtentions;
using VeltaLor.LogInInfrastructure.Services;
using VeltaLor.WindowsManagerServiceFacade;
using VeltaLor.FoxX.MarketStructureInfrastructure;

using VeltaLor.FoxX.MarketSummaryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure.Controls.Chart;

namespace VeltaLor.FoxX.MarketSummaryModule.ViewModels
{
    public class PieChartData
    {
        public string Text { get; set; }
        /// <summary>
        /// Nullable, so a slice can exist without an amount.
        /// </summary>
        public decimal? Value { get; set; }
        /// <summary>
        /// A WPF media brush, so any solid, gradient or image fill can colour the slice.
        /// </summary>
        public System.Windows.Media.Brush Color { get; set; }
    }
}
