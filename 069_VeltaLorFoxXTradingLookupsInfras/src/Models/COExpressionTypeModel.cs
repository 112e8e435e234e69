/*
 * Holds one conditional-order expression type as three string auto-properties: Arabic name, Latin
 * name and value.
 */
using System;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    [System.Serializable()]
    public class COExpressionTypeModel : BaseLookup
    {
        public string ArabicNameField { get; set; }

        public string LatinNameField { get; set; }

        public string ValueField { get; set; }
    }
}
