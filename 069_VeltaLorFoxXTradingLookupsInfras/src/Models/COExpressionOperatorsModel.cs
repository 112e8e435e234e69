/*
 * Holds one conditional-order expression operator as plain string properties and maps an
 * operator's English long description to its symbol. getShortDesc compares the exact text, so case
 * and spacing must match.
 */
using System;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    [System.Serializable()]
    public class COExpressionOperatorsModel : BaseLookup
    {
        public string expressionTypeField { get; set; }

        public string operatorArabicDescField { get; set; }

        public string operatorEnglishDescField { get; set; }

        public string operatorIdField { get; set; }

        /// <summary>
        /// For example, "Greater Than Or Equal" yields "&gt;=" and "Not Equal" yields "!="; the
        /// instance's own properties are not read.
        /// </summary>
        public string getShortDesc(string longDesc) 
        {           
            switch (longDesc)
            {
                case "Less Than":
                    {
                        return "<";                        
                    }
                case "Less Than Or Equal":
                    {
                        return "<=";                                                
                    }
                case "Equal":
                    {
                        return "=";                                                
                    }

                case "Greater Than":
                    {
                        return ">";                        
                    }
                case "Greater Than Or Equal":
                    {
                        return ">=";                                                
                    }

                case "Not Equal":
                    {
                        return "!=";                                                
                    }
                // Any other text, including null, lowercase or extra spaces, returns null, so
                // callers must handle a missing symbol.
                default:
                    {
                        return null;
                    }
            }

        }
    }
}
