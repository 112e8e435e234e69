/*
 * Domain lookup for market session status that turns its HighValue code into a foreground brush
 * taken from the application resources.
 */
using System;
using System.Windows.Media;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class MarketSessionStatus : BaseDomainLookup
    {
        public const string ConstantName = "MARKET_SESSION_STATUS";

        public const string MARKET_SESSION_CLOSED = "CL";

        public System.Windows.Media.SolidColorBrush StatusColor {
            get {
                // Appending string.Empty turns a null HighValue into empty text, and ToUpper makes
                // the match case-insensitive. So "g" gives the opened colour, while "R", null or
                // any unknown code fall to the closed colour.
                switch ((this.HighValue + string.Empty).ToUpper()) {
                    case "Y": return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusYellowForegroundColor");
                    case "G": return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusOpenedForegroundColor");
                    case "R": return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusClosedForegroundColor");
                    default: return (SolidColorBrush)InfrastructureFacade.Instance.GetResource("FoxX_MarketStatusClosedForegroundColor");
                }
            }
        }
    }
}
