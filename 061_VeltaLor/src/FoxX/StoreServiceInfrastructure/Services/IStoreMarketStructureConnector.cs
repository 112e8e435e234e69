using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    public interface IStoreMarketStructureConnector
    {
        /// <summary>
        /// Fetch the Market Structure XML file from the store web service.
        /// The API returns the compressed file,which contains the markets and the files for underlyings and securities,Those are decompressed and mills into lists.
        /// </summary>
        /// <param name="marketIds">Need to set the market Ids</param>
        MarketStructureModel FetchMarketStructureFromWebService(IEnumerable<string> marketIds);

    }
}
