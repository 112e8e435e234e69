using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Bindable.Linq;
using Bindable.Linq.Helpers;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using ModulusFE;
using ModulusFE.Charting;
using ModulusFE.Charting.Drawing;
using ModulusFE.Charting.Studies;
using ModulusFE.Charting.Trading;
using ModulusFE.Charting.XML;
using ModulusFE.Collections.Generic;
using VeltaLor.FoxX.ChartingInfrastructure.Models;
using VeltaLor.FoxX.ChartingModule.Commands;
using VeltaLor.FoxX.ChartingModule.Models;
using VeltaLor.FoxX.ChartingModule.Properties;
using VeltaLor.FoxX.ChartingModule.Views.DialogViews;
using VeltaLor.FoxX.ChartingModule.Views.Indicators;
using VeltaLor.FoxX.FeedInfrastructure.Enums;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Services;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Enums;
using VeltaLor.Infrastructure.Events.TickerNotification;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.Editors;
using Annotation = ModulusFE.Charting.Annotation;
using Pen = ModulusFE.Charting.Drawing.Pen;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Models;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;
using VeltaLor.FoxX.ChartingModule.Views.SavedDataView;
using Application = System.Windows.Application;
using Pattern = VeltaLor.FoxX.ChartingModule.Models.Pattern;
using VeltaLor.Infrastructure.ContextMenu.Interfaces;
using VeltaLor.WindowsManagerServiceFacade.Enums;
using VeltaLor.FoxX.ChartingModule.Navigation;
using VeltaLor.FoxX.PricingModelInfrastructure.Interoperability;

namespace VeltaLor.FoxX.ChartingModule.ViewModels
{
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
