/*
 * A serializable domain lookup type whose only member is its lookup key constant.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class TemplateFeedbackType : BaseDomainLookup
    {
        public const string ConstantName = "TEMPLATE_FEEDBACK_TYPE";
    }
}
