/*
 * Parameter lookup for parameter 973. It declares only its name and number constants and adds no
 * derived properties.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
    [Serializable]
    public class PriceLossNotificationLookup : BaseParameterLookup
    {
        #region Public Fields
        public const string ConstantName = "973";
        public const int ConstantInt = 973;


        #endregion
    }
}
