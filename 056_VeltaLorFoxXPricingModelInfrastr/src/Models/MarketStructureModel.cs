/*
 * Container for the whole market structure: registered and unregistered markets, sectors and
 * currencies.
 */
using System;
using System.Collections.Generic;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public class MarketStructureModel : BaseModel
    {
        public MarketStructureModel(bool initializeMemebers = false) {

            // With the default false, all four lists stay null until the caller assigns them;
            // passing true starts each one as an empty list.
            if (!initializeMemebers)
                return;

            this.MarketModels = new List<MarketModel>();
            this.UnRegisteredMarketModels = new List<MarketModel>();
            this.Sectors = new List<Sector>();
            this.Currencies = new List<Currency>();
        }

        public List<MarketModel> MarketModels { get; set; }

        public List<MarketModel> UnRegisteredMarketModels { get; set; }

        public List<Sector> Sectors { get; set; }

        public List<Currency> Currencies { get; set; }
    }
}
