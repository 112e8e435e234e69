/*
 * Domain lookup for the EXERCISE_STYLE list. It adds only the list-name constant and an empty
 * constructor to its base.
 */
using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
	[Serializable]
    public class ExerciseStyle : BaseDomainLookup
    {
		#region Public Fields
		public const string ConstantName = "EXERCISE_STYLE";
		#endregion

        public ExerciseStyle()
		{
		}
	}
}
