using System;
using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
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
