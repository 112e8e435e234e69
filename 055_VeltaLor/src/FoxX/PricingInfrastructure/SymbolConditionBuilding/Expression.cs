/*
 * One row of a symbol condition: the operand that joins it to the row before, the numeric
 * price-feed field, the comparison operator and the value the field is compared with.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.Infrastructure.ConditionBuilding;

namespace VeltaLor.FoxX.PricingInfrastructure.SymbolConditionBuilding
{
    [Serializable]
    public class Expression
    {
        public int Index { get; set; }

        public OperandType OperandType { get; set; }

        public SymbolPriceFeedModelField Field { get; set; }

        public OperatorType OperatorType { get; set; }

        public string WatchedValue { get; set; }
    }
}
