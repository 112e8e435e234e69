/*
 * Groups the conditional-order lookups into three arrays of operators, expression types and
 * variables; each array is null until it is assigned.
 */
using System;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    [System.Serializable()]
    public class ConditionalOrderModel: BaseLookup
    {

        public COExpressionOperatorsModel[] CO_EXPRESSIONOPERATORS { get; set; }

        public COExpressionTypeModel[] CO_EXPRESSIONTYPE { get; set; }

        public COExpressionVariablesModel[] CO_EXPRESSIONVARIABLES { get; set; }

    }
}
