/*
 * Parameter lookup for parameter 1003. It turns the first loaded value into a flag telling whether
 * an order originator is mandatory.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class ControlOrderOriginator : BaseParameterLookup
    {
        #region Public Fields
        public const string ConstantName = "1003";
        public const int ConstantInt = 1003;
        #endregion

        #region Properties(1)
        public bool IsMandatory { get; set; }
        #endregion

        #region Methods(1)
        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            // The empty-string concatenation makes a null Value1 compare as empty, so a missing
            // value gives false. Uppercasing first means "a" counts as well as "A".
            IsMandatory = (Value1 + string.Empty).ToUpper() == "A";
        }
        #endregion
    }
}
