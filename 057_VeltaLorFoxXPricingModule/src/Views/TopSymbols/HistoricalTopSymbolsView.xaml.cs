/*
 * A top-symbols view that reuses TopSymbolsView wholesale. It passes its injected view model,
 * container, windows manager and market structure to the base constructor with the extra flag set
 * to true.
 */
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingModule.ViewModels;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services;

namespace VeltaLor.FoxX.PricingModule.Views.TopSymbols
{
    public class HistoricalTopSymbolsView : TopSymbolsView
    {
        #region Constants


        public const string FunctionCode = "FOXX10410";
        #endregion

        /// <summary>
        /// Apart from its FunctionCode, the literal true handed to the base constructor is all that
        /// sets this view apart; the body adds nothing.
        /// </summary>
        public HistoricalTopSymbolsView(TopSymbolsViewModel topSymbolsViewModel, IUnityContainer container, IWindowsManagerService windowsManagerService, IMarketStructure marketStructure) : base(topSymbolsViewModel, container, windowsManagerService, marketStructure, true)
        {
        }
    }
}
