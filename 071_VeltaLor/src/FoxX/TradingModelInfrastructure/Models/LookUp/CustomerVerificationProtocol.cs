/*
 * Parameter lookup for parameter 822. After the base population, it derives a core-bank
 * availability flag from the row's serial number rather than from its values.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class CustomerVerificationProtocol : BaseParameterLookup
    {
        #region Public Fields
        public const string ConstantName = "822";
        public const int ConstantInt = 822;
        #endregion

        public CustomerVerificationProtocol()
		{
		}

        #region Properties(1)
        public bool IsCoreBankAvailable { get; set; }
        #endregion

        #region Methods(1)
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            // This is an exact string match: only SerialNumber "2" sets the flag. Null, any other
            // number, or padded text such as " 2" leaves it false.
            IsCoreBankAvailable = SerialNumber == "2";
        }
        #endregion
    }
}
