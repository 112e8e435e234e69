/*
 * Holds the state of a single expression as plain settable properties with no logic: its operator,
 * type and variable models, a selected symbol and index, their values and current values kept as
 * strings, the index's market ID, a timestamp, an order number and value, and two description
 * strings.
 */
using System;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;



namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
   [Serializable]
    public class COExpressionModel
    {
        public COExpressionOperatorsModel CO_EXPRESSIONOPERATORS { get; set; }
        public COExpressionTypeModel CO_EXPRESSIONTYPE { get; set; }
        public COExpressionVariablesModel CO_EXPRESSIONVARIABLES { get; set; }
        public Symbol SelectedSymbol { get; set; }
        public Index SelectedIndex { get; set; }        
        public string SymbolValue { get; set; }
        public string SymbolCurrentValue { get; set; }
        public string IndexValue { get; set; }
        public string IndexCurrentValue { get; set; }
        public string IndexMarketId { get; set; }
        public DateTime CurrentDateTime { get; set; }
        public string OrderNo { get; set; }
        public string OrderValue { get; set; }
        public string ConditionDescriptionNormal { get; set; }
        public string ConditionDescriptionBold { get; set; }
    }
}
