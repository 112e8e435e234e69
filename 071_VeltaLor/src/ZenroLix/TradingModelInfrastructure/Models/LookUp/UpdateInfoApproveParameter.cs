using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Parameter that tells whether a client's contact-information update is approved without review.
    /// The server's parameter code is not in the sources; this one is the lookup's own name.
    /// </summary>
    [Serializable]
    public class UpdateInfoApproveParameter : BaseParameterLookup
    {
        public const string ConstantName = "UPDATE_INFO_APPROVE";

        public bool IsAutoApproved { get; set; }

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();
            IsAutoApproved = (Value1 + string.Empty).ToUpper() == "A";
        }
    }
}
