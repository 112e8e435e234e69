/*
 * Parameter lookup for parameter 995. It exposes a single availability flag, read from its first
 * value after the base population.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
   public class LtvVisibilityParameter: BaseParameterLookup
    {
       #region Public Fields
             
       public const string ConstantName = "995";
       public const int ConstantInt = 995;
        #endregion

       #region Properties(1)

       public bool Isavailable { get; set; }

        #endregion

       #region Methods(1)

       public override void PopulateLookupProperties()
       {
           base.PopulateLookupProperties();
           // This is a case-sensitive exact match: only "A" makes Isavailable true. Null or
           // lower-case "a" leaves it false, unlike the lookups that uppercase first.
           Isavailable = Value1 == "A";
         }      

       #endregion
    }
}
