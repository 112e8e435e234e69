using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Parameter that tells whether a client's contact-information update is approved without review.
    /// Asked for by its number, as the other parameter lookups are.
    /// </summary>
    [Serializable]
    public class UpdateInfoApproveParameter : BaseParameterLookup
    {
        public const string ConstantName = "1001";
        public const int ConstantInt = 1001;

        public bool IsAutoApproved { get; set; }

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            IsAutoApproved = (Value1 + string.Empty).ToUpper() == "A";
        }
    }
}
