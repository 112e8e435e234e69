/*
 * Declares the set of chart period choices that the charting view model can use. It contains 36
 * members in four D groups, then three M members and five Y members.
 */
using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Bindable.Linq;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using ModulusFE;
using VeltaLor.FoxX.ChartingModule.Properties;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.Editors;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using Application = System.Windows.Application;
using VeltaLor.FoxX.ChartingModule.Navigation;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;

namespace VeltaLor.FoxX.ChartingModule.ViewModels
{
    /// <summary>
    /// No member has an explicit value, so the numbers run from 0 for D1 up to 35 for Y10 in
    /// declaration order. Inserting or reordering members shifts every later value, which matters
    /// wherever periods are cast to or stored as integers.
    /// </summary>
    public enum ChartPeriods
    {
        D1,
        D11,
        D13,
        D15,
        D115,
        D130,
        D160,
        D3,
        D31,
        D33,
        D35,
        D315,
        D330,
        D360,
        D5,
        D51,
        D53,
        D55,
        D515,
        D530,
        D560,
        D7,
        D71,
        D73,
        D75,
        D715,
        D730,
        D760,
        M1,
        M3,
        M6,
        Y1,
        Y2,
        Y3,
        Y5,
        Y10
    }
}
