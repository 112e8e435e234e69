/*
 * Parameter lookup for parameter 958. It exposes whether market nationality statistics are
 * available, derived from its first value once the base population has run.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class MarketStatisticsNationality : BaseParameterLookup
    {
        #region Public Fields
        public const string ConstantName = "958";
        public const int ConstantInt = 958;
        #endregion

        #region Properties(1)
        public bool IsMarketNationalityAvailable { get; set; }
        #endregion

        #region Methods(1)
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            // The comparison is case-sensitive and has no null guard. Only exactly "A" sets the
            // flag; "a" or null gives false.
            IsMarketNationalityAvailable = Value1 == "A";
        }
        #endregion
    }
}
