/*
 * A serializable parameter lookup that turns two base text values into a decimal minimum and
 * maximum when its properties are populated.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class MarketMapField : BaseParameterLookup
    {
        public const int ConstantInt = 940;

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }

        public override void PopulateLookupProperties()
        {
            base.PopulateLookupProperties();

            // decimal.Parse throws if either text is null or not a number in the current culture's
            // format.
            MaxValue = decimal.Parse(Value3);
            MinValue = decimal.Parse(Value2);
        }
    }

}
