using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    /// <summary>
    /// Parameter that tells whether a client's contact-information update is approved without review.
    /// Parameter lookups are asked for by number: the server's code is not in the sources, so this one
    /// takes the number after ChangeClientContactRequest's (1000), the other contact-update parameter.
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
