using System;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;

namespace VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp
{
	/// <summary>
	/// Class having the domain data that will be fetched from the database to be populated on screens comboboxes 
	/// </summary>
	[Serializable]
	public class DocumentStatusDomainLookup : BaseDomainLookup
	{
		#region Public Fields
		public const string ConstantName = "CLIENT_DOCUMENTS";
		#endregion

		public DocumentStatusDomainLookup()
		{
		}
	}
}
