using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.ClientInformation
{
    /// <summary>
    /// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
    /// </summary>
    [Serializable]
    public class ClientStatus : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "CLIENT_STATUS";
        #endregion
    }
}
