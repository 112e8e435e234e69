/*
 * Parameter lookup for parameter 991. It splits three loaded values into separate switches for
 * group availability, multiple clients and dual approval. Unlike its sibling parameter lookups, it
 * declares no ConstantName string.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class GroupingSelection : BaseParameterLookup
    {
        #region Public Fields
        public const int ConstantInt = 991;
        #endregion

        #region Properties(3)
        public bool IsGroupAvailable { get; set; }
        public bool IsMultiClients { get; set; }
        public bool IsDualApproval { get; set; }
        #endregion

        #region Methods(1)

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            // These comparisons are exact and case-sensitive. Lower-case "a", "mc" or "dual", and
            // null values, all give false.
            IsGroupAvailable = Value1 == "A";
            IsMultiClients = Value2 == "MC";
            IsDualApproval = Value3 == "DUAL";
        }
        #endregion
    }
}
