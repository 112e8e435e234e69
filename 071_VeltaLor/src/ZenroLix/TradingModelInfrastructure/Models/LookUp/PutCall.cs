using VeltaLor.ZenroLix.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.ZenroLix.TradingModelInfrastructure.Models.LookUp
{
	[Serializable]
	public class PutCall : BaseDomainLookup
	{
		#region Public Fields
		public const string ConstantName = "PUT_CALL";
		#endregion

        public PutCall()
		{
		}
	}
}
