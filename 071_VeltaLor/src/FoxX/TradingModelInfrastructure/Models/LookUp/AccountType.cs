using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
    /// </summary>
    [Serializable]
    public class AccountType : BaseDomainLookup
    {
        #region Public Fields
        public const string ConstantName = "CM_ACCOUNT_TYPE";
        #endregion
        
        #region Properties
        public override string ConstantID
        {
            get { return ConstantName; }
        }
        #endregion

        #region Methods
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
        }
        #endregion

    }
}
