/*
 * Domain lookup for PUT_CALL values. It adds only the list-name constant and an empty constructor
 * to its base class.
 */
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using System;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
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
