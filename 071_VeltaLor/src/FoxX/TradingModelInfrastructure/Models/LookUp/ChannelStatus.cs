using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
    /// </summary>
    [Serializable]
    public class ChannelStatus : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "CHANNEL_STATUS";
        #endregion
    }
}
