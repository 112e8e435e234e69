using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
    /// </summary>
    [Serializable]
    public class StopLossOrderField : BaseDomainLookup
    {
        #region Public Fields

        public const string ConstantName = "TRIGGER_PRICE_TYPE";

        #endregion
        #region Properties

        public bool IsBuy { get; set; }

        public bool Isell { get; set; }

        #endregion

        #region Methods
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            IsBuy = (string.IsNullOrEmpty(HighValue) || HighValue.ToUpper().Equals("B"));
            Isell = (string.IsNullOrEmpty(HighValue) || HighValue.ToUpper().Equals("S"));

        }

        #endregion
    }
}
