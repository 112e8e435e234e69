/*
 * Extends BaseLookup with an observable collection of COExpressionModel items that make up one
 * condition.
 */
using System;
using System.Collections.ObjectModel;

namespace VeltaLor.FoxX.TradingLookupsInfrastructure.Models
{
    [Serializable]
   public class COGlobalConditionModel : BaseLookup
    {

       public ObservableCollection<COExpressionModel> ExpressionsInCondition { get; set; }


    }
}
