/*
 * Holds one conditional-order expression variable as string auto-properties: Arabic and English
 * names, a data type, an expression type and an ID.
 */
using System;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    [System.Serializable()]
    public class COExpressionVariablesModel : BaseLookup
    {

        public string arabicNameField { get; set; }

        public string dataTypeField { get; set; }

        public string englishNameField { get; set; }

        public string expressionTypeField { get; set; }

        public string variableIDField { get; set; }
    }
}
